/*
 * Wraps a PaymentParams in the public RefundInfo type and gives list and enumerator views over
 * collections of PaymentParams objects. RefundInfo exposes only getters, and each one reads one
 * value from the wrapped object and rethrows ApiException as InPayPalException. Its values can
 * therefore only come from the PaymentParams it was built around. RefundInfoList keeps raw objects
 * in an underlying IList, unwrapping on every write and creating a new RefundInfo for each raw
 * object read. RefundInfoEnumerator wraps the same way during enumeration. The list's read-only
 * flag, fixed when the list is built, decides whether the mutating members work at all.
 */
namespace nsoftware.InPayPal {
	using System;
	using System.Collections.Generic;
	using System.Web;
	using StringList = System.Collections.Generic.List<string>;
	using System.ComponentModel;
	using nsoftware;
	using App.Certificates;

	[TypeConverter(typeof(ExpandableObjectConverter))] public class RefundInfo
			: ICloneable, IDisposable, IDescriptiveProps {
		private PaymentParams obj = null;

		/// <summary>
		/// Creates an empty PaymentParams. With no setters on this type, such an instance can only
		/// report that object's initial values.
		/// </summary>
		public RefundInfo() {
			obj = new PaymentParams();
		}
		/// <summary>
		/// Wraps an existing PaymentParams without copying, so the list's wrappers for one entry
		/// all read the same object.
		/// </summary>
		internal RefundInfo(PaymentParams obj) {
			this.obj = obj;
		}
		internal PaymentParams Unwrap() {
			return obj;
		}

		[DefaultValue("")]
public string Error {
			get {
				try {
					// Every getter in this class follows this shape: one call on the wrapped
					// object, with only ApiException converted and other exceptions passed
					// through.
					return obj.GetNote();
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
		}

		[DefaultValue("")]
public string FeeAmountRefunded {
			get {
				try {
					return obj.GetPayerId();
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
		}

		[DefaultValue(false)]
public bool FullRefund {
			get {
				try {
					return obj.IsRecurring();
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
		}

		[DefaultValue("")]
public string GrossAmountRefunded {
			get {
				try {
					return obj.GetToken();
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
		}

		[DefaultValue("")]
public string NetAmountRefunded {
			get {
				try {
					return obj.GetStreet();
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
		}

		[DefaultValue(false)]
public bool PrimaryRecipient {
			get {
				try {
					return obj.IsTest();
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
		}

		[DefaultValue("")]
public string RecipientEmail {
			get {
				try {
					return obj.GetCity();
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
		}

		[DefaultValue("")]
public string RefundStatus {
			get {
				try {
					return obj.GetState();
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
		}

		[DefaultValue("")]
public string TotalOfAllRefunds {
			get {
				try {
					return obj.GetZip();
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
		}

		[DefaultValue("")]
public string TransactionAmount {
			get {
				try {
					return obj.GetCountry();
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
		}

		[DefaultValue("")]
public string TransactionId {
			get {
				try {
					return obj.GetPhone();
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
		}

		[DefaultValue("")]
public string TransactionStatus {
			get {
				try {
					return obj.GetEmail();
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
		}

		public void Dispose() {
			// Disposes the inner object only when it implements IDisposable, then drops the
			// reference. Afterwards every getter throws NullReferenceException.
			if(!(obj == null || !(obj is IDisposable))) {
				((IDisposable) obj).Dispose();
			}
			obj = null;
		}
		public object Clone() {
			// Returns a new RefundInfo around the object PaymentParams.Clone returns, so how deep
			// the copy goes is set by that method.
			return new RefundInfo((PaymentParams) obj.Clone());
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
public string[] GetDescriptiveProps() {
			if (obj is IDescriptiveProps) {
				return ((IDescriptiveProps) obj).GetDescriptiveProps();
			}
			else return new string[0];
		}
		[EditorBrowsable(EditorBrowsableState.Never)] 
public bool GetShouldSerialize() {
			if (obj is IDescriptiveProps) {
				return ((IDescriptiveProps) obj).GetShouldSerialize();
			}
			else return false;
		}
	}

	public sealed class RefundInfoList
			: ICloneable, IList<RefundInfo>, System.Collections.IList {
		/// <summary>
		/// Supplied by the internal constructor and not copied, so changes made elsewhere to that
		/// list show here too.
		/// </summary>
		private System.Collections.IList m_List = null;
		private bool readOnly = false;

		internal RefundInfoList(System.Collections.IList list, bool readOnly) {
			m_List = list;
			this.readOnly = readOnly;
		}

#region IList<RefundInfo> Members

		public void Add(RefundInfo value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Add( UnwrapHelper(value) );
		}

		public bool Contains(RefundInfo value) {
			return m_List.Contains( UnwrapHelper(value) );
		}

		public int IndexOf(RefundInfo value) {
			return m_List.IndexOf( UnwrapHelper(value) );
		}

		public void Insert(int index, RefundInfo value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Insert( index, UnwrapHelper(value) );
		}

		public bool Remove(RefundInfo value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			// Both calls unwrap the same value, so Contains and Remove look for the same
			// PaymentParams. True means it was present before removal.
			bool contains = m_List.Contains( UnwrapHelper(value) );
			m_List.Remove( UnwrapHelper(value) );
			return contains;
		}

		public void CopyTo(RefundInfo[] array, int index) {
			// The enumerator yields RefundInfo objects already and Wrap returns them unchanged, so
			// no second wrapper is made. With 2 items, a 5-slot array and index 4, only the first
			// item is copied, into slot 4.
			System.Collections.IEnumerator enumerator = GetEnumerator();
			while (enumerator.MoveNext() && index < array.Length) array.SetValue(WrapHelper(enumerator.Current), index++);
		}

		public System.Collections.Generic.IEnumerator<RefundInfo> GetEnumerator() {
			return new RefundInfoEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
		}

#endregion

#region IList Members

		public int Add(object value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			return m_List.Add( UnwrapHelper(value) );
		}

		public bool Contains(object value) {
			return m_List.Contains( UnwrapHelper(value) );
		}

		public int IndexOf(object value) {
			return m_List.IndexOf( UnwrapHelper(value) );
		}

		public void Insert(int index, object value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Insert( index, UnwrapHelper(value) );
		}

		object System.Collections.IList.this[int index] {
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
			m_List.Remove( UnwrapHelper(value) );
		}

		public void CopyTo(System.Array array, int index) {
			System.Collections.IEnumerator enumerator = m_List.GetEnumerator();
			while (enumerator.MoveNext() && index < array.Length) array.SetValue(WrapHelper(enumerator.Current), index++);
		}

		private static object Wrap(object o) {
			// A RefundInfo passes through, while anything else is cast to PaymentParams and
			// wrapped, so a value of another type throws InvalidCastException. Unwrap below does
			// the reverse.
			if (o is RefundInfo) return o; else return new RefundInfo((PaymentParams) o);
		}
		private static object Unwrap(object o) {
			if (o is PaymentParams) return o; else return ((RefundInfo) o).Unwrap();
		}
		private object WrapHelper(object o) {
			return o == null ? null : Wrap(o);
		}
		private object UnwrapHelper(object o) {
			return o == null ? null : Unwrap(o);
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

		/// <summary>
		/// Adds clones rather than the source entries, so this list gets the objects Clone returns
		/// rather than coll's own. The read-only check in Add applies to each one.
		/// </summary>
		public void AddRange(RefundInfoList coll) {
			foreach(RefundInfo listEntity in coll)
			{
				Add((RefundInfo) listEntity.Clone());
			}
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

		/// <summary>
		/// Reports the flag set at construction, not the underlying list's own IsReadOnly.
		/// </summary>
		public bool IsReadOnly {
			get {
				return readOnly;
			}
		}
		
		public void RemoveAt(int index) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.RemoveAt(index);
		}
		
		public RefundInfo this[int index] {
			get {
				return (RefundInfo) WrapHelper(m_List[index]);
			}
			set {
				if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
				m_List[index] = UnwrapHelper(value);
			}
		}
		
		
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return new WrappingEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
		}

#endregion
		public object Clone() {
			// Copies into a new ObjectList directly instead of calling Add, so a read-only list
			// can still be cloned, and the clone stays read-only.
			ObjectList list = new ObjectList();
			for (int i = 0;i < this.Count;i++) {
				list.Add(UnwrapHelper(this[i].Clone()));
			}
			return new RefundInfoList(list, readOnly);
		}
	}
	public class RefundInfoEnumerator
			: System.Collections.Generic.IEnumerator<RefundInfo> {
		private WrapFunction Wrap;
		private System.Collections.IEnumerator m_Enumerator = null;
		/// <summary>
		/// Keeps the delegate and the raw enumerator. Every Current read runs Wrap again, so
		/// reading Current twice at one position gives two RefundInfo instances over one
		/// PaymentParams.
		/// </summary>
		internal RefundInfoEnumerator(System.Collections.IEnumerator enumerator, WrapFunction wrap) {
			m_Enumerator = enumerator;
			Wrap = wrap;
		}
		protected object WrapHelper(object o) {
			return o == null ? null : Wrap(o);
		}

		public RefundInfo Current {
			get {
				return (RefundInfo) WrapHelper(m_Enumerator.Current);
			}
		}
		object System.Collections.IEnumerator.Current {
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
			// Drops the inner enumerator without disposing it. Later MoveNext, Reset or Current
			// calls throw NullReferenceException.
			m_Enumerator = null;
		}
	}

}
