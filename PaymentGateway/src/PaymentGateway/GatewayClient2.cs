/*
 * Holds one payment request's settings as private fields and exposes them through public getters
 * and setters. Setters that take an int check its range first and throw GatewayException with code
 * 503 or 593, storing nothing, when it is out of range. String setters pass the value to the
 * backing TextBuilder's H and return its result, and getters read the same builder through G.
 * ResetState puts every field back to its default. The constructor runs ResetState once, and
 * SetBlueSnapRequestType calls ResetState2 before it changes the BlueSnap mode.
 */
using PaymentGateway;
using System;
using nsoftware.InPay;

namespace PaymentGateway {
  /// <summary>
  /// Subclass of PaymentGatewayProfile. Each piece of request data lives in its own field. There is
  /// no validation across fields: each setter checks only its own argument.
  /// </summary>
  internal sealed class GatewayClient2 : PaymentGatewayProfile {
    /// <summary>
    /// Stays null unless the constructor's first argument implements IErrorListener. While it is
    /// null, FireError drops every error.
    /// </summary>
    private IErrorListener errorListener = null;

    /// <summary>
    /// Valid range is 0 through 7, enforced by SetECheckType.
    /// </summary>
    private int ecCheckType;

    private BankAccount bankAccount = new BankAccount();

    private CardInfo cardData = new CardInfo();

    private CustomerAggregate address = new CustomerAggregate();

    private TextBuilder state = new TextBuilder();

    private TextBuilder requestBuffer = new TextBuilder();

    private TextBuilder loginId = new TextBuilder();

    private TextBuilder requestBuffer2 = new TextBuilder();

    private QueryOptions customerProfile = new QueryOptions();

    /// <summary>
    /// Holds the TestMode flag. SetTestMode writes it and GetTestMode reads it.
    /// </summary>
    private bool isRecurring;

    private ExtendedFields gatewayResponse = new ExtendedFields();

    private LineItem closer = new LineItem();

    private TextBuilder formBuffer = new TextBuilder();

    private TextBuilder apiKey = new TextBuilder();

    private PaymentCard billing = new PaymentCard();

    private TextBuilder amountBuffer = new TextBuilder();

    private TextBuilder terminalId = new TextBuilder();

    private TextBuilder bodyBuffer = new TextBuilder();

    private TextBuilder cardExpiry = new TextBuilder();

    private TextBuilder cardCode = new TextBuilder();

    private TextBuilder firstName = new TextBuilder();

    private bool EnableDebug;

    private bool AllowPartial;

    private TextBuilder customerCompany = new TextBuilder();

    private TextBuilder company = new TextBuilder();

    private TextBuilder address1 = new TextBuilder();

    private TextBuilder address2 = new TextBuilder();

    private TextBuilder city = new TextBuilder();

    private TextBuilder phone = new TextBuilder();

    private TextBuilder email = new TextBuilder();

    private TextBuilder country = new TextBuilder();

    private TextBuilder description = new TextBuilder();

    private TextBuilder invoiceNumber = new TextBuilder();

    private TextBuilder orderId = new TextBuilder();

    private TextBuilder bodyBuffer2 = new TextBuilder();

    private TextBuilder logBuffer = new TextBuilder();

    /// <summary>
    /// Valid range is 0 through 2, enforced by SetAuthNetRequestType.
    /// </summary>
    private int authNetRequestType;

    private TextBuilder customerId = new TextBuilder();

    /// <summary>
    /// Exposed as Quantity and not range-checked. ResetState sets it to 0.
    /// </summary>
    private int paymentProfileIndex;

    /// <summary>
    /// Exposed as Sequence. Unlike Quantity, ResetState sets it to 1, not 0.
    /// </summary>
    private int paymentProfileStep;

    private TextBuilder companyName = new TextBuilder();

    private TextBuilder cardBuffer = new TextBuilder();

    private int rank;

    private int depth;

    private TextBuilder bankRoutingNumber = new TextBuilder();

    /// <summary>
    /// ResetState sets it to -1. Callers only see it through GetBlueSnapCardIndex, which hides it
    /// unless the request type is 2.
    /// </summary>
    private int blueSnapCardIndex;

    private TextBuilder resultBuffer = new TextBuilder();

    /// <summary>
    /// Valid range is 0 through 3. Value 2 is the only mode in which the card index can be read or
    /// set.
    /// </summary>
    private int blueSnapRequestType;

