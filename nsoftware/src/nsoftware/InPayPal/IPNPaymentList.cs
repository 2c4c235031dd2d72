/*
 * Presents a non-generic list of PaymentDetails2 items as a typed list of IPNPayment. Writes
 * unwrap values through UnwrapHelper before storing them. Reads, CopyTo and both enumerators build
 * a new IPNPayment around each stored item, so two reads of the same index give distinct wrappers
 * over one shared PaymentDetails2. A read-only flag fixed at construction makes every mutating
 * member throw NotSupportedException, independent of the backing list.
 */
namespace nsoftware.InPayPal{

using System;
using System.Collections;
using System.Collections.Generic;
using App.Certificates;

public sealed class IPNPaymentList : ICloneable, IList<IPNPayment>, IList
{
  /// <summary>
  /// Writes from this class store null or PaymentDetails2 after UnwrapHelper; items in the list
  /// given to the constructor are used as they are.
  /// </summary>
  private IList m_List = null;
  private bool readOnly = false;

  internal IPNPaymentList(IList list, bool readOnly)
  {
    m_List = list;
    this.readOnly = readOnly;
  }

  public void Add(IPNPayment value)
  {
    if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Add(UnwrapHelper(value));
  }

  public bool Contains(IPNPayment value)
  {
    return m_List.Contains(UnwrapHelper(value));
  }

  public int IndexOf(IPNPayment value)
  {
    return m_List.IndexOf(UnwrapHelper(value));
  }

  public void Insert(int index, IPNPayment value)
  {
    if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Insert(index, UnwrapHelper(value));
  }

  /// <summary>
  /// Because the backing Remove returns nothing, Contains is checked first and its result is
  /// returned as the outcome.
  /// </summary>
  public bool Remove(IPNPayment value)
  {
    if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    bool b = m_List.Contains(UnwrapHelper(value));
    m_List.Remove(UnwrapHelper(value));
    return b;
  }

  /// <summary>
  /// Copying ends quietly when the array is full. With four items, index 1 and a three-slot array,
  /// items one and two fill slots 1 and 2, and the last two are skipped.
  /// </summary>
  public void CopyTo(IPNPayment[] array, int index)
  {
    IEnumerator e = GetEnumerator();
    while(e.MoveNext() && index < array.Length) array.SetValue(WrapHelper(e.Current), index++);
  }

  public IEnumerator<IPNPayment> GetEnumerator()
  {
    return new IPNPaymentEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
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

  /// <summary>
  /// Uses the backing enumerator directly and wraps each item here, with the same early stop as the
  /// typed overload.
  /// </summary>
  public void CopyTo(Array array, int index)
  {
    IEnumerator e = m_List.GetEnumerator();
    while(e.MoveNext() && index < array.Length) array.SetValue(WrapHelper(e.Current), index++);
  }

  /// <summary>
  /// An IPNPayment is passed back unchanged; any other non-null item is cast to PaymentDetails2,
  /// and an item of another type throws InvalidCastException.
  /// </summary>
  private static object Wrap(object o)
  {
    if(o is IPNPayment) return o; else return new IPNPayment((PaymentDetails2)o);
  }
  /// <summary>
  /// Undoes Wrap: a PaymentDetails2 passes through, and anything else must be an IPNPayment, which
  /// hands back its inner object.
  /// </summary>
  private static object Unwrap(object o)
  {
    if(o is PaymentDetails2) return o; else return ((IPNPayment)o).Unwrap();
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
  /// Each source item is cloned before it goes through the guarded Add, so a read-only list throws
  /// on the first item and an empty source changes nothing.
  /// </summary>
  public void AddRange(IPNPaymentList coll)
  {
    foreach(IPNPayment x in coll) { Add((IPNPayment)x.Clone()); }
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

  public IPNPayment this[int index]
  {
    get
    {
      return (IPNPayment)WrapHelper(m_List[index]);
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
  /// Fills a new ObjectList with the unwrapped clone of every element and gives the copy the same
  /// read-only flag.
  /// </summary>
  public object Clone()
  {
    ObjectList collClone = new ObjectList();
    for(int i = 0; i < Count; i++)
    {
      collClone.Add(UnwrapHelper(this[i].Clone()));
    }
    return new IPNPaymentList(collClone, readOnly);
  }
}

}
