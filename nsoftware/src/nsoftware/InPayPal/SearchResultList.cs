/*
 * Exposes an internal untyped list of TransactionSummary objects as a typed list of SearchResult.
 * Values going in are reduced to their summaries, and values coming out get a new SearchResult
 * around the stored summary. A read-only flag, fixed when the list is built, blocks every change
 * with NotSupportedException but leaves lookups and enumeration open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;

using App.Certificates;

namespace nsoftware.InPayPal {
public sealed class SearchResultList : System.ICloneable, IList<SearchResult>, IList {
  private IList m_List = null;

  /// <summary>
  /// Set once by the constructor, and checked at the top of every member that changes m_List.
  /// </summary>
  private bool readOnly = false;

  internal SearchResultList(IList list, bool readOnly) {
    m_List = list;
    this.readOnly = readOnly;
  }

  public void Add(SearchResult value) {
    if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Add(UnwrapHelper(value));
  }

  /// <summary>
  /// Searches for the unwrapped summary, so equality is judged on summaries, not on wrapper
  /// instances.
  /// </summary>
  public bool Contains(SearchResult value) {
    return m_List.Contains(UnwrapHelper(value));
  }

  public int IndexOf(SearchResult value) {
    return m_List.IndexOf(UnwrapHelper(value));
  }

  public void Insert(int index, SearchResult value) {
    if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Insert(index, UnwrapHelper(value));
  }

  /// <summary>
  /// Reads Contains before Remove so it can report true only when an item was really there.
  /// </summary>
  public bool Remove(SearchResult value) {
    if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    bool contained = m_List.Contains(UnwrapHelper(value));
    m_List.Remove(UnwrapHelper(value));
    return contained;
  }

  /// <summary>
  /// Items from the typed enumerator are already SearchResult objects, and Wrap returns them
  /// unchanged. Items past the array's last slot are silently left out.
  /// </summary>
  public void CopyTo(SearchResult[] array, int index) {
    IEnumerator enu = GetEnumerator();
    while (enu.MoveNext() && index < array.Length)
      array.SetValue(WrapHelper(enu.Current), index++);
  }

  public IEnumerator<SearchResult> GetEnumerator() {
    return new SearchResultEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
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
  /// A stored summary gets a new SearchResult on every read, so indexing twice gives two objects
  /// over the same summary.
  /// </summary>
  private static object Wrap(object o) {
    if (o is SearchResult) return o;
    return new SearchResult((TransactionSummary)o);
  }

  /// <summary>
  /// Takes a raw summary as it is and unwraps a SearchResult; anything else throws
  /// InvalidCastException at the cast.
  /// </summary>
  private static object Unwrap(object o) {
    if (o is TransactionSummary) return o;
    return ((SearchResult)o).Unwrap();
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
  /// Copies each item by cloning it, so the two lists stay independent; on a read-only list the
  /// first Add throws.
  /// </summary>
  public void AddRange(SearchResultList coll) {
    foreach (SearchResult val in coll) {
      Add((SearchResult)val.Clone());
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
  /// Reports this wrapper's own flag, not any read-only state of the inner list.
  /// </summary>
  public bool IsReadOnly {
    get { return readOnly; }
  }

  public void RemoveAt(int index) {
    if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.RemoveAt(index);
  }

  public SearchResult this[int index] {
    get { return (SearchResult)WrapHelper(m_List[index]); }
    set {
      if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
      m_List[index] = UnwrapHelper(value);
    }
  }

  /// <summary>
  /// Non-generic enumeration uses WrappingEnumerator with the same Wrap delegate.
  /// </summary>
  IEnumerator IEnumerable.GetEnumerator() {
    return new WrappingEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
  }

  /// <summary>
  /// Builds a new inner list from clones of every summary and keeps the read-only flag, so the copy
  /// shares no summaries with this list.
  /// </summary>
  public object Clone() {
    ObjectList realClone = new ObjectList();
    for (int i = 0; i < Count; i++) {
      realClone.Add(UnwrapHelper(this[i].Clone()));
    }
    return new SearchResultList(realClone, readOnly);
  }
}
}