    /// <summary>
    /// Built with a null first argument and a fresh object. GetCreditCardIndex queries it, and
    /// ResetState calls R on it.
    /// </summary>
    private IRequestSender jsonReader = new IRequestSender(null, new object());

    private TextBuilder authCode = new TextBuilder();

    private bool enableLogging;

    private TextBuilder transactionId = new TextBuilder();

    private TextBuilder note = new TextBuilder();

    private int ewayTransactionType;

    private int firstDataPayPointTransactionType;

    private bool useSandbox;

    private int goToBillingTransactionType;

    private TextBuilder customerCountry = new TextBuilder();

    private TextBuilder signature = new TextBuilder();

    private int litleTransactionType;

    private TextBuilder currency = new TextBuilder();

    private TextBuilder checkBuffer = new TextBuilder();

    private int merchantPartnersReaderType;

    private TextBuilder origin = new TextBuilder();

    private TextBuilder mode = new TextBuilder();

    private TextBuilder passwordBuffer = new TextBuilder();

    private TextBuilder fieldBuffer = new TextBuilder();

    private TextBuilder dateBuffer = new TextBuilder();

    private TextBuilder message = new TextBuilder();

    private TextBuilder host = new TextBuilder();

    private TextBuilder port = new TextBuilder();

    private TextBuilder path = new TextBuilder();

    private int paymentWorkSuiteTransactionType;

    private TextBuilder key = new TextBuilder();

    private int payTraceTransactionType;

    private TextBuilder paymentFailed = new TextBuilder();

    private TextBuilder realm = new TextBuilder();

    private TextBuilder outputBuffer = new TextBuilder();

    private TextBuilder domain = new TextBuilder();

    private TextBuilder nonce = new TextBuilder();

    private TextBuilder salt = new TextBuilder();

    private int payWiserRequestType;

    private int phoeniXGatePaymentType;

    private int phoeniXGateCustomerStatus;

    private int phoeniXGateRequestType;

    private TextBuilder merchant = new TextBuilder();

    private TextBuilder cardholder = new TextBuilder();

    private int phoeniXGateTokenMode;

    private TextBuilder issuer = new TextBuilder();

    private TextBuilder network = new TextBuilder();

    private TextBuilder bin = new TextBuilder();

    private TextBuilder fingerprint = new TextBuilder();

    private TextBuilder reference = new TextBuilder();

    private TextBuilder comment = new TextBuilder();

    private TextBuilder label = new TextBuilder();

    private TextBuilder channel = new TextBuilder();

    private TextBuilder tag = new TextBuilder();

    private int qbmsTransactionType;

    /// <summary>
    /// Starts at -1 after ResetState. SetTransactionType accepts only 0 through 3, so -1 means no
    /// setter has run since the last reset.
    /// </summary>
    private int transactionType;

    /// <summary>
    /// Public buffer that LogMessage passes every logged string to.
    /// </summary>
    public TextBuilder messages = new TextBuilder();

    /// <summary>
    /// C# runs field initializers before the base constructor, so every builder and aggregate
    /// already exists when ResetState runs below.
    /// </summary>
    public GatewayClient2(object ih, object j) : base(ih, j) {
      try {
        // A GatewayException from CG(0) is swallowed, so construction continues and the listener
        // is still attached.
        CG(0);
      } catch (GatewayException) {
      }
      // The listener is attached before ResetState runs. Any FireError raised during that reset
      // can then reach the caller.
      if (ih is IErrorListener) {
        errorListener = (IErrorListener)ih;
      }
      try {
        // Failures during the first reset are swallowed, so construction always finishes, possibly
        // with a partly reset state.
        ResetState();
      } catch (GatewayException) {
      }
    }

    /// <summary>
    /// Only the message text is used. The flag array is not read here.
    /// </summary>
    public override void LogMessage(string ai, bool[] aj) {
      messages.H(ai);
    }

    /// <summary>
    /// Forwards the code and text unchanged when a listener exists. Otherwise the error is dropped
    /// without any sign.
    /// </summary>
    public override void FireError(int t, string x) {
      if (errorListener != null) errorListener.FireError(t, x);
    }

    /// <summary>
    /// Only t and k reach P. A GatewayException thrown by P is caught here, so the caller gets no
    /// failure from this method.
    /// </summary>
    public override void SendRequest(string t, string k, string at, string g, string e, bool f) {
      try {
        P(t, k);
      } catch (GatewayException) {
      }
    }

