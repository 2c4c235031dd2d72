/*
 * Builds subscription and CSP user registration requests as XML, sends them, and copies fields
 * from the reply into ClientSettings. Subscribe and Register each set the action buffer first,
 * because VerifyPostData, WebAuthenticationDetailHeader and WritePersonContact all branch on it.
 * Both then write the shared header and their own body, hand the text to DE, check a soapenv fault
 * path before the reply path, read values out of the reply and may throw ServiceException 527.
 * Contact, address, solution id and transaction id are set beforehand through the accessors or
 * ResolveValue, and Notify passes messages to the owning NotificationHost.
 */
namespace Shipping.Tracking {
internal sealed class SubscriptionClient : BaseClient {

  /// <summary>
  /// Null when the parent passed to the constructor is not a NotificationHost, in which case Notify
  /// does nothing.
  /// </summary>
  internal NotificationHost ServiceHost;
  private ContactAddress accountData = new ContactAddress();
  private AddressInfo accountAddress = new AddressInfo();
  private TextBuffer action = new TextBuffer();
  private TextBuffer cspId = new TextBuffer();
  private TextBuffer transId = new TextBuffer();
  /// <summary>
  /// Filled by Subscribe with the registered services and read back through GetServiceList; Reset
  /// is the only other method here that touches it.
  /// </summary>
  private TextBuffer fedexAccountID = new TextBuffer();

  public SubscriptionClient(object parent, object bdx): base(parent, bdx) {
    ServiceHost = parent as NotificationHost;
    try {
      // A ServiceException from Reset is swallowed so construction still completes.
      Reset();
    }
    catch (ServiceException) { 
    }
  }

  /// <summary>
  /// Returns the stored instance itself, so edits made by the caller show up in the next request.
  /// </summary>
  public ContactAddress GetContact() {
    return accountData;
  }
  
  
  public AddressInfo GetAddress() {
    return accountAddress;
  }
  
  public void SetContact(ContactAddress accountData) {
    this.accountData = accountData;
  }
  
  public void SetAddress(AddressInfo accountAddress) {
    this.accountAddress = accountAddress;
  }

  public string GetSolutionId() {
    return cspId.i();
  }
  
  public string GetTransactionId() {
    return transId.i();
  }
  
  public string GetServiceList() {
    return fedexAccountID.i();
  }
  
  public void SetSolutionId (string cspId) {
    this.cspId.Y(cspId);
  }
  
  public void SetTransactionId (string transId) {
    this.transId.Y(transId);
  }
  
  
  
  // ///////////////////////////////////////////////////////////////////////////
  // PRIVATE METHODS                                       //
  // ///////////////////////////////////////////////////////////////////////////


  private string GetResponse() {
    // bdd decides whether reply paths carry the Envelope/Body prefix; GetRegistrationReplyPath
    // follows the same rule.
    return bdd ? "/Envelope/Body/SubscriptionReply/" : "/SubscriptionReply/";
  }
  
  private string GetRegistrationReplyPath() {
    return bdd ? "/Envelope/Body/RegisterWebCspUserReply/" : "/RegisterWebCspUserReply/";
  }
  
