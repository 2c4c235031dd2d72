/*
 * Wraps a PaymentDetails3 record as InvoicePaymentInfo, exposing its date, payment method, note
 * and transaction ID as properties and rethrowing ApiException from the record's accessors as
 * InPayPalException. InvoicePaymentInfoList lays the same kind of wrapper over a backing IList of
 * raw records, unwrapping values on the way in and wrapping them on the way out, with a read-only
 * flag fixed at construction. InvoicePaymentInfoEnumerator carries the list's Wrap delegate, so
 * enumerated elements come out as wrappers. Because a wrapper holds its record by reference, the
 * wrapper, the list and the caller can all see and change the same record.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using App.Certificates;

namespace nsoftware.InPayPal {
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class InvoicePaymentInfo: ICloneable, IDisposable, IDescriptiveProps {
		/// <summary>
		/// This is the wrapped record. It is null after Dispose; property access then throws
		/// NullReferenceException, which the ApiException handlers do not convert.
		/// </summary>
		private PaymentDetails3 obj = null;

		/// <summary> Creates a new InvoicePaymentInfo with default values.</summary>
		public InvoicePaymentInfo() {
			obj = new PaymentDetails3();
		}
		/// <summary>
		/// Stores the given record without copying, so property setters on this wrapper change the
		/// record held by whichever list produced it.
		/// </summary>
		internal InvoicePaymentInfo(PaymentDetails3 obj) {
			this.obj = obj;
		}

		/// <summary>
		/// Returns the same reference held here. The list stores this value, so adding a wrapper
		/// and then editing it also changes the list element.
		/// </summary>
		internal PaymentDetails3 Unwrap() { return obj; }

		#region Properties

		/// <summary>
		/// The date on which the payment was made.
		/// </summary>
		/// <remarks>
		/// This is the date on which the payment was made.
		/// </remarks>
		[DefaultValue("")]
		public string Date {
			// Errors from the record surface as InPayPalException wrapping the ApiException, while
			// other exception types pass through unchanged.
			get {
				try {
					return obj.Date();
				}
				catch (ApiException ex) { throw new InPayPalException(ex); }
			}
			set {
				try {
					obj.Date(value);
				}
				catch (ApiException ex) { throw new InPayPalException(ex); }
			}
		}

		/// <summary>
		/// The payment method type.
		/// </summary>
		/// <remarks>
		/// Use this property to set the payment method type to a valid PaymentMethodType value.
		/// </remarks>
		[DefaultValue(PaymentMethodTypes.pmPayPal)]
		public PaymentMethodTypes Method {
			// The record stores the method as an integer. The casts in both directions do not
			// validate, so an integer matching no named PaymentMethodTypes member is still
			// returned and accepted.
			get {
				try {
					return (PaymentMethodTypes)obj.PaymentMethod();
				}
				catch (ApiException ex) { throw new InPayPalException(ex); }
			}
			set {
				try {
					obj.PaymentMethod((int)value);
				}
				catch (ApiException ex) { throw new InPayPalException(ex); }
			}
		}

		/// <summary>
		/// A payment note.
		/// </summary>
		[DefaultValue("")]
		public string Note {
			get {
				try {
					return obj.Note();
				}
				catch (ApiException ex) { throw new InPayPalException(ex); }
			}
			set {
				try {
					obj.Note(value);
				}
				catch (ApiException ex) { throw new InPayPalException(ex); }
			}
		}

		/// <summary>
		/// The transaction ID of a PayPal payment.
		/// </summary>
		/// <remarks>
		/// This is the transaction ID of a PayPal payment.
		/// </remarks>
		[DefaultValue("")]
		public string TransactionId {
			get {
				try {
					return obj.TransactionId();
				}
				catch (ApiException ex) { throw new InPayPalException(ex); }
			}
			set {
				try {
					obj.TransactionId(value);
				}
				catch (ApiException ex) { throw new InPayPalException(ex); }
			}
		}

		#endregion



		#region ICloneable Members

		/// <summary>
		/// Copies this Object.
		/// </summary>
		public object Clone() {
			// The copy wraps whatever the record's own Clone returns, so how independent it is
			// from this instance is decided by that method.
			return new InvoicePaymentInfo((PaymentDetails3)this.obj.Clone());
		}
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Cleans up the Object.
		/// </summary>
		public void Dispose() {
			// Disposing a wrapper taken from a list also disposes the record that the list still
			// holds, since both refer to the same object.
			if (this.obj != null && this.obj is IDisposable) ((IDisposable)this.obj).Dispose();
			this.obj = null;
		}
		#endregion

		#region IDescriptiveProps Members

		[EditorBrowsable(EditorBrowsableState.Never)]
		public string[] GetDescriptiveProps() {
			// After Dispose, obj is null, so the as-cast gives null and the method returns an
			// empty array. A record that does not implement IDescriptiveProps gets the same
			// answer.
			IDescriptiveProps props = ((object)this.obj) as IDescriptiveProps;
			if (props != null) return props.GetDescriptiveProps();
			return new string[0];
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetShouldSerialize() {
			// Falls back to false under the same conditions as GetDescriptiveProps.
			IDescriptiveProps props = ((object)this.obj) as IDescriptiveProps;
			if (props != null) return props.GetShouldSerialize();
			return false;
		}
		#endregion
	}

	/// <summary>
	/// Contains the collection of InvoicePaymentInfo objects.
	/// </summary>
	/// <remarks>
	/// This is the collection basic implementation.
	/// </remarks>
	public sealed class InvoicePaymentInfoList : ICollection, IList, ICloneable, IEnumerable<InvoicePaymentInfo>, IList<InvoicePaymentInfo> {
		#region ListWrapper
		private IList m_List = null;
		private bool readOnly = false;

		/// <summary>
		/// The backing list is kept by reference, so it and this wrapper see each other's changes.
		/// IsReadOnly reports this flag, not the backing list's own setting.
		/// </summary>
		internal InvoicePaymentInfoList(IList list, bool readOnly) {
			this.m_List = list;
			this.readOnly = readOnly;
		}

		#region IList<> Methods

		public void Add(InvoicePaymentInfo value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			this.m_List.Add(UnwrapHelper(value));
		}

		/// <summary>
		/// Compares the unwrapped record, so any wrapper around the same PaymentDetails3 instance
		/// is found.
		/// </summary>
		public bool Contains(InvoicePaymentInfo value) {
			return this.m_List.Contains(UnwrapHelper(value));
		}

		public int IndexOf(InvoicePaymentInfo value) {
			return this.m_List.IndexOf(UnwrapHelper(value));
		}

		public void Insert(int index, InvoicePaymentInfo value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			this.m_List.Insert(index, UnwrapHelper(value));
		}

		public bool Remove(InvoicePaymentInfo value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			// Contains is checked against the unwrapped record, so the returned flag matches
			// what Remove actually did.
			bool found = this.m_List.Contains(UnwrapHelper(value));
			this.m_List.Remove(UnwrapHelper(value));
			return found;
		}

		/// <summary>
		/// Stops without error when the array fills up. For example, with 3 items, a 3-slot array
		/// and index 1, items 0 and 1 land in slots 1 and 2, and the third is skipped.
		/// </summary>
		public void CopyTo(InvoicePaymentInfo[] array, int index) {
			IEnumerator enumerator = GetEnumerator();
			while(enumerator.MoveNext() && index < array.Length) array.SetValue(WrapHelper(enumerator.Current),index++);
		}

		public IEnumerator<InvoicePaymentInfo> GetEnumerator() {
			return new InvoicePaymentInfoEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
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
		/// An element already stored as a wrapper is returned unchanged. A raw record gets a fresh
		/// InvoicePaymentInfo on each read, so two reads of one index give distinct wrapper objects
		/// over the same record.
		/// </summary>
		private static object Wrap(object o) {
			if (o is InvoicePaymentInfo) return o;
			return new InvoicePaymentInfo((PaymentDetails3)o);
		}

		/// <summary>
		/// Anything other than a PaymentDetails3 or an InvoicePaymentInfo fails the cast with
		/// InvalidCastException.
		/// </summary>
		private static object Unwrap(object o) {
			if (o is PaymentDetails3) return o;
			return ((InvoicePaymentInfo)o).Unwrap();
		}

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
		/// The items added are the wrappers returned by Clone, not the source's own wrappers. A
		/// read-only target throws on the first item, so an empty source adds nothing and does not
		/// throw.
		/// </summary>
		public void AddRange(InvoicePaymentInfoList coll) {
			foreach (InvoicePaymentInfo item in coll)
             this.Add((InvoicePaymentInfo)item.Clone());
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

		public InvoicePaymentInfo this[int index] {
			get {
				return (InvoicePaymentInfo)WrapHelper(this.m_List[index]);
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

		/// <summary> Creates a new InvoicePaymentInfoList holding cloned copies of the elements of the current order.</summary>
		public object Clone() {
			ObjectList newList = new ObjectList();
			// This goes through the typed indexer and each wrapper's Clone, so a null element
			// raises NullReferenceException here. The result keeps this list's read-only flag.
			for (int i=0; i< Count; i++) {newList.Add(UnwrapHelper(this[i].Clone()));}
			return new InvoicePaymentInfoList(newList, readOnly);
		}
		#endregion
	}
    #region InvoicePaymentInfoEnumerator
    /// <summary>Collection enumerator class.</summary>
	public class InvoicePaymentInfoEnumerator : IEnumerator<InvoicePaymentInfo>, IEnumerator, IDisposable {
		private WrapFunction Wrap;
		private IEnumerator m_Enumerator = null;

		internal InvoicePaymentInfoEnumerator(IEnumerator enumerator, WrapFunction wrap) {
			this.m_Enumerator = enumerator;
			this.Wrap = wrap;
		}
		#region IEnumerator<> Implementation

		/// <summary>
		/// Null elements stay null rather than being passed to the delegate.
		/// </summary>
		protected object WrapHelper(object o) {return (o == null) ? null : Wrap(o);}

		public InvoicePaymentInfo Current {
			get {
				return (InvoicePaymentInfo)WrapHelper(this.m_Enumerator.Current);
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
		/// This only clears the reference, so using this enumerator afterward throws
		/// NullReferenceException.
		/// </summary>
		public void Dispose() {
			this.m_Enumerator = null;
		}
		#endregion
	}
    #endregion

}
