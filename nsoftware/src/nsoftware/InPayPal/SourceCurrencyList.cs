/*
 * Presents a list of NameValuePair objects as a typed, optionally read-only list of SourceCurrency
 * wrappers. Each value going in is reduced by Unwrap to its NameValuePair, and each element coming
 * out is wrapped in a new SourceCurrency unless it is already one, so the backing list can hold
 * either type. All changes, including Clear and RemoveAt, go through a read-only check that throws
 * NotSupportedException. The typed enumerator wraps each element as it is read, and Clone builds a
 * separate list of cloned elements.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using App.Certificates;

namespace nsoftware.InPayPal {
	public sealed class SourceCurrencyList : ICloneable, IList<SourceCurrency>, IList {
		private IList m_List = null;
		/// <summary>
		/// Supplied by the internal constructor and never changed afterwards, so the read-only
		/// state cannot be switched on or off later.
		/// </summary>
		private bool readOnly = false;
		internal SourceCurrencyList(IList list, bool readOnly) {
			this.m_List = list;
			this.readOnly = readOnly;
		}
		public void Add(SourceCurrency value) {
			if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Add(UnwrapHelper(value));
		}
		public bool Contains(SourceCurrency value) { return m_List.Contains(UnwrapHelper(value)); }
		public int IndexOf(SourceCurrency value) { return m_List.IndexOf(UnwrapHelper(value)); }
		public void Insert(int index, SourceCurrency value) {
			if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Insert(index, UnwrapHelper(value));
		}
		/// <summary>
		/// Returns whether the element was in the list before the call; the lookup and the removal
		/// both use the unwrapped NameValuePair, so a wrapper from this list matches its own
		/// element.
		/// </summary>
		public bool Remove(SourceCurrency value) {
			if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			bool contains = m_List.Contains(UnwrapHelper(value));
			m_List.Remove(UnwrapHelper(value));
			return contains;
		}
		/// <summary>
		/// Stops copying once index reaches the array length and raises no error for the rest: four
		/// elements copied to index 1 of a length-3 array fill slots 1 and 2 with elements 0 and 1
		/// and drop the others.
		/// </summary>
		public void CopyTo(SourceCurrency[] array, int index) {
			IEnumerator en = GetEnumerator();
			while (en.MoveNext() && index < array.Length)
               array.SetValue(en.Current, index++);
		}

		public IEnumerator<SourceCurrency> GetEnumerator() { return new SourceCurrencyEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap)); }

		/// <summary>
		/// Returns the index reported by the backing list for the new element; a read-only list
		/// throws before the value is unwrapped.
		/// </summary>
		public int Add(object value) {
			if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			return m_List.Add(UnwrapHelper(value));
		}
		public bool Contains(object value) { return m_List.Contains(UnwrapHelper(value)); }
		public int IndexOf(object value) { return m_List.IndexOf(UnwrapHelper(value)); }
		public void Insert(int index, object value) {
			if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Insert(index, UnwrapHelper(value));
		}
		object IList.this[int index] {
			get { return WrapHelper(m_List[index]); }
			set {
				if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
				m_List[index] = UnwrapHelper(value);
			}
		}
		public void Remove(object value) {
			if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Remove(UnwrapHelper(value));
		}
		public void CopyTo(Array array, int index) {
            IEnumerator e = m_List.GetEnumerator();
			while (e.MoveNext() && index < array.Length)
				array.SetValue(WrapHelper(e.Current), index++);
		}

		/// <summary>
		/// A stored SourceCurrency is returned unchanged; any other element is cast to
		/// NameValuePair, so a backing list holding a third type throws InvalidCastException on
		/// read.
		/// </summary>
		private static object Wrap(object o) {
			if(o is SourceCurrency)
				return o;
			return new SourceCurrency((NameValuePair) o);
		}

		/// <summary>
		/// A NameValuePair passes through as is, and anything else non-null must be a
		/// SourceCurrency, otherwise the cast throws InvalidCastException before the list changes.
		/// </summary>
		private static object Unwrap(object o) {
			if(o is NameValuePair)
				return o;
			return ((SourceCurrency)o).Unwrap();
		}

		/// <summary>
		/// Keeps null entries null, so indexer reads, copies and enumeration can yield null.
		/// </summary>
		private object WrapHelper(object o) {
			return o == null ? null : Wrap(o);
		}

		private object UnwrapHelper(object o) {
			return o == null ? null : Unwrap(o);
		}

		public int Count { get { return m_List.Count; } }

		public bool IsSynchronized { get { return m_List.IsSynchronized; } }
		public object SyncRoot { get { return m_List.SyncRoot; } }

		/// <summary>
		/// Adds a clone of each source item, so the two lists hold separate elements; on a
		/// read-only list the first Add throws, and an empty source leaves everything unchanged.
		/// </summary>
		public void AddRange(SourceCurrencyList coll) {
			foreach(SourceCurrency a in coll) Add((SourceCurrency)a.Clone());
		}
		public void Clear() {
			if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Clear();
		}
		public bool IsFixedSize { get { return m_List.IsFixedSize; } }
		public bool IsReadOnly { get { return readOnly; } }
		public void RemoveAt(int index) {
			if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.RemoveAt(index);
		}
		public SourceCurrency this[int index] {
			get { return (SourceCurrency)WrapHelper(m_List[index]); }
			set {
				if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
				m_List[index] = UnwrapHelper(value);
			}
		}
		IEnumerator IEnumerable.GetEnumerator() { return new WrappingEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap)); }
		#region ICloneable Members

		/// <summary>
		/// Each element is cloned through SourceCurrency.Clone and its NameValuePair is stored in a
		/// new ObjectList; the copy keeps this list's read-only setting.
		/// </summary>
		public object Clone() {
			ObjectList list = new ObjectList();
			for(int i = 0; i < this.Count; i++) {
				list.Add(UnwrapHelper(((SourceCurrency) this[i]).Clone()));
			}
			return new SourceCurrencyList(list, this.readOnly);
		}

		#endregion
	}
	public class SourceCurrencyEnumerator : IEnumerator<SourceCurrency> {
		private WrapFunction Wrap;
		private IEnumerator m_Enumerator = null;
		internal SourceCurrencyEnumerator(IEnumerator enumerator, WrapFunction wrap) {
			this.m_Enumerator = enumerator;
			this.Wrap = wrap;
		}
		protected object WrapHelper(object o) {
			return o == null ? null : Wrap(o);
		}
		/// <summary>
		/// Wraps on each access, so two reads of Current for the same position give two
		/// SourceCurrency objects over one NameValuePair.
		/// </summary>
		public SourceCurrency Current { get { return (SourceCurrency)WrapHelper(this.m_Enumerator.Current); } }
		object IEnumerator.Current { get { return WrapHelper(this.m_Enumerator.Current); } }
		public bool MoveNext() { return m_Enumerator.MoveNext(); }
		public void Reset() { this.m_Enumerator.Reset(); }
		#region IDisposable Members
		/// <summary>
		/// The inner enumerator is dropped without being disposed.
		/// </summary>
		public void Dispose() {
			this.m_Enumerator = null;
		}
		#endregion
	}
}
