/*
 * Presents a list of ProxyBypassRules objects as a typed, optionally read-only list of Proxy
 * wrappers. Inbound values are reduced to their underlying object and outbound elements get a new
 * Proxy, so the backing list never has to hold wrappers, though a Proxy already stored there is
 * returned as is. Writes through a wrapper read from the list change the stored element, because
 * both share one object. Each mutating member, including AddRange through Add, throws
 * NotSupportedException when the list is read-only. ProxyEnumerator wraps elements during typed
 * enumeration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using App.Certificates;

namespace nsoftware.InPayPal {
	public sealed class ProxyList : ICloneable, IList<Proxy>, IList {
		private IList m_List = null;
		/// <summary>
		/// Fixed for the life of the list; nothing but the constructor assigns it.
		/// </summary>
		private bool readOnly = false;
		internal ProxyList(IList list, bool readOnly) {
			this.m_List = list;
			this.readOnly = readOnly;
		}
		public void Add(Proxy value) {
			if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Add(UnwrapHelper(value));
		}
		public bool Contains(Proxy value) { return m_List.Contains(UnwrapHelper(value)); }
		public int IndexOf(Proxy value) { return m_List.IndexOf(UnwrapHelper(value)); }
		public void Insert(int index, Proxy value) {
			if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Insert(index, UnwrapHelper(value));
		}
		/// <summary>
		/// Checks for the element and then removes it, returning the earlier presence, so removing
		/// an absent Proxy returns false and leaves the list unchanged.
		/// </summary>
		public bool Remove(Proxy value) {
			if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			bool contains = m_List.Contains(UnwrapHelper(value));
			m_List.Remove(UnwrapHelper(value));
			return contains;
		}
		/// <summary>
		/// The typed enumerator supplies ready-made Proxy wrappers, and the loop ends quietly once
		/// the array is full, so a short array receives only as many elements as fit after index.
		/// </summary>
		public void CopyTo(Proxy[] array, int index) {
			IEnumerator en = GetEnumerator();
			while (en.MoveNext() && index < array.Length)
               array.SetValue(en.Current, index++);
		}

		public IEnumerator<Proxy> GetEnumerator() { return new ProxyEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap)); }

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
		/// <summary>
		/// Unlike the typed overload, this walks the raw backing list and wraps each element
		/// itself, with the same silent stop at the end of the array.
		/// </summary>
		public void CopyTo(Array array, int index) {
            IEnumerator e = m_List.GetEnumerator();
			while (e.MoveNext() && index < array.Length)
				array.SetValue(WrapHelper(e.Current), index++);
		}

		private static object Wrap(object o) {
			if(o is Proxy)
				return o;
			return new Proxy((ProxyBypassRules) o);
		}

		/// <summary>
		/// Non-null values that are not ProxyBypassRules must be Proxy, otherwise the cast throws
		/// InvalidCastException and the list is left as it was.
		/// </summary>
		private static object Unwrap(object o) {
			if(o is ProxyBypassRules)
				return o;
			return ((Proxy)o).Unwrap();
		}

		private object WrapHelper(object o) {
			return o == null ? null : Wrap(o);
		}

		/// <summary>
		/// Null is stored as null rather than unwrapped, so a null entry can be added and later
		/// read back as null.
		/// </summary>
		private object UnwrapHelper(object o) {
			return o == null ? null : Unwrap(o);
		}

		public int Count { get { return m_List.Count; } }

		public bool IsSynchronized { get { return m_List.IsSynchronized; } }
		public object SyncRoot { get { return m_List.SyncRoot; } }

		/// <summary>
		/// Each source item is cloned before it is added, so edits to the source afterwards do not
		/// reach this list.
		/// </summary>
		public void AddRange(ProxyList coll) {
			foreach(Proxy a in coll) Add((Proxy)a.Clone());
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
		public Proxy this[int index] {
			get { return (Proxy)WrapHelper(m_List[index]); }
			set {
				if(readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
				m_List[index] = UnwrapHelper(value);
			}
		}
		IEnumerator IEnumerable.GetEnumerator() { return new WrappingEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap)); }
		#region ICloneable Members

		/// <summary>
		/// Produces an independent list: each element is cloned through Proxy.Clone, its underlying
		/// object is stored in a fresh ObjectList, and the read-only setting is carried over.
		/// </summary>
		public object Clone() {
			ObjectList list = new ObjectList();
			for(int i = 0; i < this.Count; i++) {
				list.Add(UnwrapHelper(((Proxy) this[i]).Clone()));
			}
			return new ProxyList(list, this.readOnly);
		}

		#endregion
	}
	public class ProxyEnumerator : IEnumerator<Proxy> {
		private WrapFunction Wrap;
		private IEnumerator m_Enumerator = null;
		internal ProxyEnumerator(IEnumerator enumerator, WrapFunction wrap) {
			this.m_Enumerator = enumerator;
			this.Wrap = wrap;
		}
		protected object WrapHelper(object o) {
			return o == null ? null : Wrap(o);
		}
		/// <summary>
		/// A new Proxy is made on every access to Current, so holding on to one wrapper is cheaper
		/// than reading Current repeatedly.
		/// </summary>
		public Proxy Current { get { return (Proxy)WrapHelper(this.m_Enumerator.Current); } }
		object IEnumerator.Current { get { return WrapHelper(this.m_Enumerator.Current); } }
		public bool MoveNext() { return m_Enumerator.MoveNext(); }
		public void Reset() { this.m_Enumerator.Reset(); }
		#region IDisposable Members
		/// <summary>
		/// Clears only the stored reference and leaves the inner enumerator undisposed.
		/// </summary>
		public void Dispose() {
			this.m_Enumerator = null;
		}
		#endregion
	}
}
