/*
 * Presents a non-generic list of FieldEntry items as a typed list of FormVar. Writes unwrap values
 * before storing them, and reads, CopyTo and both enumerators rewrap each stored item. Because
 * Wrap builds a new FormVar around the stored entry itself, two reads of this[0] give different
 * FormVar objects, yet setting Name on either changes the entry held in the list. A read-only flag
 * set at construction blocks every mutating member with NotSupportedException.
 */
namespace nsoftware.InPayPal{

using System;
using System.Collections;
using System.Collections.Generic;
using App.Certificates;

public sealed class FormVarList : ICloneable, IList<FormVar>, IList
{
  /// <summary>
  /// Writes from this class go through UnwrapHelper, so they store null or FieldEntry items; the
  /// list passed in is used as given.
  /// </summary>
  private IList m_List = null;
  private bool readOnly = false;

  internal FormVarList(IList list, bool readOnly)
  {
    m_List = list;
    this.readOnly = readOnly;
  }

  public void Add(FormVar value)
  {
    if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Add(UnwrapHelper(value));
  }

  public bool Contains(FormVar value)
  {
    return m_List.Contains(UnwrapHelper(value));
  }

  public int IndexOf(FormVar value)
  {
    return m_List.IndexOf(UnwrapHelper(value));
  }

  public void Insert(int index, FormVar value)
  {
    if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Insert(index, UnwrapHelper(value));
  }

  /// <summary>
  /// The backing Remove returns nothing, so presence is tested beforehand and returned.
  /// </summary>
  public bool Remove(FormVar value)
  {
    if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
    bool b = m_List.Contains(UnwrapHelper(value));
    m_List.Remove(UnwrapHelper(value));
    return b;
  }

  /// <summary>
  /// Stops without error when the array is full. For example, five items copied from index 3 into a
  /// four-slot array fill only slot 3.
  /// </summary>
  public void CopyTo(FormVar[] array, int index)
  {
    IEnumerator e = GetEnumerator();
    while(e.MoveNext() && index < array.Length) array.SetValue(WrapHelper(e.Current), index++);
  }

  public IEnumerator<FormVar> GetEnumerator()
  {
    return new FormVarEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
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
  /// Wraps items straight from the backing enumerator and has the same early stop as the typed
  /// overload.
  /// </summary>
  public void CopyTo(Array array, int index)
  {
    IEnumerator e = m_List.GetEnumerator();
    while(e.MoveNext() && index < array.Length) array.SetValue(WrapHelper(e.Current), index++);
  }

  /// <summary>
  /// A FormVar is returned as is; any other non-null item is cast to FieldEntry, which throws
  /// InvalidCastException for another type.
  /// </summary>
  private static object Wrap(object o)
  {
    if(o is FormVar) return o; else return new FormVar((FieldEntry)o);
  }
  /// <summary>
  /// The inverse of Wrap: a FieldEntry stays as it is, and a FormVar gives up its inner entry.
  /// </summary>
  private static object Unwrap(object o)
  {
    if(o is FieldEntry) return o; else return ((FormVar)o).Unwrap();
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
  /// Adds clones rather than the source objects, through the checked Add, so a read-only target
  /// throws on the first item.
  /// </summary>
  public void AddRange(FormVarList coll)
  {
    foreach(FormVar x in coll) { Add((FormVar)x.Clone()); }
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

  public FormVar this[int index]
  {
    get
    {
      return (FormVar)WrapHelper(m_List[index]);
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
  /// The copy holds clones of every element as FieldEntry items in a new ObjectList and keeps the
  /// same read-only flag.
  /// </summary>
  public object Clone()
  {
    ObjectList collClone = new ObjectList();
    for(int i = 0; i < Count; i++)
    {
      collClone.Add(UnwrapHelper(this[i].Clone()));
    }
    return new FormVarList(collClone, readOnly);
  }
}

}
