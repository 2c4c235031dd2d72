/*
 * Presents an untyped IList of PayerInfo2 objects as a typed list of RecurringPaymentsPayer
 * wrappers. Values going in are unwrapped to their inner objects and values coming out are wrapped
 * again, so each read creates a fresh wrapper around the same stored instance. A read-only flag
 * fixed at construction makes every mutating member throw NotSupportedException, while lookups,
 * counts and enumeration pass straight to the stored list. Enumerators combine the stored list's
 * enumerator with the static Wrap function.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using App.Certificates;

namespace nsoftware.InPayPal {

public sealed class RecurringPaymentsPayerList : System.ICloneable, IList<RecurringPaymentsPayer>, System.Collections.IList {
	/// <summary>
	/// Held by reference, not copied, so it is shared with whoever built this object; it stores
	/// inner objects, not wrappers.
	/// </summary>
	private IList m_List = null;
	/// <summary>
	/// Set only in the constructor; each mutator checks it first and throws before touching m_List.
	/// </summary>
	private bool readOnly = false;
	
	internal RecurringPaymentsPayerList(IList list, bool readOnly) {
		m_List = list;
		this.readOnly = readOnly;
	}
	
	public void Add(RecurringPaymentsPayer value) {
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		// Stores the inner object, so a later read returns a new wrapper around the same instance
		// rather than this value.
		m_List.Add(UnwrapHelper(value));
	}

	public bool Contains(RecurringPaymentsPayer value) {
		// Compares unwrapped inner objects using m_List's own equality, so a wrapper from an
		// earlier read still matches although it is a different wrapper instance.
		return m_List.Contains(UnwrapHelper(value));
	}

	public int IndexOf(RecurringPaymentsPayer value) {
		return m_List.IndexOf(UnwrapHelper(value));
	}

	public void Insert(int index, RecurringPaymentsPayer value) {
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		m_List.Insert(index, UnwrapHelper(value));
	}

	public bool Remove(RecurringPaymentsPayer value) {
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		// Presence is checked first because the non-generic IList.Remove returns nothing; the
		// result tells whether a match existed before removal.
		bool ret = (m_List.Contains(UnwrapHelper(value)));
		m_List.Remove(UnwrapHelper(value));
		return ret;
	}

	public void CopyTo(RecurringPaymentsPayer[] array, int index) {
		IEnumerator e = GetEnumerator();
		// Stops when either the list or the array runs out, so a short array receives only the
		// leading items and no exception is raised for lack of room; e.g. 5 items into an array of
		// length 3 at index 1 copies 2 items.
		while (e.MoveNext() && index < array.Length)
			array.SetValue(WrapHelper(e.Current), index++);
	}

	public IEnumerator<RecurringPaymentsPayer> GetEnumerator() {
		return new RecurringPaymentsPayerEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
	}

	// Methods that implement the System.Collections.IList operations.
	public int Add(object value) {
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		// Returns m_List's own result, normally the position of the new item.
		return m_List.Add(UnwrapHelper(value));
	}

	public bool Contains(object value) {
		return m_List.Contains(UnwrapHelper(value));
	}

	public int IndexOf(object value) {
		return m_List.IndexOf(UnwrapHelper(value));
	}

	public void Insert(int index, object value) {
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		m_List.Insert(index, UnwrapHelper(value));
	}

	// Methods required by the compiler for use of square brackets.
	// Add to the collection with collection[index] = value.
	// Retrieve from the collection with [int index] abbreviation.
	object System.Collections.IList.this[int index] {
		// Reads wrap like the typed indexer; the setter unwraps, so it accepts either a wrapper or
		// a bare PayerInfo2.
		get { return WrapHelper(m_List[index]); }
		set {
			if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			m_List[index] = UnwrapHelper(value);
		}
	}

	public void Remove(object value) {
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
	m_List.Remove(UnwrapHelper(value));
	}

	// Copies the list to an array, beginning at a target.
	public void CopyTo(Array array, int index) {
	System.Collections.IEnumerator e = m_List.GetEnumerator();
	// Enumerates m_List directly and wraps each element here, with the same stop-when-full rule as
	// the typed CopyTo.
	while (e.MoveNext() && index < array.Length)
		array.SetValue(WrapHelper(e.Current), index++);
	}

	// Provide conversion functions.
	private static object Wrap(object o) {
		// An object that is already a wrapper passes through, which lets CopyTo rewrap values its
		// enumerator has wrapped already; anything else must be a PayerInfo2, or the cast throws
		// InvalidCastException.
		if (o is RecurringPaymentsPayer) return o;
		return new RecurringPaymentsPayer((PayerInfo2) o);
	}

	private static object Unwrap(object o) {
		// Accepts both forms: an inner object is kept as is, and anything else is cast to the
		// wrapper type.
		if (o is PayerInfo2) return o;
		return ((RecurringPaymentsPayer)o).Unwrap();
	}

	private object WrapHelper(object o) {
		// Null passes through both helpers unchanged, so null items can be stored and read back as
		// null.
		if (null == o ) return null;
		return Wrap(o);
	}

	private object UnwrapHelper(object o) {
		if (null == o ) return null;
		return Unwrap(o);
	}
	
	public int Count {
		get {
			return m_List.Count;
		}
	}

	public bool IsSynchronized {
		get { return m_List.IsSynchronized; }
	}

	public object SyncRoot {
		get { return m_List.SyncRoot; }
	}
	
    public void AddRange(RecurringPaymentsPayerList coll) {
		// Adds a clone of each item rather than the item itself, through Add, so a read-only
		// target throws on the first item while an empty source adds nothing without any check.
		foreach (RecurringPaymentsPayer item in coll)
			Add((RecurringPaymentsPayer)item.Clone());
	}
	
	public void Clear() {
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		m_List.Clear();
	}
	
	public bool IsFixedSize {
	get { return m_List.IsFixedSize; }
	}

	public bool IsReadOnly {
	get { return readOnly; }
	}
	
	public void RemoveAt(int index) {
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		m_List.RemoveAt(index);
	}
	
	public RecurringPaymentsPayer this [int index] {
	// Get or set the element at the given position.
		get {
			return (RecurringPaymentsPayer)WrapHelper(m_List[index]);
		}
		set {
			if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			m_List[index] = UnwrapHelper(value);
		}
	}

	// Implement the IEnumerable method.
	IEnumerator IEnumerable.GetEnumerator() {
		return new WrappingEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
	}
	
	public object Clone() {
		ObjectList result = new ObjectList();
		for (int i = 0; i < Count; i++) {
			// Each item is cloned through its wrapper and unwrapped again, so the new ObjectList
			// holds copies of the inner objects; e.g. a read-only list of 3 clones into a
			// read-only list of 3 copies.
			result.Add(UnwrapHelper(this[i].Clone()));
		}
		return new RecurringPaymentsPayerList(result, readOnly);
	}
}

/// <summary>
/// Adapts an untyped enumerator into one typed as RecurringPaymentsPayer by passing each Current
/// through the supplied wrap function, while MoveNext and Reset go straight to the underlying
/// enumerator.
/// </summary>
public class RecurringPaymentsPayerEnumerator : IEnumerator<RecurringPaymentsPayer>
{
  private WrapFunction Wrap;
  private System.Collections.IEnumerator m_Enumerator = null;

  internal RecurringPaymentsPayerEnumerator(IEnumerator enumerator, WrapFunction wrap) {
	m_Enumerator = enumerator;
	Wrap = wrap;
  }

	protected object WrapHelper(object o) {
		if (null == o ) return null;
		return Wrap(o);
	}

  public RecurringPaymentsPayer Current {
    get {
      // Wraps on every read, so two reads of Current at one position give two different wrappers
      // over the same inner object.
      return (RecurringPaymentsPayer)WrapHelper(m_Enumerator.Current);
    }
  }

  object IEnumerator.Current {
    get {
      return WrapHelper(m_Enumerator.Current);
    }
  }

  public bool MoveNext () {
    return m_Enumerator.MoveNext();
  }

  public void Reset () {
    m_Enumerator.Reset();
  }

  public void Dispose() {
    // Only drops the reference, since the non-generic enumerator has no Dispose to call; this
    // enumerator must not be used afterwards.
    m_Enumerator = null;
  }
}
}
