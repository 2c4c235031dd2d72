/*
 * Presents a list of FirewallHandle objects as a typed, optionally read-only list of Firewall
 * wrappers. Elements are unwrapped to their handles on the way in and wrapped in a new Firewall on
 * the way out, so the backing list stores handles while callers see wrappers. A wrapper read from
 * the list shares its element's handle, so setting its properties changes that element in place.
 * Every mutating member checks the read-only flag first, while lookups, copies and enumeration
 * work either way. FirewallEnumerator applies the same wrapping to each element during typed
 * enumeration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using App.Certificates;

namespace nsoftware.InPayPal {
	public sealed class FirewallList : ICloneable, IList<Firewall>, IList {
		private IList m_List = null;
		/// <summary>
		/// Set only by the constructor; Clone passes it on, so a copy of a read-only list is
		/// read-only as well.
		/// </summary>
		private bool readOnly = false;
		internal FirewallList(IList list, bool readOnly) {
			this.m_List = list;
			this.readOnly = readOnly;
		}
		public void Add(Firewall value) {
			if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Add(UnwrapHelper(value));
		}
		public bool Contains(Firewall value) { return m_List.Contains(UnwrapHelper(value)); }
		public int IndexOf(Firewall value) { return m_List.IndexOf(UnwrapHelper(value)); }
		public void Insert(int index, Firewall value) {
			if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Insert(index, UnwrapHelper(value));
		}
		/// <summary>
		/// Returns whether the element was present before removal, and a read-only list throws
		/// before anything is checked. The comparison uses the unwrapped handle, so a wrapper
		/// obtained from this list finds its own element.
		/// </summary>
		public bool Remove(Firewall value) {
			if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			bool contains = m_List.Contains(UnwrapHelper(value));
			m_List.Remove(UnwrapHelper(value));
			return contains;
		}
		/// <summary>
		/// Copying stops silently at the end of the array: with five elements, an array of length
		/// four and index 2, elements 0 and 1 fill slots 2 and 3 and the remaining three are
		/// skipped.
		/// </summary>
		public void CopyTo(Firewall[] array, int index) {
			IEnumerator en = GetEnumerator();
			while (en.MoveNext() && index < array.Length)
               array.SetValue(en.Current, index++);
		}

		public IEnumerator<Firewall> GetEnumerator() { return new FirewallEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap)); }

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
		/// An object that is already a Firewall is returned as is; anything else is cast to
		/// FirewallHandle, so a backing list holding another type throws InvalidCastException on
		/// read.
		/// </summary>
		private static object Wrap(object o) {
			if(o is Firewall)
				return o;
			return new Firewall((FirewallHandle) o);
		}

		/// <summary>
		/// A FirewallHandle passes through unchanged and any other non-null object is cast to
		/// Firewall, so adding an unrelated type through the object overloads throws
		/// InvalidCastException before the backing list is touched.
		/// </summary>
		private static object Unwrap(object o) {
			if(o is FirewallHandle)
				return o;
			return ((Firewall)o).Unwrap();
		}

		/// <summary>
		/// Null elements stay null instead of being wrapped, so indexer reads and copies can return
		/// null entries.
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
		/// Adds a clone of each item, so the two lists do not share handles afterwards. A read-only
		/// target throws on the first item, and an empty source changes nothing.
		/// </summary>
		public void AddRange(FirewallList coll) {
			foreach(Firewall a in coll) Add((Firewall)a.Clone());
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
		public Firewall this[int index] {
			get { return (Firewall)WrapHelper(m_List[index]); }
			set {
				if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
				m_List[index] = UnwrapHelper(value);
			}
		}
		IEnumerator IEnumerable.GetEnumerator() { return new WrappingEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap)); }
		#region ICloneable Members

		/// <summary>
		/// The copy gets a new ObjectList filled with the handles of cloned elements, so it shares
		/// no handle with this list.
		/// </summary>
		public object Clone() {
			ObjectList list = new ObjectList();
			for(int i = 0; i < this.Count; i++) {
				list.Add(UnwrapHelper(((Firewall) this[i]).Clone()));
			}
			return new FirewallList(list, this.readOnly);
		}

		#endregion
	}
	public class FirewallEnumerator : IEnumerator<Firewall> {
		private WrapFunction Wrap;
		private IEnumerator m_Enumerator = null;
		internal FirewallEnumerator(IEnumerator enumerator, WrapFunction wrap) {
			this.m_Enumerator = enumerator;
			this.Wrap = wrap;
		}
		protected object WrapHelper(object o) {
			return o == null ? null : Wrap(o);
		}
		/// <summary>
		/// Each read of Current builds a new Firewall around the current handle, so two reads
		/// return different wrappers over the same handle.
		/// </summary>
		public Firewall Current { get { return (Firewall)WrapHelper(this.m_Enumerator.Current); } }
		object IEnumerator.Current { get { return WrapHelper(this.m_Enumerator.Current); } }
		public bool MoveNext() { return m_Enumerator.MoveNext(); }
		public void Reset() { this.m_Enumerator.Reset(); }
		#region IDisposable Members
		/// <summary>
		/// Only the reference to the inner enumerator is dropped; that enumerator is not disposed
		/// here.
		/// </summary>
		public void Dispose() {
			this.m_Enumerator = null;
		}
		#endregion
	}
}
