/*
 * Exposes an untyped IList of RefundResult objects as a typed list of RefundResponse wrappers.
 * Items are unwrapped on the way in and wrapped anew on the way out, so the stored list keeps
 * inner objects and every read builds a new wrapper around the stored instance. A read-only flag
 * given at construction makes each mutating member throw NotSupportedException; lookups, counts
 * and enumeration go straight to the stored list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using App.Certificates;

namespace nsoftware.InPayPal {

public sealed class RefundResponseList : System.ICloneable, IList<RefundResponse>, System.Collections.IList {
	/// <summary>
	/// Shared with the creator rather than copied, so changes through this class are visible to
	/// every other holder of the list.
	/// </summary>
	private IList m_List = null;
	/// <summary>
	/// Fixed at construction; mutators test it before changing anything, so a refused call leaves
	/// m_List untouched.
	/// </summary>
	private bool readOnly = false;
	
	internal RefundResponseList(IList list, bool readOnly) {
		m_List = list;
		this.readOnly = readOnly;
	}
	
	public void Add(RefundResponse value) {
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		// Only the RefundResult is stored, never the passed wrapper.
		m_List.Add(UnwrapHelper(value));
	}

	public bool Contains(RefundResponse value) {
		// Matching uses the unwrapped RefundResult with m_List's equality, so a fresh wrapper over
		// a stored result is found.
		return m_List.Contains(UnwrapHelper(value));
	}

	public int IndexOf(RefundResponse value) {
		return m_List.IndexOf(UnwrapHelper(value));
	}

	public void Insert(int index, RefundResponse value) {
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		m_List.Insert(index, UnwrapHelper(value));
	}

	public bool Remove(RefundResponse value) {
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		// Records presence before removing because the non-generic Remove reports nothing; false
		// means nothing matched.
		bool ret = (m_List.Contains(UnwrapHelper(value)));
		m_List.Remove(UnwrapHelper(value));
		return ret;
	}

	public void CopyTo(RefundResponse[] array, int index) {
		IEnumerator e = GetEnumerator();
		// Copying ends when the array fills, without an error, so an array of length 2 receives
		// only the first 2 of 4 items when index is 0.
		while (e.MoveNext() && index < array.Length)
			array.SetValue(WrapHelper(e.Current), index++);
	}

	public IEnumerator<RefundResponse> GetEnumerator() {
		return new RefundResponseEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
	}

	// Methods that implement the System.Collections.IList operations.
	public int Add(object value) {
		if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
		// Passes back the position m_List reports for the added item.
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
		// The setter unwraps, so it takes a RefundResponse or a bare RefundResult.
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
	// Same truncating copy as the typed overload, but wrapping each raw element here.
	while (e.MoveNext() && index < array.Length)
		array.SetValue(WrapHelper(e.Current), index++);
	}

	// Provide conversion functions.
	private static object Wrap(object o) {
		// A RefundResponse is returned unchanged, so already-wrapped values survive a second wrap;
		// any other type fails the RefundResult cast.
		if (o is RefundResponse) return o;
		return new RefundResponse((RefundResult) o);
	}

	private static object Unwrap(object o) {
		// A RefundResult is kept as is; anything else is cast to RefundResponse to reach its inner
		// object.
		if (o is RefundResult) return o;
		return ((RefundResponse)o).Unwrap();
	}

	private object WrapHelper(object o) {
		// Nulls skip conversion in both directions, so a null entry reads back as null.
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
	
    public void AddRange(RefundResponseList coll) {
		// Copies clones, not the source items, and each copy passes through Add and its read-only
		// check.
		foreach (RefundResponse item in coll)
			Add((RefundResponse)item.Clone());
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
	
	public RefundResponse this [int index] {
	// Get or set the element at the given position.
		get {
			return (RefundResponse)WrapHelper(m_List[index]);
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
			// Builds a fresh ObjectList of cloned RefundResult objects and keeps this list's
			// read-only flag on the copy.
			result.Add(UnwrapHelper(this[i].Clone()));
		}
		return new RefundResponseList(result, readOnly);
	}
}

/// <summary>
/// Wraps an untyped enumerator so that Current yields RefundResponse objects made by the supplied
/// wrap function.
/// </summary>
public class RefundResponseEnumerator : IEnumerator<RefundResponse>
{
  private WrapFunction Wrap;
  private System.Collections.IEnumerator m_Enumerator = null;

  internal RefundResponseEnumerator(IEnumerator enumerator, WrapFunction wrap) {
	m_Enumerator = enumerator;
	Wrap = wrap;
  }

	protected object WrapHelper(object o) {
		if (null == o ) return null;
		return Wrap(o);
	}

  public RefundResponse Current {
    get {
      // A new wrapper is built on each read of Current.
      return (RefundResponse)WrapHelper(m_Enumerator.Current);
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
    // Just clears the reference; the enumerator is unusable after this.
    m_Enumerator = null;
  }
}
}