    public int GetECheckType() {
      return ecCheckType;
    }

    public string GetLoginId() {
      return loginId.G();
    }

    public string GetTransactionKey() {
      return requestBuffer2.G();
    }

    /// <summary>
    /// Returns the formBuffer value that SetPassword writes. It does not clear anything.
    /// </summary>
    public string ResetFields() {
      return formBuffer.G();
    }

    public string GetApiKey() {
      return apiKey.G();
    }

    public bool GetTestMode() {
      return isRecurring;
    }

    public string GetMerchantId() {
      return amountBuffer.G();
    }

    public string GetTerminalId() {
      return terminalId.G();
    }

    /// <summary>
    /// Returns the live CardInfo instance, so changes made through the result show up in later
    /// reads.
    /// </summary>
    public CardData GetPayload() {
      return cardData;
    }

	/// <summary>
	/// These accessors return the stored object itself, not a copy. The caller and this class share
	/// one instance until a setter replaces it.
	/// </summary>
	public CustomerAggregate GetAddressInfo()
    {
        return address;
    }

	public BankAccount GetClientInfo()
    {
        return bankAccount;
    }

	public QueryOptions GetCustomerProfile()
    {
        return customerProfile;
    }

	public PaymentCard GetBillingInfo()
    {
        return billing;
    }

	public ExtendedFields GetItemList()
    {
        return gatewayResponse;
    }

	public LineItem GetShippingInfo()
    {
        return closer;
    }

    /// <summary>
    /// Several accessors read fields whose names don't match them: GetCardNumber reads bodyBuffer,
    /// GetReferenceNumber reads bodyBuffer2, and GetReturnUrl reads logBuffer. When changing
    /// storage, pair each getter with its setter by field, not by name.
    /// </summary>
    public string GetCardNumber() {
      return bodyBuffer.G();
    }

    public string GetCardExpiry() {
      return cardExpiry.G();
    }

    public string GetCardCode() {
      return cardCode.G();
    }

    public string GetFirstName() {
      return firstName.G();
    }

    public bool IsAllowPartial() {
      return AllowPartial;
    }

    /// <summary>
    /// Reads customerCompany, which SetLastName writes.
    /// </summary>
    public string GetLastName() {
      return customerCompany.G();
    }

    public string GetCompany() {
      return company.G();
    }

    public string GetAddress1() {
      return address1.G();
    }

    public string GetAddress2() {
      return address2.G();
    }

    public string GetCity() {
      return city.G();
    }

    public string GetState() {
      return state.G();
    }

    /// <summary>
    /// Reads requestBuffer, which SetZipCode writes. GetTransactionKey reads requestBuffer2, a
    /// different builder.
    /// </summary>
    public string GetZipCode() {
      return requestBuffer.G();
    }

    public string GetCountry() {
      return country.G();
    }

    public string GetPhone() {
      return phone.G();
    }

    public string GetEmail() {
      return email.G();
    }

    public string GetDescription() {
      return description.G();
    }

    public string GetInvoiceNumber() {
      return invoiceNumber.G();
    }

    public string GetOrderId() {
      return orderId.G();
    }

    public string GetReferenceNumber() {
      return bodyBuffer2.G();
    }

    public string GetReturnUrl() {
      return logBuffer.G();
    }

    public int GetAuthNetRequestType() {
      return authNetRequestType;
    }

    public string GetCustomerId() {
      return customerId.G();
    }

    /// <summary>
    /// GetQuantity and GetSequence return the payment-profile counters, which default to 0 and 1
    /// after a reset.
    /// </summary>
    public int GetQuantity() {
      return paymentProfileIndex;
    }

    public int GetSequence() {
      return paymentProfileStep;
    }

    public string GetSubscriptionId() {
      return companyName.G();
    }

    public string GetReportId() {
      return cardBuffer.G();
    }

    public int GetRank() {
      return rank;
    }

    public int GetDepth() {
      return depth;
    }

    public string GetBankRoutingNumber() {
      return bankRoutingNumber.G();
    }

