/*
 * Presents an inner untyped list of App.Certificates.InvoiceDetails3 objects as a typed list of
 * InvoiceDetails. Values going in pass through UnwrapHelper, so whatever is added through this
 * class is stored as an inner object. Values coming out pass through WrapHelper, which builds a
 * fresh wrapper around the stored object on each read. Every mutating member first checks the
 * readOnly flag fixed at construction and throws NotSupportedException when it is set. Count,
 * synchronization and enumeration members forward to the inner list.
 */
using nsoftware.InPayPal;
using System;
using System.Collections;

namespace nsoftware.InPayPal {
  public sealed class InvoiceDetailsList : ICloneable, System.Collections.Generic.IList<InvoiceDetails>, System.Collections.IList {
    private System.Collections.IList m_List = null;
    private bool readOnly = false;
    /// <summary>
    /// Keeps the given list by reference, without copying, so the caller and this wrapper see the
    /// same items.
    /// </summary>
    internal InvoiceDetailsList(System.Collections.IList list, bool readOnly) {
      m_List = list;
      this.readOnly = readOnly;
    }

    public void Add(InvoiceDetails value) { if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only."); m_List.Add(UnwrapHelper(value)); }
    public bool Contains(InvoiceDetails value) { return m_List.Contains(UnwrapHelper(value)); }
    public int IndexOf(InvoiceDetails value) { return m_List.IndexOf(UnwrapHelper(value)); }
    public void Insert(int index, InvoiceDetails value) { if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only."); m_List.Insert(index, UnwrapHelper(value)); }
    /// <summary>
    /// Returns whether the item was present before removal, because the untyped Remove reports
    /// nothing. Example: with inner items A and B, passing a wrapper of B finds B, removes it and
    /// returns true, and a second call returns false.
    /// </summary>
    public bool Remove(InvoiceDetails value) { if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only."); bool result = m_List.Contains(UnwrapHelper(value)); m_List.Remove(UnwrapHelper(value)); return result; }
    /// <summary>
    /// Copies until either the source ends or the array is full, without throwing on overflow.
    /// Three items copied into a length-4 array from index 2 fill slots 2 and 3, and the third item
    /// is not copied. The enumerator already yields wrappers, and Wrap passes those through
    /// unchanged.
    /// </summary>
    public void CopyTo(InvoiceDetails[] array, int index) { System.Collections.IEnumerator e = GetEnumerator(); while (e.MoveNext() && index < array.Length) array.SetValue(WrapHelper(e.Current), index++); }
    new public System.Collections.Generic.IEnumerator<InvoiceDetails> GetEnumerator() { return new InvoiceDetailsEnumerator(m_List.GetEnumerator(), new App.Certificates.WrapFunction(Wrap)); }

    public int Add(object value) { if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only."); return m_List.Add(UnwrapHelper(value)); }
    public bool Contains(object value) { return m_List.Contains(UnwrapHelper(value)); }
    public int IndexOf(object value) { return m_List.IndexOf(UnwrapHelper(value)); }
    public void Insert(int index, object value) { if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only."); m_List.Insert(index, UnwrapHelper(value)); }
    object IList.this[int index] { get { return WrapHelper(m_List[index]); } set { if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only."); m_List[index] = UnwrapHelper(value); } }
    public void Remove(object value) { if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only."); m_List.Remove(UnwrapHelper(value)); }
    public void CopyTo(System.Array array, int index) { System.Collections.IEnumerator e = m_List.GetEnumerator(); while (e.MoveNext() && index < array.Length) array.SetValue(WrapHelper(e.Current), index++); }

    /// <summary>
    /// Anything that is neither an InvoiceDetails nor an InvoiceDetails3 fails the cast with
    /// InvalidCastException, and Unwrap below behaves the same way.
    /// </summary>
    private static object Wrap(object o) { if (o is InvoiceDetails) return o; else return new InvoiceDetails((App.Certificates.InvoiceDetails3)o); }
    private static object Unwrap(object o) { if (o is App.Certificates.InvoiceDetails3) return o; else return ((InvoiceDetails)o).Unwrap(); }
    private object WrapHelper(object o) { return o == null ? null : Wrap(o); }
    private object UnwrapHelper(object o) { return o == null ? null : Unwrap(o); }

    public int Count { get { return m_List.Count; } }
    public bool IsSynchronized { get { return m_List.IsSynchronized; } }
    public object SyncRoot { get { return m_List.SyncRoot; } }

    /// <summary>
    /// Adds a clone of each item, so this list never shares inner objects with coll. On a read-only
    /// list the first Add throws before anything is added, but an empty coll adds nothing and
    /// raises no error.
    /// </summary>
    public void AddRange(InvoiceDetailsList coll) { foreach(InvoiceDetails o in coll) Add((InvoiceDetails)o.Clone()); }
    public void Clear() { if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only."); m_List.Clear(); }
    public bool IsFixedSize { get { return m_List.IsFixedSize; } }
    /// <summary>
    /// Reports the flag given at construction, independent of whether the inner list itself is
    /// read-only.
    /// </summary>
    public bool IsReadOnly { get { return readOnly; } }
    public void RemoveAt(int index) { if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only."); m_List.RemoveAt(index); }
    /// <summary>
    /// Each get returns a new wrapper around the same stored object, so two reads are not
    /// reference-equal yet share state.
    /// </summary>
    public InvoiceDetails this[int index] { get { return (InvoiceDetails) WrapHelper(m_List[index]); } set { if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only."); m_List[index] = UnwrapHelper(value); } }
    System.Collections.IEnumerator IEnumerable.GetEnumerator() { return new App.Certificates.WrappingEnumerator(m_List.GetEnumerator(), new App.Certificates.WrapFunction(Wrap)); }
    /// <summary>
    /// Makes a deep copy: every item is cloned into a new inner list and the read-only flag is
    /// kept. Each item is wrapped, cloned and unwrapped again, so the copy stores inner objects,
    /// as Contains, IndexOf and Remove expect.
    /// </summary>
    public object Clone() { App.Certificates.ObjectList list = new App.Certificates.ObjectList(); for (int i = 0; i < Count; i++) { list.Add(UnwrapHelper(this[i].Clone())); } return new InvoiceDetailsList(list, readOnly); } 
  }
}
