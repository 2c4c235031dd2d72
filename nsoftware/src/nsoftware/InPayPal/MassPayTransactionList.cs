/*
 * Shows an underlying IList of App.Certificates.MassPayItem objects as a typed list of
 * MassPayTransaction, covering both IList<MassPayTransaction> and the non-generic IList. Writes
 * store the unwrapped item. Reads wrap the stored item in a new MassPayTransaction that shares it,
 * so changing a property through the result changes the list's content. The read-only flag passed
 * in at construction is never changed; when set, each mutating member throws NotSupportedException
 * before touching the store. Count, IsSynchronized, SyncRoot and IsFixedSize report the underlying
 * list's values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace nsoftware.InPayPal {
  public sealed class MassPayTransactionList : ICloneable, System.Collections.Generic.IList<MassPayTransaction> , IList {
    /// <summary>
    /// Only bare MassPayItem objects (or nulls) are stored here; wrappers exist only as temporary
    /// views.
    /// </summary>
    private IList m_List = null;
    private bool readOnly = false;

    internal MassPayTransactionList (IList list, bool readOnly) {
      m_List = list;
      this.readOnly = readOnly;
    }

    public void Add (MassPayTransaction value) {
      if (readOnly) throw new NotSupportedException ("Operation prohibited: list is read-only.");
      m_List.Add (UnwrapHelper(value));
    }
    public bool Contains (MassPayTransaction value) {
      return m_List.Contains( UnwrapHelper(value) ) ;
    }

    public int IndexOf (MassPayTransaction value) {
      return m_List.IndexOf( UnwrapHelper(value)) ;
    }

    public void Insert (int index, MassPayTransaction value) {
      if (readOnly) throw new NotSupportedException ("Operation prohibited: list is read-only.");
      m_List.Insert (index, UnwrapHelper(value) );
    }

    public bool Remove (MassPayTransaction value) {
      if (readOnly) throw new NotSupportedException ("Operation prohibited: list is read-only.");
      // Contains runs before Remove so the return value says whether a matching item was present.
      // The comparison is on the unwrapped item, not on the wrapper instance.
      bool exists = m_List.Contains ( UnwrapHelper(value) );
      m_List.Remove ( UnwrapHelper(value) );
      return exists;
    }

    public void CopyTo (MassPayTransaction[] array, int index) {
      IEnumerator e = GetEnumerator ();
      // If the array runs out of room, the loop just stops, and the remaining items are not
      // copied. Items from the typed enumerator are already wrapped, and Wrap returns them
      // unchanged.
      while (e.MoveNext () && index < array.Length)
        array.SetValue (WrapHelper(e.Current), index++);
    }

    public System.Collections.Generic.IEnumerator<MassPayTransaction> GetEnumerator () {
      return new MassPayTransactionEnumerator (m_List.GetEnumerator (),new App.Certificates.WrapFunction(Wrap)) ;
    }

    public int Add (object value) {
      if (readOnly) throw new NotSupportedException ("Operation prohibited: list is read-only.");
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
    /// A value already of the wrapper type is returned as is. Anything else is cast to MassPayItem
    /// and fails with InvalidCastException if it is not one.
    /// </summary>
    private static object Wrap(object o) {
      if(o is MassPayTransaction ) return o ;
      return new MassPayTransaction((App.Certificates.MassPayItem) o);
    }
    /// <summary>
    /// Bare items are accepted unchanged, so callers may search or remove with either a
    /// MassPayTransaction or a MassPayItem.
    /// </summary>
    private static object Unwrap(object o) {
      if(o is App.Certificates.MassPayItem ) return o;
      return ((MassPayTransaction) o).Unwrap();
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
    public void AddRange (MassPayTransactionList coll) {
      // Each added element is a clone, so this list and coll never share a MassPayItem. A
      // read-only target throws on the first element.
      foreach(MassPayTransaction v in coll) {
        Add((MassPayTransaction) v.Clone());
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

    public MassPayTransaction this[int index] {
      get { return (MassPayTransaction) WrapHelper(m_List[index] ); }
      set {
        if (readOnly) throw new NotSupportedException ("Operation prohibited: list is read-only.");
        m_List[index] = UnwrapHelper(value);
      }
    }

    IEnumerator IEnumerable.GetEnumerator () {
      return new App.Certificates.WrappingEnumerator (m_List.GetEnumerator(), new App.Certificates.WrapFunction (Wrap));
    }
    public object Clone () {
      // Each element is cloned before being stored in the new ObjectList, so the copy is
      // independent. The read-only flag is carried over.
      App.Certificates.ObjectList list = new App.Certificates.ObjectList();
      for(int i = 0; i < Count; i++) {
        list.Add(UnwrapHelper(this[i].Clone()));
      }

      return new MassPayTransactionList (list, readOnly);
    }
  }
}
