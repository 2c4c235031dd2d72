/*
 * Exposes a billing address as seven string properties that read and write through a wrapped
 * ClientInfo object, turning any ApiException raised by that object into an InPayPalException.
 * BillingAddressList presents an untyped IList of ClientInfo items as a typed list of
 * BillingAddress. Values are unwrapped on the way in, and each stored item is put inside a fresh
 * BillingAddress on the way out. BillingAddressEnumerator does the same wrapping during
 * enumeration. Wrappers taken from a list share the stored ClientInfo rather than copying it, so a
 * setter called on such a wrapper acts on the list's own item.
 */
using System;
using System.Collections;
using System.ComponentModel;
using App.Certificates;

namespace nsoftware.InPayPal {
	/// <summary>BillingAddress Type</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class BillingAddress : ICloneable, IDisposable, IDescriptiveProps {
			/// <summary>
			/// The inner object behind every property. Dispose sets it to null, after which the
			/// properties and Clone fail with a NullReferenceException, since only ApiException is
			/// caught.
			/// </summary>
			private ClientInfo obj = null;

		/// <summary>
		/// A publicly built address owns a new ClientInfo of its own and is tied to no list until
		/// it is added to one.
		/// </summary>
		public BillingAddress() {
			obj = new ClientInfo();
		}

		/// <summary>
		/// Used by the list's Wrap step: the wrapper keeps the given object as it is, so later
		/// property writes land on the list's stored item.
		/// </summary>
		internal BillingAddress(ClientInfo obj) {
			this.obj = obj;
		}

		/// <summary>
		/// The list stores this inner object, not the wrapper. Reading the same position later
		/// therefore returns a different BillingAddress over the same data.
		/// </summary>
		internal ClientInfo Unwrap() {
			return obj;
		}

		/// <summary>Person name for billing address.</summary>
		[DefaultValue("")]
		public string AddressName {
			get {
			try {
					// Only ApiException is rewrapped, with the original passed to
					// InPayPalException; any other exception from the inner call propagates
					// unchanged. Every getter and setter below follows this pattern.
					return obj.r();
			}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }

			}

