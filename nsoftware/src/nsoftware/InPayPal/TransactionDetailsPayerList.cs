/*
 * Shows an internal untyped list of AddressFields as a typed list of TransactionDetailsPayer.
 * Incoming values are unwrapped to their AddressFields, and outgoing ones get a new
 * TransactionDetailsPayer around the stored fields, so the inner list never holds wrappers. When
 * the list is built read-only, every add, insert, set, remove and clear throws
 * NotSupportedException, while Count, lookups and enumeration keep working.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;

using App.Certificates;

namespace nsoftware.InPayPal {
public sealed class TransactionDetailsPayerList : System.ICloneable, IList<TransactionDetailsPayer>, IList {
  private IList m_List = null;

  /// <summary>
  /// Decided by whoever builds the list, and checked before any change to m_List.
  /// </summary>
  private bool readOnly = false;

  internal TransactionDetailsPayerList(IList list, bool readOnly) {
    m_List = list;
    this.readOnly = readOnly;
  }

  public void Add(TransactionDetailsPayer value) {
    if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Add(UnwrapHelper(value));
  }

  /// <summary>
  /// Looks up the unwrapped AddressFields, so any wrapper over the same fields object is found.
  /// </summary>
  public bool Contains(TransactionDetailsPayer value) {
    return m_List.Contains(UnwrapHelper(value));
  }

  public int IndexOf(TransactionDetailsPayer value) {
    return m_List.IndexOf(UnwrapHelper(value));
  }

  public void Insert(int index, TransactionDetailsPayer value) {
    if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Insert(index, UnwrapHelper(value));
  }

  /// <summary>
  /// The Contains check comes first so the return value says whether something was removed, since
  /// the non-generic Remove gives no answer.
  /// </summary>
  public bool Remove(TransactionDetailsPayer value) {
    if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    bool contained = m_List.Contains(UnwrapHelper(value));
    m_List.Remove(UnwrapHelper(value));
    return contained;
  }

  /// <summary>
  /// The typed enumerator yields wrappers already, which Wrap passes back as they are. The loop
  /// also stops once the array is full, with no exception.
  /// </summary>
  public void CopyTo(TransactionDetailsPayer[] array, int index) {
    IEnumerator enu = GetEnumerator();
    while (enu.MoveNext() && index < array.Length)
      array.SetValue(WrapHelper(enu.Current), index++);
  }

  public IEnumerator<TransactionDetailsPayer> GetEnumerator() {
    return new TransactionDetailsPayerEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
  }

  public int Add(object value) {
    if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    return m_List.Add(UnwrapHelper(value));
  }

  public bool Contains(object value) {
    return m_List.Contains(UnwrapHelper(value));
  }

  public int IndexOf(object value) {
    return m_List.IndexOf(UnwrapHelper(value));
  }

  public void Insert(int index, object value) {
    if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Insert(index, UnwrapHelper(value));
  }

  object IList.this[int index] {
    get { return WrapHelper(m_List[index]); }
    set {
      if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
      m_List[index] = UnwrapHelper(value);
    }
  }

  public void Remove(object value) {
    if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Remove(UnwrapHelper(value));
  }

  public void CopyTo(Array array, int index) {
    IEnumerator enu = m_List.GetEnumerator();
    while (enu.MoveNext() && index < array.Length)
      array.SetValue(WrapHelper(enu.Current), index++);
  }

  /// <summary>
  /// Returns a payer as it is, or builds a new TransactionDetailsPayer over raw AddressFields, so
  /// each indexed read gives a fresh wrapper that shares the stored fields.
  /// </summary>
  private static object Wrap(object o) {
    if (o is TransactionDetailsPayer) return o;
    return new TransactionDetailsPayer((AddressFields)o);
  }

  /// <summary>
  /// Passes AddressFields through and unwraps a payer; any other type fails the cast with
  /// InvalidCastException.
  /// </summary>
  private static object Unwrap(object o) {
    if (o is AddressFields) return o;
    return ((TransactionDetailsPayer)o).Unwrap();
  }

  private object WrapHelper(object o) {
    return o == null ? null : Wrap(o);
  }

  private object UnwrapHelper(object o) {
    return o == null ? null : Unwrap(o);
  }

  public int Count {
    get { return m_List.Count; }
  }

  public bool IsSynchronized {
    get { return m_List.IsSynchronized; }
  }

  public object SyncRoot {
    get { return m_List.SyncRoot; }
  }

  /// <summary>
  /// Each incoming item is cloned before Add, so this list gets its own copies, and a read-only
  /// target throws on the first one.
  /// </summary>
  public void AddRange(TransactionDetailsPayerList coll) {
    foreach (TransactionDetailsPayer val in coll) {
      Add((TransactionDetailsPayer)val.Clone());
    }
  }

  public void Clear() {
    if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Clear();
  }

  public bool IsFixedSize {
    get { return m_List.IsFixedSize; }
  }

  /// <summary>
  /// Answers from this wrapper's flag alone, whatever the inner list allows.
  /// </summary>
  public bool IsReadOnly {
    get { return readOnly; }
  }

  public void RemoveAt(int index) {
    if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.RemoveAt(index);
  }

  public TransactionDetailsPayer this[int index] {
    get { return (TransactionDetailsPayer)WrapHelper(m_List[index]); }
    set {
      if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
      m_List[index] = UnwrapHelper(value);
    }
  }

  /// <summary>
  /// Non-generic enumeration hands the same Wrap delegate to WrappingEnumerator.
  /// </summary>
  IEnumerator IEnumerable.GetEnumerator() {
    return new WrappingEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
  }

  /// <summary>
  /// Clones every payer, unwraps each clone into a new inner list, and keeps the read-only flag,
  /// giving a copy that shares no AddressFields with this list.
  /// </summary>
  public object Clone() {
    ObjectList realClone = new ObjectList();
    for (int i = 0; i < Count; i++) {
      realClone.Add(UnwrapHelper(this[i].Clone()));
    }
    return new TransactionDetailsPayerList(realClone, readOnly);
  }
}
}
