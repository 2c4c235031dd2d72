/*
 * Presents a non-generic list of PayerInfo items as a typed list of IPNPayer. Every write unwraps
 * its value before it reaches the backing list, and every read, copy and enumeration builds a new
 * IPNPayer around the stored item. Because the wrapper keeps that same reference, setting Email on
 * an item read from the list changes the stored PayerInfo. A read-only flag fixed at construction
 * makes every mutating member throw NotSupportedException.
 */
namespace nsoftware.InPayPal{

using System;
using System.Collections;
using System.Collections.Generic;
using App.Certificates;

public sealed class IPNPayerList : ICloneable, IList<IPNPayer>, IList
{
  /// <summary>
  /// Items added through this class are null or PayerInfo after UnwrapHelper; the list passed to
  /// the constructor is not converted.
  /// </summary>
  private IList m_List = null;
  private bool readOnly = false;

  internal IPNPayerList(IList list, bool readOnly)
  {
    m_List = list;
    this.readOnly = readOnly;
  }

  public void Add(IPNPayer value)
  {
    if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Add(UnwrapHelper(value));
  }

  public bool Contains(IPNPayer value)
  {
    return m_List.Contains(UnwrapHelper(value));
  }

  public int IndexOf(IPNPayer value)
  {
    return m_List.IndexOf(UnwrapHelper(value));
  }

  public void Insert(int index, IPNPayer value)
  {
    if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Insert(index, UnwrapHelper(value));
  }

  /// <summary>
  /// Presence is checked before removal because the backing Remove returns nothing, so the returned
  /// value reflects the state before the call.
  /// </summary>
  public bool Remove(IPNPayer value)
  {
    if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    bool b = m_List.Contains(UnwrapHelper(value));
    m_List.Remove(UnwrapHelper(value));
    return b;
  }

  /// <summary>
  /// Copies until either the items or the array run out, without throwing. With two items and index
  /// 5 on a six-slot array, only the first item is written.
  /// </summary>
  public void CopyTo(IPNPayer[] array, int index)
  {
    IEnumerator e = GetEnumerator();
    while(e.MoveNext() && index < array.Length) array.SetValue(WrapHelper(e.Current), index++);
  }

  public IEnumerator<IPNPayer> GetEnumerator()
  {
    return new IPNPayerEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
  }

  public int Add(object value)
  {
    if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    return m_List.Add(UnwrapHelper(value));
  }

  public bool Contains(object value)
  {
    return m_List.Contains(UnwrapHelper(value));
  }

  public int IndexOf(object value)
  {
    return m_List.IndexOf(UnwrapHelper(value));
  }

  public void Insert(int index, object value)
  {
    if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Insert(index, UnwrapHelper(value));
  }

  object IList.this[int index]
  {
    get
    {
      return WrapHelper(m_List[index]);
    }
    set
    {
      if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
      m_List[index] = UnwrapHelper(value);
    }
  }

  public void Remove(object value)
  {
    if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Remove(UnwrapHelper(value));
  }

  public void CopyTo(Array array, int index)
  {
    IEnumerator e = m_List.GetEnumerator();
    while(e.MoveNext() && index < array.Length) array.SetValue(WrapHelper(e.Current), index++);
  }

  /// <summary>
  /// Returns an IPNPayer untouched; any other non-null item is cast to PayerInfo, which throws
  /// InvalidCastException for another type.
  /// </summary>
  private static object Wrap(object o)
  {
    if(o is IPNPayer) return o; else return new IPNPayer((PayerInfo)o);
  }
  /// <summary>
  /// The inverse of Wrap: a PayerInfo is kept, and an IPNPayer yields its inner object.
  /// </summary>
  private static object Unwrap(object o)
  {
    if(o is PayerInfo) return o; else return ((IPNPayer)o).Unwrap();
  }
  private object WrapHelper(object o)
  {
    return o == null ? null : Wrap(o);
  }
  private object UnwrapHelper(object o)
  {
    return o == null ? null : Unwrap(o);
  }

  public int Count
  {
    get
    {
      return m_List.Count;
    }
  }

  public bool IsSynchronized
  {
    get
    {
      return m_List.IsSynchronized;
    }
  }

  public object SyncRoot
  {
    get
    {
      return m_List.SyncRoot;
    }
  }

  /// <summary>
  /// Adds a clone of each source item through the guarded Add, so a read-only list throws at the
  /// first item and an empty source does nothing.
  /// </summary>
  public void AddRange(IPNPayerList coll)
  {
    foreach(IPNPayer x in coll) { Add((IPNPayer)x.Clone()); }
  }

  public void Clear()
  {
    if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Clear();
  }

  public bool IsFixedSize
  {
    get
    {
      return m_List.IsFixedSize;
    }
  }

  public bool IsReadOnly
  {
    get
    {
      return readOnly;
    }
  }

  public void RemoveAt(int index)
  {
    if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.RemoveAt(index);
  }

  public IPNPayer this[int index]
  {
    get
    {
      return (IPNPayer)WrapHelper(m_List[index]);
    }
    set
    {
      if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
      m_List[index] = UnwrapHelper(value);
    }
  }

  IEnumerator IEnumerable.GetEnumerator()
  {
    return new WrappingEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
  }

  /// <summary>
  /// Builds a new ObjectList of unwrapped clones, one for each element, and passes on the current
  /// read-only flag.
  /// </summary>
  public object Clone()
  {
    ObjectList collClone = new ObjectList();
    for(int i = 0; i < Count; i++)
    {
      collClone.Add(UnwrapHelper(this[i].Clone()));
    }
    return new IPNPayerList(collClone, readOnly);
  }
}

}
