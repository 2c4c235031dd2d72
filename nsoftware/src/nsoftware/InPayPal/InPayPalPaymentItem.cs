/*
 * Wraps a LineItem in the public PaymentItem type and gives list and enumerator views over
 * collections of LineItem objects. PaymentItem keeps no state of its own. Each property forwards
 * to the wrapped LineItem and rethrows ApiException as InPayPalException. PaymentItemList keeps
 * raw objects in an underlying IList and unwraps every value written to it. It wraps each raw
 * LineItem read out in a new PaymentItem. PaymentItemEnumerator does the same wrapping while
 * enumerating, using the WrapFunction the list gives it, so changes made through any wrapper reach
 * the shared LineItem.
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
	/// The DefaultValue attributes on the properties below are designer and serializer metadata
	/// only. A new PaymentItem starts with whatever values the LineItem constructor sets.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))] public class PaymentItem
			: ICloneable, IDisposable, IDescriptiveProps {
		private LineItem obj = null;

		public PaymentItem() {
			obj = new LineItem();
		}
		/// <summary>
		/// Each of these constructors passes its arguments straight to the matching LineItem
		/// constructor, which decides how they are stored and checked.
		/// </summary>
		public PaymentItem(string name) {
			obj = new LineItem(name);
		}
		public PaymentItem(string name, string number) {
			obj = new LineItem(name, number);
		}
		public PaymentItem(string name, string number, string amount) {
			obj = new LineItem(name, number, amount);
		}
		public PaymentItem(string name, string number, string amount, int quantity) {
			obj = new LineItem(name, number, amount, quantity);
		}
		/// <summary>
		/// Used by the list and by Clone to wrap an existing LineItem without copying, so several
		/// PaymentItems may share one LineItem.
		/// </summary>
		internal PaymentItem(LineItem obj) {
			this.obj = obj;
		}
		internal LineItem Unwrap() {
			return obj;
		}

		[DefaultValue("")]
public string Amount {
			get {
				try {
					return obj.Number();
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
			set {
				try {
					obj.SetAmount(value);
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
		}

		[DefaultValue("")]
public string Description {
			get {
				try {
					return obj.Title();
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
			set {
				try {
					obj.SetDescription(value);
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
		}

		[DefaultValue("")]
public string Name {
			get {
				try {
					return obj.Sku();
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
			set {
				try {
					obj.SetName(value);
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
		}

		[DefaultValue("")]
public string Number {
			get {
				try {
					return obj.UnitPrice();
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

		[DefaultValue("")]
public string Options {
			get {
				try {
					return obj.Description();
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
			set {
				try {
					obj.SetOptions(value);
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
		}

		[DefaultValue(0)]
public int Quantity {
			get {
				try {
					return obj.Quantity();
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
			set {
				try {
					obj.SetQuantity(value);
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
		}

		[DefaultValue("")]
public string SalesTax {
			get {
				try {
					return obj.TaxRate();
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
			set {
				try {
					obj.SetSalesTax(value);
				} catch (ApiException _ex) {
					throw new InPayPalException(_ex);
				}
			}
		}

		public void Dispose() {
			// The inner object is disposed only if it implements IDisposable. The reference is
			// dropped either way, so later property access throws NullReferenceException rather
			// than InPayPalException.
			if(!(obj == null || !(obj is IDisposable))) {
				((IDisposable) obj).Dispose();
			}
			obj = null;
		}
		public object Clone() {
			return new PaymentItem((LineItem) obj.Clone());
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
public string[] GetDescriptiveProps() {
			// Forwards to the inner object when it implements IDescriptiveProps and otherwise
			// reports no properties. GetShouldSerialize below falls back to false the same way,
			// and EditorBrowsable Never hides both from IntelliSense.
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

	public sealed class PaymentItemList
			: ICloneable, IList<PaymentItem>, System.Collections.IList {
		/// <summary>
		/// Items written through this class are stored as LineItem, since Add, Insert and both
		/// indexer setters unwrap before storing.
		/// </summary>
		private System.Collections.IList m_List = null;
		private bool readOnly = false;

		internal PaymentItemList(System.Collections.IList list, bool readOnly) {
			m_List = list;
			this.readOnly = readOnly;
		}

#region IList<PaymentItem> Members

		public void Add(PaymentItem value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Add( UnwrapHelper(value) );
		}

		public bool Contains(PaymentItem value) {
			return m_List.Contains( UnwrapHelper(value) );
		}

		public int IndexOf(PaymentItem value) {
			return m_List.IndexOf( UnwrapHelper(value) );
		}

		public void Insert(int index, PaymentItem value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Insert( index, UnwrapHelper(value) );
		}

		public bool Remove(PaymentItem value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			// The underlying Remove returns nothing, so presence is checked first. The result is
			// true only if the item was in the list before this call.
			bool contains = m_List.Contains( UnwrapHelper(value) );
			m_List.Remove( UnwrapHelper(value) );
			return contains;
		}

		public void CopyTo(PaymentItem[] array, int index) {
			System.Collections.IEnumerator enumerator = GetEnumerator();
			while (enumerator.MoveNext() && index < array.Length) array.SetValue(WrapHelper(enumerator.Current), index++);
		}

		public System.Collections.Generic.IEnumerator<PaymentItem> GetEnumerator() {
			return new PaymentItemEnumerator(m_List.GetEnumerator(), new WrapFunction(Wrap));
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
			// Walks the raw list, so here WrapHelper is what turns each LineItem into a
			// PaymentItem. Like the generic overload, it stops silently once the array is full.
			System.Collections.IEnumerator enumerator = m_List.GetEnumerator();
			while (enumerator.MoveNext() && index < array.Length) array.SetValue(WrapHelper(enumerator.Current), index++);
		}

		private static object Wrap(object o) {
			if (o is PaymentItem) return o; else return new PaymentItem((LineItem) o);
		}
		private static object Unwrap(object o) {
			if (o is LineItem) return o; else return ((PaymentItem) o).Unwrap();
		}
		/// <summary>
		/// Null passes through both helpers untouched, so a null entry can be stored and is read
		/// back as null rather than wrapped.
		/// </summary>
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

		public void AddRange(PaymentItemList coll) {
			// Each entry is cloned before it is added, so this list gets the objects Clone returns
			// rather than coll's own. On a read-only list with a non-empty coll, the first Add
			// throws and nothing is added.
			foreach(PaymentItem listEntity in coll)
			{
				Add((PaymentItem) listEntity.Clone());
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
		
		public PaymentItem this[int index] {
			get {
				return (PaymentItem) WrapHelper(m_List[index]);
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
			// Builds the copy directly on a new ObjectList rather than through Add, so cloning
			// also works on a read-only list, and the copy keeps the same read-only flag. For a
			// 2-item list, LineItem.Clone runs twice and the new list holds those 2 results.
			ObjectList list = new ObjectList();
			for (int i = 0;i < this.Count;i++) {
				list.Add(UnwrapHelper(this[i].Clone()));
			}
			return new PaymentItemList(list, readOnly);
		}
	}
	public class PaymentItemEnumerator
			: System.Collections.Generic.IEnumerator<PaymentItem> {
		private WrapFunction Wrap;
		private System.Collections.IEnumerator m_Enumerator = null;
		/// <summary>
		/// Wrap is the list's static Wrap passed as a delegate, so the enumerator holds no
		/// reference to the list itself.
		/// </summary>
		internal PaymentItemEnumerator(System.Collections.IEnumerator enumerator, WrapFunction wrap) {
			m_Enumerator = enumerator;
			Wrap = wrap;
		}
		protected object WrapHelper(object o) {
			return o == null ? null : Wrap(o);
		}

		public PaymentItem Current {
			get {
				return (PaymentItem) WrapHelper(m_Enumerator.Current);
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
			// Only drops the inner enumerator. MoveNext, Reset or Current called afterwards throw
			// NullReferenceException.
			m_Enumerator = null;
		}
	}

}