    /// <summary>
    /// Reads from jsonReader on every call rather than from a stored field, so the answer depends
    /// on what the reader currently holds.
    /// </summary>
    public int GetCreditCardIndex() {
      // The condition reduces to e() && uu(path). If e() is false, or the creditCardInfo path is
      // not matched, the method returns 0 without touching the reader.
      if (!(!jsonReader.e() ? true : !jsonReader.uu("/json/paymentSources/creditCardInfo"))) {
        int t = jsonReader.PS();
        // The PS result is taken first, and ut("/") is called after it, before returning. Swapping
        // these two calls changes which value comes back.
        jsonReader.ut("/");
        return t;
      } else return 0;
    }

    /// <summary>
    /// Example: with the request type at 0, this returns -1 even if an index was stored earlier,
    /// and at type 2 it returns the stored index.
    /// </summary>
    public int GetBlueSnapCardIndex() {
      return blueSnapRequestType == 2 ? blueSnapCardIndex : -1;
    }

    public string GetAccountNumber() {
      return resultBuffer.G();
    }

    public int GetBlueSnapRequestType() {
      return blueSnapRequestType;
    }

    public string GetAuthCode() {
      return authCode.G();
    }

    public bool IsEnableLogging() {
      return enableLogging;
    }

    public string GetTransactionId() {
      return transactionId.G();
    }

    public string GetNote() {
      return note.G();
    }

    public int GetEwayTransactionType() {
      return ewayTransactionType;
    }

    public bool IsUseSandbox() {
      return useSandbox;
    }

    public int GetFirstDataPayPointTransactionType() {
      return firstDataPayPointTransactionType;
    }

    public int GetGoToBillingTransactionType() {
      return goToBillingTransactionType;
    }

    /// <summary>
    /// Reads customerCountry, which SetToken writes.
    /// </summary>
    public string GetToken() {
      return customerCountry.G();
    }

    public string GetSignature() {
      return signature.G();
    }

    public int GetLitleTransactionType() {
      return litleTransactionType;
    }

    public string GetCurrency() {
      return currency.G();
    }

    public string GetLanguage() {
      return checkBuffer.G();
    }

    public int GetMerchantPartnersReaderType() {
      return merchantPartnersReaderType;
    }

    public string GetOrigin() {
      return origin.G();
    }

    public string GetMode() {
      return mode.G();
    }

    public string GetReason() {
      return passwordBuffer.G();
    }

    public string GetVendor() {
      return fieldBuffer.G();
    }

    public string GetStatus() {
      return dateBuffer.G();
    }

    public string GetMessage() {
      return message.G();
    }

    public string GetHost() {
      return host.G();
    }

    public string GetPort() {
      return port.G();
    }

    public string GetPath() {
      return path.G();
    }

    public int GetPaymentWorkSuiteTransactionType() {
      return paymentWorkSuiteTransactionType;
    }

    public string GetKey() {
      return key.G();
    }

    public int GetPayTraceTransactionType() {
      return payTraceTransactionType;
    }

    /// <summary>
    /// Reads paymentFailed, which SetSecret writes. GetScope reads outputBuffer and GetReason reads
    /// passwordBuffer.
    /// </summary>
    public string GetSecret() {
      return paymentFailed.G();
    }

    public string GetRealm() {
      return realm.G();
    }

    public string GetScope() {
      return outputBuffer.G();
    }

    public string GetDomain() {
      return domain.G();
    }

    public string GetNonce() {
      return nonce.G();
    }

    public string GetSalt() {
      return salt.G();
    }

    public int GetPayWiserRequestType() {
      return payWiserRequestType;
    }

    public int GetPhoeniXGateRequestType() {
      return phoeniXGateRequestType;
    }

    public int GetPhoeniXGateCustomerStatus() {
      return phoeniXGateCustomerStatus;
    }

    public int GetPhoeniXGatePaymentType() {
      return phoeniXGatePaymentType;
    }

    public string GetMerchant() {
      return merchant.G();
    }

    public string GetCardholder() {
      return cardholder.G();
    }

    public int GetPhoeniXGateTokenMode() {
      return phoeniXGateTokenMode;
    }

    public string GetIssuer() {
      return issuer.G();
    }

    public string GetNetwork() {
      return network.G();
    }

    public string GetBin() {
      return bin.G();
    }

    public string GetFingerprint() {
      return fingerprint.G();
    }

    public string GetReference() {
      return reference.G();
    }

    public string GetComment() {
      return comment.G();
    }

    public string GetLabel() {
      return label.G();
    }

    public string GetChannel() {
      return channel.G();
    }

