/*
 * Wraps a CreditCard object in the public Card type and offers list and enumerator views over
 * collections of CreditCard objects. Card keeps no state of its own. Each property read and write
 * goes to the wrapped object, and any ApiException is rethrown as InPayPalException. CardList
 * keeps raw objects in an underlying IList. It unwraps every value written to it and wraps each
 * raw object it hands out in a new Card on each read. CardEnumerator does the same wrapping during
 * enumeration, using the WrapFunction the list gives it, so two reads of one index give different
 * Card instances over one shared CreditCard.
 */
namespace nsoftware.InPayPal {
	using System;
	using System.Collections.Generic;
	using System.Web;
	using StringList = System.Collections.Generic.List<string>;
	using System.ComponentModel;
	using nsoftware;
	using App.Certificates;

	/// <summary>
	/// ExpandableObjectConverter lets a property grid expand a Card and edit its properties in
	/// place.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))] public class Card
			: ICloneable, IDisposable, IDescriptiveProps {
		/// <summary>
		/// The wrapped object holds all state. After Dispose sets it to null, any member that
		/// reaches it throws NullReferenceException, which the ApiException handlers do not catch.
		/// </summary>
		private CreditCard obj = null;

		public Card() {
			obj = new CreditCard();
		}
		public Card(CardTypes cardType, string number, int expMonth, int expYear) {
			obj = new CreditCard((int) cardType, number, expMonth, expYear);
		}
		public Card(CardTypes cardType, string number, int expMonth, int expYear, string CVV) {
			obj = new CreditCard((int) cardType, number, expMonth, expYear, CVV);
		}
		/// <summary>
		/// Wraps an existing CreditCard without copying it, so edits through this Card show in
		/// every other wrapper of the same object. CardList and Clone build Cards this way.
		/// </summary>
		internal Card(CreditCard obj) {
			this.obj = obj;
		}
		internal CreditCard Unwrap() {
			return obj;
		}

		[DefaultValue(CardTypes.ccVisa)]
public CardTypes CardType {
			get {
				try {
					// The int from the inner object is cast back to the enum. A value with no
					// CardTypes member still casts without error and comes out as an unnamed enum
					// value.
					return (CardTypes) obj.GetCardType();
				} catch (ApiException _ex) {
					// Only ApiException is translated into InPayPalException. Any other exception
					// from the inner call passes through unchanged, and every accessor below does
					// the same.
					throw new InPayPalException(_ex);
				}
			}
			set {
				try {
					obj.SetCardType((int) value);
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
		}

		[DefaultValue("")]
public string CVV {
			get {
				try {
					return obj.GetSecurityCode();
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
			set {
				try {
					obj.SetCode(value);
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
		}

		[DefaultValue(1)]
public int ExpMonth {
			get {
				try {
					return obj.GetExpirationMonth();
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
			set {
				try {
					obj.SetExpirationMonth(value);
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
		}

		[DefaultValue(2000)]
public int ExpYear {
			get {
				try {
					return obj.GetExpirationYear();
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
			set {
				try {
					obj.SetExpirationYear(value);
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
		}

		[DefaultValue("")]
public string Number {
			get {
				try {
					return obj.GetCardNumber();
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
			set {
				try {
					obj.SetNumber(value);
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
		}

		public void Dispose() {
			if(!(obj == null || !(obj is IDisposable))) {
				((IDisposable) obj).Dispose();
			}
			obj = null;
		}
		public object Clone() {
			// The copy is a new Card around whatever CreditCard.Clone returns, so how deep the
			// copy goes is set by that method.
			return new Card((CreditCard) obj.Clone());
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

	public sealed class CardList
			: ICloneable, IList<Card>, System.Collections.IList {
		private System.Collections.IList m_List = null;
		/// <summary>
		/// Set only by the constructor. Every mutating member checks it first and throws
		/// NotSupportedException when it is true, while reads still work.
		/// </summary>
		private bool readOnly = false;

		internal CardList(System.Collections.IList list, bool readOnly) {
			m_List = list;
			this.readOnly = readOnly;
		}

#region IList<Card> Members

		public void Add(Card value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Add( UnwrapHelper(value) );
		}

		/// <summary>
		/// Compares the unwrapped CreditCard, so a Card read back from the list matches its entry.
		/// After Add(card) on an empty list, IndexOf(card) is 0 and this[0].Number equals
		/// card.Number, although this[0] is a new Card instance.
		/// </summary>
		public bool Contains(Card value) {
			return m_List.Contains( UnwrapHelper(value) );
		}

		public int IndexOf(Card value) {
			return m_List.IndexOf( UnwrapHelper(value) );
		}

		public void Insert(int index, Card value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Insert( index, UnwrapHelper(value) );
		}

		public bool Remove(Card value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			bool contains = m_List.Contains( UnwrapHelper(value) );
			m_List.Remove( UnwrapHelper(value) );
			return contains;
		}

		public void CopyTo(Card[] array, int index) {
			// GetEnumerator already yields Cards and Wrap returns a Card unchanged, so the
			// WrapHelper below adds no second wrapper. The loop stops when the array is full. With
			// 4 items, a 3-slot array and index 1, items 0 and 1 land in slots 1 and 2 and the
			// rest are dropped without an exception.
			System.Collections.IEnumerator enumerator = GetEnumerator();
			while (enumerator.MoveNext() && index < array.Length) array.SetValue(WrapHelper(enumerator.Current), index++);
		}

		public System.Collections.Generic.IEnumerator<Card> GetEnumerator() {
			return new CardEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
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

		/// <summary>
		/// Passes a Card through and wraps anything else as a CreditCard, so any other type throws
		/// InvalidCastException. Unwrap below mirrors this, letting the IList members take either a
		/// Card or a raw CreditCard.
		/// </summary>
		private static object Wrap(object o) {
			if (o is Card) return o; else return new Card((CreditCard) o);
		}
		private static object Unwrap(object o) {
			if (o is CreditCard) return o; else return ((Card) o).Unwrap();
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

		public void AddRange(CardList coll) {
			foreach(Card listEntity in coll)
			{
				Add((Card) listEntity.Clone());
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

		public bool IsReadOnly {
			get {
				return readOnly;
			}
		}
		
		public void RemoveAt(int index) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.RemoveAt(index);
		}
		
		public Card this[int index] {
			get {
				return (Card) WrapHelper(m_List[index]);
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
			ObjectList list = new ObjectList();
			for (int i = 0;i < this.Count;i++) {
				list.Add(UnwrapHelper(this[i].Clone()));
			}
			return new CardList(list, readOnly);
		}
	}
	public class CardEnumerator
			: System.Collections.Generic.IEnumerator<Card> {
		private WrapFunction Wrap;
		private System.Collections.IEnumerator m_Enumerator = null;
		internal CardEnumerator(System.Collections.IEnumerator enumerator, WrapFunction wrap) {
			m_Enumerator = enumerator;
			Wrap = wrap;
		}
		protected object WrapHelper(object o) {
			return o == null ? null : Wrap(o);
		}

		public Card Current {
			get {
				return (Card) WrapHelper(m_Enumerator.Current);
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
			m_Enumerator = null;
		}
	}

}
