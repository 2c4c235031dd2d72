using System;
using System.Collections;
using System.Collections.Generic;
using App.Certificates;
namespace nsoftware.InPayPal {
	/// <summary>
	///   A collection of InvoiceSearchCriteria items.
	/// </summary>
	public sealed class InvoiceSearchCriteriaList : ICloneable, IList<InvoiceSearchCriteria>, IList {
		
		/// <summary>
		///   Initializes the collection.
		/// </summary>
		///
		internal InvoiceSearchCriteriaList(IList list, Boolean readOnly) {
			// The backing list is used as given, not copied; items may be stored as either wrapped
			// or raw objects, and Wrap and Unwrap accept both.
			m_List = list;
			// Read-only is checked by every mutating member of this class, but the backing list
			// itself stays writable through any other reference to it.
			this.readOnly = readOnly;
		}
		
		// List<T> Implementation
		
		/// <summary>
		///   An internal method that is not intended for general use. 
		/// </summary>
		public void Add(InvoiceSearchCriteria value) {
			// Every mutator checks readOnly first, so nothing reaches the backing list once the
			// flag is set.
			if (readOnly) throw new NotSupportedException(
                              "Operation prohibited: list is read-only.");
				m_List.Add(UnwrapHelper(value));
		}
	
		/// <summary>
		///   An internal method that is not intended for general use.
		/// </summary>
		public bool Contains(InvoiceSearchCriteria value) {
			// Comparison happens on the unwrapped objects, so two different wrappers over the same
			// inner object count as equal.
			return m_List.Contains(UnwrapHelper(value));
		}
	
	
		/// <summary>
		///   An internal method that is not intended for general use.
		/// </summary>
		public int IndexOf (InvoiceSearchCriteria value) {
			return m_List.IndexOf(UnwrapHelper(value));
		}
	
		/// <summary>
		///   An internal method that is not intended for general use.
		/// </summary>
		public void Insert (int index, InvoiceSearchCriteria value) {
			if (readOnly) throw new NotSupportedException(
                              "Operation prohibited: list is read-only.");
			m_List.Insert(index, UnwrapHelper(value));
		}
	
		/// <summary>
		///   An internal method that is not intended for general use.
		/// </summary>
		public bool Remove(InvoiceSearchCriteria value) {
			if (readOnly) throw new NotSupportedException(
                              "Operation prohibited: list is read-only.");
			// IList.Remove returns nothing, so presence is checked first to give the bool result;
			// each check unwraps again, which returns the same inner object.
			bool contains = m_List.Contains(UnwrapHelper(value));
			m_List.Remove(UnwrapHelper(value));
			return contains;
		}
	
		/// <summary>
		///   An internal method that is not intended for general use.
		/// </summary>
		public void CopyTo (InvoiceSearchCriteria[] array, int index) {
			// Copying stops when the array is full instead of throwing, so extra items are dropped
			// silently.
			IEnumerator enumerator = GetEnumerator();
			while (enumerator.MoveNext() && index < array.Length)
				array.SetValue(WrapHelper(enumerator.Current), index++);
		}
	
		/// <summary>
		///   An internal method that is not intended for general use.
		/// </summary>
		public IEnumerator<InvoiceSearchCriteria> GetEnumerator() {
			// Items are wrapped lazily as they are enumerated, so each pass yields new wrapper
			// instances over the same inner objects.
			return new InvoiceSearchCriteriaEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
		}
	
		// IList Implementation
	
		/// <summary>
		///   An internal method that is not intended for general use.
		/// </summary>
		public int Add(object value) {
			if (readOnly) throw new NotSupportedException(
                              "Operation prohibited: list is read-only.");
			return m_List.Add(UnwrapHelper(value));
		}
	
		/// <summary>
		///   An internal method that is not intended for general use.
		/// </summary>
		public bool Contains(object value) {
			return m_List.Contains(UnwrapHelper(value));
		}
	
		/// <summary>
		///   An internal method that is not intended for general use.
		/// </summary>
		public int IndexOf (object value) {
			return m_List.IndexOf(UnwrapHelper(value));
		}
	
		/// <summary>
		///   An internal method that is not intended for general use.
		/// </summary>
		public void Insert (int index, object value) {
			if (readOnly) throw new NotSupportedException(
                              "Operation prohibited: list is read-only.");
			m_List.Insert(index, UnwrapHelper(value));
		}
	
		object IList.this[int index] {
			get {
				return WrapHelper(m_List[index]);
			} 
			set {
				if (readOnly) throw new NotSupportedException(
                                      "Operation prohibited: list is read-only.");
				m_List[index] = UnwrapHelper(value);
			}
		}
	
		/// <summary>
		///   An internal method that is not intended for general use.
		/// </summary>
		public void Remove(object value) {
			if (readOnly) throw new NotSupportedException(
                              "Operation prohibited: list is read-only.");
			m_List.Remove(UnwrapHelper(value));
		}
	
		// ICollection Implementation
	
		/// <summary>
		///   An internal method that is not intended for general use.
		/// </summary>
		public void CopyTo (Array array, int index) {
			// Same truncating copy as the typed overload, but it enumerates the backing list
			// directly and wraps each item itself.
			IEnumerator enumerator = m_List.GetEnumerator();
			while (enumerator.MoveNext() && index < array.Length)
				array.SetValue(WrapHelper(enumerator.Current), index++);
		}
	
		/// <summary>
		/// Items that are already wrappers pass through unchanged; anything else must be the inner
		/// type or the cast throws InvalidCastException.
		/// </summary>
		private static object Wrap(object o) {
			if (o is InvoiceSearchCriteria) return o;
			else
				return new InvoiceSearchCriteria((InvoiceDetails2)o);
		}
	
