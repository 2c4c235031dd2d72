/*
 * Builds and reads the request and response values for invoice operations sent through
 * EnvelopeServiceBase. Each operation method on InvoiceApi records a request kind in _RequestType
 * and then calls base.SendEnvelope with an "Invoice/..." path. ApplyRequestParameters turns the
 * held contact, invoice, payment, search and line-item objects into named request values for that
 * kind. ReadResponseHeaders fills InvoiceReference on every response and, for the detail and
 * search kinds, refills the held objects and lists. Enumerated settings are held as integer codes
 * and sent as words, converted by paired string and code helpers; the remaining classes are
 * holders whose ClearAll is called by ResetState and by response parsing.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;


namespace App.Certificates {
  /// <summary>
  /// Every operation shares the same held objects, so a value set for one request stays in place
  /// for the next until ResetState runs or a response overwrites it.
  /// </summary>
  internal sealed class InvoiceApi : EnvelopeServiceBase {
    /// <summary>
    /// Kind of the last operation started: 0 create, 1 send, 2 create and send, 3 get details, 4
    /// cancel, 5 search, 6 mark as paid, 7 update. ApplyRequestParameters and ReadResponseHeaders
    /// both branch on it.
    /// </summary>
    private int  _RequestType;
    /// <summary>
    /// _PageNumber, _HasNextPage and _HasPrevPage are filled from a search (kind 5) response;
    /// ApplyRequestParameters never sends them, and takes the outgoing page values from the search
    /// criteria instead.
    /// </summary>
    private int  _PageNumber;
    private bool  _HasNextPage;
    private bool  _HasPrevPage;

    /// <summary>
    /// Errors go to the sender passed to the constructor only when that sender implements
    /// IWarningErrorReporter; otherwise _dObj stays null and the error is dropped here.
    /// </summary>
    public override void RaiseError(int errorCode, string description) {
      if (_dObj != null)
        _dObj.FireError(errorCode, description);
    }

    private IWarningErrorReporter _dObj = null;
    /// <summary>
    /// _Req holds the invoice ID given to the current operation; ApplyRequestParameters offers it
    /// as invoiceID for every request kind.
    /// </summary>
    private FieldStore _Req = new FieldStore();
    private FieldStore _CurrencyCode = new FieldStore();
    private PayerFields _BillingInfo = new PayerFields();
    private PayerFields _MerchantInfo = new PayerFields();
    private PayerFields _ShippingInfo = new PayerFields();
    private InvoiceMessage _InvoiceMessage = new InvoiceMessage();
    private InvoiceDetails3 _InvoiceDetails = new InvoiceDetails3();
    private InvoiceInfo2 _InvoiceInfo = new InvoiceInfo2();
    private PaymentDetails3 _PaymentDetails = new PaymentDetails3();
    /// <summary>
    /// _InvoiceSearchInfo feeds search requests only. Its accessors map to search parameters as set
    /// out in ApplyRequestParameters, and that mapping does not follow the accessor names; for
    /// example City() supplies parameters.email.
    /// </summary>
    private InvoiceDetails2 _InvoiceSearchInfo = new InvoiceDetails2();
    private InvoiceReference _InvoiceReference = new InvoiceReference();
    /// <summary>
    /// _ItemList holds LineItem2 entries that create, create-and-send and update send, and that a
    /// details response refills; _InvoiceList holds InvoiceOptions entries built from a search
    /// response.
    /// </summary>
    private ObjectList _ItemList = new ObjectList();
    private ObjectList _InvoiceList = new ObjectList();



    /// <summary>
    /// The base constructor receives both senders; this class keeps the first one as its error sink
    /// only when it implements IWarningErrorReporter.
    /// </summary>
    public InvoiceApi(Object sender, Object baseSender) : base(sender, baseSender) {

      if (sender is IWarningErrorReporter)
        _dObj = (IWarningErrorReporter) sender;

      // ResetState runs at construction so that every held object starts in its reset state; an
      // ApiException thrown there is swallowed, so construction still completes.
      try {
        ResetState();
      } catch (ApiException) {
      }
    }

    /// <summary>
    /// Currency code that create, create-and-send and update send as invoice.currencyCode; it is
    /// set through the one-argument SendEnvelope overload.
    /// </summary>
    public string CurrencyCode() {
      return _CurrencyCode.R();
    }

    /// <summary>
    /// Page number read from the last search response by ReadResponseHeaders.
    /// </summary>
    public int PageNumber() {
      return _PageNumber;
    }

    /// <summary>
    /// Returns the has-next-page flag that the last search response set.
    /// </summary>
    public bool GetPassword() {
      return _HasNextPage;
    }

    /// <summary>
    /// Returns the has-previous-page flag that the last search response set.
    /// </summary>
    public bool GetVersion() {
      return _HasPrevPage;
    }

    /// <summary>
    /// Returns the billing contact, which supplies invoice.payerEmail and the invoice.billingInfo
    /// values.
    /// </summary>
    public PayerFields GetSecret() {
      return _BillingInfo;
    }

    /// <summary>
    /// Returns the merchant contact; its slot 05 is also sent as merchantEmail on a search.
    /// </summary>
    public PayerFields GetTimestampValue() {
      return _MerchantInfo;
    }

    /// <summary>
    /// Returns the shipping contact, which is sent as the invoice.shippingInfo values.
    /// </summary>
    public PayerFields GetApplicationId() {
      return _ShippingInfo;
    }

    /// <summary>
    /// Returns the message object whose fields a cancel request sends.
    /// </summary>
    public InvoiceMessage GetUser() {
      return _InvoiceMessage;
    }

    /// <summary>
    /// Returns the details that only a get-details response fills; nothing from this object is
    /// sent.
    /// </summary>
    public InvoiceDetails3 InvoiceDetails() {
      return _InvoiceDetails;
    }

    public InvoiceInfo2 InvoiceInfo() {
      return _InvoiceInfo;
    }

    /// <summary>
    /// Returns the payment details that mark-as-paid sends and that a details response refills.
    /// </summary>
    public PaymentDetails3 PaymentDetails() {
      return _PaymentDetails;
    }

    public InvoiceDetails2 SearchCriteria() {
      return _InvoiceSearchInfo;
    }

    /// <summary>
    /// Returns the invoice ID, number and URL taken from the most recent response.
    /// </summary>
    public InvoiceReference InvoiceReference() {
      return _InvoiceReference;
    }

    public ObjectList LineItems() {
      return _ItemList;
    }

    public ObjectList InvoiceSummaries() {
      return _InvoiceList;
    }

    /// <summary>
    /// Stores the currency code and returns the store call's result. This one-argument overload is
    /// separate from the base SendEnvelope(path), which the operation methods reach through base.
    /// </summary>
    public int SendEnvelope(string value) {
      return _CurrencyCode.R(value);
    }

    /// <summary>
    /// Stores the value and returns 0; ReadResponseHeaders uses this setter and the two below it to
    /// record search paging results.
    /// </summary>
    public int PageNumber(int value) {
      _PageNumber = value;
      return 0;
    }

    public int HasNextPage(bool value) {
      _HasNextPage = value;
      return 0;
    }

    public int HasPreviousPage(bool value) {
      _HasPrevPage = value;
      return 0;
    }

    /// <summary>
    /// The object setters replace the held reference with the caller's object, so later changes the
    /// caller makes to it are seen by the next request. A null passed here is replaced by a fresh
    /// object in ApplyRequestParameters.
    /// </summary>
    public void PayerContact(PayerFields value) {
      _BillingInfo = value;
    }

    public void MerchantContact(PayerFields value) {
      _MerchantInfo = value;
    }

    public void ShippingContact(PayerFields value) {
      _ShippingInfo = value;
    }

    public void InvoiceMessage(InvoiceMessage value) {
      _InvoiceMessage = value;
    }

    public void InvoiceDetails(InvoiceDetails3 value) {
      _InvoiceDetails = value;
    }

    public void InvoiceInfo(InvoiceInfo2 value) {
      _InvoiceInfo = value;
    }

    public void PaymentDetails(PaymentDetails3 value) {
      _PaymentDetails = value;
    }

    public void SearchCriteria(InvoiceDetails2 value) {
      _InvoiceSearchInfo = value;
    }

    /// <summary>
    /// Resets this class's request inputs and response outputs, then the base state last. Held
    /// objects are reset in place with ClearAll rather than replaced, so objects the caller passed
    /// in through the setters are reset too. _InvoiceReference and _RequestType are not touched
    /// here.
    /// </summary>
    public override void ResetState() {
      _Req.v();
      _CurrencyCode.v();
      _PageNumber = 0;
      _HasNextPage = false;
      _HasPrevPage = false;
      _BillingInfo.ClearAll();
      _MerchantInfo.ClearAll();
      _ShippingInfo.ClearAll();
      _InvoiceMessage.ClearAll();
      _InvoiceDetails.ClearAll();
      _InvoiceInfo.ClearAll();
      _PaymentDetails.ClearAll();
      _InvoiceSearchInfo.Reset();
      _ItemList.Clear();
      _InvoiceList.Clear();
      base.ResetState();
    }

    /// <summary>
    /// Records kind 4 and the invoice ID, then sends. ApplyRequestParameters adds the subject,
    /// payer note and copy flag from InvoiceMessage. Returns 0.
    /// </summary>
    public int CancelInvoice(string invoiceID) {
      
      int ret_code = 0;

      // This value is set before the send because ApplyRequestParameters and ReadResponseHeaders
      // branch on it.
      _RequestType = 4;
      _Req.R(invoiceID);

      base.SendEnvelope("Invoice/CancelInvoice");
      return ret_code;
      
    }

    /// <summary>
    /// Sends the held contacts, invoice info, currency and line items as kind 0. No invoice ID is
    /// given, so _Req gets the same v call that ResetState makes instead of an ID.
    /// </summary>
    public int CreateInvoice() {
      
      int ret_code = 0;

      _RequestType = 0;
      _Req.v();

      base.SendEnvelope("Invoice/CreateInvoice");
      return ret_code;
      
    }

    /// <summary>
    /// Sends the same payload as CreateInvoice, under kind 2 and its own path.
    /// </summary>
    public int CreateAndSendInvoice() {
      
      int ret_code = 0;

      _RequestType = 2;
      _Req.v();

      base.SendEnvelope("Invoice/CreateAndSendInvoice");
      return ret_code;
      
    }

    /// <summary>
    /// Requests the details of the given invoice (kind 3). The response refills the contacts,
    /// invoice info, details, payment details and line items.
    /// </summary>
    public int SetRequest(string invoiceID) {
      
      int ret_code = 0;
      
      _RequestType = 3;
      _Req.R(invoiceID);

      base.SendEnvelope("Invoice/GetInvoiceDetails");
      return ret_code;
      
    }

    /// <summary>
    /// Sends kind 6 for the given invoice, with the payment method, note and date taken from
    /// PaymentDetails.
    /// </summary>
    public int SetSubject(string invoiceID) {
      
      int ret_code = 0;

      _RequestType = 6;
      _Req.R(invoiceID);

      base.SendEnvelope("Invoice/MarkInvoiceAsPaid");
      return ret_code;
      
    }

    /// <summary>
    /// Sends kind 5 with the merchant email and the search criteria; the response rebuilds
    /// InvoiceSummaries and the paging values.
    /// </summary>
    public int SearchInvoices() {
      
      int ret_code = 0;
      
      _RequestType = 5;
      _Req.v();

      base.SendEnvelope("Invoice/SearchInvoices");
      return ret_code;
      
    }

    /// <summary>
    /// Kind 1 has no branch in ApplyRequestParameters, so only invoiceID is offered.
    /// </summary>
    public int SendInvoice(string invoiceID) {
      
      int ret_code = 0;

      _RequestType = 1;
      _Req.R(invoiceID);

      base.SendEnvelope("Invoice/SendInvoice");
      return ret_code;
      
    }

    /// <summary>
    /// Sends kind 7: the same invoice fields as create, together with the given invoice ID.
    /// </summary>
    public int SetSecret(string invoiceID) {
      
      int ret_code = 0;

      _RequestType = 7;
      _Req.R(invoiceID);

      base.SendEnvelope("Invoice/UpdateInvoice");
      return ret_code;
      
    }

    /// <summary>
    /// Handles two per-item field names itself and passes every other name to the base. For
    /// ItemDiscountAmount and ItemDiscountPercent it picks the LineItems() entry at index req.q().
    /// When req.M() is true it returns that entry's value; otherwise it stores req.P() into the
    /// entry and returns an empty string. The entry must be a LineItem2, or the cast throws.
    /// </summary>
    protected internal override string ResolveField(RequestContext req) {
      if (req.r("ItemDiscountAmount")) {
        if (req.M()) {
          return ((LineItem2)LineItems().b(req.q())).DiscountAmount();
        } else {
          ((LineItem2)LineItems().b(req.q())).DiscountAmount(req.P());
          return "";
        }
      } else if (req.r("ItemDiscountPercent")) {
        if (req.M()) {
          return ((LineItem2)LineItems().b(req.q())).DiscountPercent();
        } else {
          ((LineItem2)LineItems().b(req.q())).DiscountPercent(req.P());
          return "";
        }
      } else {
        return base.ResolveField(req);
      }
    }

    /// <summary>
    /// Copies the held values into named request values for the kind in _RequestType, then lets the
    /// base add its own values. Kinds 1 and 3 have no branch and send only invoiceID.
    /// </summary>
    protected internal override int ApplyRequestParameters() {
      
      int ret_Code = 0;
      
      
      // The setters accept null, so each held object is recreated here before it is read;
      // otherwise the first accessor call on a null object would throw.
      if (_BillingInfo == null)
         _BillingInfo = new PayerFields();
      if (_MerchantInfo == null)
         _MerchantInfo = new PayerFields();
      if (_ShippingInfo == null)
         _ShippingInfo = new PayerFields();
      if (_InvoiceMessage == null)
         _InvoiceMessage = new InvoiceMessage();
      if (_InvoiceDetails == null)
         _InvoiceDetails = new InvoiceDetails3();
      if (_InvoiceInfo == null)
         _InvoiceInfo = new InvoiceInfo2();
      if (_PaymentDetails == null)
         _PaymentDetails = new PaymentDetails3();
      if (_InvoiceSearchInfo == null)
         _InvoiceSearchInfo = new InvoiceDetails2();
      if (_ItemList == null)
         _ItemList = new ObjectList();
      if (_InvoiceList == null)
         _InvoiceList = new ObjectList();
      
      Set("invoiceID", _Req.R());
      
      // Create (0), create and send (2) and update (7) send the full invoice: both emails, the
      // number, the three contacts in the slot layout described at the fields, each line item, and
      // the invoice-level amounts, dates and terms.
      if ((_RequestType == 0) || (_RequestType == 2) || (_RequestType == 7)) {
         Set("invoice.merchantEmail", _MerchantInfo.GetSlot05());
         Set("invoice.payerEmail", _BillingInfo.GetSlot05());
         Set("invoice.number", _InvoiceInfo.Number());
         
         Set("invoice.merchantInfo.firstName", _MerchantInfo.GetSlot07());
         Set("invoice.merchantInfo.lastName", _MerchantInfo.GetSlot08());
         Set("invoice.merchantInfo.businessName", _MerchantInfo.GetSlot01());
         Set("invoice.merchantInfo.phone", _MerchantInfo.GetSlot09());
         Set("invoice.merchantInfo.fax", _MerchantInfo.GetSlot06());
         Set("invoice.merchantInfo.website", _MerchantInfo.GetSlot13());
         Set("invoice.merchantInfo.customValue", _MerchantInfo.GetSlot04());
         
         Set("invoice.merchantInfo.address.city", _MerchantInfo.GetSlot02());
         Set("invoice.merchantInfo.address.countryCode", _MerchantInfo.GetSlot03());
         Set("invoice.merchantInfo.address.line1", _MerchantInfo.GetSlot11());
         Set("invoice.merchantInfo.address.line2", _MerchantInfo.GetSlot12());
         Set("invoice.merchantInfo.address.postalCode", _MerchantInfo.GetSlot14());
         Set("invoice.merchantInfo.address.state", _MerchantInfo.GetSlot10());
         
         Set("invoice.billingInfo.firstName", _BillingInfo.GetSlot07());
         Set("invoice.billingInfo.lastName", _BillingInfo.GetSlot08());
         Set("invoice.billingInfo.businessName", _BillingInfo.GetSlot01());
         Set("invoice.billingInfo.phone", _BillingInfo.GetSlot09());
         Set("invoice.billingInfo.fax", _BillingInfo.GetSlot06());
         Set("invoice.billingInfo.website", _BillingInfo.GetSlot13());
         Set("invoice.billingInfo.customValue", _BillingInfo.GetSlot04());
         
         Set("invoice.billingInfo.address.city", _BillingInfo.GetSlot02());
         Set("invoice.billingInfo.address.countryCode", _BillingInfo.GetSlot03());
         Set("invoice.billingInfo.address.line1", _BillingInfo.GetSlot11());
         Set("invoice.billingInfo.address.line2", _BillingInfo.GetSlot12());
         Set("invoice.billingInfo.address.postalCode", _BillingInfo.GetSlot14());
         Set("invoice.billingInfo.address.state", _BillingInfo.GetSlot10());
         
         Set("invoice.shippingInfo.firstName", _ShippingInfo.GetSlot07());
         Set("invoice.shippingInfo.lastName", _ShippingInfo.GetSlot08());
         Set("invoice.shippingInfo.businessName", _ShippingInfo.GetSlot01());
         Set("invoice.shippingInfo.phone", _ShippingInfo.GetSlot09());
         Set("invoice.shippingInfo.fax", _ShippingInfo.GetSlot06());
         Set("invoice.shippingInfo.website", _ShippingInfo.GetSlot13());
         Set("invoice.shippingInfo.customValue", _ShippingInfo.GetSlot04());
         
         Set("invoice.shippingInfo.address.city", _ShippingInfo.GetSlot02());
         Set("invoice.shippingInfo.address.countryCode", _ShippingInfo.GetSlot03());
         Set("invoice.shippingInfo.address.line1", _ShippingInfo.GetSlot11());
         Set("invoice.shippingInfo.address.line2", _ShippingInfo.GetSlot12());
         Set("invoice.shippingInfo.address.postalCode", _ShippingInfo.GetSlot14());
         Set("invoice.shippingInfo.address.state", _ShippingInfo.GetSlot10());
         // Each line item becomes nine values keyed by its zero-based position. idx is fed
         // 'invoice.itemList.item(', the index i and ').', and key is refilled from idx before
         // each field name; for example, the quantity of item 2 is keyed from those pieces with i
         // = 2 and 'quantity'.
         for (int i = 0; i < _ItemList.q(); i++) {
            // Every entry of _ItemList must be a LineItem2, or this cast throws.
            LineItem2 itm = (LineItem2)_ItemList.b(i);
            FieldStore key = new FieldStore();
            FieldStore idx = new FieldStore();
            idx.R("invoice.itemList.item(");
            idx.o(i);
            idx.M(").");
            
            key.R(idx.R());
            key.M("name");
            Set(key.R(), itm.Name());
            
            key.R(idx.R());
            key.M("description");
            Set(key.R(), itm.Description());
            
            key.R(idx.R());
            key.M("date");
            Set(key.R(), itm.Date());
            
            key.R(idx.R());
            key.M("quantity");
            Set(key.R(), itm.Quantity());
            
            key.R(idx.R());
            key.M("unitPrice");
            Set(key.R(), itm.UnitPrice());
            
            key.R(idx.R());
            key.M("discountPercent");
            Set(key.R(), itm.DiscountPercent());
            
            key.R(idx.R());
            key.M("discountAmount");
            Set(key.R(), itm.DiscountAmount());
            
            key.R(idx.R());
            key.M("taxName");
            Set(key.R(), itm.TaxName());
            
            key.R(idx.R());
            key.M("taxRate");
            Set(key.R(), itm.TaxRate());
         }
         Set("invoice.currencyCode", _CurrencyCode.R());
         Set("invoice.invoiceDate", _InvoiceInfo.InvoiceDate());
         Set("invoice.dueDate", _InvoiceInfo.DueDate());
         // The integer payment term is sent as its word; for example, 4 goes out as Net30, and any
         // code outside 0 to 5 goes out as DueOnReceipt.
         Set("invoice.paymentTerms", _GetPaymentTermString(_InvoiceInfo.PaymentTerm()));
         Set("invoice.discountPercent", _InvoiceInfo.DiscountPercent());
         Set("invoice.discountAmount", _InvoiceInfo.DiscountAmount());
         Set("invoice.terms", _InvoiceInfo.Terms());
         Set("invoice.note", _InvoiceInfo.Note());
         Set("invoice.merchantMemo", _InvoiceInfo.MerchantMemo());
         Set("invoice.shippingAmount", _InvoiceInfo.ShippingAmount());
         Set("invoice.shippingTaxName", _InvoiceInfo.ShippingTaxName());
         Set("invoice.shippingTaxRate", _InvoiceInfo.ShippingTaxRate());
         Set("invoice.logoUrl", _InvoiceInfo.LogoUrl());
      }
      else if ((_RequestType) == 4) {
         Set("subject", _InvoiceMessage.Subject());
         Set("noteForPayer", _InvoiceMessage.NoteForPayer());
         Set("sendCopyToMerchant", (_InvoiceMessage.SendCopyToMerchant() == true)?"true":"false");
      }
      else if ((_RequestType) == 5) {
         FieldStore pageValue = new FieldStore();
         Set("merchantEmail", _MerchantInfo.GetSlot05());
         
         // page and pageSize come from Format() and Timeout() of the search criteria, each passed
         // through pageValue's T call and read back with R before being set.
         pageValue.T(_InvoiceSearchInfo.Format());
         Set("page", pageValue.R());
         pageValue.T(_InvoiceSearchInfo.Timeout());
         Set("pageSize", pageValue.R());
         
         Set("parameters.email", _InvoiceSearchInfo.City());
         Set("parameters.recipientName", _InvoiceSearchInfo.Header());
         Set("parameters.businessName", _InvoiceSearchInfo.Title());
         Set("parameters.invoiceNumber", _InvoiceSearchInfo.Zip());
         Set("parameters.status", _InvoiceSearchInfo.Tag());
         Set("parameters.lowerAmount", _InvoiceSearchInfo.Currency());
         Set("parameters.upperAmount", _InvoiceSearchInfo.Label());
         Set("parameters.currencyCode", _InvoiceSearchInfo.Email());
         Set("parameters.memo", _InvoiceSearchInfo.Note());
         // Origin 1 is sent as Web and 2 as API; any other code gives an empty string.
         Set("parameters.origin", _GetOriginTypeString(_InvoiceSearchInfo.Origin()));
         
         Set("parameters.invoiceDate.startDate", _InvoiceSearchInfo.Country());
         Set("parameters.invoiceDate.endDate", _InvoiceSearchInfo.State());
         
         Set("parameters.dueDate.startDate", _InvoiceSearchInfo.Address());
         Set("parameters.dueDate.endDate", _InvoiceSearchInfo.Phone());
         
         Set("parameters.paymentDate.startDate", _InvoiceSearchInfo.Footer());
         Set("parameters.paymentDate.endDate", _InvoiceSearchInfo.Memo());
         
         Set("parameters.creationDate.startDate", _InvoiceSearchInfo.Reference());
         Set("parameters.creationDate.endDate", _InvoiceSearchInfo.Description());
      }
      else if ((_RequestType) == 6) {
         // The payment method code is sent as its word; for example, 3 goes out as Check, and
         // codes outside 0 to 7 go out as Other.
         Set("payment.method", _GetPaymentMethodString(_PaymentDetails.PaymentMethod()));
         Set("payment.note", _PaymentDetails.Note());
         Set("payment.date", _PaymentDetails.Date());
      }
      
      // The base call comes after all of this class's values; its result is not used, and the
      // method returns 0.
      base.ApplyRequestParameters();
      return ret_Code;
      
    }

    /// <summary>
    /// Adds a request value through q only when y of the value is above 0; otherwise the name is
    /// left out of the request. Always returns 0.
    /// </summary>
    private int Set(string name, string value) {
      int ret_Code = 0;
      if (y(value) > 0) {
         q(name, value);
      }
      
      return ret_Code;
      
    }
    
    /// <summary>
    /// Reads the invoice reference from every response. For get-details (3) and search (5) it also
    /// refills the held objects and lists, then returns the base result.
    /// </summary>
    protected internal override int ReadResponseHeaders() {
      
      // InvoiceReference is reset and refilled on every response, whatever the request kind.
      _InvoiceReference.ClearAll();
      _InvoiceReference.InvoiceId(GetResponseValue("invoiceID"));
      _InvoiceReference.InvoiceNumber(GetResponseValue("invoiceNumber"));
      _InvoiceReference.InvoiceUrl(GetResponseValue("invoiceURL"));
      
      FieldStore key = new FieldStore();
      FieldStore index = new FieldStore();
      int count = 0, i = 0;
      switch (_RequestType) {
        case 3:
        {
          // The setters can leave a held object null, so each object that this branch fills is
          // recreated first.
          if (_MerchantInfo == null) _MerchantInfo = new PayerFields();
          if (_BillingInfo == null) _BillingInfo = new PayerFields();
          if (_ShippingInfo == null) _ShippingInfo = new PayerFields();
          if (_InvoiceInfo == null) _InvoiceInfo = new InvoiceInfo2();
          if (_InvoiceDetails == null) _InvoiceDetails = new InvoiceDetails3();
          if (_PaymentDetails == null) _PaymentDetails = new PaymentDetails3();
          
          // The contacts are filled into the same slots that ApplyRequestParameters reads, so a
          // details response followed by an update sends the fetched contacts back. Shipping has
          // no email value, so its slot 05 keeps whatever ClearAll left.
          _MerchantInfo.ClearAll();
          _MerchantInfo.LookupSlot05(GetResponseValue("invoice.merchantEmail"));
          _MerchantInfo.LookupSlot07(GetResponseValue("invoice.merchantInfo.firstName"));
          _MerchantInfo.LookupSlot08(GetResponseValue("invoice.merchantInfo.lastName"));
          _MerchantInfo.LookupSlot01(GetResponseValue("invoice.merchantInfo.businessName"));
          _MerchantInfo.LookupSlot09(GetResponseValue("invoice.merchantInfo.phone"));
          _MerchantInfo.LookupSlot06(GetResponseValue("invoice.merchantInfo.fax"));
          _MerchantInfo.LookupSlot13(GetResponseValue("invoice.merchantInfo.website"));
          _MerchantInfo.LookupSlot04(GetResponseValue("invoice.merchantInfo.customValue"));
          
          _MerchantInfo.LookupSlot02(GetResponseValue("invoice.merchantInfo.address.city"));
          _MerchantInfo.LookupSlot03(GetResponseValue("invoice.merchantInfo.address.countryCode"));
          _MerchantInfo.LookupSlot11(GetResponseValue("invoice.merchantInfo.address.line1"));
          _MerchantInfo.LookupSlot12(GetResponseValue("invoice.merchantInfo.address.line2"));
          _MerchantInfo.LookupSlot14(GetResponseValue("invoice.merchantInfo.address.postalCode"));
          _MerchantInfo.LookupSlot10(GetResponseValue("invoice.merchantInfo.address.state"));
          
          _BillingInfo.ClearAll();
          _BillingInfo.LookupSlot05(GetResponseValue("invoice.payerEmail"));
          _BillingInfo.LookupSlot07(GetResponseValue("invoice.billingInfo.firstName"));
          _BillingInfo.LookupSlot08(GetResponseValue("invoice.billingInfo.lastName"));
          _BillingInfo.LookupSlot01(GetResponseValue("invoice.billingInfo.businessName"));
          _BillingInfo.LookupSlot09(GetResponseValue("invoice.billingInfo.phone"));
          _BillingInfo.LookupSlot06(GetResponseValue("invoice.billingInfo.fax"));
          _BillingInfo.LookupSlot13(GetResponseValue("invoice.billingInfo.website"));
          _BillingInfo.LookupSlot04(GetResponseValue("invoice.billingInfo.customValue"));
          
          _BillingInfo.LookupSlot02(GetResponseValue("invoice.billingInfo.address.city"));
          _BillingInfo.LookupSlot03(GetResponseValue("invoice.billingInfo.address.countryCode"));
          _BillingInfo.LookupSlot11(GetResponseValue("invoice.billingInfo.address.line1"));
          _BillingInfo.LookupSlot12(GetResponseValue("invoice.billingInfo.address.line2"));
          _BillingInfo.LookupSlot14(GetResponseValue("invoice.billingInfo.address.postalCode"));
          _BillingInfo.LookupSlot10(GetResponseValue("invoice.billingInfo.address.state"));
          
          _ShippingInfo.ClearAll();
          _ShippingInfo.LookupSlot07(GetResponseValue("invoice.shippingInfo.firstName"));
          _ShippingInfo.LookupSlot08(GetResponseValue("invoice.shippingInfo.lastName"));
          _ShippingInfo.LookupSlot01(GetResponseValue("invoice.shippingInfo.businessName"));
          _ShippingInfo.LookupSlot09(GetResponseValue("invoice.shippingInfo.phone"));
          _ShippingInfo.LookupSlot06(GetResponseValue("invoice.shippingInfo.fax"));
          _ShippingInfo.LookupSlot13(GetResponseValue("invoice.shippingInfo.website"));
          _ShippingInfo.LookupSlot04(GetResponseValue("invoice.shippingInfo.customValue"));
          
          _ShippingInfo.LookupSlot02(GetResponseValue("invoice.shippingInfo.address.city"));
          _ShippingInfo.LookupSlot03(GetResponseValue("invoice.shippingInfo.address.countryCode"));
          _ShippingInfo.LookupSlot11(GetResponseValue("invoice.shippingInfo.address.line1"));
          _ShippingInfo.LookupSlot12(GetResponseValue("invoice.shippingInfo.address.line2"));
          _ShippingInfo.LookupSlot14(GetResponseValue("invoice.shippingInfo.address.postalCode"));
          _ShippingInfo.LookupSlot10(GetResponseValue("invoice.shippingInfo.address.state"));
          
          _InvoiceInfo.ClearAll();
          _InvoiceInfo.InvoiceDate(GetResponseValue("invoice.invoiceDate"));
          _InvoiceInfo.DiscountAmount(GetResponseValue("invoice.discountAmount"));
          _InvoiceInfo.DiscountPercent(GetResponseValue("invoice.discountPercent"));
          _InvoiceInfo.DueDate(GetResponseValue("invoice.dueDate"));
          _InvoiceInfo.LogoUrl(GetResponseValue("invoice.logoUrl"));
          _InvoiceInfo.MerchantMemo(GetResponseValue("invoice.merchantMemo"));
          _InvoiceInfo.Note(GetResponseValue("invoice.note"));
          _InvoiceInfo.Number(GetResponseValue("invoice.number"));
          // The payment-term word becomes a code from 0 to 5, which InvoiceInfo2.PaymentTerm
          // accepts; DueOnReceipt or an unknown word gives 0.
          _InvoiceInfo.PaymentTerm(_GetPaymentTermCode(GetResponseValue("invoice.paymentTerms")));
          _InvoiceInfo.ShippingAmount(GetResponseValue("invoice.shippingAmount"));
          _InvoiceInfo.ShippingTaxName(GetResponseValue("invoice.shippingTaxName"));
          _InvoiceInfo.ShippingTaxRate(GetResponseValue("invoice.shippingTaxRate"));
          _InvoiceInfo.Terms(GetResponseValue("invoice.terms"));
          
          _InvoiceDetails.ClearAll();
          _InvoiceDetails.Status(GetResponseValue("invoiceDetails.status"));
          _InvoiceDetails.TotalAmount(GetResponseValue("invoiceDetails.totalAmount"));
          // The origin word becomes 0, 1 or 2, the range that InvoiceDetails3.Origin accepts
          // without throwing.
          _InvoiceDetails.Origin(_GetOriginTypeCode(GetResponseValue("invoiceDetails.originType")));
          _InvoiceDetails.CreatedDate(GetResponseValue("invoiceDetails.createdDate"));
          _InvoiceDetails.CreatedBy(GetResponseValue("invoiceDetails.createdBy"));
          _InvoiceDetails.CanceledDate(GetResponseValue("invoiceDetails.canceledDate"));
          _InvoiceDetails.CanceledByActor(GetResponseValue("invoiceDetails.canceledByActor"));
          _InvoiceDetails.CanceledBy(GetResponseValue("invoiceDetails.canceledBy"));
          _InvoiceDetails.LastUpdatedDate(GetResponseValue("invoiceDetails.lastUpdatedDate"));
          _InvoiceDetails.LastUpdatedBy(GetResponseValue("invoiceDetails.lastUpdatedBy"));
          _InvoiceDetails.FirstSentDate(GetResponseValue("invoiceDetails.firstSentDate"));
          _InvoiceDetails.LastSentDate(GetResponseValue("invoiceDetails.lastSentDate"));
          _InvoiceDetails.LastSentBy(GetResponseValue("invoiceDetails.lastSentBy"));
          _InvoiceDetails.PaidDate(GetResponseValue("invoiceDetails.paidDate"));
          
          _PaymentDetails.ClearAll();
          // When F returns 0 for 'True' against paymentDetails.viaPayPal, method 0 (PayPal) is
          // stored together with the PayPal date and transaction ID. Otherwise the method word is
          // mapped to a code, for example CreditCard to 4, and the date comes from the
          // other-payment values.
          if (F("True", GetResponseValue("paymentDetails.viaPayPal")) == 0) {
            _PaymentDetails.PaymentMethod(0);
            _PaymentDetails.Date(GetResponseValue("paymentDetails.paypalPayment.date"));
            _PaymentDetails.TransactionId(GetResponseValue("paymentDetails.paypalPayment.transactionID"));
            _PaymentDetails.Note(GetResponseValue("paymentDetails.otherPayment.note"));
          }
          else {
            _PaymentDetails.PaymentMethod(_GetPaymentMethodCode(GetResponseValue("paymentDetails.otherPayment.method")));
            _PaymentDetails.Date(GetResponseValue("paymentDetails.otherPayment.date"));
            _PaymentDetails.Note(GetResponseValue("paymentDetails.otherPayment.note"));
          }
          
          // Line items are read while the name for the current index gives a y value above 0, so
          // the item count is not read from the response, and a missing name ends the loop at that
          // index. The list is cleared first.
          i = 0;
          _ItemList.Clear();
          index.R("invoice.itemList.item(");
          index.o(i);
          index.M(").");
          key.R(index.R());
          key.M("name");
          while (y(GetResponseValue(key.R())) > 0) {
            LineItem2 itm = new LineItem2();
            // The new item is added first, then fetched back through _ItemList.M() and filled from
            // the response. Discount values are not read here; they are reached through
            // ResolveField.
            _ItemList.Add(itm);
            
            LineItem2 item = (LineItem2)_ItemList.M();
            key.R(index.R());
            key.M("name");
            item.Name(GetResponseValue(key.R()));
            
            key.R(index.R());
            key.M("description");
            item.Description(GetResponseValue(key.R()));
            
            key.R(index.R());
            key.M("date");
            item.Date(GetResponseValue(key.R()));
            
            key.R(index.R());
            key.M("quantity");
            item.Quantity(GetResponseValue(key.R()));
            
            key.R(index.R());
            key.M("unitPrice");
            item.UnitPrice(GetResponseValue(key.R()));
            
            key.R(index.R());
            key.M("taxName");
            item.TaxName(GetResponseValue(key.R()));
            
            key.R(index.R());
            key.M("taxRate");
            item.TaxRate(GetResponseValue(key.R()));
            
            // Advances i and rebuilds the prefix and the name key that the loop test checks next.
            i++;
            index.R("invoice.itemList.item(");
            index.o(i);
            index.M(").");
            key.R(index.R());
            key.M("name");
          }
          break;
        }
        case 5:
        {
          // The page number passes through R, and each paging flag is true only when F returns 0
          // against 'True'.
          PageNumber(R(GetResponseValue("page")));
          this.HasNextPage(F("True", GetResponseValue("hasNextPage")) == 0);
          HasPreviousPage(F("True", GetResponseValue("hasPreviousPage")) == 0);
          
          // The invoice list is cleared and rebuilt from exactly count entries, keyed from
          // 'invoiceList.invoice(', the index and ').'. Each InvoiceOptions is added only after
          // all its fields are set.
          _InvoiceList.Clear();
          count = R(GetResponseValue("count"));
          for (i = 0; i < count; i++) {
            InvoiceOptions invoice = new InvoiceOptions();
            index.R("invoiceList.invoice(");
            index.o(i);
            index.M(").");
            key.R(index.R());
            key.M("invoiceID");
            invoice.IdentifierIndex(GetResponseValue(key.R()));
            
            key.R(index.R());
            key.M("merchantEmail");
            invoice.KindIndex(GetResponseValue(key.R()));
            
            key.R(index.R());
            key.M("payerEmail");
            invoice.DetailIndex(GetResponseValue(key.R()));
            
            key.R(index.R());
            key.M("number");
            invoice.CategoryIndex(GetResponseValue(key.R()));
            
            key.R(index.R());
            key.M("billingBusinessName");
            invoice.NameIndex(GetResponseValue(key.R()));
            
            key.R(index.R());
            key.M("billingFirstName");
            invoice.SubjectIndex(GetResponseValue(key.R()));
            
            key.R(index.R());
            key.M("billingLastName");
            invoice.BodyIndex(GetResponseValue(key.R()));
            
            key.R(index.R());
            key.M("shippingBusinessName");
            invoice.OwnerIndex(GetResponseValue(key.R()));
            
            key.R(index.R());
            key.M("shippingFirstName");
            invoice.StatusIndex(GetResponseValue(key.R()));
            
            key.R(index.R());
            key.M("shippingLastName");
            invoice.CodeIndex(GetResponseValue(key.R()));
            
            key.R(index.R());
            key.M("totalAmount");
            invoice.ExtraIndex(GetResponseValue(key.R()));
            
            key.R(index.R());
            key.M("currencyCode");
            invoice.SenderIndex(GetResponseValue(key.R()));
            
            key.R(index.R());
            key.M("invoiceDate");
            invoice.AccountIndex(GetResponseValue(key.R()));
            
            key.R(index.R());
            key.M("dueDate");
            invoice.RecipientIndex(GetResponseValue(key.R()));
            
            key.R(index.R());
            key.M("status");
            invoice.MessageIndex(GetResponseValue(key.R()));
            
            key.R(index.R());
            key.M("origin");
            invoice.SetOrigin(_GetOriginTypeCode(GetResponseValue(key.R())));
            
            _InvoiceList.Add(invoice);
          }
          break;
        }
      }
      
      // The base result becomes this method's result.
      return base.ReadResponseHeaders();
      
    }
    
    /// <summary>
    /// Maps a payment-term code to the word that is sent. Out-of-range codes fall back to
    /// DueOnReceipt, so for example 9 is sent as DueOnReceipt and read back as 0.
    /// </summary>
    private string _GetPaymentTermString(int paymentTerm) {
      switch (paymentTerm) {
        case 0:
          return "DueOnReceipt";
        case 1:
          return "DueOnDateSpecified";
        case 2:
          return "Net10";
        case 3:
          return "Net15";
        case 4:
          return "Net30";
        case 5:
          return "Net45";
        default:
          return "DueOnReceipt";
      }
    }
    
    /// <summary>
    /// Reverse of _GetPaymentTermString, testing each word with F. Anything unmatched, including
    /// DueOnReceipt, gives 0, so every result lies in the 0 to 5 range that
    /// InvoiceInfo2.PaymentTerm accepts.
    /// </summary>
    private int _GetPaymentTermCode(string paymentTerm) {
      
      if (F("DueOnDateSpecified", paymentTerm) == 0) {
         return 1;
      }
      
      if (F("Net10", paymentTerm) == 0) {
         return 2;
      }
      
      if (F("Net15", paymentTerm) == 0) {
         return 3;
      }
      
      if (F("Net30", paymentTerm) == 0) {
         return 4;
      }
      
      if (F("Net45", paymentTerm) == 0) {
         return 5;
      }
      
      return 0;
      
    }
    
    /// <summary>
    /// Code 0, and any code other than 1 and 2, has no word and gives an empty string.
    /// </summary>
    private string _GetOriginTypeString(int originType) {
      switch (originType) {
        case 1:
          return "Web";
        case 2:
          return "API";
        default:
          return "";
      }
    }
    
    /// <summary>
    /// Unmatched text gives 0, so results stay within the 0 to 2 range of InvoiceDetails3.Origin.
    /// </summary>
    private int _GetOriginTypeCode(string originType) {
      
      if (F("API", originType) == 0) {
         return 2;
      }
      
      if (F("Web", originType) == 0) {
         return 1;
      }
      
      return 0;
      
    }
    
    /// <summary>
    /// Out-of-range codes share the word Other with code 7, so for example 12 is sent as Other and
    /// read back as 7.
    /// </summary>
    private string _GetPaymentMethodString(int paymentMethod) {
      switch (paymentMethod) {
        case 0:
          return "PayPal";
        case 1:
          return "BankTransfer";
        case 2:
          return "Cash";
        case 3:
          return "Check";
        case 4:
          return "CreditCard";
        case 5:
          return "DebitCard";
        case 6:
          return "WireTransfer";
        case 7:
          return "Other";
        default:
          return "Other";
      }
    }
    
    /// <summary>
    /// Unmatched words give 7 rather than 0, because 0 stands for PayPal. Every result stays within
    /// the 0 to 7 range that PaymentDetails3.PaymentMethod accepts.
    /// </summary>
    private int _GetPaymentMethodCode(string paymentMethod) {
      
      if (F("BankTransfer", paymentMethod) == 0) {
         return 1;
      }
      
      if (F("Cash", paymentMethod) == 0) {
         return 2;
      }
      
      if (F("Check", paymentMethod) == 0) {
         return 3;
      }
      
      if (F("CreditCard", paymentMethod) == 0) {
         return 4;
      }
      
      if (F("DebitCard", paymentMethod) == 0) {
         return 5;
      }
      
      if (F("PayPal", paymentMethod) == 0) {
         return 0;
      }
      
      if (F("WireTransfer", paymentMethod) == 0) {
         return 6;
      }
      
      return 7;
      
    }}
  
  /// <summary>
  /// Holds the subject, payer note and copy-to-merchant flag that a cancel request sends; no
  /// response fills it.
  /// </summary>
  internal sealed class InvoiceMessage : ICloneable{
    private bool _SendCopyToMerchant;
    FieldStore _NoteForPayer=new FieldStore();
    FieldStore _Subject=new FieldStore();
    
    public InvoiceMessage(){}
    
    public string NoteForPayer(){
      return _NoteForPayer.R();
    }
    
    public string Subject(){
      return _Subject.R();
    }
    
    public bool SendCopyToMerchant(){
      return _SendCopyToMerchant;
    }
    
    public int NoteForPayer(string value){
      return _NoteForPayer.R(value);
    }
    
    public int Subject(string value){
      return _Subject.R(value);
    }
    
    public int SendCopyToMerchant(bool value){
      _SendCopyToMerchant = value;
      return 0;
    }
    
    /// <summary>
    /// Calls v on both text stores and clears the flag; ResetState calls it. Always returns 0.
    /// </summary>
    public int ClearAll(){
      _NoteForPayer.v();
      _Subject.v();
      _SendCopyToMerchant = false;
      return 0;
    }
    
    ///<summary>
    /// Creates a shallow copy of this instance.
    ///</summary>
    public object Clone() {
      return MemberwiseClone();
    }
    
  }
  

  /// <summary>
  /// Holds the status, total, origin and history values that only a get-details response fills;
  /// ApplyRequestParameters never reads this object.
  /// </summary>
  internal sealed class InvoiceDetails3 : ICloneable{
    private int _Origin;
    FieldStore _CanceledBy=new FieldStore();
    FieldStore _CanceledByActor=new FieldStore();
    FieldStore _CanceledDate=new FieldStore();
    FieldStore _CreatedBy=new FieldStore();
    FieldStore _CreatedDate=new FieldStore();
    FieldStore _FirstSentDate=new FieldStore();
    FieldStore _Status=new FieldStore();
    FieldStore _TotalAmount=new FieldStore();
    FieldStore _LastSentBy=new FieldStore();
    FieldStore _LastSentDate=new FieldStore();
    FieldStore _LastUpdatedBy=new FieldStore();
    FieldStore _LastUpdatedDate=new FieldStore();
    FieldStore _PaidDate=new FieldStore();
    
    public InvoiceDetails3(){}
    
    public string CanceledBy(){
      return _CanceledBy.R();
    }
    
    public string CanceledByActor(){
      return _CanceledByActor.R();
    }
    
    public string CanceledDate(){
      return _CanceledDate.R();
    }
    
    public string CreatedBy(){
      return _CreatedBy.R();
    }
    
    public string CreatedDate(){
      return _CreatedDate.R();
    }
    
    public string FirstSentDate(){
      return _FirstSentDate.R();
    }
    
    public string Status(){
      return _Status.R();
    }
    
    public string TotalAmount(){
      return _TotalAmount.R();
    }
    
    public string LastSentBy(){
      return _LastSentBy.R();
    }
    
    public string LastSentDate(){
      return _LastSentDate.R();
    }
    
    public string LastUpdatedBy(){
      return _LastUpdatedBy.R();
    }
    
    public string LastUpdatedDate(){
      return _LastUpdatedDate.R();
    }
    
    public string PaidDate(){
      return _PaidDate.R();
    }
    
    public int Origin(){
      return _Origin;
    }
    
    public int CanceledBy(string value){
      return _CanceledBy.R(value);
    }
    
    public int CanceledByActor(string value){
      return _CanceledByActor.R(value);
    }
    
    public int CanceledDate(string value){
      return _CanceledDate.R(value);
    }
    
    public int CreatedBy(string value){
      return _CreatedBy.R(value);
    }
    
    public int CreatedDate(string value){
      return _CreatedDate.R(value);
    }
    
    public int FirstSentDate(string value){
      return _FirstSentDate.R(value);
    }
    
    public int Status(string value){
      return _Status.R(value);
    }
    
    public int TotalAmount(string value){
      return _TotalAmount.R(value);
    }
    
    public int LastSentBy(string value){
      return _LastSentBy.R(value);
    }
    
    public int LastSentDate(string value){
      return _LastSentDate.R(value);
    }
    
    public int LastUpdatedBy(string value){
      return _LastUpdatedBy.R(value);
    }
    
    public int LastUpdatedDate(string value){
      return _LastUpdatedDate.R(value);
    }
    
    public int PaidDate(string value){
      return _PaidDate.R(value);
    }
    
    /// <summary>
    /// Accepts 0 to 2 only, matching the results of _GetOriginTypeCode. Any other value throws
    /// ApiException 2202 before the stored origin changes.
    /// </summary>
    public int Origin(int value){
      if (value < 0 || value >= 3)
        throw new ApiException(2202, "Attempted to set invalid value for InvoiceDetails Origin property.");
      _Origin = value;
      return 0;
    }
    
    public int ClearAll(){
      _CanceledBy.v();
      _CanceledByActor.v();
      _CanceledDate.v();
      _CreatedBy.v();
      _CreatedDate.v();
      _FirstSentDate.v();
      _Status.v();
      _TotalAmount.v();
      _LastSentBy.v();
      _LastSentDate.v();
      _LastUpdatedBy.v();
      _LastUpdatedDate.v();
      _PaidDate.v();
      // Origin returns to 0, the code that _GetOriginTypeString sends as an empty string.
      _Origin = 0;
      return 0;
    }
    
    ///<summary>
    /// Creates a shallow copy of this instance.
    ///</summary>
    public object Clone() {
      return MemberwiseClone();
    }
    
  }
  

  /// <summary>
  /// Invoice-level values that create, create-and-send and update send and that a details response
  /// refills; PaymentTerm is the only one held as a code.
  /// </summary>
  internal sealed class InvoiceInfo2 : ICloneable{
    private int _PaymentTerm;
    FieldStore _InvoiceDate=new FieldStore();
    FieldStore _DiscountAmount=new FieldStore();
    FieldStore _DiscountPercent=new FieldStore();
    FieldStore _DueDate=new FieldStore();
    FieldStore _LogoUrl=new FieldStore();
    FieldStore _MerchantMemo=new FieldStore();
    FieldStore _Note=new FieldStore();
    FieldStore _Number=new FieldStore();
    FieldStore _ShippingAmount=new FieldStore();
    FieldStore _ShippingTaxName=new FieldStore();
    FieldStore _ShippingTaxRate=new FieldStore();
    FieldStore _Terms=new FieldStore();
    
    public InvoiceInfo2(){}
    
    public string InvoiceDate(){
      return _InvoiceDate.R();
    }
    
    public string DiscountAmount(){
      return _DiscountAmount.R();
    }
    
    public string DiscountPercent(){
      return _DiscountPercent.R();
    }
    
    public string DueDate(){
      return _DueDate.R();
    }
    
    public string LogoUrl(){
      return _LogoUrl.R();
    }
    
    public string MerchantMemo(){
      return _MerchantMemo.R();
    }
    
    public string Note(){
      return _Note.R();
    }
    
    public string Number(){
      return _Number.R();
    }
    
    public string ShippingAmount(){
      return _ShippingAmount.R();
    }
    
    public string ShippingTaxName(){
      return _ShippingTaxName.R();
    }
    
    public string ShippingTaxRate(){
      return _ShippingTaxRate.R();
    }
    
    public string Terms(){
      return _Terms.R();
    }
    
    public int PaymentTerm(){
      return _PaymentTerm;
    }
    
    public int InvoiceDate(string value){
      return _InvoiceDate.R(value);
    }
    
    public int DiscountAmount(string value){
      return _DiscountAmount.R(value);
    }
    
    public int DiscountPercent(string value){
      return _DiscountPercent.R(value);
    }
    
    public int DueDate(string value){
      return _DueDate.R(value);
    }
    
    public int LogoUrl(string value){
      return _LogoUrl.R(value);
    }
    
    public int MerchantMemo(string value){
      return _MerchantMemo.R(value);
    }
    
    public int Note(string value){
      return _Note.R(value);
    }
    
    public int Number(string value){
      return _Number.R(value);
    }
    
    public int ShippingAmount(string value){
      return _ShippingAmount.R(value);
    }
    
    public int ShippingTaxName(string value){
      return _ShippingTaxName.R(value);
    }
    
    public int ShippingTaxRate(string value){
      return _ShippingTaxRate.R(value);
    }
    
    public int Terms(string value){
      return _Terms.R(value);
    }
    
    /// <summary>
    /// Accepts 0 to 5, the codes that _GetPaymentTermString names. For example, 6 throws
    /// ApiException 2202 and leaves the stored term unchanged.
    /// </summary>
    public int PaymentTerm(int value){
      if (value < 0 || value >= 6)
        throw new ApiException(2202, "Attempted to set invalid value for the InvoiceInfo PaymentTerm property.");
      _PaymentTerm = value;
      return 0;
    }
    
    public int ClearAll(){
      _InvoiceDate.v();
      _DiscountAmount.v();
      _DiscountPercent.v();
      _DueDate.v();
      _LogoUrl.v();
      _MerchantMemo.v();
      _Note.v();
      _Number.v();
      _ShippingAmount.v();
      _ShippingTaxName.v();
      _ShippingTaxRate.v();
      _Terms.v();
      // Resets the term to 0, which is sent as DueOnReceipt.
      _PaymentTerm = 0;
      return 0;
    }
    
    ///<summary>
    /// Creates a shallow copy of this instance.
    ///</summary>
    public object Clone() {
      return MemberwiseClone();
    }
    
  }
  

  /// <summary>
  /// One invoice line: the nine text values that ApplyRequestParameters sends for each item. A
  /// details response fills seven of them; the two discount values are read and written through
  /// ResolveField.
  /// </summary>
  internal sealed class LineItem2 : ICloneable{
    FieldStore _Date=new FieldStore();
    FieldStore _Description=new FieldStore();
    FieldStore _Name=new FieldStore();
    FieldStore _Quantity=new FieldStore();
    FieldStore _TaxName=new FieldStore();
    FieldStore _TaxRate=new FieldStore();
    FieldStore _UnitPrice=new FieldStore();
    FieldStore _DiscountPercent=new FieldStore();
    FieldStore _DiscountAmount=new FieldStore();
    
    public LineItem2(){}
    
    ///<summary>
    /// Initializes a new line item with the specified
    /// name, quantity, and unit price.
    ///</summary>
    public LineItem2(string name, string quantity, string unitPrice){
      _Name.R(name);
      _Quantity.R(quantity);
      _UnitPrice.R(unitPrice);
    }
    
    public string Date(){
      return _Date.R();
    }
    
    public string Description(){
      return _Description.R();
    }
    
    public string Name(){
      return _Name.R();
    }
    
    public string Quantity(){
      return _Quantity.R();
    }
    
    public string TaxName(){
      return _TaxName.R();
    }
    
    public string TaxRate(){
      return _TaxRate.R();
    }
    
    public string UnitPrice(){
      return _UnitPrice.R();
    }
    
    public string DiscountPercent(){
      return _DiscountPercent.R();
    }
    
    public string DiscountAmount(){
      return _DiscountAmount.R();
    }
    
    public int Date(string value){
      return _Date.R(value);
    }
    
    public int Description(string value){
      return _Description.R(value);
    }
    
    public int Name(string value){
      return _Name.R(value);
    }
    
    public int Quantity(string value){
      return _Quantity.R(value);
    }
    
    public int TaxName(string value){
      return _TaxName.R(value);
    }
    
    public int TaxRate(string value){
      return _TaxRate.R(value);
    }
    
    public int UnitPrice(string value){
      return _UnitPrice.R(value);
    }
    
    public int DiscountPercent(string value){
      return _DiscountPercent.R(value);
    }
    
    public int DiscountAmount(string value){
      return _DiscountAmount.R(value);
    }
    
    public int ClearAll(){
      _Date.v();
      _Description.v();
      _Name.v();
      _Quantity.v();
      _TaxName.v();
      _TaxRate.v();
      _UnitPrice.v();
      _DiscountPercent.v();
      _DiscountAmount.v();
      return 0;
    }
    
    ///<summary>
    /// Creates a shallow copy of this instance.
    ///</summary>
    public object Clone() {
      return MemberwiseClone();
    }
    
  }
  

  /// <summary>
  /// Payment data that mark-as-paid sends (method, note and date) and that a details response
  /// refills; that response also sets the transaction ID for PayPal payments.
  /// </summary>
  internal sealed class PaymentDetails3 : ICloneable{
    private int _PaymentMethod;
    FieldStore _Date=new FieldStore();
    FieldStore _Note=new FieldStore();
    FieldStore _TransactionId=new FieldStore();
    
    public PaymentDetails3(){}
    
    public string Date(){
      return _Date.R();
    }
    
    public string Note(){
      return _Note.R();
    }
    
    public string TransactionId(){
      return _TransactionId.R();
    }
    
    public int PaymentMethod(){
      return _PaymentMethod;
    }
    
    public int Date(string value){
      return _Date.R(value);
    }
    
    public int Note(string value){
      return _Note.R(value);
    }
    
    public int TransactionId(string value){
      return _TransactionId.R(value);
    }
    
    /// <summary>
    /// Accepts 0 to 7, the codes that _GetPaymentMethodCode returns. Any other value throws
    /// ApiException 2202 before the stored method changes.
    /// </summary>
    public int PaymentMethod(int value){
      if (value < 0 || value >= 8)
        throw new ApiException(2202, "Attempted to set invalid value for the InvoiceInfo PaymentTerm property.");
      _PaymentMethod = value;
      return 0;
    }
    
    public int ClearAll(){
      _Date.v();
      _Note.v();
      _TransactionId.v();
      // Resets the method to 0, which is sent as PayPal.
      _PaymentMethod = 0;
      return 0;
    }
    
    ///<summary>
    /// Creates a shallow copy of this instance.
    ///</summary>
    public object Clone() {
      return MemberwiseClone();
    }
    
  }
  

  /// <summary>
  /// Invoice ID, number and URL from a response. ReadResponseHeaders resets and refills this object
  /// on every response, while ResetState leaves it alone.
  /// </summary>
  internal sealed class InvoiceReference : ICloneable{
    FieldStore _InvoiceId=new FieldStore();
    FieldStore _InvoiceNumber=new FieldStore();
    FieldStore _InvoiceUrl=new FieldStore();    
    
    public InvoiceReference(){}
    
    public string InvoiceId(){
      return _InvoiceId.R();
    }
    
    public string InvoiceNumber(){
      return _InvoiceNumber.R();
    }
    
    public string InvoiceUrl(){
      return _InvoiceUrl.R();
    }
    
    public int InvoiceId(string value){
      return _InvoiceId.R(value);
    }
    
    public int InvoiceNumber(string value){
      return _InvoiceNumber.R(value);
    }
    
    public int InvoiceUrl(string value){
      return _InvoiceUrl.R(value);
    }
    
    /// <summary>
    /// Calls v on the three stores and returns 0; ReadResponseHeaders calls it before each refill.
    /// </summary>
    public int ClearAll(){
      _InvoiceId.v();
      _InvoiceNumber.v();
      _InvoiceUrl.v();
      return 0;
    }
    
    ///<summary>
    /// Creates a shallow copy of this instance.
    ///</summary>
    public object Clone() {
      return MemberwiseClone();
    }
    
  }
}
