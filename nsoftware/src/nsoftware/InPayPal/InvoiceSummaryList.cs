using System;
using System.Collections;
using System.Collections.Generic;
using App.Certificates;
namespace nsoftware.InPayPal {
	/// <summary>
	///   A collection of InvoiceSummary items.
	/// </summary>
	public sealed class InvoiceSummaryList : ICloneable, IList<InvoiceSummary>, IList {
		
		/// <summary>
		///   Initializes the collection.
		/// </summary>
		///
		internal InvoiceSummaryList(IList list, Boolean readOnly) {
			// The list passed in is stored by reference, and Wrap and Unwrap accept items stored
			// in either form.
			m_List = list;
			// The flag blocks changes only through this wrapper; other holders of the backing list
			// can still modify it.
			this.readOnly = readOnly;
		}
		
		// List<T> Implementation
		
		/// <summary>
		///   An internal method that is not intended for general use. 
		/// </summary>
		public void Add(InvoiceSummary value) {
			if (readOnly) throw new NotSupportedException(
                              "Operation prohibited: list is read-only.");
				m_List.Add(UnwrapHelper(value));
		}
	
		/// <summary>
		///   An internal method that is not intended for general use.
		/// </summary>
		public bool Contains(InvoiceSummary value) {
			// Matches on the inner object, so distinct wrappers around one inner object are
			// treated as equal.
			return m_List.Contains(UnwrapHelper(value));
		}
	
	
		/// <summary>
		///   An internal method that is not intended for general use.
		/// </summary>
		public int IndexOf (InvoiceSummary value) {
			return m_List.IndexOf(UnwrapHelper(value));
		}
	
		/// <summary>
		///   An internal method that is not intended for general use.
		/// </summary>
		public void Insert (int index, InvoiceSummary value) {
			if (readOnly) throw new NotSupportedException(
                              "Operation prohibited: list is read-only.");
			m_List.Insert(index, UnwrapHelper(value));
		}
	
		/// <summary>
		///   An internal method that is not intended for general use.
		/// </summary>
		public bool Remove(InvoiceSummary value) {
			if (readOnly) throw new NotSupportedException(
                              "Operation prohibited: list is read-only.");
			// Presence is checked first because IList.Remove returns no result; an item that is
			// not in the list is a no-op that returns false.
			bool contains = m_List.Contains(UnwrapHelper(value));
			m_List.Remove(UnwrapHelper(value));
			return contains;
		}
	
		/// <summary>
		///   An internal method that is not intended for general use.
		/// </summary>
		public void CopyTo (InvoiceSummary[] array, int index) {
			// Copying ends when the array runs out of room, without an exception, so remaining
			// items are skipped.
			IEnumerator enumerator = GetEnumerator();
			while (enumerator.MoveNext() && index < array.Length)
				array.SetValue(WrapHelper(enumerator.Current), index++);
		}
	
		/// <summary>
		///   An internal method that is not intended for general use.
		/// </summary>
		public IEnumerator<InvoiceSummary> GetEnumerator() {
			// Wrappers are created per enumeration step, not cached.
			return new InvoiceSummaryEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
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
			IEnumerator enumerator = m_List.GetEnumerator();
			while (enumerator.MoveNext() && index < array.Length)
				array.SetValue(WrapHelper(enumerator.Current), index++);
		}
	
		private static object Wrap(object o) {
			// Already-wrapped items pass through unchanged; any type other than the inner type
			// throws InvalidCastException.
			if (o is InvoiceSummary) return o;
			else
				return new InvoiceSummary((InvoiceOptions)o);
		}
	
		/// <summary>
		/// Inner objects pass through unchanged; any other type that is not a wrapper fails the
		/// cast.
		/// </summary>
		private static object Unwrap(object o) {
			if (o is InvoiceOptions) return o;
			else
				return ((InvoiceSummary)o).Unwrap();
		}
	
		/// <summary>
		/// Keeps null entries as null so they are never wrapped.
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
		///   Adds clones of the items of another InvoiceSummaryList to this one.
		///</summary>
		public void AddRange(InvoiceSummaryList coll) {
			// Adds clones, so the two lists never share inner objects; on a read-only target the
			// first Add throws.
			foreach(InvoiceSummary item in coll)
				Add((InvoiceSummary)item.Clone());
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
		public InvoiceSummary this[int index] {
			get {
				// Each read builds a new wrapper; reference equality between two reads of one
				// index does not hold.
				return (InvoiceSummary)WrapHelper(m_List[index]);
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
		/// Creates a copy of the InvoiceSummaryList.
		/// </summary>
		public object Clone() {
			// A deep copy per item that keeps the read-only flag of the original.
			ObjectList copy = new ObjectList();
			for (int i = 0; i < Count; i++) {
				copy.Add(UnwrapHelper(this[i].Clone()));
			}
			return new InvoiceSummaryList(copy, readOnly);
		}	
		private IList m_List = null;
		private bool readOnly = false;
	}
	
	/// <summary>
	/// A strongly typed enumerator for the InvoiceSummaryList class.
	/// </summary>
	public class InvoiceSummaryEnumerator : IEnumerator<InvoiceSummary> {
	
		internal InvoiceSummaryEnumerator(IEnumerator enumerator, WrapFunction wrap) {
			m_Enumerator = enumerator;
			Wrap = wrap;
		}
		
		/// <summary>
		/// The list's wrap routine, so items read while enumerating match those returned by the
		/// indexer.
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
		public InvoiceSummary Current {
			get {
				return (InvoiceSummary)WrapHelper(m_Enumerator.Current);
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
			// Any use after disposal fails on the null reference.
			m_Enumerator=null;
		}
		
		private IEnumerator m_Enumerator = null;
	}
}