    public string GetTag() {
      return tag.G();
    }

    public int GetQbmsTransactionType() {
      return qbmsTransactionType;
    }

    public int GetTransactionType() {
      return transactionType;
    }

    /// <summary>
    /// Always returns 0, whatever happens inside. W is passed only to ConfigureGateway.
    /// </summary>
    public override int ApplyPaymentSource(int W) {
      int J = 0;
      ConfigureGateway(W);
      // u runs only when H, comparing DateFormats.P(4) against "NULL", returns non-zero. It
      // receives the same DateFormats.P(4) value.
      if ((H(DateFormats.P(4), "NULL")) != 0) u(DateFormats.P(4));
      return J;
    }

    /// <summary>
    /// Example: 7 is stored and 0 is returned, while 8 or -1 throws code 503 and leaves the old
    /// value in place.
    /// </summary>
    public int SetECheckType(int E) {
      // The ternary reads as E < 0 || E >= 8. The other range checks in this class use the same
      // pattern with their own bounds.
      if (E < 0 ? true : E >= 8) throw new GatewayException(503, "Invalid ECheck Payment Type (Please see help file for valid values).");
      ecCheckType = E;
      return 0;
    }

    /// <summary>
    /// String setters return whatever the builder's H returns, and they do no length or format
    /// checks here.
    /// </summary>
    public int SetLoginId(string A) {
      return loginId.H(A);
    }

    public int SetTransactionKey(string Y) {
      return requestBuffer2.H(Y);
    }

    public int SetPassword(string f) {
      return formBuffer.H(f);
    }

    public int SetApiKey(string U) {
      return apiKey.H(U);
    }

    /// <summary>
    /// Turning TestMode off always succeeds. Only turning it on is checked.
    /// </summary>
    public int SetTestMode(bool f) {
      // Enabling throws code 511 when H of RequestFields.P(62) against "NULL" returns 0, or when
      // ConfirmationFlags.P() returns 0. Either zero is enough to refuse.
      if (f && ((H(RequestFields.P(62), "NULL")) == 0 || ConfirmationFlags.P() == 0)) throw new GatewayException(511, "This gateway does not support TestMode.");
      isRecurring = f;
      return 0;
    }

    public int SetMerchantId(string b) {
      return amountBuffer.H(b);
    }

    public int SetTerminalId(string a) {
      return terminalId.H(a);
    }

    /// <summary>
    /// Stores a new CardInfo built from X instead of X itself. Later reads through GetPayload
    /// return that new object, not the caller's argument.
    /// </summary>
    public void SetPayload(CardData X) {
         cardData = new CardInfo(X);
    }

    /// <summary>
    /// These setters store the caller's object as given, with no null check. A null passed here
    /// makes ResetState's Reset call on that field fail.
    /// </summary>
    public void SetAddressInfo(CustomerAggregate Z) {
      address = Z;
    }

    public void SetClientInfo(BankAccount X) {
      bankAccount = X;
    }

    public void SetCustomerProfile(QueryOptions x) {
      customerProfile = x;
    }

    public void SetShippingInfo(LineItem Z) {
      closer = Z;
    }

    public int SetCardNumber(string I) {
      return bodyBuffer.H(I);
    }

    public int SetCardExpiry(string q) {
      return cardExpiry.H(q);
    }

    public int SetCardCode(string M) {
      return cardCode.H(M);
    }

    public int SetFirstName(string k) {
      return firstName.H(k);
    }

    /// <summary>
    /// Plain flag with no checks. ResetState sets it back to false.
    /// </summary>
    public int SetAllowPartial(bool Q) {
      AllowPartial = Q;
      return 0;
    }

    public int SetLastName(string A) {
      return customerCompany.H(A);
    }

    public int SetCompany(string c) {
      return company.H(c);
    }

    public int SetAddress1(string T) {
      return address1.H(T);
    }

    public int SetAddress2(string y) {
      return address2.H(y);
    }

    public int SetCity(string A) {
      return city.H(A);
    }

    public int SetState(string C) {
      return state.H(C);
    }

    public int SetZipCode(string s) {
      return requestBuffer.H(s);
    }

    public int SetCountry(string j) {
      return country.H(j);
    }

    public int SetPhone(string V) {
      return phone.H(V);
    }

    public int SetEmail(string C) {
      return email.H(C);
    }

    public int SetDescription(string V) {
      return description.H(V);
    }

