/*
 * Runs a checkout flow over a name-value API. The caller sets fields, then one of five operations
 * checks its required input, records an operation code in currentOperation and calls ExecuteMethod
 * with an API method name. ApplyRequestParameters reads that code to choose which parameters go
 * out through q, and it always starts with TOKEN. ReadResponseHeaders copies reply values into
 * payerDetails, paymentDetails and several field stores. ResolveField exposes extra settings by
 * name, and two of those names trigger operations. ResetState restores defaults and is also run by
 * the constructor.
 */
namespace App.Certificates {
internal sealed class ExpressCheckoutRequest
  : PaymentRequestBase {
  /// <summary>
  /// Forwards the error to the owner captured in the constructor; when that owner did not implement
  /// IRequestErrorReporter, the report is dropped.
  /// </summary>
  public override void ReportError(
    int code,
    string message) {
        if (errorReporter != null)
            errorReporter.FireError(
              code,
              message);
  }
  /// <summary>
  /// Operation code read by ApplyRequestParameters and ResolveField: 0 after reset, 3 start, 2
  /// details, 1 complete payment, 4 authorize order, 5 capture order.
  /// </summary>
  private int currentOperation;
  private PayerDetails payerDetails = new PayerDetails();
  private ResponseBase paymentDetails = new ResponseBase();
  private FieldStore email = new FieldStore();
  private FieldStore cancelUrl = new FieldStore();
  private FieldStore phoneNumber = new FieldStore();
  private FieldStore custom = new FieldStore();
  private FieldStore payerId = new FieldStore();
  private FieldStore protectionEligibility = new FieldStore();
  private FieldStore returnUrl = new FieldStore();
  /// <summary>
  /// Holds the TOKEN value from the last reply, kept apart from token, which is the value that gets
  /// sent; GetTokenCopy reads it.
  /// </summary>
  private FieldStore responseToken = new FieldStore();
  private FieldStore token = new FieldStore();
  /// <summary>
  /// Kept in 0..2 by SetPaymentAction and turned into a name by GetPaymentActionName.
  /// </summary>
  private int paymentAction;
  /// <summary>
  /// Never null: the initializer, ResetState and SetBillingAgreements all store an array here.
  /// </summary>
  private string[] billingAgreements = new string[0];
  /// <summary>
  /// Chooses COMPLETETYPE for a capture: true sends Complete and false sends NotComplete; a reset
  /// sets it to true.
  /// </summary>
  private bool lastPayment;
  private FieldStore headerBackColor = new FieldStore();
  private FieldStore headerBorderColor = new FieldStore();
  private FieldStore headerImage = new FieldStore();
  private FieldStore localeCode = new FieldStore();
  private FieldStore maxAmount = new FieldStore();
  private FieldStore noShipping = new FieldStore();
  private FieldStore pageStyle = new FieldStore();
  private FieldStore payflowColor = new FieldStore();
  private FieldStore requireConfirmedShipping = new FieldStore();
  private FieldStore transactionId = new FieldStore();
  private FieldStore authorizationId = new FieldStore();
  private IRequestErrorReporter errorReporter = null;
  public ExpressCheckoutRequest(object owner, object settings) : base(owner, settings) {
    // An ApiException thrown by ResetState is swallowed, so construction goes on with whatever
    // state the reset reached.
    if (owner is IRequestErrorReporter) errorReporter = (IRequestErrorReporter)owner; try { ResetState(); } catch (ApiException) { }
  }
  /// <summary>
  /// Reads the email store, the same one that SetEmail writes and the EMAIL parameter sends.
  /// </summary>
  public string GetPassword() {
    return this.email.R();
  }
  /// <summary>
  /// Returns the cancel URL store that SetCancelUrl writes.
  /// </summary>
  public string GetUser() {
    return cancelUrl.R();
  }
  /// <summary>
  /// Returns the custom store, which is also overwritten from the CUSTOM reply field.
  /// </summary>
  public string GetTaxAmount() {
    return custom.R();
  }
  public int GetPaymentAction() {
    return paymentAction;
  }
  public string GetTokenCopy() {
    return responseToken.R();
  }
  public string GetReturnUrl() {
    return returnUrl.R();
  }
  public string GetToken() {
    return token.R();
  }
  public int SetEmail(
    string value) {
    return this.email.R(value);
  }
  public int SetCancelUrl(
    string value) {
    return cancelUrl.R(value);
  }
  public int SetCustom(
    string value) {
    return custom.R(value);
  }
  public int SetReturnUrl(
    string value) {
    return returnUrl.R(value);
  }
  public int SetToken(
    string value) {
    return token.R(value);
  }
  /// <summary>
  /// Accepts only 0, 1 or 2; for example, 3 or -1 throws ApiException 2202 and leaves the previous
  /// action in place.
  /// </summary>
  public int SetPaymentAction(int value) {
    if (
      !(
        value < 0 ?
        false : value
        <=
        2)) throw new ApiException(
        2202,
        "Invalid value for PaymentAction.");

    paymentAction = value;
    return 0;
  }
  public string[] GetBillingAgreements() {
    return billingAgreements;
  }
  /// <summary>
  /// A null argument becomes an empty array; a non-null array is stored by reference, so later
  /// edits by the caller show up in the next request.
  /// </summary>
  public int SetBillingAgreements(
    string[] values) {
    if (values
      ==
      null) {
      billingAgreements = new string[0];
    }
    else {
      billingAgreements = values;
    }
    return 0;
  }

  internal int GetBillingAgreementCount() {
    return billingAgreements.Length;
  }

  /// <summary>
  /// The index is not range-checked here; the caller keeps it below GetBillingAgreementCount.
  /// </summary>
  internal string GetBillingAgreement(int index) {
    return billingAgreements[index];
  }
  /// <summary>
  /// Returns the payer id store, which a non-empty PAYERID reply value overwrites.
  /// </summary>
  public string GetSubject() {
    return payerId.R();
  }
  /// <summary>
  /// Returns the phone number store, which is filled from PHONENUM.
  /// </summary>
  public string GetServiceName() {
    return phoneNumber.R();
  }
  public int SetPayerId(
    string value) {
    return payerId.R(value);
  }
  public PayerDetails GetPayerDetails() {
    return payerDetails;
  }
  public ResponseBase GetPaymentDetails() {
    return paymentDetails;
  }
  /// <summary>
  /// Copies each named reply value into its target only when y of the value is positive, so a field
  /// missing from this reply leaves the earlier value in place.
  /// </summary>
  protected internal override int ReadResponseHeaders() {
    string value = GetResponseValue(
        "PAYERID");
    bool hasValue = y(value) > 0;
    if (hasValue) {
      // Storing PAYERID here is what gives CompletePayment its payer id after GetCheckoutDetails.
      payerId.R(
        value);
    }
    value = GetResponseValue(
        "EMAIL");
    hasValue = y(value) > 0;
    if (hasValue) {
      payerDetails.LookupSlot07(
        value);
    }
    value = GetResponseValue(
        "PAYERSTATUS");
    hasValue = y(value) > 0;
    if (hasValue) {
      payerDetails.LookupSlot14(
        value);
    }
    value = GetResponseValue(
        "FIRSTNAME");
    hasValue = y(value) > 0;
    if (hasValue) {
      payerDetails.LookupSlot08(
        value);
    }
    value = GetResponseValue(
        "MIDDLENAME");
    hasValue = y(value) > 0;
    if (hasValue) {
      payerDetails.LookupSlot11(
        value);
    }
    value = GetResponseValue(
        "LASTNAME");
    hasValue = y(value) > 0;
    if (hasValue) {
      payerDetails.LookupSlot10(
        value);
    }
    value = GetResponseValue(
        "BUSINESS");
    hasValue = y(value) > 0;
    if (hasValue) {
      payerDetails.LookupSlot03(
        value);
    }
    value = GetResponseValue(
        "COUNTRYCODE");
    hasValue = y(value) > 0;
    if (hasValue) {
      payerDetails.LookupSlot05(
        value);
    }
    value = GetResponseValue(
        "SALUTATION");
    hasValue = y(value) > 0;
    if (hasValue) {
      payerDetails.LookupSlot12(
        value);
    }
    value = GetResponseValue(
        "SUFFIX");
    hasValue = y(value) > 0;
    if (hasValue) {
      payerDetails.LookupSlot17(
        value);
    }
    value = GetResponseValue(
        "SHIPTOSTREET");
    hasValue = y(value) > 0;
    if (hasValue) {
      payerDetails.LookupSlot15(
        value);
    }
    value = GetResponseValue(
        "SHIPTOSTREET2");
    hasValue = y(value) > 0;
    if (hasValue) {
      payerDetails.LookupSlot16(
        value);
    }
    value = GetResponseValue(
        "ADDRESSSTATUS");
    hasValue = y(value) > 0;
    if (hasValue) {
      payerDetails.LookupSlot02(
        value);
    }
    value = GetResponseValue(
        "SHIPTOCITY");
    hasValue = y(value) > 0;
    if (hasValue) {
      payerDetails.LookupSlot04(
        value);
    }
    value = GetResponseValue(
        "SHIPTOSTATE");
    hasValue = y(value) > 0;
    if (hasValue) {
      payerDetails.LookupSlot13(
        value);
    }
    value = GetResponseValue(
        "SHIPTOZIP");
    hasValue = y(value) > 0;
    if (hasValue) {
      payerDetails.LookupSlot18(
        value);
    }
    // Writes the same slot as COUNTRYCODE and comes later, so it wins when both are present.
    value = GetResponseValue(
        "SHIPTOCOUNTRYCODE");
    hasValue = y(value) > 0;
    if (hasValue) {
      payerDetails.LookupSlot05(
        value);
    }
    value = GetResponseValue(
        "PHONENUM");
    hasValue = y(value) > 0;
    if (hasValue) {
      phoneNumber.R(
        value);
    }
    value = GetResponseValue(
        "ORDERTIME");
    hasValue = y(value) > 0;
    if (hasValue) {
      paymentDetails.M(
        value);
    }
    value = GetResponseValue(
        "AMT");
    hasValue = y(value) > 0;
    if (hasValue) {
      paymentDetails.w(
        value);
    }
    value = GetResponseValue(
        "FEEAMT");
    hasValue = y(value) > 0;
    if (hasValue) {
      paymentDetails.T(
        value);
    }
    value = GetResponseValue(
        "SETTLEAMT");
    hasValue = y(value) > 0;
    if (hasValue) {
      paymentDetails.b(
        value);
    }
    value = GetResponseValue(
        "TAXAMT");
    hasValue = y(value) > 0;
    if (hasValue) {
      paymentDetails.k(
        value);
    }
    value = GetResponseValue(
        "EXCHANGERATE");
    hasValue = y(value) > 0;
    if (hasValue) {
      paymentDetails.o(
        value);
    }
    value = GetResponseValue(
        "PAYMENTSTATUS");
    hasValue = y(value) > 0;
    if (hasValue) {
      paymentDetails.G(
        value);
    }
    value = GetResponseValue(
        "PENDINGREASON");
    hasValue = y(value) > 0;
    if (hasValue) {
      paymentDetails.F(
        value);
    }
    // Stored without the y check, so every reply replaces this value, even one that lacks the
    // field.
    protectionEligibility.R(
      GetResponseValue(
        "ProtectionEligibility"));
    value = GetResponseValue(
        "TRANSACTIONID");
    hasValue = y(value) > 0;
    if (hasValue) {
      paymentDetails.D(
        value);
    }
    value = GetResponseValue(
        "TRANSACTIONTYPE");
    hasValue = y(value) > 0;
    if (hasValue) {
      paymentDetails.h(
        value);
    }
    value = GetResponseValue(
        "PAYMENTTYPE");
    hasValue = y(value) > 0;
    if (hasValue) {
      paymentDetails.I(
        value);
    }
    // The reply token goes to responseToken and not to token, so the token sent on the next call
    // stays unchanged.
    value = GetResponseValue(
        "TOKEN");
    hasValue = y(value) > 0;
    if (hasValue) {
      responseToken.R(
        value);
    }
    value = GetResponseValue(
        "CUSTOM");
    hasValue = y(value) > 0;
    if (hasValue) {
      custom.R(
        value);
    }
    // Passes on to the base reader and returns its result.
    return base.ReadResponseHeaders();
  }
  /// <summary>
  /// Restores defaults: operation 0, empty strings through the setters, payment action Sale,
  /// optional stores cleared through v, lastPayment true and no billing agreements.
  /// </summary>
  public override void ResetState() {
    currentOperation = 0;
    SetToken(
      "");
    SetReturnUrl(
      "");
    SetCancelUrl(
      "");
    SetPaymentAction(
      0);
    SetEmail(
      "");
    SetPayerId(
      "");
    SetCustom(
      "");
    maxAmount.v();
    requireConfirmedShipping.v();
    noShipping.v();
    localeCode.v();
    pageStyle.v();
    this.headerImage.v();
    headerBorderColor.v();
    headerBackColor.v();
    payflowColor.v();
    this.transactionId.v();
    authorizationId.v();
    lastPayment = true;
    billingAgreements = new string[0];
    // Hands the service endpoint to iH before the base reset runs.
    iH(
      "https://api-3t.paypal.com/nvp");
    base.ResetState();
    ((ApiCallBase)this).SetVersion(
      "54.0");
  }
  /// <summary>
  /// TOKEN always goes first, and the rest depends on currentOperation; operations 0 and 2 add
  /// nothing more. Optional values go out only when h() of their store is positive.
  /// </summary>
  protected internal override int ApplyRequestParameters() {
    q(
      "TOKEN",
      token.R());
    bool matches; if ((matches=(currentOperation
      ==
      3))) {
      if (matches=(maxAmount.h()
        >
        0)) {
        q(
          "MAXAMT",
          maxAmount.R());
      }
      // Return and cancel URLs are sent unconditionally because StartExpressCheckout has already
      // required them.
      q(
        "RETURNURL",
        returnUrl.R());
      q(
        "CANCELURL",
        cancelUrl.R());
      if (matches=(requireConfirmedShipping.h()
        >
        0)) {
        q(
          "REQCONFIRMSHIPPING",
          requireConfirmedShipping.R());
      }
      if (matches=(noShipping.h()
        >
        0)) {
        q(
          "NOSHIPPING",
          noShipping.R());
      }
      if (matches=(localeCode.h()
        >
        0)) {
        q(
          "LOCALECODE",
          localeCode.R());
      }
      if (matches=(pageStyle.h()
        >
        0)) {
        q(
          "PAGESTYLE",
          pageStyle.R());
      }
      if (matches=(this.headerImage.h()
        >
        0)) {
        q(
          "HDRIMG",
          this.headerImage.R());
      }
      if (matches=(headerBorderColor.h()
        >
        0)) {
        q(
          "HDRBORDERCOLOR",
          headerBorderColor.R());
      }
      if (matches=(headerBackColor.h()
        >
        0)) {
        q(
          "HDRBACKCOLOR",
          headerBackColor.R());
      }
      if (matches=(payflowColor.h()
        >
        0)) {
        q(
          "PAYFLOWCOLOR",
          payflowColor.R());
      }
      q(
        "PAYMENTACTION",
        this.GetPaymentActionName());
      if (matches=(this.email.h()
        >
        0)) {
        q(
          "EMAIL",
          this.email.R());
      }
      if (matches=(custom.h()
        >
        0)) {
        q(
          "CUSTOM",
          custom.R());
      }
      // Each agreement with a description for which y is positive sends the billing type
      // RecurringPayments and its description. Their keys are built from the prefixes and the
      // array index through M and o. For example, an entry at index 1 is keyed with 1 even when
      // index 0 was skipped.
      for (int index = 0; index
        <
        GetBillingAgreementCount(); index++) {
        FieldStore billingTypeKey =
          new FieldStore();
        billingTypeKey.M(
          "L_BILLINGTYPE");
        billingTypeKey.o(
          index);
        FieldStore descriptionKey =
          new FieldStore();
        descriptionKey.M(
          "L_BILLINGAGREEMENTDESCRIPTION");
        descriptionKey.o(
          index);
        string description =
          GetBillingAgreement(
            index);
        if (matches=(y(
          description)
          >
          0)) {
          q(
            billingTypeKey.R(),
            "RecurringPayments");
          q(
            descriptionKey.R(),
            description);
        }
      }
    }
    else {
      // Operation 1 sends the payment action name, and also the payer id when one is stored.
      if (matches=(currentOperation
        ==
        1)) {
        q(
          "PAYMENTACTION",
          this.GetPaymentActionName());
        if (matches=(payerId.h()
          >
          0)) {
          q(
            "PAYERID",
            payerId.R());
        }
      }
      else if(!(currentOperation
        ==
        2)) {
        // Operation 4 sends TRANSACTIONID; operation 5 sends AUTHORIZATIONID when stored, and
        // always sends COMPLETETYPE.
        if (matches=(currentOperation
          ==
          4)) {
          if (matches=(this.transactionId.h()
            >
            0)) {
            q(
              "TRANSACTIONID",
              this.transactionId.R());
          }
        }
        else if (matches=(currentOperation
          ==
          5)) {
          if (matches=(authorizationId.h()
            >
            0)) {
            q(
              "AUTHORIZATIONID",
              authorizationId.R());
          }
          q(
            "COMPLETETYPE",
            lastPayment ?
            "Complete" :
            "NotComplete");
        }
      }
    }
    return base.ApplyRequestParameters();
  }
  /// <summary>
  /// Maps 0 to Sale, 1 to Authorization and 2 to Order; any other value gives an empty name.
  /// </summary>
  private string GetPaymentActionName() {
    string name;
    switch (
      paymentAction) {
      case 0:
      {
        name = "Sale";
        break;
      }
      case 1:
      {
        name = "Authorization";
        break;
      }
      case 2:
      {
        name = "Order";
        break;
      }
      default: {
        name = "";
        break; }
    }
    return name;
  }
  /// <summary>
  /// Needs a positive y of the amount plus return and cancel URLs, and throws ApiException 2203
  /// before currentOperation changes if one is missing.
  /// </summary>
  public void StartExpressCheckout() {
    if (y(GetAmount())
      ==
      0) throw new ApiException(
        2203,
        "An OrderTotal is required for this transaction.");
    if (returnUrl.b(
      "")) throw new ApiException(
        2203,
        "A ReturnURL is required for this transaction.");
    if (cancelUrl.b(
      "")) throw new ApiException(
        2203,
        "A CancelURL is required for this transaction.");
    // Set before ExecuteMethod so that parameter building during the call takes the operation 3
    // branch.
    currentOperation = 3;
    ((ApiCallBase)this).ExecuteMethod(
      "SetExpressCheckout");
  }
  /// <summary>
  /// Needs token to be set; a start call's reply lands in responseToken, not in token.
  /// </summary>
  public void GetCheckoutDetails() {
    if (token.b(
      "")) throw new ApiException(
        2203,
        "A Token is required for this transaction.");
    currentOperation = 2;
    ((ApiCallBase)this).ExecuteMethod(
      "GetExpressCheckoutDetails");
  }
  /// <summary>
  /// Checks token, payer id and amount in that order, so the first missing one names the error.
  /// </summary>
  public void CompletePayment() {
    if (!(!(token.b(
      ""))))
      throw new ApiException(
        2203,
        "A Token is required for this transaction.");
    if (!(!(payerId.b(
      ""))))
      throw new ApiException(
        2203,
        "A PayerId is required for this transaction.");
    if (y(GetAmount())
      ==
      0) throw new ApiException(
        2203,
        "An OrderTotal is required for this transaction.");
    currentOperation = 1;
    // Only after validation passes, and only when PayerAddressFlag is set, are the ship-to fields
    // overwritten with payer details stored from earlier replies.
    if (PayerAddressFlag) {
      ShipToCity.R(
        payerDetails.GetSlot04());
      ShipToCountryCode.R(
        payerDetails.GetSlot05());
      base.ShipToName.R(
        payerDetails.GetSlot01());
      ShipToState.R(
        payerDetails.GetSlot13());
      ShipToStreet.R(
        payerDetails.GetSlot15());
      base.ShipToStreet2.R(
        payerDetails.GetSlot16());
      ShipToZip.R(
        payerDetails.GetSlot18());
    }
    ((ApiCallBase)this).ExecuteMethod(
      "DoExpressCheckoutPayment");
  }
  /// <summary>
  /// Needs a transaction id, which is set through ResolveField with TransactionId. It forces
  /// payment action 2 (Order), and that value persists for later calls.
  /// </summary>
  public void AuthorizeOrder() {
    if (!(this.transactionId.h()
      >
      0)) throw new ApiException(
        2203,
        "A TransactionId is required for this transaction.");
    currentOperation = 4;
    SetPaymentAction(
      2);
    ((ApiCallBase)this).ExecuteMethod(
      "DoAuthorization");
  }
  /// <summary>
  /// Works like AuthorizeOrder but needs an authorization id, and its request also carries
  /// COMPLETETYPE.
  /// </summary>
  public void CaptureOrder() {
    if (!(authorizationId.h()
      >
      0)) throw new ApiException(
        2203,
        "An AuthorizationId is required for this transaction.");
    currentOperation = 5;
    SetPaymentAction(
      2);
    ((ApiCallBase)this).ExecuteMethod(
      "DoCapture");
  }
  /// <summary>
  /// When field.M() is true the named entry yields a value; otherwise the entry stores a value and
  /// the method returns the empty string. Names not listed go to the base class.
  /// </summary>
  protected internal override string ResolveField(
    RequestContext field) {
    if ((field.r(
      "Custom"))) {
      // Reading Custom goes through GetTaxAmount, which returns the custom store.
      if ((field.M())) {
        return GetTaxAmount();
      }
      SetCustom(
        field.P());
    }
    else if ((field.r(
      "LocaleCode"))) {
      if ((field.M())) {
        return localeCode.R();
      }
      localeCode.R(
        field.P());
    }
    else if ((field.r(
      "PaymentProtectionEligibility"))) {
      if ((field.M())) {
        return protectionEligibility.R();
      }
      protectionEligibility.R(
        field.P());
    }
    else if ((field.r(
      "TransactionId"))) {
      if ((field.M())) {
        // Reads the id from the last reply's names and values, not from the stored transactionId;
        // when the name is absent it falls through and returns the empty string.
        int transactionIndex = ((ApiCallBase)this).ResponseNames.P(
            "TRANSACTIONID");
        if (transactionIndex>=0) return ResponseValues.M(
            transactionIndex);
      }
      else {
        transactionId.R(
          field.L());
      }
    }
    else if ((field.r(
      "AuthorizationId"))) {
      if ((field.M())) {
        // When currentOperation is 4 the lookup uses TRANSACTIONID, otherwise AUTHORIZATIONID.
        int authorizationIndex = ((ApiCallBase)this).ResponseNames.P(
            currentOperation
            ==
            4 ?
            "TRANSACTIONID" :
            "AUTHORIZATIONID");
        if (authorizationIndex >=0) return ResponseValues.M(
            authorizationIndex);
      }
      else {
        authorizationId.R(
          field.L());
      }
    }
    else if ((field.r(
      "LastPayment"))) {
      if ((field.M())) {
        // Concatenating a bool gives the text True or False.
        return ""
          +
          lastPayment;
      }
      lastPayment = field.k();
    }
    else if ((field.r(
      "AuthorizeOrderPayment"))) {
      // Reading this entry runs AuthorizeOrder, which can throw; writing it does nothing.
      if ((field.M())) {
        AuthorizeOrder();
      }
    }
    else if ((field.r(
      "CaptureOrderPayment"))) {
      // Reading this entry runs CaptureOrder, which can throw; writing it does nothing.
      if ((field.M())) {
        CaptureOrder();
      }
    }
    else {
      return base.ResolveField(
        field);
    }
    return "";
  }
}
}