		/// <summary>
		/// Inner objects pass through unchanged; any other type that is not a wrapper throws
		/// InvalidCastException.
		/// </summary>
		private static object Unwrap(object o) {
			if (o is InvoiceDetails2) return o;
			else
				return ((InvoiceSearchCriteria)o).Unwrap();
		}
	
		/// <summary>
		/// Null entries stay null instead of being wrapped, so a stored null reads back as null.
		/// </summary>
		private object WrapHelper(object o) {
			return o == null ? null : Wrap(o);
		}
	
		private object UnwrapHelper(object o) {
			return o == null ? null : Unwrap(o);
		}
	
		/// <summary>
		///   The number of items in the collection.
		/// </summary>
		public int Count
		{
			get {
				return m_List.Count;
			}
		}
		
		/// <summary>
		///   An internal method that is not intended for general use.
		/// </summary>
		public bool IsSynchronized
		{
			get {
				return m_List.IsSynchronized;
			}
		}
		
		/// <summary>
		///   An internal method that is not intended for general use.
		/// </summary>
		public object SyncRoot
		{
			get {
				return m_List.SyncRoot;
			}
		}
		
		///<summary>
		///   Adds clones of the items of another InvoiceSearchCriteriaList to this one.
		///</summary>
		public void AddRange(InvoiceSearchCriteriaList coll) {
			// Adds clones, so this list never shares inner objects with the source; on a read-only
			// list the first Add throws.
			foreach(InvoiceSearchCriteria item in coll)
				Add((InvoiceSearchCriteria)item.Clone());
		}
		
		/// <summary>
		///   Removes all items from the collection.
		/// </summary>
		public void Clear () {
			if (readOnly) throw new NotSupportedException(
                              "Operation prohibited: list is read-only.");
				m_List.Clear();
		}
	
		/// <summary>
		///   Gets a value indicating whether the collection has a fixed size.
		/// </summary>
		public bool IsFixedSize
		{
			get {
				return m_List.IsFixedSize;
			}
		}
	
		/// <summary>
		///   Gets a value indicating whether the collection is read-only.
		/// </summary>
		public bool IsReadOnly
		{
			get {
				return readOnly;
			}
		}
	
		/// <summary>
		///   Removes an item from the collection at the specified index.
		/// </summary>
		public void RemoveAt(int index) {
			if (readOnly) throw new NotSupportedException(
                              "Operation prohibited: list is read-only.");
			m_List.RemoveAt(index);
		}
	
		/// <summary>
		///   An indexer used to access items in the collection.
		/// </summary>
		public InvoiceSearchCriteria this[int index] {
			get {
				// A new wrapper is built on each read, so two reads of one index are not the same
				// reference, though they share state.
				return (InvoiceSearchCriteria)WrapHelper(m_List[index]);
			}
			set {
				if (readOnly) throw new NotSupportedException(
                                      "Operation prohibited: list is read-only.");
				m_List[index] = UnwrapHelper(value);
			}
		}
		
		/// <summary>
		/// An internal method that is not intended for general use.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator() {
			return new WrappingEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
		}
		
		/// <summary>
		/// Creates a copy of the InvoiceSearchCriteriaList.
		/// </summary>
		public object Clone() {
			// Each item is cloned, so the copy is deep at the item level and keeps the same
			// read-only flag.
			ObjectList copy = new ObjectList();
			for (int i = 0; i < Count; i++) {
				copy.Add(UnwrapHelper(this[i].Clone()));
			}
			return new InvoiceSearchCriteriaList(copy, readOnly);
		}	
		private IList m_List = null;
		private bool readOnly = false;
	}
	
	/// <summary>
	/// A strongly typed enumerator for the InvoiceSearchCriteriaList class.
	/// </summary>
	public class InvoiceSearchCriteriaEnumerator : IEnumerator<InvoiceSearchCriteria> {
	
		internal InvoiceSearchCriteriaEnumerator(IEnumerator enumerator, WrapFunction wrap) {
			m_Enumerator = enumerator;
			Wrap = wrap;
		}
		
		/// <summary>
		/// Holds the list's wrap routine, so this enumerator gives back the same wrappers the
		/// list's indexer would.
		/// </summary>
		private WrapFunction Wrap;

		/// <summary>
		///   An internal method that is not intended for general use.
		/// </summary>
		protected object WrapHelper(object o) {
			return o == null ? null : Wrap(o);
		}	
	
		/// <summary>
		///   Returns the current item of the enumerator. 
		/// </summary>
		public InvoiceSearchCriteria Current {
			get {
				return (InvoiceSearchCriteria)WrapHelper(m_Enumerator.Current);
			}
		}
	
		/// <summary>
		///   An internal method that is not intended for general use. 
		/// </summary>
		object IEnumerator.Current {
			get {
				return WrapHelper(m_Enumerator.Current);
			}
		}
	
		/// <summary>
		///   Moves the internal pointer to the next item in the collection.
		/// </summary>
		public bool MoveNext() {
			return m_Enumerator.MoveNext();
		}	
	
		/// <summary>
		///   Moves the internal pointer to the beginning of the collection.
		/// </summary>
		public void Reset() {
			m_Enumerator.Reset();
		}
		
		/// <summary>
		/// Shuts down the enumerator
		/// </summary>
		public void Dispose(){
			// After disposal, MoveNext, Reset and Current fail on the null reference.
			m_Enumerator=null;
		}
		
		private IEnumerator m_Enumerator = null;
	}
}