    public int SetInvoiceNumber(string w) {
      return invoiceNumber.H(w);
    }

    public int SetOrderId(string U) {
      return orderId.H(U);
    }

    public int SetReferenceNumber(string Q) {
      return bodyBuffer2.H(Q);
    }

    public int SetReturnUrl(string G) {
      return logBuffer.H(G);
    }

    /// <summary>
    /// Accepts 0, 1 or 2. Anything else throws code 593 and keeps the previous request type.
    /// </summary>
    public int SetAuthNetRequestType(int E) {
      if (E < 0 ? true : E > 2) throw new GatewayException(593, "AuthNetCIMRequestType must be either 0, 1, or 2.");
      authNetRequestType = E;
      return 0;
    }

    public int SetCustomerId(string V) {
      return customerId.H(V);
    }

    /// <summary>
    /// No range check: negative or large values are stored as given.
    /// </summary>
    public int SetQuantity(int N) {
      paymentProfileIndex = N;
      return 0;
    }

    public int SetSequence(int N) {
      paymentProfileStep = N;
      return 0;
    }

    public int SetSubscriptionId(string s) {
      return companyName.H(s);
    }

    public int SetReportId(string F) {
      return cardBuffer.H(F);
    }

    public int SetRank(int l) {
      rank = l;
      return 0;
    }

    public int SetDepth(int q) {
      depth = q;
      return 0;
    }

    public int SetBankRoutingNumber(string H) {
      return bankRoutingNumber.H(H);
    }

    /// <summary>
    /// Only works while the request type is 2, so call SetBlueSnapRequestType(2) first.
    /// </summary>
    public int SetBlueSnapCardIndex(int X) {
      // Throws code 593 without calling SelectCard when the mode is not 2.
      if (!(blueSnapRequestType == 2)) throw new GatewayException(593, "BlueSnapRequestType must be 2 to set BlueSnapCardIndex.");
      // The return value comes from SelectCard. This method does not write blueSnapCardIndex
      // itself.
      return SelectCard(X);
    }

    public int SetAccountNumber(string f) {
      return resultBuffer.H(f);
    }

    /// <summary>
    /// Every successful call, even with the current value, runs ResetState2 before the new type is
    /// stored.
    /// </summary>
    public int SetBlueSnapRequestType(int h) {
      // Accepts 0 through 3. Invalid input throws before ResetState2 runs, so existing state is
      // kept.
      if (h < 0 ? true : h > 3) throw new GatewayException(593, "BlueSnapRequestType must be either 0, 1, 2, or 3.");
      ResetState2();
      blueSnapRequestType = h;
      return 0;
    }

    public int SetAuthCode(string k) {
      return authCode.H(k);
    }

    public int SetEnableLogging(bool t) {
      enableLogging = t;
      return 0;
    }

    public int SetTransactionId(string i) {
      return transactionId.H(i);
    }

    public int SetNote(string N) {
      return note.H(N);
    }

    public int SetEwayTransactionType(int q) {
      if (q < 0 ? true : q > 1) throw new GatewayException(593, "EwayTransactionType must be either 0 or 1.");
      ewayTransactionType = q;
      return 0;
    }

    public int SetUseSandbox(bool c) {
      useSandbox = c;
      return 0;
    }

    public int SetFirstDataPayPointTransactionType(int v) {
      if (v < 0 ? true : v > 1) throw new GatewayException(593, "FirstDataPayPointTransactionType must be either 0 or 1.");
      firstDataPayPointTransactionType = v;
      return 0;
    }

    public int SetGoToBillingTransactionType(int N) {
      if (N < 0 ? true : N > 2) throw new GatewayException(593, "GoToBillingTransactionType must be either 0, 1 or 2.");
      goToBillingTransactionType = N;
      return 0;
    }

    public int SetToken(string B) {
      return customerCountry.H(B);
    }

    public int SetSignature(string G) {
      return signature.H(G);
    }

    public int SetLitleTransactionType(int d) {
      if (d < 0 ? true : d > 1) throw new GatewayException(593, "LitleTransactionType must be either 0 or 1.");
      litleTransactionType = d;
      return 0;
    }

    public int SetCurrency(string W) {
      return currency.H(W);
    }

    public int SetLanguage(string j) {
      return checkBuffer.H(j);
    }

