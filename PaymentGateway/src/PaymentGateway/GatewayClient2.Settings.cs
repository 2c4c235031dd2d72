/*
 * Reads or writes one named configuration setting on this gateway client. ProcessField tests the
 * setting name against a chain of Matches checks. For the matched name, a query returns the
 * current value as text; otherwise it stores the supplied string, bool or int and returns an empty
 * string. Names that match nothing are passed on to the base profile. A few names do more than
 * store a value: index settings reload data from a parsed response, BlueSnapGetToken sends an HTTP
 * POST, BlueSnapSetVSJSON parses a JSON document, and SkipJackStatusIndex requires a prior status
 * call.
 */
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using nsoftware.InPay;

namespace PaymentGateway {
/// <summary>
/// The class adds these settings on top of PaymentGatewayProfile and overrides its ProcessField.
/// Its own branches run first, so a name handled here is never seen by the base class.
/// </summary>
internal sealed class GatewayClient2 : PaymentGatewayProfile {
  /// <summary>
  /// Every branch has the same shape: an IsQuery check that returns early, then a setter, then the
  /// shared return of an empty string at the end of the method. Booleans are returned as "True" or
  /// "False", and integers are turned into decimal text by concatenating them with "". Each setting
  /// name maps to the getter and setter its branch calls. For example, CardholderPresentCode reads
  /// and writes the card number, and CardPresent reads and writes EnableDebug.
  /// </summary>
  protected internal override string ProcessField(RequestReader field) {
    // Both builders and the proxy are used only by the BlueSnapGetToken branch.
    TextBuilder urlBuilder, resultBuilder;
    IProxyHost proxy;

    if (field.Matches("CardholderPresentCode"))
    {
      // A query returns the getter's string unchanged. A set passes field.GetString() straight to
      // the setter, with no check at this level.
      if (field.IsQuery()) return GetCardNumber();
      SetCardNumber(field.GetString());
    }
    else if (field.Matches("CardPresent"))
    {
      // The value is stored in the EnableDebug property rather than through a Set method, so it is
      // read back the same way.
      if (field.IsQuery()) return EnableDebug ? "True" : "False";
      EnableDebug = field.GetBool();
    }
    else if (field.Matches("CardIssueNumber"))
    {
      if (field.IsQuery()) return GetCardExpiry();
      SetCardExpiry(field.GetString());
    }
    else if (field.Matches("CardStartMonth"))
    {
      if (field.IsQuery()) return GetCardCode();
      SetCardCode(field.GetString());
    }
    else if (field.Matches("CardStartYear"))
    {
      if (field.IsQuery()) return GetFirstName();
      SetFirstName(field.GetString());
    }
    else if (field.Matches("CardType"))
    {
      // The card type is held as an int on the cardData object, so it is read with GetInt and
      // returned as text.
      if (field.IsQuery()) return ""+cardData.GetCardType();
      cardData.SetCardType(field.GetInt());
    }
    else if (field.Matches("CheckRoutingNumber"))
    {
      if (field.IsQuery()) return IsAllowPartial() ? "True" : "False";
      SetAllowPartial(field.GetBool());
    }
    else if (field.Matches("CompanyName"))
    {
      if (field.IsQuery()) return GetLastName();
      SetLastName(field.GetString());
    }
    else if (field.Matches("ConvenienceFee"))
    {
      if (field.IsQuery()) return GetCompany();
      SetCompany(field.GetString());
    }
    else if (field.Matches("CustomerPassword"))
    {
      if (field.IsQuery()) return GetAddress1();
      SetAddress1(field.GetString());
    }
    else if (field.Matches("CustomerUsername"))
    {
      if (field.IsQuery()) return GetAddress2();
      SetAddress2(field.GetString());
    }
    else if (field.Matches("DateFormat"))
    {
      if (field.IsQuery()) return GetCity();
      SetCity(field.GetString());
    }
    else if (field.Matches("CheckNumber"))
    {
      if (field.IsQuery()) return GetState();
      SetState(field.GetString());
    }
    else if (field.Matches("ECI"))
    {
      if (field.IsQuery()) return GetZipCode();
      SetZipCode(field.GetString());
    }
    else if (field.Matches("LicenseDOB"))
    {
      if (field.IsQuery()) return GetCountry();
      SetCountry(field.GetString());
    }
    else if (field.Matches("LicenseNumber"))
    {
      if (field.IsQuery()) return GetPhone();
      SetPhone(field.GetString());
    }
    else if (field.Matches("LicenseState"))
    {
      if (field.IsQuery()) return GetEmail();
      SetEmail(field.GetString());
    }
    else if (field.Matches("MerchantCode"))
    {
      if (field.IsQuery()) return GetDescription();
      SetDescription(field.GetString());
    }
    else if (field.Matches("OtherHeaders"))
    {
      if (field.IsQuery()) return GetInvoiceNumber();
      SetInvoiceNumber(field.GetString());
    }
    else if (field.Matches("TaxId"))
    {
      if (field.IsQuery()) return GetReturnUrl();
      SetReturnUrl(field.GetString());
    }
    else if (field.Matches("TerminalCapability"))
    {
      if (field.IsQuery()) return GetOrderId();
      SetOrderId(field.GetString());
    }
    else if (field.Matches("TerminalType"))
    {
      if (field.IsQuery()) return GetReferenceNumber();
      SetReferenceNumber(field.GetString());
    }
    else if (field.Matches("ValidateCardNumber"))
    {
      // The stored flag means the opposite of the setting. If the skip flag is true, this query
      // returns "False".
      if (field.IsQuery()) return cardData.IsSkipValidation() ? "False" : "True";
      // Writing True stores skip = false, and writing False stores skip = true, which keeps the
      // query above consistent.
      if (!field.GetBool()) cardData.SetSkipValidation(true); else cardData.SetSkipValidation(false);
    }
    else if (field.Matches("AuthNetCIMRequestType"))
    {
      if (field.IsQuery()) return ""+GetAuthNetRequestType();
      SetAuthNetRequestType(field.GetInt());
    }
    else if (field.Matches("AuthNetCIMPaymentProfileId"))
    {
      if (field.IsQuery()) return ""+GetCustomerId();
      SetCustomerId(field.GetString());
    }
    else if (field.Matches("AuthNetCIMPaymentProfileCount"))
    {
      // The value can only be read. A set returns an empty string at once, does not reach the
      // shared return, and changes nothing.
      if (field.IsQuery()) return ""+GetQuantity();
      return "";
    }
    else if (field.Matches("AuthNetCIMPaymentProfileIndex"))
    {
      if (field.IsQuery()) return ""+GetSequence();
      // The index must be stored before the load on the next line, because the load uses the
      // current sequence to pick an entry.
      SetSequence(field.GetInt());
      // Reads the selected payment profile from the
      // getCustomerProfileResponse/profile/paymentProfiles path of the last parsed response. This
      // means every set of the index also changes the loaded profile fields.
      LoadPaymentProfile("/getCustomerProfileResponse/profile/paymentProfiles");
    }
    else if (field.Matches("AuthNetShipToCompany"))
    {
      if (field.IsQuery()) return ""+GetSubscriptionId();
      SetSubscriptionId(field.GetString());
    }
    else if (field.Matches("AuthNetCIMShippingAddressId"))
    {
      if (field.IsQuery()) return ""+GetReportId();
      SetReportId(field.GetString());
    }
    else if (field.Matches("AuthNetCIMShippingAddressCount"))
    {
      // The value can only be read, like the payment profile count above. Setting it has no
      // effect.
      if (field.IsQuery()) return ""+GetRank();
      return "";
    }
    else if (field.Matches("AuthNetCIMShippingAddressIndex"))
    {
      if (field.IsQuery()) return ""+GetDepth();
      // The depth is set first so that the next call loads the shipping address at that position
      // from the shipToList path.
      SetDepth(field.GetInt());
      LoadShippingAddress("/getCustomerProfileResponse/profile/shipToList");
    }
    else if (field.Matches("BeanstreamUsername"))
    {
      if (field.IsQuery()) return ""+GetBankRoutingNumber();
      SetBankRoutingNumber(field.GetString());
    }
    else if (field.Matches("BlueSnapCardCount"))
    {
      if (field.IsQuery()) return ""+GetCreditCardIndex();
      // Read-only. The same GetCreditCardIndex value is used later as the card count when
      // BlueSnapSetVSJSON picks its starting index.
      return "";
    }
    else if (field.Matches("BlueSnapCardIndex"))
    {
      if (field.IsQuery()) return ""+GetBlueSnapCardIndex();
      SetBlueSnapCardIndex(field.GetInt());
    }
    else if (field.Matches("BlueSnapEnterpriseUdfs"))
    {
      if (field.IsQuery()) return GetAccountNumber();
      SetAccountNumber(field.GetString());
    }
    else if (field.Matches("BlueSnapGetToken"))
    {
      // Only a query does the work here. Setting this name returns an empty string and sends no
      // request.
      if(field.IsQuery())
      {
        urlBuilder = new TextBuilder(); resultBuilder = new TextBuilder();
        // The host depends on test mode: sandbox.bluesnap.com when GetTestMode() is true,
        // ws.bluesnap.com otherwise. The path is the same for both.
        urlBuilder.Append("https://" + (GetTestMode() ? "sandbox" : "ws") + ".bluesnap.com/services/2/payment-fields-tokens/");
        // The proxy host is created fresh for each query, so no connection or response from an
        // earlier token request is reused.
        proxy = new IProxyHost(null, this);
        proxy.SetFirewall(GetFirewall());
        // The firewall and proxy settings are applied before Post, so the request goes through
        // whatever network route the client is set up to use.
        proxy.SetProxy(base.GetAddressInfo());
        proxy.Post(urlBuilder.GetText());
        // The token is taken from the Location header of the POST response, not from the response
        // body.
        resultBuilder.Append(HeaderReader.GetHeader(proxy.GetResponseHeaders(), "Location"));
        // The request URL is removed from the header value, so only the part after it is left. For
        // example, a Location of the request URL followed by "abc" gives "abc".
        resultBuilder.Replace(urlBuilder.GetText(), "");
        return resultBuilder.GetText();
      }
      else return "";
    }
    else if (field.Matches("BlueSnapRequestType"))
    {
      if (field.IsQuery()) return ""+GetBlueSnapRequestType();
      SetBlueSnapRequestType(field.GetInt());
    }
    else if (field.Matches("BlueSnapSetVSJSON"))
    {
      // Only a set does work. A query falls through to the return of an empty string below, so the
      // JSON cannot be read back through this name.
      if (!field.IsQuery()) {
        // The reader is reset and set to build a DOM with validation before Parse. This clears
        // state from any earlier document and keeps the parsed tree available for LoadFromRequest.
        jsonReader.Reset(); jsonReader.SetBuildDom(true); jsonReader.SetValidate(true);
        jsonReader.Parse(field.GetString());

        // The card index starts at the first card when there is one, and is -1 when there are
        // none. For example, a count of 2 gives 0, and a count of 0 gives -1.
        blueSnapCardIndex = (GetCreditCardIndex() > 0) ? 0 : -1;

        // The load must come after the Parse call and after the index is set, because it reads the
        // parsed JSON at the current card index.
        LoadFromRequest();
      }
      return "";
    }
    else if (field.Matches("BlueSnapVaultedShopperId"))
    {
      if (field.IsQuery()) return GetAuthCode();
      SetAuthCode(field.GetString());
    }

    else if (field.Matches("CyberSourceXMLEscape"))
      if (field.IsQuery()) return IsEnableLogging() ? "True" : "False";
      else SetEnableLogging(field.GetBool());

    else if (field.Matches("EwayCustomerID"))
    {
      if (field.IsQuery()) return ""+GetTransactionId();
      SetTransactionId(field.GetString());
    }
    else if (field.Matches("EwayInitialDate"))
    {
      if (field.IsQuery()) return ""+GetNote();
      SetNote(field.GetString());
    }
    else if (field.Matches("EwayTransactionType"))
    {
      // Transaction-type settings such as this one hold integers and use GetInt. An input that
      // GetInt cannot read as a number is handled inside GetInt, not here.
      if (field.IsQuery()) return ""+GetEwayTransactionType();
      SetEwayTransactionType(field.GetInt());
    }

    else if (field.Matches("FirstDataPayPointAgreedToTerms"))
      if (field.IsQuery()) return IsUseSandbox() ? "True" : "False";
      else SetUseSandbox(field.GetBool());
    else if (field.Matches("FirstDataPayPointTransactionType"))
    {
      if (field.IsQuery()) return ""+GetFirstDataPayPointTransactionType();
      SetFirstDataPayPointTransactionType(field.GetInt());
    }

    else if (field.Matches("GoToBillingTransactionType"))
    {
      if (field.IsQuery()) return ""+GetGoToBillingTransactionType();
      SetGoToBillingTransactionType(field.GetInt());
    }

    else if (field.Matches("LitleCardholderID"))
    {
      if (field.IsQuery()) return GetToken();
      SetToken(field.GetString());
    }
    else if (field.Matches("LitleSubscriptionAggregate"))
    {
      if (field.IsQuery()) return GetSignature();
      SetSignature(field.GetString());
    }
    else if (field.Matches("LitleTransactionType"))
    {
      if (field.IsQuery()) return ""+GetLitleTransactionType();
      SetLitleTransactionType(field.GetInt());
    }
    else if (field.Matches("LitleTrialFrequency"))
    {
      if (field.IsQuery()) return GetCurrency();
      SetCurrency(field.GetString());
    }

    else if (field.Matches("MerchantPartnersLast4Digits"))
    {
      if (field.IsQuery()) return GetLanguage();
      SetLanguage(field.GetString());
    }
    else if (field.Matches("MerchantPartnersReaderType"))
    {
      if (field.IsQuery()) return ""+GetMerchantPartnersReaderType();
      SetMerchantPartnersReaderType(field.GetInt());
    }
    else if (field.Matches("MyVirtualMerchantUserId"))
    {
      if (field.IsQuery()) return GetOrigin();
      SetOrigin(field.GetString());
    }
    else if (field.Matches("NetBillingVersion"))
    {
      if (field.IsQuery()) return GetMode();
      SetMode(field.GetString());
    }

    else if (field.Matches("OrbitalConnectionPassword"))
    {
      if (field.IsQuery()) return GetReason();
      SetReason(field.GetString());
    }
    else if (field.Matches("OrbitalConnectionUsername"))
    {
      if (field.IsQuery()) return GetVendor();
      SetVendor(field.GetString());
    }
    else if (field.Matches("OrbitalCustomerProfileFromOrderInd"))
    {
      if (field.IsQuery()) return GetStatus();
      SetStatus(field.GetString());
    }
    else if (field.Matches("OrbitalCustomerProfileOrderOverrideInd"))
    {
      if (field.IsQuery()) return GetMessage();
      SetMessage(field.GetString());
    }

    else if (field.Matches("PaymentWorkSuiteClientCode"))
    {
      if (field.IsQuery()) return GetHost();
      SetHost(field.GetString());
    }
    else if (field.Matches("PaymentWorkSuiteLocationCode"))
    {
      if (field.IsQuery()) return GetPort();
      SetPort(field.GetString());
    }
    else if (field.Matches("PaymentWorkSuiteMerchantCode"))
    {
      if (field.IsQuery()) return GetPath();
      SetPath(field.GetString());
    }
    else if (field.Matches("PaymentWorkSuiteTransactionType"))
    {
      if (field.IsQuery()) return ""+GetPaymentWorkSuiteTransactionType();
      SetPaymentWorkSuiteTransactionType(field.GetInt());
    }

    else if (field.Matches("PayTraceIntegratorID"))
    {
      if (field.IsQuery()) return GetKey();
      SetKey(field.GetString());
    }
    else if (field.Matches("PayTraceTransactionType"))
    {
      if (field.IsQuery()) return ""+GetPayTraceTransactionType();
      SetPayTraceTransactionType(field.GetInt());
    }

    else if (field.Matches("PhoeniXGateCustomerStatus") || field.Matches("RepayCustomerStatus"))
    {
      if (field.IsQuery()) return ""+GetPhoeniXGateCustomerStatus();
      SetPhoeniXGateCustomerStatus(field.GetInt());
    }
    else if (field.Matches("PhoeniXGatePaymentType") || field.Matches("RepayPaymentType"))
    {
      if (field.IsQuery()) return ""+GetPhoeniXGatePaymentType();
      SetPhoeniXGatePaymentType(field.GetInt());
    }
    else if (field.Matches("PhoeniXGateTokenMode") || field.Matches("RepayTokenMode"))
    {
      if (field.IsQuery()) return ""+GetPhoeniXGateTokenMode();
      SetPhoeniXGateTokenMode(field.GetInt());
    }
    else if (field.Matches("PhoeniXGateToken") || field.Matches("RepayToken"))
    {
      // A query on either token name returns the merchant value, and a set on either name
      // overwrites it.
      if (field.IsQuery()) return GetMerchant();
      SetMerchant(field.GetString());
    }
    else if (field.Matches("PayWiserRequestType"))
    {
      if (field.IsQuery()) return ""+GetPayWiserRequestType();
      SetPayWiserRequestType(field.GetInt());
    }
    else if (field.Matches("PayWiserPlanPattern"))
    {
      if (field.IsQuery()) return GetSecret();
      SetSecret(field.GetString());
    }
    else if (field.Matches("PayWiserRetryPattern"))
    {
      if (field.IsQuery()) return GetRealm();
      SetRealm(field.GetString());
    }
    else if (field.Matches("PayWiserPaymentHour"))
    {
      if (field.IsQuery()) return GetScope();
      SetScope(field.GetString());
    }
    else if (field.Matches("PayWiserRecurringPlanId"))
    {
      if (field.IsQuery()) return GetDomain();
      SetDomain(field.GetString());
    }
    else if (field.Matches("PayWiserCardToken"))
    {
      if (field.IsQuery()) return GetNonce();
      SetNonce(field.GetString());
    }
    else if (field.Matches("PayWiserTokenReferenceId"))
    {
      if (field.IsQuery()) return GetSalt();
      SetSalt(field.GetString());
    }

    else if (field.Matches("PhoeniXGateCardInfoKey") || field.Matches("RepayCardInfoKey"))
    {
      if (field.IsQuery()) return GetCardholder();
      SetCardholder(field.GetString());
    }
    else if (field.Matches("PhoeniXGateRequestType") || field.Matches("RepayRequestType"))
    {
      if (field.IsQuery()) return ""+GetPhoeniXGateRequestType();
      SetPhoeniXGateRequestType(field.GetInt());
    }
    else if (field.Matches("PhoeniXGateCustomerKey") || field.Matches("RepayCustomerKey"))
    {
      if (field.IsQuery()) return GetIssuer();
      SetIssuer(field.GetString());
    }
    else if (field.Matches("PhoeniXGateCheckInfoKey") || field.Matches("RepayCheckInfoKey"))
    {
      if (field.IsQuery()) return GetNetwork();
      SetNetwork(field.GetString());
    }
    else if (field.Matches("PhoeniXGateContractId") || field.Matches("RepayContractId"))
    {
      if (field.IsQuery()) return GetBin();
      SetBin(field.GetString());
    }
    else if (field.Matches("PhoeniXGateContractKey") || field.Matches("RepayContractKey"))
    {
      if (field.IsQuery()) return GetFingerprint();
      SetFingerprint(field.GetString());
    }
    else if (field.Matches("PhoeniXGateNextBillingDate") || field.Matches("RepayNextBillingDate"))
    {
      if (field.IsQuery()) return GetReference();
      SetReference(field.GetString());
    }
    else if (field.Matches("PhoeniXGateNumberOfDays") || field.Matches("RepayNumberOfDays"))
    {
      if (field.IsQuery()) return GetComment();
      SetComment(field.GetString());
    }
    else if (field.Matches("PlanetPaymentFrequencyDate"))
    {
      if (field.IsQuery()) return GetLabel();
      SetLabel(field.GetString());
    }
    else if (field.Matches("PlanetPaymentFrequencyDay"))
    {
      if (field.IsQuery()) return GetChannel();
      SetChannel(field.GetString());
    }
    else if (field.Matches("PlanetPaymentFrequencyMonth"))
    {
      if (field.IsQuery()) return GetTag();
      SetTag(field.GetString());
    }

    else if (field.Matches("QBMSTransactionType"))
    {
      if (field.IsQuery()) return ""+GetQbmsTransactionType();
      SetQbmsTransactionType(field.GetInt());
    }

    else if (field.Matches("SkipJackStatusIndex"))
    {
      // Uses of this name are refused unless the current transaction type is 3, and this check
      // applies to queries as well. The thrown GatewayException carries code 593.
      if (GetTransactionType() != 3) throw new GatewayException(593, "This config is only applicable after a GetStatus call.");
      // A query also goes through GetInt and this parse, because this branch has no IsQuery check.
      // Afterwards it returns an empty string like a set.
      ParseSkipJackStatus(field.GetInt());
    }
    else
    {
      // Any name not matched above is passed to the base profile, and whatever that call returns,
      // including a query result, is returned unchanged.
      return base.ProcessField(field);
    }
    // This is the shared result for every successful set in the chain. It is also returned by the
    // CyberSourceXMLEscape set and the SkipJackStatusIndex branch.
    return "";
  }
}  // End of class GatewayClient2
} // End of namespace PaymentGateway