			set {
				try {
				obj.GetApplicationIdCode(value);
				}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }
			}
		}


		/// <summary>City for billing address.</summary>
		[DefaultValue("")]
		public string City {
			get {
			try {
					return obj.w();
			}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }

			}

			set {
				try {
				obj.M(value);
				}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }
			}
		}


		/// <summary>Country for billing address.</summary>
		[DefaultValue("")]
		public string CountryCode {
			get {
			try {
					return obj.I();
			}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }

			}

			set {
				try {
				obj.w(value);
				}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }
			}
		}


		/// <summary>First street address line.</summary>
		[DefaultValue("")]
		public string Line1 {
			get {
			try {
					return obj.x();
			}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }

			}

			set {
				try {
				obj.C(value);
				}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }
			}
		}


		/// <summary>Second street address line.</summary>
		[DefaultValue("")]
		public string Line2 {
			get {
			try {
					return obj.S();
			}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }

			}

			set {
				try {
				obj.I(value);
				}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }
			}
		}


		/// <summary>Postal Code for billing address.</summary>
		[DefaultValue("")]
		public string PostalCode {
			get {
			try {
					return obj.L();
			}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }

			}

			set {
				try {
				obj.k(value);
				}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }
			}
		}


		/// <summary>State of billing address.</summary>
		[DefaultValue("")]
		public string State {
			get {
			try {
					return obj.v();
			}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }

			}

			set {
				try {
				obj.U(value);
				}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }
			}
		}

	/// <summary>
	/// Releases the resources of the current instance.
	/// </summary>
	public void Dispose() {
		// The null check makes a second Dispose call do nothing beyond assigning null again.
		if (obj != null && obj is IDisposable)
			((IDisposable)obj).Dispose();

		obj = null;
	}
	public object Clone() {
		// Wraps whatever ClientInfo.Clone returns, so how far the copy is detached from this
		// instance depends on that Clone.
		return new BillingAddress((ClientInfo)(this.obj.Clone()));
	}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public string[] GetDescriptiveProps() {
			// Falls back to an empty array when the inner object lacks IDescriptiveProps. This
			// also covers the state after Dispose, because a null obj fails the is test.
			if (this.obj is IDescriptiveProps)
				return ((IDescriptiveProps)this.obj).GetDescriptiveProps();
			return new string[0];
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetShouldSerialize() {
			// Returns false in the same fallback cases as GetDescriptiveProps, including after
			// Dispose.
			if (this.obj is IDescriptiveProps)
				return ((IDescriptiveProps)this.obj).GetShouldSerialize();
			return false;
		}
	}




	/// <summary>Sealed class implementing a read/write list of BillingAddress.</summary>
	public sealed class BillingAddressList : ICloneable, System.Collections.Generic.IList<BillingAddress>, System.Collections.IList {
		/// <summary>
		/// No copy is made: the wrapper reads and writes the supplied IList directly, so both sides
		/// see every change. The readOnly flag blocks mutation only through this wrapper.
		/// </summary>
		internal BillingAddressList(IList list, bool readOnly) {
			m_List = list;
			this.readOnly = readOnly;
		}

		public void Add(BillingAddress value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Add(UnwrapHelper(value));
		}

		public bool Contains(BillingAddress value) {
			// The inner list compares the unwrapped ClientInfo values, so two distinct
			// BillingAddress wrappers over the same item match here.
			return m_List.Contains(UnwrapHelper(value));
		}

		public int IndexOf(BillingAddress value) {
			return m_List.IndexOf(UnwrapHelper(value));
		}

		public void Insert(int index, BillingAddress value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Insert(index, UnwrapHelper(value));
		}

		public bool Remove(BillingAddress value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			// Contains runs first because IList.Remove returns nothing. For example, removing a
			// wrapper just read from this list returns true, and removing anything from an empty
			// list returns false.
			bool existed = m_List.Contains(UnwrapHelper(value));
			m_List.Remove(UnwrapHelper(value));
			return existed;
		}

		public void CopyTo(BillingAddress[] array, int index) {
			System.Collections.IEnumerator e = GetEnumerator();
			// Copying stops once index reaches array.Length, without an exception. With 3 items,
			// an array of length 4 and a start index of 2, items 0 and 1 go to slots 2 and 3; on
			// the next pass MoveNext succeeds, but index 4 fails the test, so item 2 is left out.
			while (e.MoveNext() && index < array.Length)
				array.SetValue(WrapHelper(e.Current), index++);
		}

		public new System.Collections.Generic.IEnumerator<BillingAddress> GetEnumerator() {
			// Each step builds a new BillingAddress around the stored item, so enumerated values
			// are live views rather than snapshots.
			return new BillingAddressEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
		}

		public int Add(object value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			// Returns the position reported by the inner list. Anything that is neither a
			// BillingAddress nor a ClientInfo fails with InvalidCastException inside Unwrap.
			return m_List.Add(UnwrapHelper(value));
		}

		public bool Contains(object value) {
			return m_List.Contains(UnwrapHelper(value));
		}

		public int IndexOf(object value) {
			return m_List.IndexOf(UnwrapHelper(value));
		}

		public void Insert(int index, object value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Insert(index, UnwrapHelper(value));
		}

		object IList.this[int index] {
			get {
				return WrapHelper(m_List[index]);
			}
			set {
				if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
				m_List[index] = UnwrapHelper(value);
			}
		}

		public void Remove(object value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Remove(UnwrapHelper(value));
		}

		public void CopyTo(System.Array array, int index) {
			// Walks the inner enumerator and wraps each raw item itself, with the same silent
			// cut-off at the end of the array.
			System.Collections.IEnumerator e = m_List.GetEnumerator();
        	while (e.MoveNext() && index < array.Length)
        		array.SetValue(WrapHelper(e.Current), index++);
		}

		/// <summary>
		/// Values that are already BillingAddress pass through unchanged. This lets the typed
		/// CopyTo hand over items its enumerator has already wrapped.
		/// </summary>
		private static object Wrap(object o) {
			if (o is BillingAddress)
				return o;
			return new BillingAddress((ClientInfo)o);
		}

		/// <summary>
		/// Raw ClientInfo values pass through, so the object overloads accept either the wrapper or
		/// the inner type.
		/// </summary>
		private static object Unwrap(object o) {
			if (o is ClientInfo)
				return o;
			return ((BillingAddress)o).Unwrap();
		}

		private object WrapHelper(object o)
		{
			// Null maps to null in both directions, so null entries round-trip through the list
			// without a cast failing.
			if (o == null)
				return null;
			return Wrap(o);
		}

		private object UnwrapHelper(object o)
		{
			if (o == null)
				return null;
			return Unwrap(o);
		}

		public int Count {
			get {
				return m_List.Count;
			}
		}

		public bool IsSynchronized {
			get {
				return m_List.IsSynchronized;
			}
		}

		public object SyncRoot {
			get {
				return m_List.SyncRoot;
			}
		}

		public void AddRange(BillingAddressList coll) {
			// Each item is cloned before it is added, so afterwards the two lists do not share
			// wrappers. On a read-only target the first item throws, while an empty coll leaves
			// the list unchanged without an error.
			foreach (BillingAddress obj in coll)
				this.Add((BillingAddress)obj.Clone());
		}

		public void Clear() {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Clear();
		}

		public bool IsFixedSize {
			get {
				return m_List.IsFixedSize;
			}
		}

		public bool IsReadOnly {
			get {
				return readOnly;
			}
		}

		public void RemoveAt(int index) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.RemoveAt(index);
		}

		/// <summary>
		/// A new wrapper is built on every read, so list[0] == list[0] compares two distinct
		/// objects and is false, even though both edit the same stored item.
		/// </summary>
		public new BillingAddress this[int index] {
			get {
				return (BillingAddress)WrapHelper(m_List[index]);
			}
			set {
				if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
				m_List[index] = UnwrapHelper(value);
			}
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return new WrappingEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
		}

        public object Clone() {
			// Builds a new ObjectList of cloned items and carries over the read-only flag, so a
			// clone of a read-only list is read-only too but no longer uses the original storage.
			ObjectList list = new ObjectList();
			for (int i = 0; i < this.Count; ++i) {
				list.Add(UnwrapHelper(this[i].Clone()));
			}
        	return new BillingAddressList(list, readOnly); 
        }

        private  IList m_List = null;
        private bool readOnly = false;
	}

	/// <summary>Class that implements IEnumerator for classes like BillingAddressList.</summary>
    public class BillingAddressEnumerator : System.Collections.Generic.IEnumerator<BillingAddress> {
       /// <summary>
       /// Holds the inner list's enumerator and the list's Wrap function; conversion happens only
       /// when Current is read.
       /// </summary>
       internal BillingAddressEnumerator(System.Collections.IEnumerator enumerator, WrapFunction wrap) {
           m_Enumerator = enumerator;
           Wrap = wrap;
        }

        protected object WrapHelper(object o) {
            if (o == null)
                return null;
            return Wrap(o);
        }

        public BillingAddress Current {
            get {
                // Wrapping on each read means two reads of Current at the same position give two
                // different wrapper objects over one item.
                return (BillingAddress)WrapHelper(m_Enumerator.Current);
            }
        }

        object IEnumerator.Current {
            get {
                return WrapHelper(m_Enumerator.Current);
            }
        }

        public bool MoveNext() {
			return m_Enumerator.MoveNext();
        }

        public void Reset() {
        	m_Enumerator.Reset();
        }

        public void Dispose() {
        	// Only drops the reference and does not dispose the inner enumerator. Any later
        	// MoveNext, Reset or Current call fails with NullReferenceException.
        	m_Enumerator = null;
        }

        private System.Collections.IEnumerator m_Enumerator = null;
        private WrapFunction Wrap;
    }


}