    /// <summary>
    /// The valid range starts at 1, not 0, which is why ResetState sets this field to 1.
    /// </summary>
    public int SetMerchantPartnersReaderType(int a) {
      if (a < 1 ? true : a > 4) throw new GatewayException(593, "MerchantPartnersReaderType must be either 1, 2, 3, or 4.");
      merchantPartnersReaderType = a;
      return 0;
    }

    public int SetOrigin(string W) {
      return origin.H(W);
    }

    public int SetMode(string k) {
      return mode.H(k);
    }

    public int SetReason(string A) {
      return passwordBuffer.H(A);
    }

    public int SetVendor(string j) {
      return fieldBuffer.H(j);
    }

    /// <summary>
    /// Also overwrites the message field, so call SetMessage after SetStatus if a specific message
    /// must survive.
    /// </summary>
    public int SetStatus(string j) {
      // When TextHelper's B returns a positive number for j, message becomes "NO". For zero or a
      // negative result it is set to the empty string.
      if (((TextHelper)this).B(j) > 0) SetMessage("NO"); else SetMessage("");
	  // The status itself is stored last. Its result, not the SetMessage result, is what this
	  // method returns.
	  return dateBuffer.H(j);
    }

    public int SetMessage(string W) {
      return message.H(W);
    }

    public int SetHost(string b) {
      return host.H(b);
    }

    public int SetPort(string k) {
      return port.H(k);
    }

    public int SetPath(string k) {
      return path.H(k);
    }

    public int SetPaymentWorkSuiteTransactionType(int q) {
      if (q < 0 ? true : q > 1) throw new GatewayException(593, "PaymentWorkSuiteTransactionType must be either 0 or 1.");
      paymentWorkSuiteTransactionType = q;
      return 0;
    }

    public int SetKey(string S) {
      return key.H(S);
    }

    public int SetPayTraceTransactionType(int W) {
      if (W < 0 ? true : W > 1) throw new GatewayException(593, "PayTraceTransactionType must be either 0 or 1.");
      payTraceTransactionType = W;
      return 0;
    }

    public int SetPhoeniXGateCustomerStatus(int x) {
      if (x < 0 ? true : x > 5) throw new GatewayException(593, "PhoeniXGateCustomerStatus must be either 0, 1, 2, or 3.");
      phoeniXGateCustomerStatus = x;
      return 0;
    }

    public int SetPhoeniXGatePaymentType(int M) {
      if (M < 0 ? true : M > 1) throw new GatewayException(593, "PhoeniXGatePaymentType must be either 0, or 1.");
      phoeniXGatePaymentType = M;
      return 0;
    }

    public int SetPhoeniXGateRequestType(int k) {
      if (k < 0 ? true : k > 5) throw new GatewayException(593, "PhoeniXGateRequestType must be either 0, 1, 2, 3, 4, or 5.");
      phoeniXGateRequestType = k;
      return 0;
    }

    public int SetPhoeniXGateTokenMode(int x) {
      if (x < 0 ? true : x > 1) throw new GatewayException(593, "PhoeniXGateTokenMode must be either 0, or 1.");
      phoeniXGateTokenMode = x;
      return 0;
    }

    public int SetMerchant(string D) {
      return merchant.H(D);
    }

    public int SetSecret(string y) {
      return paymentFailed.H(y);
    }

    public int SetRealm(string R) {
      return realm.H(R);
    }

    public int SetScope(string D) {
      return outputBuffer.H(D);
    }

    public int SetDomain(string o) {
      return domain.H(o);
    }

    public int SetNonce(string q) {
      return nonce.H(q);
    }

    public int SetSalt(string H) {
      return salt.H(H);
    }

    public int SetPayWiserRequestType(int S) {
      if (S < 0 ? true : S > 5) throw new GatewayException(593, "PayWiserRequestType must be either 0, 1, 2, 3 or 4.");
      payWiserRequestType = S;
      return 0;
    }

    public int SetCardholder(string P) {
      return cardholder.H(P);
    }

    public int SetIssuer(string v) {
      return issuer.H(v);
    }

    public int SetNetwork(string q) {
      return network.H(q);
    }

    public int SetBin(string P) {
      return bin.H(P);
    }

    public int SetFingerprint(string j) {
      return fingerprint.H(j);
    }

    public int SetReference(string O) {
      return reference.H(O);
    }

    public int SetComment(string r) {
      return comment.H(r);
    }

    public int SetLabel(string Q) {
      return label.H(Q);
    }

