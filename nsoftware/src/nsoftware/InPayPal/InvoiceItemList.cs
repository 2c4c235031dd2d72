/*
 * Presents a backing IList of LineItem2 records as a typed list of InvoiceItem objects, converting
 * at the boundary: values going in are unwrapped to the raw record, and values coming out are
 * wrapped again. The typed and untyped members share one set of helpers and one read-only flag,
 * which only the internal constructor sets. The mutating members check that flag before touching
 * the backing list. Enumeration goes through InvoiceItemEnumerator, which holds the inner list
 * enumerator and the Wrap delegate and applies it to each element as it is read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using App.Certificates;

namespace nsoftware.InPayPal {
	public sealed class InvoiceItemList : ICollection, IList, ICloneable, IEnumerable<InvoiceItem>, IList<InvoiceItem> {
		#region ListWrapper
		/// <summary>
		/// Holds the raw records. Count, IsFixedSize, IsSynchronized and SyncRoot are read straight
		/// from it, while IsReadOnly comes from the flag below instead.
		/// </summary>
		private IList m_List = null;
		private bool readOnly = false;

		/// <summary>
		/// The list is kept by reference, not copied, so changes made through this wrapper appear
		/// in the caller's list, and the caller's changes appear here.
		/// </summary>
		internal InvoiceItemList(IList list, bool readOnly) {
			this.m_List = list;
			this.readOnly = readOnly;
		}

		#region IList<> Methods

		public void Add(InvoiceItem value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			this.m_List.Add(UnwrapHelper(value));
		}

		/// <summary>
		/// Lookup compares the unwrapped record, so a different InvoiceItem instance around the
		/// same record is found even though the wrapper objects differ.
		/// </summary>
		public bool Contains(InvoiceItem value) {
			return this.m_List.Contains(UnwrapHelper(value));
		}

		public int IndexOf(InvoiceItem value) {
			return this.m_List.IndexOf(UnwrapHelper(value));
		}

		public void Insert(int index, InvoiceItem value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			this.m_List.Insert(index, UnwrapHelper(value));
		}

		public bool Remove(InvoiceItem value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			// This checks Contains on the unwrapped record, the same value that Remove uses. The
			// result therefore matches whether anything was actually removed.
			bool found = this.m_List.Contains(UnwrapHelper(value));
			this.m_List.Remove(UnwrapHelper(value));
			return found;
		}

		/// <summary>
		/// GetEnumerator already yields wrappers, and the second WrapHelper leaves them as they are
		/// because Wrap returns InvoiceItem instances unchanged. Copying stops silently once the
		/// array is full: with 5 items, a 4-slot array and index 2, only the first 2 items are
		/// written, and no exception is raised.
		/// </summary>
		public void CopyTo(InvoiceItem[] array, int index) {
			IEnumerator enumerator = GetEnumerator();
			while(enumerator.MoveNext() && index < array.Length) array.SetValue(WrapHelper(enumerator.Current),index++);
		}

		public IEnumerator<InvoiceItem> GetEnumerator() {
			return new InvoiceItemEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
		}
		#endregion

		#region IList Members

		public int Add(object value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			return this.m_List.Add(UnwrapHelper(value));
		}

		public bool Contains(object value) {
			return this.m_List.Contains(UnwrapHelper(value));
		}

		public int IndexOf(object value) {
			return this.m_List.IndexOf(UnwrapHelper(value));
		}

		public void Insert(int index, object value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			this.m_List.Insert(index, UnwrapHelper(value));
		}

		object IList.this[int index] {
			get {
				return WrapHelper(this.m_List[index]);
			}
			set {
				if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
				this.m_List[index] = UnwrapHelper(value);
			}
		}

		public void Remove(object value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			this.m_List.Remove(UnwrapHelper(value));
		}

		public void CopyTo(Array array, int index) {
			IEnumerator enumerator = this.m_List.GetEnumerator();
			while(enumerator.MoveNext() && index < array.Length) array.SetValue(WrapHelper(enumerator.Current),index++);
		}
		#endregion

		/// <summary>
		/// A stored element that is already an InvoiceItem is returned as is. Anything else is cast
		/// to LineItem2, which throws InvalidCastException for other types, and gets a new wrapper
		/// on every read.
		/// </summary>
		private static object Wrap(object o) {
			if (o is InvoiceItem) return o;
			return new InvoiceItem((LineItem2)o);
		}

		private static object Unwrap(object o) {
			if (o is LineItem2) return o;
			return ((InvoiceItem)o).Unwrap();
		}

		/// <summary>
		/// Null passes through both helpers unconverted, so nulls can be stored, found and read
		/// back.
		/// </summary>
		private object WrapHelper(object o) {return (o == null) ? null : Wrap(o);}
		private object UnwrapHelper(object o) {return (o == null) ? null : Unwrap(o);}
		#endregion

		#region List Wrapper
		public int Count {
			get {
				return this.m_List.Count;
			}
		}

		public bool IsSynchronized {
			get {
				return this.m_List.IsSynchronized;
			}
		}

		public object SyncRoot {
			get {
				return this.m_List.SyncRoot;
			}
		}
        
		#region IList<> Methods

		/// <summary>
		/// What gets added are the wrappers returned by Clone, not the source wrappers. A read-only
		/// target throws on the first item, while an empty source adds nothing and does not throw.
		/// </summary>
		public void AddRange(InvoiceItemList coll) {
			foreach (InvoiceItem item in coll)
             this.Add((InvoiceItem)item.Clone());
		}

		public void Clear() {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			this.m_List.Clear();
		}

		public bool IsFixedSize {
			get {
				return this.m_List.IsFixedSize;
			}
		}

		public bool IsReadOnly {
			get {
				return readOnly;
			}
		}

		public void RemoveAt(int index) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			this.m_List.RemoveAt(index);
		}

		public InvoiceItem this[int index] {
			get {
				return (InvoiceItem)WrapHelper(this.m_List[index]);
			}
			set {
				if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
				this.m_List[index] = UnwrapHelper(value);
			}
		}
		#endregion

		IEnumerator IEnumerable.GetEnumerator() {
			return new WrappingEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
		}

		/// <summary> Creates a new InvoiceItemList holding cloned copies of the elements of the current order.</summary>
		public object Clone() {
			ObjectList newList = new ObjectList();
			// Each element is read through the typed indexer, cloned, and unwrapped back to the
			// raw record before storage, so a null element makes this throw
			// NullReferenceException. The copy keeps this list's read-only setting.
			for (int i=0; i< Count; i++) {newList.Add(UnwrapHelper(this[i].Clone()));}
			return new InvoiceItemList(newList, readOnly);
		}
		#endregion
	}
    #region InvoiceItemEnumerator
    /// <summary>Collection enumerator class.</summary>
	public class InvoiceItemEnumerator : IEnumerator<InvoiceItem>, IEnumerator, IDisposable {
		/// <summary>
		/// The conversion delegate comes from the owning list, and this enumerator does no type
		/// checks of its own.
		/// </summary>
		private WrapFunction Wrap;
		private IEnumerator m_Enumerator = null;

		internal InvoiceItemEnumerator(IEnumerator enumerator, WrapFunction wrap) {
			this.m_Enumerator = enumerator;
			this.Wrap = wrap;
		}
		#region IEnumerator<> Implementation

		protected object WrapHelper(object o) {return (o == null) ? null : Wrap(o);}

		public InvoiceItem Current {
			get {
				return (InvoiceItem)WrapHelper(this.m_Enumerator.Current);
			}
		}

		object IEnumerator.Current {
			get {
				return WrapHelper(this.m_Enumerator.Current);
			}
		}

		public bool MoveNext() {
			return this.m_Enumerator.MoveNext();
		}

		public void Reset() {
			this.m_Enumerator.Reset();
		}

		/// <summary>
		/// This only drops the reference, so later MoveNext, Reset or Current calls dereference
		/// null and throw NullReferenceException.
		/// </summary>
		public void Dispose() {
			this.m_Enumerator = null;
		}
		#endregion
	}
    #endregion

}
