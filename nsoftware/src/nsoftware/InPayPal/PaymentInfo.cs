/*
 * Exposes one payment's recipient, sender and refund details as read-only properties over a
 * wrapped PaymentRequest, turning each ApiException from that object into an InPayPalException.
 * PaymentInfoList shows an untyped IList of PaymentRequest items as a typed list of PaymentInfo.
 * It unwraps values on insert and builds a new PaymentInfo around each stored item on every read,
 * and PaymentInfoEnumerator repeats that wrapping during enumeration. Because PaymentInfo has no
 * setters, list members can be added, replaced or removed, but their values cannot be changed
 * through these types.
 */
using System;
using System.Collections;
using System.ComponentModel;
using App.Certificates;

namespace nsoftware.InPayPal {
	/// <summary>PaymentInfo Type</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class PaymentInfo : ICloneable, IDisposable, IDescriptiveProps {
			internal static int[] Indices;
			/// <summary>
			/// Source of every property value. After Dispose it is null, and the getters and Clone
			/// then fail with NullReferenceException rather than InPayPalException.
			/// </summary>
			private PaymentRequest obj = null;

		/// <summary>
		/// A publicly built instance gets its own new PaymentRequest. Since every property is
		/// read-only, its values come only from that object's own state.
		/// </summary>
		public PaymentInfo() {
			obj = new PaymentRequest();
		}

		/// <summary>
		/// Used by PaymentInfoList.Wrap: the wrapper shares the stored PaymentRequest, so reads
		/// reflect that item's current state.
		/// </summary>
		internal PaymentInfo(PaymentRequest obj) {
			this.obj = obj;
		}

		/// <summary>
		/// Lets the list store the inner PaymentRequest instead of the wrapper object.
		/// </summary>
		internal PaymentRequest Unwrap() {
			return obj;
		}