  public override void Reset() {
    base.Reset();
    cspId.O();
    transId.O();
    action.O();
    fedexAccountID.O();
  }

  
  public void Subscribe(){
    XmlWriter buffer = new XmlWriter();

    // Must come before VerifyPostData and the header, which branch on action.
    action.Y("SUBSCRIBE");

    VerifyPostData();

    R(buffer, "SubscriptionRequest", "http://fedex.com/ws/registration/v2");

    WebAuthenticationDetailHeader(buffer);

    // With a solution id the request names it and declares a certified provider; otherwise it
    // declares the traditional API type.
    bool cspSolution = cspId.e() > 0;
    if (cspSolution) { 
      buffer.v("CspSolutionId", GetSolutionId());

      buffer.v("CspType", "CERTIFIED_SOLUTION_PROVIDER");
    } else {
      buffer.v("CspType", "TRADITIONAL_API");
    } 

    buffer.i("Subscriber");

    buffer.v("AccountNumber", ClientSettings.S());

    WritePersonContact(buffer, accountData, "Contact");

    q(buffer, accountAddress, "Address");

    buffer.t("Subscriber");
    
    // The same accountAddress object is written a second time, here as the shipping address
    // outside Subscriber.
    q(buffer, accountAddress, "AccountShippingAddress");

    i(buffer, "SubscriptionRequest");
    
    DE(buffer.i());

    // The fault path is checked first, so DP handles the reply path only when no fault was
    // detected.
    if (FaultDetector.Yg("/soapenv:Fault/")) {
      DY("/soapenv:Fault/");
    } else if (FaultDetector.Yg(GetResponse())) {
      DP(GetResponse());
    }
    
    ClientSettings.Q(n(GetResponse(), "MeterNumber"));

    int regServices = p(GetResponse(), "RegisteredServices");

    // Each registered service is added, followed by ", " except after the last, so three services
    // give "A, B, C" and one gives just "A".
    for (int index = 0; index < regServices; index++) {
      fedexAccountID.c(w(GetResponse(), q(GetResponse(), "RegisteredServices", index + 1)));

      if (regServices > 1 && index < regServices - 1) { 
        fedexAccountID.c(", ");
      }
    }

    // Throws 527 with base.C's text when Y of ClientSettings.t() is zero after the meter number
    // was stored and base.C.e() is positive.
    if (Y(ClientSettings.t()) == 0 && base.C.e() > 0) {
      throw new ServiceException(527, base.C.i());
    }
  } 
  

  public void Register(){
    XmlWriter buffer = new XmlWriter();

    action.Y("REGISTER");

    VerifyPostData();

    R(buffer, "RegisterWebCspUserRequest", "http://fedex.com/ws/registration/v2");

    WebAuthenticationDetailHeader(buffer);

    // The billing address comes before the user block, which writes the same address object again.
    q(buffer, accountAddress, "BillingAddress");

    buffer.i("UserContactAndAddress");

    WritePersonContact(buffer, accountData, "Contact");

    q(buffer, accountAddress, "Address");

    buffer.t("UserContactAndAddress");

    i(buffer, "RegisterWebCspUserRequest");

    DE(buffer.i());

    if (FaultDetector.Yg("/soapenv:Fault/")) {
      DY("/soapenv:Fault/");
    } else if (FaultDetector.Yg(GetRegistrationReplyPath())) {
      DP(GetRegistrationReplyPath());
    }
    
    // The key and password from the reply are stored through ClientSettings v and d and are then
    // checked by the 527 test below.
    ClientSettings.v(n(GetRegistrationReplyPath(), "Credential/Key"));
    ClientSettings.d(n(GetRegistrationReplyPath(), "Credential/Password"));

    if (Y(ClientSettings.Q()) == 0 && base.C.e() > 0) {
      throw new ServiceException(527, base.C.i());
    }
  } 
  