    public int SetChannel(string o) {
      return channel.H(o);
    }

    public int SetTag(string H) {
      return tag.H(H);
    }

    public int SetQbmsTransactionType(int u) {
      if (u < 0 ? true : u > 1) throw new GatewayException(593, "QBMSTransactionType must be either 0 or 1.");
      qbmsTransactionType = u;
      return 0;
    }

    /// <summary>
    /// Valid values are 0 through 3, and the reset value -1 can't be set back through this method.
    /// </summary>
    public int SetTransactionType(int Y) {
      // Out-of-range input throws code 503, the same code SetECheckType uses, rather than the 593
      // used by the gateway-specific setters.
      if (Y < 0 ? true : Y >= 4) throw new GatewayException(503, "Invalid Transaction Type (Please see help file for valid values).");
      transactionType = Y;
      return 0;
    }

    /// <summary>
    /// Overrides the base reset. The constructor calls it once, and it can be called again to reuse
    /// the instance for a new request.
    /// </summary>
    public override void ResetState() {
      // The base reset runs first, so the defaults below are applied on top of it.
      base.ResetState();
      cardData.w();
      address.Reset();
      closer.Reset();
      // Runs ConfigureGateway(0) and the NULL check again as part of every reset.
      ApplyPaymentSource(0);
      ecCheckType = 0;
      loginId.j();
      requestBuffer2.j();
      customerProfile.Reset();
      isRecurring = false;
      amountBuffer.j();
      formBuffer.j();
      terminalId.j();
      gatewayResponse.Reset();
      billing.Reset();
      bodyBuffer.j();
      cardExpiry.j();
      cardCode.j();
      firstName.j();
      AllowPartial = false;
      customerCompany.j();
      company.j();
      address1.j();
      address2.j();
      city.H("MM/dd/yyyy");
      state.j();
      requestBuffer.j();
      country.j();
      phone.j();
      email.j();
      description.j();
      invoiceNumber.j();
      orderId.j();
      bodyBuffer2.j();
      logBuffer.j();
      authNetRequestType = 0;
      customerId.j();
      paymentProfileIndex = 0;
      // Sequence and Depth reset to 1, not 0. Code that reads them after a reset should expect 1.
      paymentProfileStep = 1;
      companyName.j();
      cardBuffer.j();
      rank = 0;
      depth = 1;
      bankRoutingNumber.j();
      // After this line GetBlueSnapCardIndex returns -1 in every mode until SelectCard runs.
      blueSnapCardIndex = -1;
      resultBuffer.j();
      blueSnapRequestType = 0;
      jsonReader.R();
      authCode.j();
      enableLogging = false;
      transactionId.j();
      note.j();
      ewayTransactionType = 0;
      firstDataPayPointTransactionType = 0;
      useSandbox = false;
      goToBillingTransactionType = 0;
      customerCountry.j();
      signature.j();
      litleTransactionType = 0;
      currency.j();
      checkBuffer.j();
      // Reset to 1, the lowest value SetMerchantPartnersReaderType accepts.
      merchantPartnersReaderType = 1;
      origin.j();
      mode.H("1");
      passwordBuffer.j();
      fieldBuffer.j();
      // Status and message are written directly here, so SetStatus's rule for choosing the message
      // does not run during a reset.
      dateBuffer.H("A");
      message.H("NO");
      host.j();
      port.j();
      path.j();
      paymentWorkSuiteTransactionType = 0;
      key.H("YOUR_GATEWAY_KEY");
      payTraceTransactionType = 0;
      phoeniXGatePaymentType = 0;
      phoeniXGateCustomerStatus = 0;
      phoeniXGateRequestType = 0;
      merchant.j();
      cardholder.j();
      phoeniXGateTokenMode = 0;
      paymentFailed.j();
      realm.j();
      outputBuffer.j();
      domain.j();
      nonce.j();
      salt.j();
      payWiserRequestType = 0;
      issuer.j();
      network.j();
      bin.j();
      fingerprint.j();
      reference.j();
      comment.j();
      label.j();
      channel.j();
      tag.j();
      qbmsTransactionType = 0;
      // -1 is outside the range SetTransactionType accepts, so a reset instance can be told apart
      // from one whose type has been chosen.
      transactionType = -1;
	  // awq is cleared last, after all the fields above have been reset.
	  awq.Clear();
    }
  }
}
