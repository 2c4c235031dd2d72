/*
 * Presents a non-generic list as a typed list of Address by converting values at the boundary.
 * Writes pass values through UnwrapHelper, so the backing list receives PostalAddress objects.
 * Reads, CopyTo and both enumerators turn each stored item back into an Address through Wrap. A
 * read-only flag fixed at construction makes every mutating member throw NotSupportedException,
 * whatever the backing list itself allows.
 */
namespace nsoftware.InPayPal{

using System;
using System.Collections;
using System.Collections.Generic;
using App.Certificates;

public sealed class AddressList : ICloneable, IList<Address>, IList
{
  /// <summary>
  /// Items added through this class arrive through UnwrapHelper as null or PostalAddress, while
  /// items already in the list passed to the constructor are taken as they are.
  /// </summary>
  private IList m_List = null;
  private bool readOnly = false;

  internal AddressList(IList list, bool readOnly)
  {
    m_List = list;
    this.readOnly = readOnly;
  }

  public void Add(Address value)
  {
    if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Add(UnwrapHelper(value));
  }

  public bool Contains(Address value)
  {
    return m_List.Contains(UnwrapHelper(value));
  }

  public int IndexOf(Address value)
  {
    return m_List.IndexOf(UnwrapHelper(value));
  }

  public void Insert(int index, Address value)
  {
    if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Insert(index, UnwrapHelper(value));
  }

  /// <summary>
  /// Contains is checked first because the backing Remove returns nothing, so the result says
  /// whether the item was present before removal.
  /// </summary>
  public bool Remove(Address value)
  {
    if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    bool b = m_List.Contains(UnwrapHelper(value));
    m_List.Remove(UnwrapHelper(value));
    return b;
  }

  /// <summary>
  /// Filling stops quietly at the array's end. With three items, a four-slot array and index 2, the
  /// first two items land in slots 2 and 3 and the third is skipped.
  /// </summary>
  public void CopyTo(Address[] array, int index)
  {
    IEnumerator e = GetEnumerator();
    while(e.MoveNext() && index < array.Length) array.SetValue(WrapHelper(e.Current), index++);
  }

  public IEnumerator<Address> GetEnumerator()
  {
    return new AddressEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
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
  /// Reads the raw backing enumerator and wraps each item here, with the same early stop as the
  /// typed overload.
  /// </summary>
  public void CopyTo(Array array, int index)
  {
    IEnumerator e = m_List.GetEnumerator();
    while(e.MoveNext() && index < array.Length) array.SetValue(WrapHelper(e.Current), index++);
  }

  /// <summary>
  /// An Address passes through unchanged, so wrapping a value twice is harmless. Any other non-null
  /// item must be a PostalAddress, or the cast throws InvalidCastException.
  /// </summary>
  private static object Wrap(object o)
  {
    if(o is Address) return o; else return new Address((PostalAddress)o);
  }
  /// <summary>
  /// The reverse of Wrap: a PostalAddress passes through, and anything else must be an Address,
  /// which is reduced through its Unwrap.
  /// </summary>
  private static object Unwrap(object o)
  {
    if(o is PostalAddress) return o; else return ((Address)o).Unwrap();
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
  /// Each source item is cloned before the typed Add, so a read-only list throws on the first item
  /// and an empty source leaves this list unchanged.
  /// </summary>
  public void AddRange(AddressList coll)
  {
    foreach(Address x in coll) { Add((Address)x.Clone()); }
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

  public Address this[int index]
  {
    get
    {
      return (Address)WrapHelper(m_List[index]);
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
  /// Clones every element, unwraps the clone and collects it in a new ObjectList, then gives the
  /// copy this list's read-only flag.
  /// </summary>
  public object Clone()
  {
    ObjectList collClone = new ObjectList();
    for(int i = 0; i < Count; i++)
    {
      collClone.Add(UnwrapHelper(this[i].Clone()));
    }
    return new AddressList(collClone, readOnly);
  }
}

}
