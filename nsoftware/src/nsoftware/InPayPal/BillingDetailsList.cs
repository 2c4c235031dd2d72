/*
 * Presents an IList of inner App.Certificates.PhoneNumber objects as a typed list of
 * BillingDetails, meeting both the generic and non-generic IList contracts over the same store.
 * Values go in through UnwrapHelper, which stores the inner object, and come out through
 * WrapHelper, which builds a new BillingDetails around it. Reading one index twice therefore gives
 * two wrapper instances over the same inner object. The readOnly flag is fixed at construction; it
 * makes each mutating member throw NotSupportedException, while reads still work.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace nsoftware.InPayPal {
  public sealed class BillingDetailsList : ICloneable, System.Collections.Generic.IList<BillingDetails> , IList {
    internal static int[] CachedIndices;
    /// <summary>
    /// Holds inner objects rather than wrappers, because everything written goes through
    /// UnwrapHelper first.
    /// </summary>
    private IList m_List = null;
    private bool readOnly = false;

    internal BillingDetailsList (IList list, bool readOnly) {
      m_List = list;
      this.readOnly = readOnly;
    }

    public void Add (BillingDetails value) {
      if (readOnly) throw new NotSupportedException ("Operation prohibited: list is read-only.");
      m_List.Add (UnwrapHelper(value));
    }
    public bool Contains (BillingDetails value) {
      return m_List.Contains( UnwrapHelper(value) ) ;
    }

    public int IndexOf (BillingDetails value) {
      return m_List.IndexOf( UnwrapHelper(value)) ;
    }

    public void Insert (int index, BillingDetails value) {
      if (readOnly) throw new NotSupportedException ("Operation prohibited: list is read-only.");
      m_List.Insert (index, UnwrapHelper(value) );
    }

    public bool Remove (BillingDetails value) {
      if (readOnly) throw new NotSupportedException ("Operation prohibited: list is read-only.");
      // Presence is checked first so the method can report whether anything was removed. Matching
      // compares the unwrapped inner objects, so any wrapper over the same inner object counts as
      // a match.
      bool exists = m_List.Contains ( UnwrapHelper(value) );
      m_List.Remove ( UnwrapHelper(value) );
      return exists;
    }

    public void CopyTo (BillingDetails[] array, int index) {
      IEnumerator e = GetEnumerator ();
      // Copying stops at the end of the array without an error, so items past the array's length
      // are left out. The enumerator already wraps each item, and Wrap returns an existing
      // BillingDetails unchanged, so WrapHelper adds nothing here.
      while (e.MoveNext () && index < array.Length)
        array.SetValue (WrapHelper(e.Current), index++);
    }

    public System.Collections.Generic.IEnumerator<BillingDetails> GetEnumerator () {
      // Each call builds a new typed enumerator over a fresh enumerator of m_List and passes the
      // static Wrap to it.
      return new BillingDetailsEnumerator (m_List.GetEnumerator (),new App.Certificates.WrapFunction(Wrap)) ;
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
    /// Any value that is not already a BillingDetails is cast to PhoneNumber, so an element of
    /// another type raises InvalidCastException.
    /// </summary>
    private static object Wrap(object o) {
      if(o is BillingDetails ) return o ;
      return new BillingDetails((App.Certificates.PhoneNumber) o);
    }
    private static object Unwrap(object o) {
      // Inner objects pass through unchanged, so Contains, IndexOf and Remove accept either a
      // wrapper or a bare PhoneNumber.
      if(o is App.Certificates.PhoneNumber ) return o;
      return ((BillingDetails) o).Unwrap();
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
    /// Adds clones instead of the given items so the two lists never share inner objects. On a
    /// read-only list the first Add throws.
    /// </summary>
    public void AddRange (BillingDetailsList coll) {
      foreach(BillingDetails v in coll) {
        Add((BillingDetails) v.Clone());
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

    public BillingDetails this[int index] {
      get { return (BillingDetails) WrapHelper(m_List[index] ); }
      set {
        if (readOnly) throw new NotSupportedException ("Operation prohibited: list is read-only.");
        m_List[index] = UnwrapHelper(value);
      }
    }

    IEnumerator IEnumerable.GetEnumerator () {
      return new App.Certificates.WrappingEnumerator (m_List.GetEnumerator(), new App.Certificates.WrapFunction (Wrap));
    }
    public object Clone () {
      // Makes a deep copy: each element is cloned and unwrapped into a new ObjectList, and the
      // copy keeps this list's read-only flag.
      App.Certificates.ObjectList list = new App.Certificates.ObjectList();
      for(int i = 0; i < Count; i++) {
        list.Add(UnwrapHelper(this[i].Clone()));
      }

      return new BillingDetailsList (list, readOnly);
    }
  }
}
