/*
 * Wraps an InvoiceReference record as InvoiceResponse, a read-only view of an invoice's ID, number
 * and URL. Each read forwards to the record and rethrows ApiException as InPayPalException.
 * InvoiceResponseList presents a backing IList of raw InvoiceReference records as a typed list,
 * unwrapping values on the way in and wrapping them again on the way out. Its own read-only flag,
 * fixed by the internal constructor, guards every mutating member. InvoiceResponseEnumerator
 * applies the list's Wrap delegate to each element as it is read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using App.Certificates;

namespace nsoftware.InPayPal {
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class InvoiceResponse: ICloneable, IDisposable, IDescriptiveProps {
		/// <summary>
		/// Shared by reference with any list that produced this wrapper, and Unwrap hands back this
		/// same object.
		/// </summary>
		private InvoiceReference obj = null;

		/// <summary> Creates a new InvoiceResponse with default values.</summary>
		public InvoiceResponse() {
			// The public constructor yields a response over a fresh record. Since the properties
			// have no setters, their values can only come from the record itself.
			obj = new InvoiceReference();
		}
		internal InvoiceResponse(InvoiceReference obj) {
			this.obj = obj;
		}

		internal InvoiceReference Unwrap() { return obj; }

		#region Properties

		/// <summary>
		/// Gets the invoice ID.
		/// </summary>
		[DefaultValue("")]
		public string InvoiceId {
			// With no setter, outside code cannot change this value through the wrapper. Only
			// errors of type ApiException are translated.
			get {
				try {
					return obj.InvoiceId();
				}
				catch (ApiException ex) { throw new InPayPalException(ex); }
			}
		}
		/// <summary>
		/// Gets the invoice number.
		/// </summary>
		/// <remarks>
		/// This is the invoice number of the newly created invoice.
		/// </remarks>
		[DefaultValue("")]
		public string InvoiceNumber {
			get {
				try {
					return obj.InvoiceNumber();
				}
				catch (ApiException ex) { throw new InPayPalException(ex); }
			}
		}
		/// <summary>
		/// Gets the invoice URL.
		/// </summary>
		/// <remarks>
		/// This is the invoice URL of the newly created invoice.
		/// </remarks>
		[DefaultValue("")]
		public string InvoiceURL {
			// The property name differs in case from the record accessor it reads, InvoiceUrl.
			get {
				try {
					return obj.InvoiceUrl();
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
			// The copy wraps the record's own Clone result, so how independent it is from this
			// instance depends on that method.
			return new InvoiceResponse((InvoiceReference)this.obj.Clone());
		}
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Cleans up the Object.
		/// </summary>
		public void Dispose() {
			// Sets obj to null. After that, property reads throw NullReferenceException, while
			// GetDescriptiveProps and GetShouldSerialize return an empty array and false.
			if (this.obj != null && this.obj is IDisposable) ((IDisposable)this.obj).Dispose();
			this.obj = null;
		}
		#endregion

		#region IDescriptiveProps Members

		[EditorBrowsable(EditorBrowsableState.Never)]
		public string[] GetDescriptiveProps() {
			IDescriptiveProps props = ((object)this.obj) as IDescriptiveProps;
			if (props != null) return props.GetDescriptiveProps();
			return new string[0];
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetShouldSerialize() {
			IDescriptiveProps props = ((object)this.obj) as IDescriptiveProps;
			if (props != null) return props.GetShouldSerialize();
			return false;
		}
		#endregion
	}

	/// <summary>
	/// Contains the collection of InvoiceResponse objects.
	/// </summary>
	/// <remarks>
	/// This is the collection basic implementation.
	/// </remarks>
	public sealed class InvoiceResponseList : ICollection, IList, ICloneable, IEnumerable<InvoiceResponse>, IList<InvoiceResponse> {
		#region ListWrapper
		private IList m_List = null;
		private bool readOnly = false;

		/// <summary>
		/// Keeps the caller's list by reference rather than copying it, so both see the same
		/// records.
		/// </summary>
		internal InvoiceResponseList(IList list, bool readOnly) {
			this.m_List = list;
			this.readOnly = readOnly;
		}

		#region IList<> Methods

		public void Add(InvoiceResponse value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			this.m_List.Add(UnwrapHelper(value));
		}

		public bool Contains(InvoiceResponse value) {
			return this.m_List.Contains(UnwrapHelper(value));
		}

		/// <summary>
		/// Searches by the unwrapped record, so the index is found for any wrapper around that same
		/// InvoiceReference. The result is whatever the backing list returns when nothing matches.
		/// </summary>
		public int IndexOf(InvoiceResponse value) {
			return this.m_List.IndexOf(UnwrapHelper(value));
		}

		public void Insert(int index, InvoiceResponse value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			this.m_List.Insert(index, UnwrapHelper(value));
		}

		public bool Remove(InvoiceResponse value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			// Contains is tested with the unwrapped record, so the returned flag matches
			// the actual removal.
			bool found = this.m_List.Contains(UnwrapHelper(value));
			this.m_List.Remove(UnwrapHelper(value));
			return found;
		}

		/// <summary>
		/// Elements from GetEnumerator are already wrappers and pass through WrapHelper unchanged.
		/// Copying ends quietly when either the list or the array runs out.
		/// </summary>
		public void CopyTo(InvoiceResponse[] array, int index) {
			IEnumerator enumerator = GetEnumerator();
			while(enumerator.MoveNext() && index < array.Length) array.SetValue(WrapHelper(enumerator.Current),index++);
		}

		public IEnumerator<InvoiceResponse> GetEnumerator() {
			return new InvoiceResponseEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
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

		/// <summary>
		/// Reads the raw list directly and wraps each element. The array must accept
		/// InvoiceResponse values, or SetValue throws InvalidCastException.
		/// </summary>
		public void CopyTo(Array array, int index) {
			IEnumerator enumerator = this.m_List.GetEnumerator();
			while(enumerator.MoveNext() && index < array.Length) array.SetValue(WrapHelper(enumerator.Current),index++);
		}
		#endregion

		/// <summary>
		/// A raw record gets a new wrapper on each read, so comparing two reads of one index by
		/// reference gives false even though they share a record.
		/// </summary>
		private static object Wrap(object o) {
			if (o is InvoiceResponse) return o;
			return new InvoiceResponse((InvoiceReference)o);
		}

		private static object Unwrap(object o) {
			if (o is InvoiceReference) return o;
			return ((InvoiceResponse)o).Unwrap();
		}

		private object WrapHelper(object o) {return (o == null) ? null : Wrap(o);}
		/// <summary>
		/// Null is stored and returned as null without conversion.
		/// </summary>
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
		/// Each item is cloned before being added, so this list receives new wrappers. Adding runs
		/// through Add and so respects the read-only flag.
		/// </summary>
		public void AddRange(InvoiceResponseList coll) {
			foreach (InvoiceResponse item in coll)
             this.Add((InvoiceResponse)item.Clone());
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

		public InvoiceResponse this[int index] {
			get {
				return (InvoiceResponse)WrapHelper(this.m_List[index]);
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

		/// <summary> Creates a new InvoiceResponseList holding cloned copies of the elements of the current order.</summary>
		public object Clone() {
			ObjectList newList = new ObjectList();
			// Each element is cloned through its wrapper and unwrapped back to a raw record, so a
			// null element throws NullReferenceException at the Clone call.
			for (int i=0; i< Count; i++) {newList.Add(UnwrapHelper(this[i].Clone()));}
			return new InvoiceResponseList(newList, readOnly);
		}
		#endregion
	}
    #region InvoiceResponseEnumerator
    /// <summary>Collection enumerator class.</summary>
	public class InvoiceResponseEnumerator : IEnumerator<InvoiceResponse>, IEnumerator, IDisposable {
		/// <summary>
		/// The conversion delegate comes from the owning list and is applied on each read of
		/// Current.
		/// </summary>
		private WrapFunction Wrap;
		private IEnumerator m_Enumerator = null;

		internal InvoiceResponseEnumerator(IEnumerator enumerator, WrapFunction wrap) {
			this.m_Enumerator = enumerator;
			this.Wrap = wrap;
		}
		#region IEnumerator<> Implementation

		protected object WrapHelper(object o) {return (o == null) ? null : Wrap(o);}

		public InvoiceResponse Current {
			get {
				return (InvoiceResponse)WrapHelper(this.m_Enumerator.Current);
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
		/// This only clears the reference, so afterward MoveNext, Reset and Current throw
		/// NullReferenceException.
		/// </summary>
		public void Dispose() {
			this.m_Enumerator = null;
		}
		#endregion
	}
    #endregion

}
