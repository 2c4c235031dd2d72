/*
 * Presents an internal untyped list of TransactionSearchRequest objects as a typed SearchCriteria
 * list that can be made read-only. A value is unwrapped to its request on the way in and wrapped
 * in a new SearchCriteria on the way out, so the inner list holds requests, not wrappers. Every
 * mutating member checks readOnly first and throws NotSupportedException, while reads, searches
 * and enumeration are always allowed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;

using App.Certificates;

namespace nsoftware.InPayPal {
public sealed class SearchCriteriaList : System.ICloneable, IList<SearchCriteria>, IList {
  private IList m_List = null;

  /// <summary>
  /// Fixed at construction, and every mutating member checks it before touching m_List.
  /// </summary>
  private bool readOnly = false;

  internal SearchCriteriaList(IList list, bool readOnly) {
    m_List = list;
    this.readOnly = readOnly;
  }

  public void Add(SearchCriteria value) {
    if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Add(UnwrapHelper(value));
  }

  /// <summary>
  /// Compares by the unwrapped request, so a different SearchCriteria wrapping the same request
  /// still counts as contained.
  /// </summary>
  public bool Contains(SearchCriteria value) {
    return m_List.Contains(UnwrapHelper(value));
  }

  public int IndexOf(SearchCriteria value) {
    return m_List.IndexOf(UnwrapHelper(value));
  }

  public void Insert(int index, SearchCriteria value) {
    if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Insert(index, UnwrapHelper(value));
  }

  /// <summary>
  /// Checks presence before removing, so the result tells whether an item was actually removed, as
  /// ICollection&lt;T&gt;.Remove requires.
  /// </summary>
  public bool Remove(SearchCriteria value) {
    if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    bool contained = m_List.Contains(UnwrapHelper(value));
    m_List.Remove(UnwrapHelper(value));
    return contained;
  }

  /// <summary>
  /// The typed enumerator has already wrapped each item, and WrapHelper passes it through unchanged
  /// because Wrap returns a SearchCriteria as it is. Copying stops without error once index reaches
  /// the end of the array.
  /// </summary>
  public void CopyTo(SearchCriteria[] array, int index) {
    IEnumerator enu = GetEnumerator();
    while (enu.MoveNext() && index < array.Length)
      array.SetValue(WrapHelper(enu.Current), index++);
  }

  public IEnumerator<SearchCriteria> GetEnumerator() {
    return new SearchCriteriaEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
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
  /// Builds a new wrapper on every call, so two reads of the same index give two different
  /// SearchCriteria objects over one shared request, and edits through either change the stored
  /// item.
  /// </summary>
  private static object Wrap(object o) {
    if (o is SearchCriteria) return o;
    return new SearchCriteria((TransactionSearchRequest)o);
  }

  /// <summary>
  /// Accepts either a raw request or a wrapper; any other type fails the cast with an
  /// InvalidCastException.
  /// </summary>
  private static object Unwrap(object o) {
    if (o is TransactionSearchRequest) return o;
    return ((SearchCriteria)o).Unwrap();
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
  /// Adds a clone of each item, so the two lists share no requests, and each Add still obeys this
  /// list's read-only flag.
  /// </summary>
  public void AddRange(SearchCriteriaList coll) {
    foreach (SearchCriteria val in coll) {
      Add((SearchCriteria)val.Clone());
    }
  }

  public void Clear() {
    if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Clear();
  }

  public bool IsFixedSize {
    get { return m_List.IsFixedSize; }
  }

  public bool IsReadOnly {
    get { return readOnly; }
  }

  public void RemoveAt(int index) {
    if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.RemoveAt(index);
  }

  public SearchCriteria this[int index] {
    get { return (SearchCriteria)WrapHelper(m_List[index]); }
    set {
      if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
      m_List[index] = UnwrapHelper(value);
    }
  }

  /// <summary>
  /// Non-generic enumeration uses WrappingEnumerator, which is given the same Wrap delegate as the
  /// typed enumerator.
  /// </summary>
  IEnumerator IEnumerable.GetEnumerator() {
    return new WrappingEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
  }

  /// <summary>
  /// Makes a deep copy: each item's request is cloned, the copies go into a new inner list, and the
  /// new list keeps this list's read-only flag.
  /// </summary>
  public object Clone() {
    ObjectList realClone = new ObjectList();
    for (int i = 0; i < Count; i++) {
      realClone.Add(UnwrapHelper(this[i].Clone()));
    }
    return new SearchCriteriaList(realClone, readOnly);
  }
}
}