		/// <summary>True if a refund is pending for this payment.</summary>
		[DefaultValue(false)]
		public bool PendingRefund {
			get {
			try {
					// Only ApiException is converted, with the original passed to
					// InPayPalException; other exceptions from the inner call propagate unchanged.
					// Every getter in this class follows this pattern.
					return obj.n();
			}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }

			}
		}


		/// <summary>The amount in the currency of the recipient.</summary>
		[DefaultValue("")]
		public string RecipientAmount {
			get {
			try {
					return obj.T();
			}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }

			}
		}


		/// <summary>The email address of the recipient.</summary>
		[DefaultValue("")]
		public string RecipientEmail {
			get {
			try {
					return obj.b();
			}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }

			}
		}


		/// <summary>A unique invoice id for this recipient&apos;s payment.</summary>
		[DefaultValue("")]
		public string RecipientInvoiceId {
			get {
			try {
					return obj.y();
			}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }

			}
		}


		/// <summary>The type of payment the recipient is receiving.</summary>
		[DefaultValue(RecipientPaymentTypes.rptService)]
		public RecipientPaymentTypes RecipientPaymentType {
			get {
			try {
					// The enum cast does not check that the returned value is a defined
					// RecipientPaymentTypes member, so an unknown value comes back as an unnamed
					// enum value rather than an error.
					return (RecipientPaymentTypes)(obj.o());
			}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }

			}
		}


		/// <summary>The country code for the phone of the recipient.</summary>
		[DefaultValue("")]
		public string RecipientPhoneCountryCode {
			get {
			try {
					return obj.Q();
			}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }

			}
		}


		/// <summary>The phone extension of the recipient.</summary>
		[DefaultValue("")]
		public string RecipientPhoneExtension {
			get {
			try {
					return obj.k();
			}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }

			}
		}


		/// <summary>The phone number of the recipient.</summary>
		[DefaultValue("")]
		public string RecipientPhoneNumber {
			get {
			try {
					return obj.L();
			}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }

			}
		}


		/// <summary>True if this payment is a primary payment for a chained payment.</summary>
		[DefaultValue(false)]
		public bool RecipientPrimary {
			get {
			try {
					return obj.J();
			}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }

			}
		}


		/// <summary>The amount refunded.</summary>
		[DefaultValue("")]
		public string RefundedAmount {
			get {
			try {
					return obj.I();
			}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }

			}
		}


		/// <summary>The transaction id of the sender&apos;s transaction.</summary>
		[DefaultValue("")]
		public string SenderTransactionId {
			get {
			try {
					return obj.w();
			}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }

			}
		}


		/// <summary>The status of the sender&apos;s transaction.</summary>
		[DefaultValue("")]
		public string SenderTransactionStatus {
			get {
			try {
					return obj.P();
			}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }

			}
		}


		/// <summary>The transaction id of the recipient&apos;s transaction.</summary>
		[DefaultValue("")]
		public string TransactionId {
			get {
			try {
					return obj.x();
			}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }

			}
		}


		/// <summary>The status of the recipient&apos;s transaction.</summary>
		[DefaultValue("")]
		public string TransactionStatus {
			get {
			try {
					return obj.r();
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
		// The null test stops a second Dispose from touching the inner object again.
		if (obj != null && obj is IDisposable)
			((IDisposable)obj).Dispose();

		obj = null;
	}
	public object Clone() {
		// The copy is only as deep as PaymentRequest.Clone makes it; this method just wraps the
		// result.
		return new PaymentInfo((PaymentRequest)(this.obj.Clone()));
	}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public string[] GetDescriptiveProps() {
			// Returns an empty array when the inner object does not implement IDescriptiveProps,
			// which includes the disposed state with obj null.
			if (this.obj is IDescriptiveProps)
				return ((IDescriptiveProps)this.obj).GetDescriptiveProps();
			return new string[0];
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetShouldSerialize() {
			// Returns false in the same fallback cases, including after Dispose.
			if (this.obj is IDescriptiveProps)
				return ((IDescriptiveProps)this.obj).GetShouldSerialize();
			return false;
		}
	}




	/// <summary>Sealed class implementing a read/write list of PaymentInfo.</summary>
	public sealed class PaymentInfoList : ICloneable, System.Collections.Generic.IList<PaymentInfo>, System.Collections.IList {
		/// <summary>
		/// Uses the given IList directly as storage, so changes show on both sides; readOnly only
		/// guards the mutating members of this wrapper.
		/// </summary>
		internal PaymentInfoList(IList list, bool readOnly) {
			m_List = list;
			this.readOnly = readOnly;
		}

		public void Add(PaymentInfo value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			// The item is stored unwrapped, and a null argument is stored as null.
			m_List.Add(UnwrapHelper(value));
		}

		public bool Contains(PaymentInfo value) {
			// The inner list compares PaymentRequest values, so a different PaymentInfo over the
			// same stored item still counts as contained.
			return m_List.Contains(UnwrapHelper(value));
		}

		public int IndexOf(PaymentInfo value) {
			return m_List.IndexOf(UnwrapHelper(value));
		}

		public void Insert(int index, PaymentInfo value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Insert(index, UnwrapHelper(value));
		}

		public bool Remove(PaymentInfo value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			// IList.Remove returns void, so Contains is checked first to report whether a match
			// existed; removing from an empty list returns false.
			bool existed = m_List.Contains(UnwrapHelper(value));
			m_List.Remove(UnwrapHelper(value));
			return existed;
		}

		public void CopyTo(PaymentInfo[] array, int index) {
			System.Collections.IEnumerator e = GetEnumerator();
			// Stops silently when index reaches array.Length. For 5 items copied from index 3 into
			// an array of length 6, only items 0 to 2 are written, to slots 3 to 5.
			while (e.MoveNext() && index < array.Length)
				array.SetValue(WrapHelper(e.Current), index++);
		}

		public new System.Collections.Generic.IEnumerator<PaymentInfo> GetEnumerator() {
			// Every MoveNext/Current pair produces a fresh PaymentInfo over the stored item.
			return new PaymentInfoEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
		}

		public int Add(object value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			// The object overload accepts a PaymentInfo or a raw PaymentRequest; other types throw
			// InvalidCastException in Unwrap.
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
			// Wraps raw items from the inner enumerator directly, with the same array-length
			// cut-off as the typed CopyTo.
			System.Collections.IEnumerator e = m_List.GetEnumerator();
        	while (e.MoveNext() && index < array.Length)
        		array.SetValue(WrapHelper(e.Current), index++);
		}

		/// <summary>
		/// Values that are already PaymentInfo pass through unchanged. This is why the typed CopyTo
		/// can pass on values its enumerator has already wrapped.
		/// </summary>
		private static object Wrap(object o) {
			if (o is PaymentInfo)
				return o;
			return new PaymentInfo((PaymentRequest)o);
		}

		/// <summary>
		/// Raw PaymentRequest values pass through, which lets the object overloads take either
		/// form.
		/// </summary>
		private static object Unwrap(object o) {
			if (o is PaymentRequest)
				return o;
			return ((PaymentInfo)o).Unwrap();
		}

		private object WrapHelper(object o)
		{
			// Null is kept as null in both directions, so null entries survive a round trip.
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

		public void AddRange(PaymentInfoList coll) {
			// Adds a clone of each item, so the two lists do not share wrappers afterwards. If
			// this list is read-only, the first item from a non-empty coll throws.
			foreach (PaymentInfo obj in coll)
				this.Add((PaymentInfo)obj.Clone());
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
		/// Each read returns a new wrapper, so two reads of one index are different objects that
		/// reflect the same stored PaymentRequest.
		/// </summary>
		public new PaymentInfo this[int index] {
			get {
				return (PaymentInfo)WrapHelper(m_List[index]);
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
			// Copies every item through Clone into a new ObjectList and keeps the read-only flag,
			// so the result no longer uses the original storage.
			ObjectList list = new ObjectList();
			for (int i = 0; i < this.Count; ++i) {
				list.Add(UnwrapHelper(this[i].Clone()));
			}
        	return new PaymentInfoList(list, readOnly); 
        }

        private  IList m_List = null;
        private bool readOnly = false;
	}

	/// <summary>Class that implements IEnumerator for classes like PaymentInfoList.</summary>
    public class PaymentInfoEnumerator : System.Collections.Generic.IEnumerator<PaymentInfo> {
       /// <summary>
       /// The wrap delegate comes from the owning list and is applied lazily when Current is read.
       /// </summary>
       internal PaymentInfoEnumerator(System.Collections.IEnumerator enumerator, WrapFunction wrap) {
           m_Enumerator = enumerator;
           Wrap = wrap;
        }

        protected object WrapHelper(object o) {
            if (o == null)
                return null;
            return Wrap(o);
        }

        public PaymentInfo Current {
            get {
                // A new wrapper is built on every read of Current, even at the same position.
                return (PaymentInfo)WrapHelper(m_Enumerator.Current);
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
        	// Clears the reference without disposing the inner enumerator; any call after this
        	// throws NullReferenceException.
        	m_Enumerator = null;
        }

        private System.Collections.IEnumerator m_Enumerator = null;
        private WrapFunction Wrap;
    }


}
