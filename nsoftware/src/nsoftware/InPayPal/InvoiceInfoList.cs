/*
 * Gives typed InvoiceInfo access to an untyped list of App.Certificates.InvoiceInfo2 objects.
 * Wrappers are unwrapped on the way in and rebuilt on the way out, so the inner list stores inner
 * objects for whatever is added here, and Contains, IndexOf and Remove compare those inner
 * objects. Every member that changes the list throws NotSupportedException while readOnly is set.
 * Count, IsFixedSize, IsSynchronized and SyncRoot forward to the inner list.
 */
using nsoftware.InPayPal;
using System;
using System.Collections;

namespace nsoftware.InPayPal {
  public sealed class InvoiceInfoList : ICloneable, System.Collections.Generic.IList<InvoiceInfo>, System.Collections.IList {
    private System.Collections.IList m_List = null;
    private bool readOnly = false;
    /// <summary>
    /// Keeps the given list by reference. The readOnly value is fixed here and only affects the
    /// checks in this class.
    /// </summary>
    internal InvoiceInfoList(System.Collections.IList list, bool readOnly) {
      m_List = list;
      this.readOnly = readOnly;
    }

    /// <summary>
    /// UnwrapHelper stores the wrapper's inner object, and a null value is stored as null.
    /// </summary>
    public void Add(InvoiceInfo value) { if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only."); m_List.Add(UnwrapHelper(value)); }
    public bool Contains(InvoiceInfo value) { return m_List.Contains(UnwrapHelper(value)); }
    public int IndexOf(InvoiceInfo value) { return m_List.IndexOf(UnwrapHelper(value)); }
    public void Insert(int index, InvoiceInfo value) { if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only."); m_List.Insert(index, UnwrapHelper(value)); }
    /// <summary>
    /// Contains runs first so the method can report whether anything was removed; with duplicates,
    /// IList.Remove takes out only the first match.
    /// </summary>
    public bool Remove(InvoiceInfo value) { if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only."); bool result = m_List.Contains(UnwrapHelper(value)); m_List.Remove(UnwrapHelper(value)); return result; }
    public void CopyTo(InvoiceInfo[] array, int index) { System.Collections.IEnumerator e = GetEnumerator(); while (e.MoveNext() && index < array.Length) array.SetValue(WrapHelper(e.Current), index++); }
    new public System.Collections.Generic.IEnumerator<InvoiceInfo> GetEnumerator() { return new InvoiceInfoEnumerator(m_List.GetEnumerator(), new App.Certificates.WrapFunction(Wrap)); }

    public int Add(object value) { if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only."); return m_List.Add(UnwrapHelper(value)); }
    public bool Contains(object value) { return m_List.Contains(UnwrapHelper(value)); }
    public int IndexOf(object value) { return m_List.IndexOf(UnwrapHelper(value)); }
    public void Insert(int index, object value) { if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only."); m_List.Insert(index, UnwrapHelper(value)); }
    object IList.this[int index] { get { return WrapHelper(m_List[index]); } set { if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only."); m_List[index] = UnwrapHelper(value); } }
    public void Remove(object value) { if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only."); m_List.Remove(UnwrapHelper(value)); }
    /// <summary>
    /// Unlike the typed CopyTo, this overload reads inner objects straight from m_List and wraps
    /// each one. Both overloads stop once index reaches array.Length, without throwing.
    /// </summary>
    public void CopyTo(System.Array array, int index) { System.Collections.IEnumerator e = m_List.GetEnumerator(); while (e.MoveNext() && index < array.Length) array.SetValue(WrapHelper(e.Current), index++); }

    /// <summary>
    /// Passing a wrapper through unchanged lets the typed and untyped paths share this helper; any
    /// other type fails the cast.
    /// </summary>
    private static object Wrap(object o) { if (o is InvoiceInfo) return o; else return new InvoiceInfo((App.Certificates.InvoiceInfo2)o); }
    private static object Unwrap(object o) { if (o is App.Certificates.InvoiceInfo2) return o; else return ((InvoiceInfo)o).Unwrap(); }
    private object WrapHelper(object o) { return o == null ? null : Wrap(o); }
    private object UnwrapHelper(object o) { return o == null ? null : Unwrap(o); }

    public int Count { get { return m_List.Count; } }
    public bool IsSynchronized { get { return m_List.IsSynchronized; } }
    public object SyncRoot { get { return m_List.SyncRoot; } }

    /// <summary>
    /// Each item is cloned before Add, so the two lists keep separate inner objects.
    /// </summary>
    public void AddRange(InvoiceInfoList coll) { foreach(InvoiceInfo o in coll) Add((InvoiceInfo)o.Clone()); }
    public void Clear() { if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only."); m_List.Clear(); }
    public bool IsFixedSize { get { return m_List.IsFixedSize; } }
    public bool IsReadOnly { get { return readOnly; } }
    public void RemoveAt(int index) { if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only."); m_List.RemoveAt(index); }
    /// <summary>
    /// A read builds a new InvoiceInfo around the stored object each time. A write stores the
    /// value's inner object, so the list and the caller's wrapper then share it.
    /// </summary>
    public InvoiceInfo this[int index] { get { return (InvoiceInfo) WrapHelper(m_List[index]); } set { if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only."); m_List[index] = UnwrapHelper(value); } }
    System.Collections.IEnumerator IEnumerable.GetEnumerator() { return new App.Certificates.WrappingEnumerator(m_List.GetEnumerator(), new App.Certificates.WrapFunction(Wrap)); }
    public object Clone() { App.Certificates.ObjectList list = new App.Certificates.ObjectList(); for (int i = 0; i < Count; i++) { list.Add(UnwrapHelper(this[i].Clone())); } return new InvoiceInfoList(list, readOnly); } 
  }
}
