/*
 * Gives typed IList<NVPParam> and non-generic IList access to an underlying IList of
 * App.Certificates.NameValuePair3 objects. Every value written is unwrapped to its pair before
 * storage, and every value read is wrapped in a new NVPParam over the stored pair, so edits
 * through a read wrapper change the stored pair. The readOnly flag makes each mutating member,
 * including AddRange through Add, throw NotSupportedException, while lookups, enumeration and
 * Clone still work.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace nsoftware.InPayPal {
  public sealed class NVPParamList : ICloneable, System.Collections.Generic.IList<NVPParam> , IList {
    private IList m_List = null;
    private bool readOnly = false;

    /// <summary>
    /// The list is adopted, not copied, so changes made through this object appear in the caller's
    /// list and the other way round.
    /// </summary>
    internal NVPParamList (IList list, bool readOnly) {
      m_List = list;
      this.readOnly = readOnly;
    }

    public void Add (NVPParam value) {
      if (readOnly) throw new NotSupportedException ("Operation prohibited: list is read-only.");
      m_List.Add (UnwrapHelper(value));
    }
    public bool Contains (NVPParam value) {
      return m_List.Contains( UnwrapHelper(value) ) ;
    }

    public int IndexOf (NVPParam value) {
      return m_List.IndexOf( UnwrapHelper(value)) ;
    }

    public void Insert (int index, NVPParam value) {
      if (readOnly) throw new NotSupportedException ("Operation prohibited: list is read-only.");
      m_List.Insert (index, UnwrapHelper(value) );
    }

    public bool Remove (NVPParam value) {
      if (readOnly) throw new NotSupportedException ("Operation prohibited: list is read-only.");
      // The pre-check lets the method return false when no stored pair equals the unwrapped value,
      // instead of relying on IList.Remove, which returns nothing.
      bool exists = m_List.Contains ( UnwrapHelper(value) );
      m_List.Remove ( UnwrapHelper(value) );
      return exists;
    }

    public void CopyTo (NVPParam[] array, int index) {
      IEnumerator e = GetEnumerator ();
      // Copying ends quietly when the array is full. The second wrap is a no-op, since Wrap
      // returns an NVPParam unchanged.
      while (e.MoveNext () && index < array.Length)
        array.SetValue (WrapHelper(e.Current), index++);
    }

    public System.Collections.Generic.IEnumerator<NVPParam> GetEnumerator () {
      return new NVPParamEnumerator (m_List.GetEnumerator (),new App.Certificates.WrapFunction(Wrap)) ;
    }

    public int Add (object value) {
      if (readOnly) throw new NotSupportedException ("Operation prohibited: list is read-only.");
      // Returns the index the underlying list reports for the new entry.
      return m_List.Add (UnwrapHelper(value));
    }
    public bool Contains (object value) {
      return m_List.Contains( UnwrapHelper(value) ) ;
    }

    public int IndexOf (object value) {
      return m_List.IndexOf( UnwrapHelper(value)) ;
    }

    public void Insert (int index, object value) {
      if (readOnly) throw new NotSupportedException ("Operation prohibited: list is read-only.");
      m_List.Insert (index, UnwrapHelper(value) );
    }

    object System.Collections.IList.this[int index] {
      get { return WrapHelper(m_List[index] ); }
      set {
        if (readOnly) throw new NotSupportedException ("Operation prohibited: list is read-only.");
        m_List[index] = UnwrapHelper(value);
      }
    }

    public void Remove (object value) {
      if (readOnly) throw new NotSupportedException ("Operation prohibited: list is read-only.");
      m_List.Remove ( UnwrapHelper(value) );
    }

    public void CopyTo (Array array, int index) {
      IEnumerator e = m_List.GetEnumerator ();
      while (e.MoveNext () && index < array.Length)
        array.SetValue (WrapHelper(e.Current), index++);
    }
    /// <summary>
    /// Non-wrapper values are cast to NameValuePair3, so a value of any other type raises
    /// InvalidCastException.
    /// </summary>
    private static object Wrap(object o) {
      if(o is NVPParam ) return o ;
      return new NVPParam((App.Certificates.NameValuePair3) o);
    }
    private static object Unwrap(object o) {
      if(o is App.Certificates.NameValuePair3 ) return o;
      return ((NVPParam) o).Unwrap();
    }
    private object WrapHelper(object o) {
      return o == null ? null : Wrap(o);
    }
    private object UnwrapHelper(object o) {
      return o == null ? null : Unwrap(o);
    }

    public int Count { get { return m_List.Count; } }
    public bool IsSynchronized { get { return m_List.IsSynchronized; } }
    public object SyncRoot { get { return m_List.SyncRoot; } }
    /// <summary>
    /// Clones each pair before adding, so the source list and this one do not share pairs
    /// afterwards.
    /// </summary>
    public void AddRange (NVPParamList coll) {
      foreach(NVPParam v in coll) {
        Add((NVPParam) v.Clone());
      }
    }

    public void Clear () {
      if (readOnly) throw new NotSupportedException ("Operation prohibited: list is read-only.");
      m_List.Clear ();
    }

    public bool IsFixedSize { get { return m_List.IsFixedSize; } }

    public bool IsReadOnly { get { return readOnly; } }

    public void RemoveAt (int index) {
      if (readOnly) throw new NotSupportedException ("Operation prohibited: list is read-only.");
      m_List.RemoveAt (index);
    }

    public NVPParam this[int index] {
      get { return (NVPParam) WrapHelper(m_List[index] ); }
      set {
        if (readOnly) throw new NotSupportedException ("Operation prohibited: list is read-only.");
        m_List[index] = UnwrapHelper(value);
      }
    }

    IEnumerator IEnumerable.GetEnumerator () {
      return new App.Certificates.WrappingEnumerator (m_List.GetEnumerator(), new App.Certificates.WrapFunction (Wrap));
    }
    public object Clone () {
      // Builds a deep copy by cloning each element into a new ObjectList, and the copy keeps this
      // list's read-only flag.
      App.Certificates.ObjectList list = new App.Certificates.ObjectList();
      for(int i = 0; i < Count; i++) {
        list.Add(UnwrapHelper(this[i].Clone()));
      }

      return new NVPParamList (list, readOnly);
    }
  }
}
