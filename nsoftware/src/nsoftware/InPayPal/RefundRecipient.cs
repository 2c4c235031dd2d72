/*
 * Represents one refund target as an Email and Amount pair stored in a wrapped NameValuePair2,
 * with Email kept as the pair's key and Amount as its value. Each ApiException from the pair is
 * rethrown as InPayPalException. RefundRecipientList shows an untyped IList of NameValuePair2
 * items as a typed list of RefundRecipient, unwrapping values on insert and wrapping stored pairs
 * on every read. RefundRecipientEnumerator wraps items during enumeration the same way.
 */
using System;
using System.Collections;
using System.ComponentModel;
using App.Certificates;

namespace nsoftware.InPayPal {
	/// <summary>RefundRecipient Type</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class RefundRecipient : ICloneable, IDisposable, IDescriptiveProps {

		/// <summary>A RefundRecipient generically represents a recipient of a refund.</summary>
		public RefundRecipient() {
			obj = new NameValuePair2();
		}

		/// <summary>A RefundRecipient generically represents a recipient of a refund.</summary>
		public RefundRecipient(string email, string amount) {
			// Email and amount are passed to the pair in that order. Amount stays a string here
			// and is not parsed or checked.
			obj = new NameValuePair2(email, amount);
		}

		/// <summary>
		/// Used by the list's Wrap step; the wrapper shares the stored pair, so setting Email or
		/// Amount edits the list's item directly.
		/// </summary>
		internal RefundRecipient(NameValuePair2 obj) {
			this.obj = obj;
		}

		internal NameValuePair2 Unwrap() {
			return obj;
		}

		/// <summary>The amount to refund.</summary>
		[DefaultValue("")]
		public string Amount {
			get {
			try {
					// Only ApiException is rewrapped; other exceptions propagate. The same pattern
					// applies to every accessor here.
					return obj.GetValue();
			}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }

			}

			set {
				try {
				obj.SetValue(value);
				}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }
			}
		}


		/// <summary>The email address of the recipient to refund. </summary>
		[DefaultValue("")]
		public string Email {
			get {
			try {
					return obj.GetKey();
			}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }

			}

			set {
				try {
				obj.SetKey(value);
				}
                catch (ApiException e) {
                    throw new InPayPalException(e);
                }
			}
		}

		/// <summary>
		/// After Dispose this is null, so Email, Amount and Clone then throw
		/// NullReferenceException.
		/// </summary>
		private NameValuePair2 obj = null;


	/// <summary>
	/// Releases the resources of the current instance.
	/// </summary>
	public void Dispose() {
		if (obj != null && obj is IDisposable)
			((IDisposable)obj).Dispose();

		obj = null;
	}
	public object Clone() {
		// How independent the copy is depends on NameValuePair2.Clone; this method only wraps its
		// result.
		return new RefundRecipient((NameValuePair2)(this.obj.Clone()));
	}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public string[] GetDescriptiveProps() {
			// Returns an empty array when the pair lacks IDescriptiveProps, which includes after
			// Dispose.
			if (this.obj is IDescriptiveProps)
				return ((IDescriptiveProps)this.obj).GetDescriptiveProps();
			return new string[0];
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetShouldSerialize() {
			if (this.obj is IDescriptiveProps)
				return ((IDescriptiveProps)this.obj).GetShouldSerialize();
			return false;
		}
	}




	/// <summary>Sealed class implementing a read/write list of RefundRecipient.</summary>
	public sealed class RefundRecipientList : ICloneable, System.Collections.Generic.IList<RefundRecipient>, System.Collections.IList {
		/// <summary>
		/// Wraps the caller's IList without copying it; readOnly only stops mutation through this
		/// wrapper.
		/// </summary>
		internal RefundRecipientList(IList list, bool readOnly) {
			m_List = list;
			this.readOnly = readOnly;
		}

		public void Add(RefundRecipient value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Add(UnwrapHelper(value));
		}

		public bool Contains(RefundRecipient value) {
			// The inner list compares NameValuePair2 values, so a different RefundRecipient over
			// the same stored pair matches.
			return m_List.Contains(UnwrapHelper(value));
		}

		public int IndexOf(RefundRecipient value) {
			return m_List.IndexOf(UnwrapHelper(value));
		}

		public void Insert(int index, RefundRecipient value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Insert(index, UnwrapHelper(value));
		}

		public bool Remove(RefundRecipient value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			// Contains is checked first because IList.Remove reports nothing; the method returns
			// false when no match existed.
			bool existed = m_List.Contains(UnwrapHelper(value));
			m_List.Remove(UnwrapHelper(value));
			return existed;
		}

		public void CopyTo(RefundRecipient[] array, int index) {
			System.Collections.IEnumerator e = GetEnumerator();
			// Copying ends silently when index reaches array.Length, so items past the end of the
			// array are skipped.
			while (e.MoveNext() && index < array.Length)
				array.SetValue(WrapHelper(e.Current), index++);
		}

		public new System.Collections.Generic.IEnumerator<RefundRecipient> GetEnumerator() {
			return new RefundRecipientEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
		}

		public int Add(object value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			// Anything other than a RefundRecipient, a NameValuePair2 or null fails with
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
			System.Collections.IEnumerator e = m_List.GetEnumerator();
        	while (e.MoveNext() && index < array.Length)
        		array.SetValue(WrapHelper(e.Current), index++);
		}

		/// <summary>
		/// Values that are already wrapped pass through, so the typed CopyTo can feed enumerator
		/// output back in.
		/// </summary>
		private static object Wrap(object o) {
			if (o is RefundRecipient)
				return o;
			return new RefundRecipient((NameValuePair2)o);
		}

		private static object Unwrap(object o) {
			if (o is NameValuePair2)
				return o;
			return ((RefundRecipient)o).Unwrap();
		}

		private object WrapHelper(object o)
		{
			// Null is kept as null in both directions.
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

		public void AddRange(RefundRecipientList coll) {
			// Adds a clone of each recipient, so the two lists do not share wrappers afterwards.
			foreach (RefundRecipient obj in coll)
				this.Add((RefundRecipient)obj.Clone());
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

		public new RefundRecipient this[int index] {
			get {
				// Builds a new RefundRecipient on each read; two reads of one index give distinct
				// objects editing the same pair.
				return (RefundRecipient)WrapHelper(m_List[index]);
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
			// The clone gets newly cloned items in a fresh ObjectList and the same read-only flag.
			ObjectList list = new ObjectList();
			for (int i = 0; i < this.Count; ++i) {
				list.Add(UnwrapHelper(this[i].Clone()));
			}
        	return new RefundRecipientList(list, readOnly); 
        }

        private  IList m_List = null;
        private bool readOnly = false;
	}

	/// <summary>Class that implements IEnumerator for classes like RefundRecipientList.</summary>
    public class RefundRecipientEnumerator : System.Collections.Generic.IEnumerator<RefundRecipient> {
       internal RefundRecipientEnumerator(System.Collections.IEnumerator enumerator, WrapFunction wrap) {
           m_Enumerator = enumerator;
           Wrap = wrap;
        }

        protected object WrapHelper(object o) {
            if (o == null)
                return null;
            return Wrap(o);
        }

        public RefundRecipient Current {
            get {
                return (RefundRecipient)WrapHelper(m_Enumerator.Current);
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
        	// Only the reference is cleared; later MoveNext, Reset or Current calls throw
        	// NullReferenceException.
        	m_Enumerator = null;
        }

        private System.Collections.IEnumerator m_Enumerator = null;
        private WrapFunction Wrap;
    }
}