  private void WebAuthenticationDetailHeader(XmlWriter buffer) {
    buffer.c("<WebAuthenticationDetail>\r\n");

    // The CSP credential block is used when a solution id is set, when Y of ClientSettings.Q() is
    // positive, or when the REGISTER test on action is zero; otherwise the i/H pair goes out as a
    // UserCredential.
    bool useCspCredentials = cspId.e() > 0 || Y(ClientSettings.Q()) > 0 || p(action.i(), "REGISTER") == 0;

    if (useCspCredentials) {
      buffer.c("<CspCredential>\r\n");

      buffer.v("Key", ClientSettings.i());
      buffer.v("Password", ClientSettings.H());

      buffer.c("</CspCredential>\r\n");

      // Inside the CSP branch, a UserCredential from ClientSettings Q and J is added only when the
      // REGISTER test is non-zero.
      if (p(action.i(), "REGISTER") != 0) {
        buffer.c("<UserCredential>\r\n");
        buffer.v("Key", ClientSettings.Q());
        buffer.v("Password", ClientSettings.J());
        buffer.c("</UserCredential>\r\n");
      }
    } else {
      buffer.c("<UserCredential>\r\n");

      buffer.v("Key", ClientSettings.i());
      buffer.v("Password", ClientSettings.H());

      buffer.c("</UserCredential>\r\n");
    }

    buffer.c("</WebAuthenticationDetail>\r\n<ClientDetail>\r\n");

    buffer.v("AccountNumber", ClientSettings.S());

    // Under the SUBSCRIBE test the meter number is sent empty, since Subscribe stores it from the
    // reply.
    bool isSubscribe = p(action.i(), "SUBSCRIBE") == 0;
    if (isSubscribe) {
      buffer.c("<MeterNumber/>\r\n");
    } else {
      buffer.v("MeterNumber", ClientSettings.t());
    }
    
    buffer.v("ClientProductId", ClientSettings.b());
    buffer.v("ClientProductVersion", ClientSettings.w());
    buffer.c("<Localization>\r\n");
    buffer.v("LanguageCode", "en");
    buffer.v("LocaleCode", "us");
    buffer.c("</Localization>\r\n");
    buffer.c("</ClientDetail>\r\n");

    buffer.c("<TransactionDetail>\r\n");

    // A caller-supplied id wins; otherwise fixed text is chosen by action, and if neither test
    // matches the element stays empty.
    bool txnIdSet = transId.e() > 0;
    if (txnIdSet) {
      buffer.v("CustomerTransactionId", GetTransactionId());
    } else {
      bool isSubReq = p(action.i(), "SUBSCRIBE") == 0;
      if (isSubReq) {
        buffer.v("CustomerTransactionId", "Subscription request");
      }

      bool isRegUserReq = p(action.i(), "REGISTER") == 0;
      if (isRegUserReq) {
        buffer.v("CustomerTransactionId", "CSP User Registration request");
      }
    }
    
    buffer.c("</TransactionDetail>\r\n<Version>\r\n<ServiceId>fcas</ServiceId>\r\n<Major>2</Major>\r\n");

    buffer.c("<Intermediate>1</Intermediate>\r\n<Minor>0</Minor>\r\n</Version>\r\n");
  } 
  

  private void VerifyPostData(){
    // A missing meter number stops the request with code 528, while a missing CSP user key only
    // logs and notifies, letting the request continue.
    bool subscribeMeterReq = p(action.i(), "SUBSCRIBE") != 0 && Y(ClientSettings.t()) == 0;
    if (subscribeMeterReq) {
      throw new ServiceException(528, "Meter number is required.");
    }

    bool registerUserReq = p(action.i(), "REGISTER") != 0 && Y(ClientSettings.Q()) == 0;
    if (registerUserReq) {
      Logger.c("CSP User Key and Password are required to be provided. \r\n");
      Notify(Logger.i());
    }
  } 
  
  

  protected internal void WritePersonContact(XmlWriter buffer, ContactAddress ptrAccountData, string tagName) {
    buffer.i(tagName);

    // The SUBSCRIBE test sends one formatted name; any other action sends first and last names
    // nested in PersonName.
    if (p(action.i(), "SUBSCRIBE") == 0) {
      buffer.v("PersonName", ptrAccountData.FormatFullName());
    } else {
      buffer.i("PersonName");
      buffer.v("FirstName", ptrAccountData.firstName2());
      buffer.v("LastName", ptrAccountData.lastName2());
      buffer.t("PersonName");
    }
    buffer.v("CompanyName", ptrAccountData.company());
    buffer.v("PhoneNumber", ptrAccountData.suffix());
    buffer.v("EMailAddress", ptrAccountData.email2());

    buffer.t(tagName);
  }
  
  /// <summary>
  /// For the two names handled here, a true elem.v() reads the current value; otherwise the value
  /// is stored and an empty string is returned.
  /// </summary>
  protected internal override string ResolveValue(RequestContext elem) {
    if (elem.w("CSPSolutionId")) {
      if (elem.v()) {
        return GetSolutionId();
      }
      SetSolutionId(elem.p());
    } else if (elem.w("CustomerTransactionId")) {
      if (elem.v()) {
       return GetTransactionId();
      } 
      SetTransactionId(elem.A());
    } else {
      return base.ResolveValue(elem);
    }
    return "";
  }
  
  public override void Notify(string str) {
    if (xi != null || ServiceHost == null)
      return;
    ServiceHost.FireNotification(str);
  }
  
} 
} 
