using System;

namespace nsoftware.InPayPal {
   /// <summary>
   ///   A custom class containing information about a transaction payer.
   /// </summary>
   /// <remarks>
   ///   <para>The <see cref="DirectPaymentPayer" /> class is used to specify the buyer in Direct-Payment requests.</para>
   ///   <para> The minimum required properties in this class are <see cref="FirstName" /> and <see cref="LastName" />. Optionally, the the address of the buyer can be provided using the <see cref="Street1" />, <see cref="Street2" />, <see cref="City" />, <see cref="State" />, <see cref="Zip" />, <see cref="CountryCode" />, and <see cref="Status" /> properties. </para>
   /// </remarks>
   [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
   public class DirectPaymentPayer : System.ICloneable, System.IDisposable, App.Certificates.IDescriptiveProps {
    private App.Certificates.ShippingAddressFields obj = null;

    /// <summary>
    /// A new payer gets its own empty ShippingAddressFields.
    /// </summary>
    public DirectPaymentPayer() {
      obj = new App.Certificates.ShippingAddressFields();
    }

    /// <summary>
    /// Wraps an existing ShippingAddressFields without copying it, so the wrapper and its creator
    /// share one object. The list classes use this to give a view of their stored items.
    /// </summary>
    internal DirectPaymentPayer(App.Certificates.ShippingAddressFields obj) {
      this.obj = obj;
    }

    /// <summary>
    /// Returns the shared inner object itself, not a copy.
    /// </summary>
    internal App.Certificates.ShippingAddressFields Unwrap() { return obj; }

    /// <summary>
    ///   The city of the payer.
    /// </summary>
    /// <remarks>
    ///   <para>The city part of the SA. The person's city.</para>
    ///   <para>Note: English alphabets only. Restricted to 32 characters.</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("")]
    public string City {
      get {
        try {
          // Library ApiException errors are rethrown as InPayPalException, so callers only have to
          // catch the component's own exception type. Every property below follows the same
          // pattern.
          return obj.GetSlot04();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
      set {
        try {
          obj.LookupSlot04(value);
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }

    /// <summary>
    ///   Country code of the payer.
    /// </summary>
    /// <remarks>
    ///   <para>This is a mandatory field if the buyer provides the shipping address. The country code in a 2-character code (Ex. CA). Only US is supported by this mini version of the component.</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("US")]
    public string CountryCode {
      get {
        try {
          return obj.GetSlot05();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
      set {
        try {
          obj.LookupSlot05(value);
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }

    /// <summary>
    ///   Country name of the payer.
    /// </summary>
    /// <remarks>
    ///   <para>This property is populated after Direct-Payment transaction, from the value returned by PayPal API. This property is valid only if the buyer provides US address.</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("US")]
    public string CountryName {
      get {
        try {
          // Read-only here: the property has no setter.
          return obj.GetSlot06();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }

    /// <summary>
    ///   The email address of the payer.
    /// </summary>
    /// <remarks>
    ///   <para>The buyer's email (Email associated with the PayPal's account of the buyer).</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("")]
    public string Email {
      get {
        try {
          return obj.GetSlot07();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
      set {
        try {
          obj.LookupSlot07(value);
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }

    /// <summary>
    ///   First name of the payer.
    /// </summary>
    /// <remarks>
    ///   <para>This is a required field. The buyer's first name (often referred to as the "given" name). Restricted to 25 characters.</para>
    ///   <para>Note: The component supports English alphabets only.</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("")]
    public string FirstName {
      get {
        try {
          return obj.GetSlot08();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
      set {
        try {
          obj.LookupSlot08(value);
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }

    /// <summary>
    ///   The IP address of the buyer's browser.
    /// </summary>
    /// <remarks>
    ///   <para>It is required by PayPal to prevent fraud and to release the funds. Restricted to 15 characters.</para>
    ///   <para>Note: The component does not determine the users IP address. Please determine it before setting the IPAddress property.</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("")]
    public string IPAddress {
      get {
        try {
          // The value is stored as given. No IP address is looked up or checked in this code.
          return obj.GetExtraSlot();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
      set {
        try {
          obj.LookupExtraSlot(value);
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }

    /// <summary>
    ///   The last name of the payer.
    /// </summary>
    /// <remarks>
    ///   <para>This is a required field. The buyer's last name (aka "family" name, or "surname").</para>
    ///   <para>Note: Restricted to 25 characters.</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("")]
    public string LastName {
      get {
        try {
          return obj.GetSlot10();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
      set {
        try {
          obj.LookupSlot10(value);
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }

    /// <summary>
    ///   The state of the payer.
    /// </summary>
    /// <remarks>
    ///   <para>The state part of the SA. This is a mandatory field if the buyer provides the Shipping address. This can be State abbreviation (Ex. CA, or the state name). </para>
    ///   <para>Note: Case insensitive. Restricted to 40 characters.</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("")]
    public string State {
      get {
        try {
          return obj.GetSlot13();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
      set {
        try {
          obj.LookupSlot13(value);
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }

    /// <summary>
    ///   The payer's status.
    /// </summary>
    /// <remarks>
    ///   <para>This property describes if the buyer's email or the shipping-address is verified by PayPal.</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("")]
    public string Status {
      get {
        try {
          return obj.GetSlot14();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
      set {
        try {
          obj.LookupSlot14(value);
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }

    /// <summary>
    ///   The first line of the payer's address.
    /// </summary>
    /// <remarks>
    ///   <para>This is a mandatory field if the buyer provides the shipping address. The first line of the payer's address. Typically includes house number and street name.</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("")]
    public string Street1 {
      get {
        try {
          return obj.GetSlot15();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
      set {
        try {
          obj.LookupSlot15(value);
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }

    /// <summary>
    ///   The second line of the payer's address.
    /// </summary>
    /// <remarks>
    ///   <para>The payer's second line of the address. Typically includes apartment number, suite, unit, etc.</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("")]
    public string Street2 {
      get {
        try {
          return obj.GetSlot16();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
      set {
        try {
          obj.LookupSlot16(value);
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }

    /// <summary>
    ///   The zip or postal code of the shipping address.
    /// </summary>
    /// <remarks>
    ///   <para>This is a mandatory field if the buyer provides the shipping address. The required format by PayPal is: five-digit numeric zip code.</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("")]
    public string Zip {
      get {
        try {
          return obj.GetSlot18();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
      set {
        try {
          obj.LookupSlot18(value);
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }


    /// <summary>
    /// After Dispose the inner object is null. Any later property read, Clone or Unwrap on this
    /// instance then fails with NullReferenceException.
    /// </summary>
    public void Dispose() {
      if (! (obj == null) && obj is System.IDisposable)
        ((System.IDisposable)obj).Dispose();
      obj = null;
    }

    public object Clone() {
      // A deep copy: the new payer wraps a clone of the inner object, so later changes to either
      // payer do not reach the other.
      return new DirectPaymentPayer((App.Certificates.ShippingAddressFields)obj.Clone());
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      // Returns an empty array when the inner object does not implement IDescriptiveProps, so
      // callers never receive null.
      return obj is App.Certificates.IDescriptiveProps ? ((App.Certificates.IDescriptiveProps)obj).GetDescriptiveProps() : new string[0];
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      // Returns false when the inner object does not implement IDescriptiveProps.
      return obj is App.Certificates.IDescriptiveProps && ((App.Certificates.IDescriptiveProps)obj).GetShouldSerialize();
    }
  }

  /// <summary>
  ///   The type-safe list for DirectPaymentPayer instances. Implements IList, ICloneable.
  /// </summary>
  public sealed class DirectPaymentPayerList : System.ICloneable, System.Collections.Generic.IList<DirectPaymentPayer>,
                 System.Collections.IList  {
    /// <summary>
    /// Not assigned anywhere in this class.
    /// </summary>
    internal static char[] ReservedChars;
    System.Collections.IList m_List = null;
    readonly bool readOnly = false;

    /// <summary>
    /// The list keeps a reference to the given inner list and does not copy it. Other holders of
    /// that list see every change made here, and this list sees theirs. The read-only flag blocks
    /// only changes made through this wrapper.
    /// </summary>
    internal DirectPaymentPayerList(System.Collections.IList list, bool readOnly) {
      m_List = list;
      this.readOnly = readOnly;
    }

    public void Add(DirectPaymentPayer value) {
      // Every method that changes the list checks this flag first. A read-only list then throws
      // NotSupportedException before the inner list is touched.
      if (readOnly)
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Add(UnwrapHelper(value));
    }

    public bool Contains(DirectPaymentPayer value) {
      return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(DirectPaymentPayer value) {
      return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, DirectPaymentPayer value) {
      if (readOnly)
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Insert(index, UnwrapHelper(value));
    }

    public bool Remove(DirectPaymentPayer value) {
      if (readOnly)
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      // Contains is checked before Remove because IList.Remove returns nothing. The result is true
      // only if the item was present before the call.
      bool ret = m_List.Contains(UnwrapHelper(value));
      m_List.Remove(UnwrapHelper(value));
      return ret;
    }

    public void CopyTo(DirectPaymentPayer[] array, int index) {
      System.Collections.IEnumerator en = GetEnumerator();
      // Copying stops at the end of the array, not at the end of the list. Items that do not fit
      // are skipped without an exception. The enumerator already hands out wrappers, and Wrap
      // returns a DirectPaymentPayer unchanged, so nothing is wrapped twice.
      while (en.MoveNext() && index<array.Length)
        array.SetValue(WrapHelper(en.Current), index++);
    }

    public System.Collections.Generic.IEnumerator<DirectPaymentPayer> GetEnumerator() {
      return new DirectPaymentPayerEnumerator(m_List.GetEnumerator(), Wrap);
    }

    // IList implementation

    public int Add(object value) {
      if (readOnly)
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      return m_List.Add(UnwrapHelper(value));
    }

    public bool Contains(object value) {
      return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(object value) {
      return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, object value) {
      if (readOnly)
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Insert(index, UnwrapHelper(value));
    }

    object System.Collections.IList.this[int index] {
      get { return WrapHelper(m_List[index]); }
      set {
        if (readOnly)
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List[index] = UnwrapHelper(value);
      }
    }

    public void Remove(object value) {
      if (readOnly)
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Remove(UnwrapHelper(value));
    }

    /// <summary>
    ///   This method copies all of the elements in the collection into an array.
    /// </summary>
    /// <param name="index">The position in the collection to begin copying. </param>
    public void CopyTo(System.Array array, int index) {
      System.Collections.IEnumerator en = m_List.GetEnumerator();
      // This copy walks the raw inner list, so each stored object is wrapped here. As in the typed
      // overload, copying stops when the array is full.
      while (en.MoveNext() && index<array.Length)
        array.SetValue(WrapHelper(en.Current), index++);
    }

    /// <summary>
    /// Turns one stored item into its public form. An item that is already a DirectPaymentPayer
    /// comes back unchanged; any other item is cast to ShippingAddressFields, so an item of another
    /// type throws InvalidCastException here.
    /// </summary>
    static object Wrap(object o) {
      if (o is DirectPaymentPayer)
        return o;
      else
        return new DirectPaymentPayer((App.Certificates.ShippingAddressFields)o);
    }

    /// <summary>
    /// The reverse of Wrap. The inner list only ever receives ShippingAddressFields, so Contains,
    /// IndexOf and Remove compare the inner objects, not the wrappers.
    /// </summary>
    static object Unwrap(object o) {
      if (o is App.Certificates.ShippingAddressFields)
        return o;
      else
        return ((DirectPaymentPayer)o).Unwrap();
    }

    object WrapHelper(object o) {
      // A null stays null in both directions, so null entries pass through without calling Wrap or
      // Unwrap.
      return o == null ? null : Wrap(o);
    }

    object UnwrapHelper(object o) {
      return o == null ? null : Unwrap(o);
    }

    /// <summary>
    ///   The number of elements in the collection.
    /// </summary>
    public int Count {
      get { return m_List.Count; }
    }

    /// <summary>
    ///   This method specifies if the access to the collection is synchronized.
    /// </summary>
    public bool IsSynchronized {
      get { return m_List.IsSynchronized; }
    }

    /// <summary>
    ///   This method returns an object which can be used to synchronize access to the collection.
    /// </summary>
    public object SyncRoot {
      get { return m_List.SyncRoot; }
    }

    /// <summary>
    ///   This method is used to add a range of objects to the collection.
    /// </summary>
    /// <param name="coll"> A Collection of objects to be added to the collection.</param>
    public void AddRange(DirectPaymentPayerList coll)
    {
      //the instances in the input collection are not shared, so each one is cloned
      foreach (DirectPaymentPayer val in coll)
      {
        // The clone gives this list its own copy of each payer. Later changes made through the
        // source list do not reach these entries. The added items also go through Add, so a
        // read-only target throws on the first item.
        Add((DirectPaymentPayer)val.Clone());
      }
    }

    public void Clear()
    {
      if (readOnly)
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Clear();
    }

    /// <summary>
    ///   This method indicates whether the collection has a fixed size.
    /// </summary>
    public bool IsFixedSize {
      get { return m_List.IsFixedSize; }
    }

    /// <summary>
    ///   This method indicates whether the collection is read only.
    /// </summary>
    public bool IsReadOnly {
      get { return readOnly; }
    }

    /// <summary>
    ///   This method removes an object from the collection at the indicated position.
    /// </summary>
    /// <param name="index">The position of the object to be removed.</param>
    public void RemoveAt(int index)
    {
      if (readOnly)
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.RemoveAt(index);
    }

    /// <summary>
    ///   This method returns/sets an object from the indicated position.
    /// </summary>
    /// <param name="index">The position of the array element to return.</param>
    public DirectPaymentPayer this[int index]
    {
      // Each read builds a new wrapper around the stored object. Two reads of the same index give
      // different DirectPaymentPayer instances that share one underlying object, so a change made
      // through either one shows through both.
      get { return (DirectPaymentPayer)WrapHelper(m_List[index]); }
      set {
        if (readOnly)
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List[index] = UnwrapHelper(value);
      }
    }

    // IEnumerable implementation

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      // The non-generic enumerator wraps items on the fly in the same way as the generic one.
      return new App.Certificates.WrappingEnumerator(m_List.GetEnumerator(), Wrap);
    }

    /// <summary> 
    ///   This method returns a clone of the list. 
    /// </summary> 
    public object Clone()
    {
      // The copy is deep: each payer is cloned into a fresh ObjectList. The new list keeps this
      // list's read-only flag, so a clone of a read-only list is still read-only.
      App.Certificates.ObjectList coll = new App.Certificates.ObjectList();
      for (int i=0; i < this.Count; i++)
      {
        coll.Add(UnwrapHelper(this[i].Clone()));
      }
      return new DirectPaymentPayerList(coll, readOnly);
    }
  }

  public class DirectPaymentPayerEnumerator : System.Collections.Generic.IEnumerator<DirectPaymentPayer>
  {
    System.Collections.IEnumerator m_Enumerator = null;
    App.Certificates.WrapFunction Wrap;

    /// <summary>
    /// The wrap function converts each raw item into its public form as it is read, so the inner
    /// list never holds wrappers.
    /// </summary>
    internal DirectPaymentPayerEnumerator(System.Collections.IEnumerator enumerator, App.Certificates.WrapFunction wrap) {
      m_Enumerator = enumerator;
      Wrap = wrap;
    }

    protected object WrapHelper(object o) {
      return o == null ? null : Wrap(o);
    }

    public DirectPaymentPayer Current {
      // Each read of Current builds a new wrapper around the same stored object.
      get { return (DirectPaymentPayer)WrapHelper(m_Enumerator.Current); }
    }

    object System.Collections.IEnumerator.Current {
      get { return WrapHelper(m_Enumerator.Current); }
    }

    public bool MoveNext() {
      return m_Enumerator.MoveNext();
    }

    public void Reset() {
      m_Enumerator.Reset();
    }

    /// <summary>
    /// Dispose only drops the reference to the inner enumerator. Any later MoveNext or Current call
    /// throws NullReferenceException.
    /// </summary>
    public void Dispose() {
      m_Enumerator = null;
    }
  }

  /// <summary>
  ///   A custom class containing information about a response from PayPal server.
  /// </summary>
  /// <remarks>
  ///   <para>The Response class is used to obtain the transaction details for the completed Express-checkout Transaction. This class contains the properties that represent transaction responses: <see cref="Amount" />, <see cref="AVS" />, <see cref="CVV" />, and <see cref="TransactionId" />. The Response Class is populated after a call to DoPayment() or DoExpressCheckout().</para>
  /// </remarks>
  [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
  public class Response : System.ICloneable, System.IDisposable, App.Certificates.IDescriptiveProps {
    private App.Certificates.Credentials obj = null;

    /// <summary>
    /// A new response gets its own empty Credentials object.
    /// </summary>
    public Response() {
      obj = new App.Certificates.Credentials();
    }

    /// <summary>
    /// Wraps an existing Credentials object without copying it, so the wrapper and its creator
    /// share one object.
    /// </summary>
    internal Response(App.Certificates.Credentials obj) {
      this.obj = obj;
    }

    internal App.Certificates.Credentials Unwrap() { return obj; }

    /// <summary>
    ///   Amount paid in transaction.
    /// </summary>
    /// <remarks>
    ///   <para> This property is populated after a transaction.</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("")]
    public string Amount {
      // Every property of Response is read-only; its values come from the inner object.
      get {
        try {
          return obj.GetUsername();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }

    /// <summary>
    ///   It stores the Address Verification Status code returned by PayPal.
    /// </summary>
    /// <remarks>
    ///   <para>AVS is a PayPal's international Address Verification System result, that has been implemented in an attempt to curb credit-card fraud. This property is populated after a transaction execution. This value will be populated only if user provides complete address in the request. If the address is not provided, PayPal does address verification on the billing address attached to the credit card.</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("")]
    public string AVS {
      get {
        try {
          return obj.GetPassword();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }

    /// <summary>
    ///   It stores the CVV2 Status-Code returned by PayPal.
    /// </summary>
    /// <remarks>
    ///   <para>The Response contains a response-code generated after CVV2 verification. This value will be populated only when user provides CVV2. If CVV2 is not provided, the PayPal does CVV2 verification on the CVV entered by the buyer while doing active transaction. This property is populated after each Direct-Payment transaction. In case of Express-Checkout transaction this property is empty.</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("")]
    public string CVV {
      get {
        try {
          return obj.GetSignature();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }

    /// <summary>
    ///   The transaction number (auth number) returned by PayPal.
    /// </summary>
    /// <remarks>
    ///   <para> This property is populated after a transaction execution.</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("")]
    public string TransactionId {
      get {
        try {
          return obj.GetSubject();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }


    /// <summary>
    /// After Dispose the inner object is null, so later reads or Clone calls fail with
    /// NullReferenceException.
    /// </summary>
    public void Dispose() {
      if (! (obj == null) && obj is System.IDisposable)
        ((System.IDisposable)obj).Dispose();
      obj = null;
    }

    public object Clone() {
      // A deep copy: the new response wraps a clone of the inner object.
      return new Response((App.Certificates.Credentials)obj.Clone());
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      return obj is App.Certificates.IDescriptiveProps ? ((App.Certificates.IDescriptiveProps)obj).GetDescriptiveProps() : new string[0];
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      return obj is App.Certificates.IDescriptiveProps && ((App.Certificates.IDescriptiveProps)obj).GetShouldSerialize();
    }
  }
  /// <summary>
  ///   The type-safe list for Response instances. Implements IList, ICloneable.
  /// </summary>
  public sealed class ResponseList : System.ICloneable, System.Collections.Generic.IList<Response>,
                 System.Collections.IList  {
    System.Collections.IList m_List = null;
    readonly bool readOnly = false;

    /// <summary>
    /// The list shares the given inner list rather than copying it. The read-only flag blocks only
    /// changes made through this wrapper.
    /// </summary>
    internal ResponseList(System.Collections.IList list, bool readOnly) {
      m_List = list;
      this.readOnly = readOnly;
    }

    public void Add(Response value) {
      if (readOnly)
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Add(UnwrapHelper(value));
    }

    public bool Contains(Response value) {
      return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(Response value) {
      return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, Response value) {
      if (readOnly)
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Insert(index, UnwrapHelper(value));
    }

    public bool Remove(Response value) {
      if (readOnly)
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      // Contains is checked before Remove because IList.Remove returns nothing. The result is true
      // only if the item was present before the call.
      bool ret = m_List.Contains(UnwrapHelper(value));
      m_List.Remove(UnwrapHelper(value));
      return ret;
    }

    public void CopyTo(Response[] array, int index) {
      System.Collections.IEnumerator en = GetEnumerator();
      // Copying stops when the array is full; items that do not fit are skipped without an
      // exception.
      while (en.MoveNext() && index<array.Length)
        array.SetValue(WrapHelper(en.Current), index++);
    }

    public System.Collections.Generic.IEnumerator<Response> GetEnumerator() {
      return new ResponseEnumerator(m_List.GetEnumerator(), Wrap);
    }

    // IList implementation

    public int Add(object value) {
      if (readOnly)
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      return m_List.Add(UnwrapHelper(value));
    }

    public bool Contains(object value) {
      return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(object value) {
      return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, object value) {
      if (readOnly)
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Insert(index, UnwrapHelper(value));
    }

    object System.Collections.IList.this[int index] {
      get { return WrapHelper(m_List[index]); }
      set {
        if (readOnly)
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List[index] = UnwrapHelper(value);
      }
    }

    public void Remove(object value) {
      if (readOnly)
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Remove(UnwrapHelper(value));
    }

    /// <summary>
    ///   This method copies all of the elements in the collection into an array.
    /// </summary>
    /// <param name="index">The position in the collection to begin copying. </param>
    public void CopyTo(System.Array array, int index) {
      System.Collections.IEnumerator en = m_List.GetEnumerator();
      while (en.MoveNext() && index<array.Length)
        array.SetValue(WrapHelper(en.Current), index++);
    }

    /// <summary>
    /// Returns a Response unchanged; any other item is cast to Credentials, which throws for an
    /// item of another type.
    /// </summary>
    static object Wrap(object o) {
      if (o is Response)
        return o;
      else
        return new Response((App.Certificates.Credentials)o);
    }

    /// <summary>
    /// The inner list holds Credentials only, so lookups compare the inner objects, not the
    /// wrappers.
    /// </summary>
    static object Unwrap(object o) {
      if (o is App.Certificates.Credentials)
        return o;
      else
        return ((Response)o).Unwrap();
    }

    object WrapHelper(object o) {
      return o == null ? null : Wrap(o);
    }

    object UnwrapHelper(object o) {
      return o == null ? null : Unwrap(o);
    }

    /// <summary>
    ///   The number of elements in the collection.
    /// </summary>
    public int Count {
      get { return m_List.Count; }
    }

    /// <summary>
    ///   This method specifies if the access to the collection is synchronized.
    /// </summary>
    public bool IsSynchronized {
      get { return m_List.IsSynchronized; }
    }

    /// <summary>
    ///   This method returns an object which can be used to synchronize access to the collection.
    /// </summary>
    public object SyncRoot {
      get { return m_List.SyncRoot; }
    }

    /// <summary>
    ///   This method is used to add a range of objects to the collection.
    /// </summary>
    /// <param name="coll"> A Collection of objects to be added to the collection.</param>
    public void AddRange(ResponseList coll)
    {
      //the instances in the input collection are not shared, so each one is cloned
      foreach (Response val in coll)
      {
        // Each response is cloned, so the two lists do not share entries. A read-only target
        // throws on the first Add.
        Add((Response)val.Clone());
      }
    }

    public void Clear()
    {
      if (readOnly)
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Clear();
    }

    /// <summary>
    ///   This method indicates whether the collection has a fixed size.
    /// </summary>
    public bool IsFixedSize {
      get { return m_List.IsFixedSize; }
    }

    /// <summary>
    ///   This method indicates whether the collection is read only.
    /// </summary>
    public bool IsReadOnly {
      get { return readOnly; }
    }

    /// <summary>
    ///   This method removes an object from the collection at the indicated position.
    /// </summary>
    /// <param name="index">The position of the object to be removed.</param>
    public void RemoveAt(int index)
    {
      if (readOnly)
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.RemoveAt(index);
    }

    /// <summary>
    ///   This method returns/sets an object from the indicated position.
    /// </summary>
    /// <param name="index">The position of the array element to return.</param>
    public Response this[int index]
    {
      // Each read builds a new wrapper around the same stored Credentials object.
      get { return (Response)WrapHelper(m_List[index]); }
      set {
        if (readOnly)
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List[index] = UnwrapHelper(value);
      }
    }

    // IEnumerable implementation

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      return new App.Certificates.WrappingEnumerator(m_List.GetEnumerator(), Wrap);
    }

    /// <summary> 
    ///   This method returns a clone of the list. 
    /// </summary> 
    public object Clone()
    {
      // A deep copy that keeps the read-only flag of this list.
      App.Certificates.ObjectList coll = new App.Certificates.ObjectList();
      for (int i=0; i < this.Count; i++)
      {
        coll.Add(UnwrapHelper(this[i].Clone()));
      }
      return new ResponseList(coll, readOnly);
    }
  }

  public class ResponseEnumerator : System.Collections.Generic.IEnumerator<Response>
  {
    System.Collections.IEnumerator m_Enumerator = null;
    App.Certificates.WrapFunction Wrap;

    /// <summary>
    /// The wrap function converts each raw item into a Response as it is read.
    /// </summary>
    internal ResponseEnumerator(System.Collections.IEnumerator enumerator, App.Certificates.WrapFunction wrap) {
      m_Enumerator = enumerator;
      Wrap = wrap;
    }

    protected object WrapHelper(object o) {
      return o == null ? null : Wrap(o);
    }

    public Response Current {
      get { return (Response)WrapHelper(m_Enumerator.Current); }
    }

    object System.Collections.IEnumerator.Current {
      get { return WrapHelper(m_Enumerator.Current); }
    }

    public bool MoveNext() {
      return m_Enumerator.MoveNext();
    }

    public void Reset() {
      m_Enumerator.Reset();
    }

    /// <summary>
    /// Dispose only drops the inner enumerator; any later use throws NullReferenceException.
    /// </summary>
    public void Dispose() {
      m_Enumerator = null;
    }
  }

  /// <summary>
  ///   A custom class containing information about a transaction payer.
  /// </summary>
  /// <remarks>
  ///   <para>The Payer class is used obtain the information of the buyer once he completes the Express-Checkout Transaction through PayPal. This class is populated after a call to DoExpressCheckout().</para>
  /// </remarks>
  [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
  public class ExpressCheckoutPayer : System.ICloneable, System.IDisposable, App.Certificates.IDescriptiveProps {
    private App.Certificates.PayerDetails obj = null;

    /// <summary>
    /// A new payer gets its own empty PayerDetails object.
    /// </summary>
    public ExpressCheckoutPayer() {
      obj = new App.Certificates.PayerDetails();
    }

    /// <summary>
    /// Wraps an existing PayerDetails object without copying it, so the wrapper and its creator
    /// share one object.
    /// </summary>
    internal ExpressCheckoutPayer(App.Certificates.PayerDetails obj) {
      this.obj = obj;
    }

    internal App.Certificates.PayerDetails Unwrap() { return obj; }

    /// <summary>
    ///  Business of the payer.
    /// </summary>
    /// <remarks>
    ///   <para>The name of the buyer's business. Restricted to 127 characters.</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("")]
    public string Business {
      get {
        try {
          // Library ApiException errors are rethrown as InPayPalException, the same as in the
          // other classes.
          return obj.GetSlot03();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
      set {
        try {
          obj.LookupSlot03(value);
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }

    /// <summary>
    ///   The city of the payer.
    /// </summary>
    /// <remarks>
    ///   <para>The city part of the SA. The person's city.</para>
    ///   <para>Note: English alphabets only. Restricted to 32 characters.</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("")]
    public string City {
      get {
        try {
          return obj.GetSlot04();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
      set {
        try {
          obj.LookupSlot04(value);
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }

    /// <summary>
    ///   Country code of the payer.
    /// </summary>
    /// <remarks>
    ///   <para>This is a mandatory field if the buyer provides the shipping address. The country code in a 2-character code (Ex. CA). Only US is supported by this mini version of the component.</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("US")]
    public string CountryCode {
      get {
        try {
          return obj.GetSlot05();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
      set {
        try {
          obj.LookupSlot05(value);
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }

    /// <summary>
    ///   The email address of the payer.
    /// </summary>
    /// <remarks>
    ///   <para>The buyer's email (Email associated with the PayPal's account of the buyer).</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("")]
    public string Email {
      get {
        try {
          return obj.GetSlot07();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
      set {
        try {
          obj.LookupSlot07(value);
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }

    /// <summary>
    ///   First name of the payer.
    /// </summary>
    /// <remarks>
    ///   <para>This is a required field. The buyer's first name (often referred to as the "given" name). Restricted to 25 characters.</para>
    ///   <para>Note: The component supports English alphabets only.</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("")]
    public string FirstName {
      get {
        try {
          return obj.GetSlot08();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
      set {
        try {
          obj.LookupSlot08(value);
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }

    /// <summary>
    ///   The last name of the payer.
    /// </summary>
    /// <remarks>
    ///   <para>This is a required field. The buyer's last name (aka "family" name, or "surname").</para>
    ///   <para>Note: Restricted to 25 characters.</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("")]
    public string LastName {
      get {
        try {
          return obj.GetSlot10();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
      set {
        try {
          obj.LookupSlot10(value);
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }

    /// <summary>
    ///   The state of the payer.
    /// </summary>
    /// <remarks>
    ///   <para>The state part of the SA. This is a mandatory field if the buyer provides the Shipping address. This can be State abbreviation (Ex. CA, or the state name). </para>
    ///   <para>Note: Case insensitive. Restricted to 40 characters.</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("")]
    public string State {
      get {
        try {
          return obj.GetSlot13();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
      set {
        try {
          obj.LookupSlot13(value);
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }

    /// <summary>
    ///   The payer's status.
    /// </summary>
    /// <remarks>
    ///   <para>This property describes if the buyer's email or the shipping-address is verified by PayPal.</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("")]
    public string Status {
      get {
        try {
          return obj.GetSlot14();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
      set {
        try {
          obj.LookupSlot14(value);
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }

    /// <summary>
    ///   The first line of the payer's address.
    /// </summary>
    /// <remarks>
    ///   <para>This is a mandatory field if the buyer provides the shipping address. The first line of the payer's address. Typically includes house number and street name.</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("")]
    public string Street1 {
      get {
        try {
          return obj.GetSlot15();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
      set {
        try {
          obj.LookupSlot15(value);
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }

    /// <summary>
    ///   The second line of the payer's address.
    /// </summary>
    /// <remarks>
    ///   <para>The payer's second line of the address. Typically includes apartment number, suite, unit, etc.</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("")]
    public string Street2 {
      get {
        try {
          return obj.GetSlot16();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
      set {
        try {
          obj.LookupSlot16(value);
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }

    /// <summary>
    ///   The zip or postal code of the shipping address.
    /// </summary>
    /// <remarks>
    ///   <para>This is a mandatory field if the buyer provides the shipping address. The required format by PayPal is: five-digit numeric zip code.</para>
    /// </remarks>
    [System.ComponentModel.DefaultValue("")]
    public string Zip {
      get {
        try {
          return obj.GetSlot18();
        }
        catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
      }
    }


    /// <summary>
    /// After Dispose the inner object is null, so later member calls fail with
    /// NullReferenceException.
    /// </summary>
    public void Dispose() {
      if (! (obj == null) && obj is System.IDisposable)
        ((System.IDisposable)obj).Dispose();
      obj = null;
    }

    public object Clone() {
      // A deep copy: the new payer wraps a clone of the inner PayerDetails object.
      return new ExpressCheckoutPayer((App.Certificates.PayerDetails)obj.Clone());
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      return obj is App.Certificates.IDescriptiveProps ? ((App.Certificates.IDescriptiveProps)obj).GetDescriptiveProps() : new string[0];
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      return obj is App.Certificates.IDescriptiveProps && ((App.Certificates.IDescriptiveProps)obj).GetShouldSerialize();
    }
  }

  /// <summary>
  ///   The type-safe list for ExpressCheckoutPayer instances. Implements IList, ICloneable.
  /// </summary>
  public sealed class ExpressCheckoutPayerList : System.ICloneable, System.Collections.Generic.IList<ExpressCheckoutPayer>,
                 System.Collections.IList  {
    System.Collections.IList m_List = null;
    readonly bool readOnly = false;

    /// <summary>
    /// The list shares the given inner list rather than copying it. The read-only flag blocks only
    /// changes made through this wrapper.
    /// </summary>
    internal ExpressCheckoutPayerList(System.Collections.IList list, bool readOnly) {
      m_List = list;
      this.readOnly = readOnly;
    }

    public void Add(ExpressCheckoutPayer value) {
      if (readOnly)
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Add(UnwrapHelper(value));
    }

    public bool Contains(ExpressCheckoutPayer value) {
      return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(ExpressCheckoutPayer value) {
      return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, ExpressCheckoutPayer value) {
      if (readOnly)
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Insert(index, UnwrapHelper(value));
    }

    public bool Remove(ExpressCheckoutPayer value) {
      if (readOnly)
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      // Contains is checked before Remove because IList.Remove returns nothing. The result is true
      // only if the item was present before the call.
      bool ret = m_List.Contains(UnwrapHelper(value));
      m_List.Remove(UnwrapHelper(value));
      return ret;
    }

    public void CopyTo(ExpressCheckoutPayer[] array, int index) {
      System.Collections.IEnumerator en = GetEnumerator();
      // Copying stops when the array is full; extra items are skipped without an exception.
      while (en.MoveNext() && index<array.Length)
        array.SetValue(WrapHelper(en.Current), index++);
    }

    public System.Collections.Generic.IEnumerator<ExpressCheckoutPayer> GetEnumerator() {
      return new ExpressCheckoutPayerEnumerator(m_List.GetEnumerator(), Wrap);
    }

    // IList implementation

    public int Add(object value) {
      if (readOnly)
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      return m_List.Add(UnwrapHelper(value));
    }

    public bool Contains(object value) {
      return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(object value) {
      return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, object value) {
      if (readOnly)
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Insert(index, UnwrapHelper(value));
    }

    object System.Collections.IList.this[int index] {
      get { return WrapHelper(m_List[index]); }
      set {
        if (readOnly)
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List[index] = UnwrapHelper(value);
      }
    }

    public void Remove(object value) {
      if (readOnly)
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Remove(UnwrapHelper(value));
    }

    /// <summary>
    ///   This method copies all of the elements in the collection into an array.
    /// </summary>
    /// <param name="index">The position in the collection to begin copying. </param>
    public void CopyTo(System.Array array, int index) {
      System.Collections.IEnumerator en = m_List.GetEnumerator();
      while (en.MoveNext() && index<array.Length)
        array.SetValue(WrapHelper(en.Current), index++);
    }

    /// <summary>
    /// Returns an ExpressCheckoutPayer unchanged; any other item is cast to PayerDetails, which
    /// throws for an item of another type.
    /// </summary>
    static object Wrap(object o) {
      if (o is ExpressCheckoutPayer)
        return o;
      else
        return new ExpressCheckoutPayer((App.Certificates.PayerDetails)o);
    }

    /// <summary>
    /// The inner list holds PayerDetails only, so lookups compare the inner objects, not the
    /// wrappers.
    /// </summary>
    static object Unwrap(object o) {
      if (o is App.Certificates.PayerDetails)
        return o;
      else
        return ((ExpressCheckoutPayer)o).Unwrap();
    }

    object WrapHelper(object o) {
      return o == null ? null : Wrap(o);
    }

    object UnwrapHelper(object o) {
      return o == null ? null : Unwrap(o);
    }

    /// <summary>
    ///   The number of elements in the collection.
    /// </summary>
    public int Count {
      get { return m_List.Count; }
    }

    /// <summary>
    ///   This method specifies if the access to the collection is synchronized.
    /// </summary>
    public bool IsSynchronized {
      get { return m_List.IsSynchronized; }
    }

    /// <summary>
    ///   This method returns an object which can be used to synchronize access to the collection.
    /// </summary>
    public object SyncRoot {
      get { return m_List.SyncRoot; }
    }

    /// <summary>
    ///   This method is used to add a range of objects to the collection.
    /// </summary>
    /// <param name="coll"> A Collection of objects to be added to the collection.</param>
    public void AddRange(ExpressCheckoutPayerList coll)
    {
      //the instances in the input collection are not shared, so each one is cloned
      foreach (ExpressCheckoutPayer val in coll)
      {
        // Each payer is cloned, so the two lists do not share entries. A read-only target throws
        // on the first Add.
        Add((ExpressCheckoutPayer)val.Clone());
      }
    }

    public void Clear()
    {
      if (readOnly)
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.Clear();
    }

    /// <summary>
    ///   This method indicates whether the collection has a fixed size.
    /// </summary>
    public bool IsFixedSize {
      get { return m_List.IsFixedSize; }
    }

    /// <summary>
    ///   This method indicates whether the collection is read only.
    /// </summary>
    public bool IsReadOnly {
      get { return readOnly; }
    }

    /// <summary>
    ///   This method removes an object from the collection at the indicated position.
    /// </summary>
    /// <param name="index">The position of the object to be removed.</param>
    public void RemoveAt(int index)
    {
      if (readOnly)
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      m_List.RemoveAt(index);
    }

    /// <summary>
    ///   This method returns/sets an object from the indicated position.
    /// </summary>
    /// <param name="index">The position of the array element to return.</param>
    public ExpressCheckoutPayer this[int index]
    {
      // Each read builds a new wrapper around the same stored PayerDetails object.
      get { return (ExpressCheckoutPayer)WrapHelper(m_List[index]); }
      set {
        if (readOnly)
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List[index] = UnwrapHelper(value);
      }
    }

    // IEnumerable implementation

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      return new App.Certificates.WrappingEnumerator(m_List.GetEnumerator(), Wrap);
    }

    /// <summary> 
    ///   This method returns a clone of the list. 
    /// </summary> 
    public object Clone()
    {
      // A deep copy that keeps the read-only flag of this list.
      App.Certificates.ObjectList coll = new App.Certificates.ObjectList();
      for (int i=0; i < this.Count; i++)
      {
        coll.Add(UnwrapHelper(this[i].Clone()));
      }
      return new ExpressCheckoutPayerList(coll, readOnly);
    }
  }
}
