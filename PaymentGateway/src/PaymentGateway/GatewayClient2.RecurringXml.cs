/*
 * Builds and sends recurring-billing and customer-profile requests in three formats, then copies
 * selected response values back into gatewayResponse and into the getter/setter pairs that later
 * requests read. BuildRecurringRequest2 wraps name/value pairs in braces and sends them with
 * PostJsonRequest. BuildCustomerRequest2 passes name/value pairs to y against an endpoint path
 * ending in "?" and reads the reply by element path. BuildRecurringXmlRequest writes a
 * REQUEST/TRANSACTION/FIELDS document, using AddField for most fields. Each method fills
 * TextBuilder buffers, hands them to base-class calls, executes, posts, and reports invalid input
 * only through GatewayException codes 511 and 593.
 */
using System;
namespace PaymentGateway {
  internal sealed partial class GatewayClient2 : PaymentGatewayProfile {

  #region TransactionParams

    /// <summary>
    /// The endpoint name and body depend on two values. Transaction type 0 allows request types 0
    /// (plan creation), 1 (tokenize) and 2 (start payment). Any other transaction type allows 3 and
    /// 4 (termination). Every other combination throws 593 before anything is sent. Whatever the
    /// branch, the method returns 0.
    /// </summary>
    private int BuildRecurringRequest2() {
      int ret_code;
      ret_code = 0;
      TextBuilder requestURL;
      TextBuilder requestData;
      TextBuilder tranRequest;
      TextBuilder tranReceipt;
      TextBuilder cardData;

      cardData = new TextBuilder();
      requestURL = new TextBuilder();
      requestData = new TextBuilder();
      tranRequest = new TextBuilder();
      tranReceipt = new TextBuilder();

      requestURL.H(base.M());
      
      if (! requestURL.G("/")) requestURL.P("/");
        
      requestData.P("{");
      // Field 56 is written before the branch, so every request type carries it as its first
      // entry.
      d.c(requestData, GetRequestFieldName(56),GetFieldValue(56));
      if (GetTransactionType() == 0) {
        switch (GetPayWiserRequestType()) {
          case 0: // createrecurringplan
          requestURL.P("CreateRecurringPlan");
          d.c(requestData,GetRequestFieldName(58),GetFieldValue(58));
          if (B(base.c("StatementText")) > 0)
            d.c(requestData,"StatementText",base.c("StatementText"));
          if (B(base.c("StatementDescription")) > 0)
            d.c(requestData,"StatementDescription",base.c("StatementDescription"));
          // A value from GetSecret is sent as PlanPattern unchanged. Without one, the pattern is
          // composed from fields 50, 51 and 49 and the customer profile keyword.
          if (B(GetSecret()) > 0) { // if PlanPattern is set
            d.c(requestData,"PlanPattern",GetSecret());
          }
          else { // if PlanPattern is not set
            // tranRequest collects field 50, then field 51 or an empty piece, then field 49 with a
            // zero prefix. Each keyword branch below inserts this combined value right after its
            // one-letter period code.
            tranRequest.P(GetFieldValue(50));
            if (B(GetFieldValue(51)) > 0)
              tranRequest.P(GetFieldValue(51));
            else
              tranRequest.P("");
            // The zero prefix depends on what B returns for field 49: 1 gives "000", 2 gives "00",
            // 3 gives "0" and 4 gives none. Any other result, including 0, throws 593 before the
            // keyword is examined. For example, if field 49 is "12" and B returns 2, "00" and then
            // "12" are added.
            switch (B(GetFieldValue(49))) {
              case 1: // 1-3 chars
                tranRequest.P("000");
                tranRequest.P(GetFieldValue(49));
                break;
              case 2: // 2-2 chars
                tranRequest.P("00");
                tranRequest.P(GetFieldValue(49));
                break;
              case 3: // 3-1 char
                tranRequest.P("0");
                tranRequest.P(GetFieldValue(49));
                break;
              case 4: // 4-no chars
                tranRequest.P(GetFieldValue(49));
                break;
              default: throw new GatewayException(593,"Invalid length for TotalPayments property.");
            }
            // The keyword selects the period letter: D for Daily and SemiMonthly; W for Weekly,
            // BiWeekly and FourWeeks; M for Monthly, BiMonthly, Quarterly and SemiAnnually; Y for
            // Annually. Each branch then adds tranRequest, then "02" (written as "0" and "2" in M
            // and Y), then its own tail. If no name matches under H, no branch runs and
            // tranRequest is never copied into tranReceipt.
            if (( H(customerProfile.GetKeyword(), "Daily") == 0) || ( H(customerProfile.GetKeyword(), "SemiMonthly") == 0)) {
              tranReceipt.P("D");
              tranReceipt.P(tranRequest.G());
              tranReceipt.P("02");
              // The interval code for D patterns is "001" for Daily and "015" for SemiMonthly.
              if (H(customerProfile.GetKeyword(), "Daily") == 0)
                tranReceipt.P("001");
              if (H(customerProfile.GetKeyword(), "SemiMonthly") == 0)
                tranReceipt.P("015");
            }
            else if (( H(customerProfile.GetKeyword(), "Weekly") == 0) || ( H(customerProfile.GetKeyword(), "BiWeekly") == 0) || ( H(customerProfile.GetKeyword(), "FourWeeks") == 0)) {
              tranReceipt.P("W");
              tranReceipt.P(tranRequest.G());
              tranReceipt.P("02");
              tranReceipt.P("");
              // The interval code for W patterns is "001" for Weekly, "002" for BiWeekly and "004"
              // for FourWeeks.
              if (H(customerProfile.GetKeyword(), "Weekly") == 0)
                tranReceipt.P("001");
              if (H(customerProfile.GetKeyword(), "BiWeekly") == 0)
                tranReceipt.P("002");
              if (H(customerProfile.GetKeyword(), "FourWeeks") == 0)
                tranReceipt.P("004");
            }
            else if (( H(customerProfile.GetKeyword(), "Monthly") == 0) || ( H(customerProfile.GetKeyword(), "BiMonthly") == 0) || ( H(customerProfile.GetKeyword(), "Quarterly") == 0) || ( H(customerProfile.GetKeyword(), "SemiAnnually") == 0)) {
              tranReceipt.P("M");
              tranReceipt.P(tranRequest.G());
              tranReceipt.P("0"); tranReceipt.P("2");
              // cardData is reused here as scratch space. It is reset with j, loaded with field 50
              // and passed through v(6), and the result goes into the pattern before "ZZ" and
              // "000".
              cardData.j();
              cardData.H(GetFieldValue(50));
              cardData.v(6);
              tranReceipt.P(cardData.G());
              tranReceipt.P("ZZ");
              tranReceipt.P("000");
              // The interval code for M patterns is "001" for Monthly, "002" for BiMonthly, "003"
              // for Quarterly and "006" for SemiAnnually.
              if (H(customerProfile.GetKeyword(), "Monthly") == 0)
                tranReceipt.P("001");
              if (H(customerProfile.GetKeyword(), "BiMonthly") == 0)
                tranReceipt.P("002");
              if (H(customerProfile.GetKeyword(), "Quarterly") == 0)
                tranReceipt.P("003");
              if (H(customerProfile.GetKeyword(), "SemiAnnually") == 0)
                tranReceipt.P("006");
            }
            else if (H(customerProfile.GetKeyword(), "Annually") == 0) {
              tranReceipt.P("Y");
              tranReceipt.P(tranRequest.G());
              tranReceipt.P("0"); tranReceipt.P("2");
              // Annually takes two pieces from field 50, one shaped with v(6) and one with T(4,
              // 6), each after a fresh reset of cardData. The pattern ends with "ZZZ" and "000"
              // and gets no interval code, unlike the other branches.
              cardData.j();
              cardData.H(GetFieldValue(50));
              cardData.v(6);
              tranReceipt.P(cardData.G());
              cardData.j();
              cardData.H(GetFieldValue(50));
              cardData.T(4,6);
              tranReceipt.P(cardData.G());
              tranReceipt.P("ZZZ");
              tranReceipt.P("000");
            }
            // The composed pattern goes out under the same PlanPattern name as a GetSecret value,
            // so the two sources exclude each other.
            d.c(requestData,"PlanPattern",tranReceipt.G());
          }
          // IsRecurring, MaxRetryCount and PaymentHour are passed to d.Y without the B check used
          // for RetryPattern and RenewYearly. PaymentHour comes from GetScope rather than from a
          // named configuration value.
          d.Y(requestData,"IsRecurring",base.c("IsRecurring"), false, true);
          if (B(GetRealm()) > 0) {
            d.c(requestData,"RetryPattern",GetRealm());
          }
          d.Y(requestData,"MaxRetryCount",base.c("MaxRetryCount"), false, true);
          d.Y(requestData,"PaymentHour",GetScope(), false, true);
          if (B(base.c("RenewYearly")) > 0) d.Y(requestData,"RenewYearly",base.c("RenewYearly"), false, false);
          break;
          case 1: // tokenize
          // Tokenize sends field 7, field 4 and the expiration date formatted by
          // FormatExpirationDate(2).
          requestURL.P("Tokenize");
          d.c(requestData,GetRequestFieldName(7),GetFieldValue(7));
          d.c(requestData,GetRequestFieldName(4),GetFieldValue(4));
          d.c(requestData,GetRequestFieldName(2),FormatExpirationDate(2));
          // When ThreeDSecureData passes the B check, field 5 is written with d.c followed by
          // ThreeDSecureData. Otherwise field 5 alone goes through d.Y with its first flag set to
          // true.
          if (B(base.c("ThreeDSecureData")) > 0) {
            d.c(requestData,GetRequestFieldName(5),GetFieldValue(5));
            d.Y(requestData,"ThreeDSecureData",base.c("ThreeDSecureData"), false, false);
          }
          else
            d.Y(requestData,GetRequestFieldName(5),GetFieldValue(5), true, false);
          break;
          case 2: // start recurring payment
          requestURL.P("StartRecurringPayment");
          // A date format string is passed to SetCity before any field for this request type is
          // written.
          SetCity("yyyy-MM-dd");
          // The tokenize response handling below passes BankReferenceID to SetNonce. If GetNonce
          // returns that stored value, a start-payment call made after a tokenize call on the same
          // object sends it here as CardToken.
          d.c(requestData,"CardToken",GetNonce());
          if (B(base.c("MonetaAgreementID")) > 0) d.c(requestData,"MonetaAgreementID",base.c("MonetaAgreementID"));
          if (B(base.c("SepaCreditorMandateID")) > 0) d.c(requestData,"SepaCreditorMandateID",base.c("SepaCreditorMandateID"));
          d.c(requestData,"Currency",base.F());
          // cardData is reset and reused to build a nested brace-delimited object. It holds the
          // GetDomain value under field 60's name, fields 50, 51, 46 and 59, both statement texts
          // and AdjustPlanWithStartDate.
          cardData.j();
          cardData.P("{");
          d.c(cardData,GetRequestFieldName(60),GetDomain());
          d.c(cardData,GetRequestFieldName(50),GetFieldValue(50));
          d.c(cardData,GetRequestFieldName(51),GetFieldValue(51));
          // These four optional entries go into requestData, the outer body, even though they sit
          // among the nested-object lines. Retargeting them to cardData would move them inside
          // RecurringPayment.
          if (B(base.c("InstallmentTotalValue")) > 0) d.Y(requestData,"InstallmentTotalValue",base.c("InstallmentTotalValue"), false, true);
          if (B(base.c("DownPaymentValue")) > 0) d.Y(requestData,"DownPaymentValue",base.c("DownPaymentValue"), false, true);
          if (B(GetFieldValue(52)) > 0) d.Y(requestData,GetRequestFieldName(52),GetFieldValue(52), false, true);
          if (B(GetFieldValue(53)) > 0) d.Y(requestData,GetRequestFieldName(53),GetFieldValue(53),false, true);
          d.Y(cardData,GetRequestFieldName(46),GetFieldValue(46),false, true);
          d.c(cardData,GetRequestFieldName(59),GetFieldValue(59));
          d.c(cardData, "StatementText",base.c("StatementText"));
          d.c(cardData, "StatementDescription",base.c("StatementDescription"));
          d.Y(cardData, "AdjustPlanWithStartDate",base.c("AdjustPlanWithStartDate"), false, false);
          cardData.P("}");
          // The closed nested object is passed to d.Y as a single value of the outer body, with
          // both flags false.
          d.Y(requestData,"RecurringPayment",cardData.G(), false, false);
          break;
          default:
          throw new GatewayException(593,"Invalid PayWiserRequestType for this method. See help for valid values.");
        }
      }
      else {
        switch (GetPayWiserRequestType()) {
          // Both termination types send field 60, as RecurringPlanID for plans and as
          // RecurringReferenceID for payments. Payments also send TerminationReason.
          case 3: // terminate recurring plan
          requestURL.P("TerminateRecurringPlan");
          d.Y(requestData,"RecurringPlanID",GetFieldValue(60),true, false);
          break;
          case 4: // terminate recurring payment
          requestURL.P("TerminateRecurringPayment");
          d.c(requestData,"RecurringReferenceID",GetFieldValue(60));
          d.Y(requestData,"TerminationReason",base.c("TerminationReason"),true, false);
          break;
          default:
          throw new GatewayException(593,"Invalid PayWiserRequestType for this method. See help for valid values.");
        }
      }
      // The closing brace is added after the branch, so every request type shares the field-56
      // opening and this close.
      requestData.P("}");
      // The body is handed over via K() to VY, and the URL is set with L, before execution.
      // PostJsonRequest reads gatewayResponse.GetComments() only after ExecuteCapture has run, so
      // those two calls must stay in this order.
      VU("text/plain");
      VY(requestData.K());
      Ve(j()); Vc(base.u());
      L(requestURL.G());
      ExecuteCapture(); PostJsonRequest(gatewayResponse.GetComments());
      // Only tokenize reads the response. TransactionStatusCode is stored as the order id, and the
      // call counts as enabled when j reports it equal to "20000". The status code is also copied
      // to PoNumber and ReferenceCode. BankReferenceID goes to SetNonce. PGReferenceID goes to
      // SetSalt and ShippingMethod. The status description goes to CustomerCode and Industry.
      if (GetPayWiserRequestType() == 1) {
        if (JsonMode.z("/json/")) {
          // Any exception while reading these values is caught and dropped. Values set before the
          // failure stay in place, and the method still returns 0.
          try {
            JsonMode.ut("/json/");
            gatewayResponse.SetOrderId(M("TransactionStatusCode"));
            if (j(gatewayResponse.GetOrderId(), "20000") == 0) {
              gatewayResponse.SetIsEnabled(true); // status "20000" means success
            }
            gatewayResponse.SetPoNumber(M("TransactionStatusCode"));
            gatewayResponse.SetReferenceCode(M("TransactionStatusCode"));
            SetNonce(M("BankReferenceID"));
            SetSalt(M("PGReferenceID"));
            gatewayResponse.SetReferenceCode(M("TransactionStatusCode"));
            gatewayResponse.SetShippingMethod(M("PGReferenceID"));
            gatewayResponse.SetCustomerCode(M("TransactionStatusDescription"));
            gatewayResponse.SetIndustry(M("TransactionStatusDescription"));
          } catch (Exception) {}
        }
      }
      // ret_code is never changed, so this always returns 0; failures surface only as
      // GatewayException.
      return ret_code;
    }

    /// <summary>
    /// The endpoint path is chosen by GetPhoeniXGateRequestType: 0 ManageCustomer, 3
    /// ManageContract, 1 ManageCreditCardInfo, 2 ManageCheckInfo, 4
    /// ManageContractAddDaysToNextBillDt, 5 StoreCard. For any other value, no path or
    /// type-specific field is added before the request is sent. The reply is parsed by element
    /// path, and returned keys are stored for later requests.
    /// </summary>
    private int BuildCustomerRequest2() {
      int ret_code;
      ret_code = 0;
      TextBuilder requestURL;
      TextBuilder requestData;
      TextBuilder tranRequest;
      GatewayResponse2 responseReader;

      requestURL = new TextBuilder();
      requestData = new TextBuilder();
      tranRequest = new TextBuilder();

      requestURL.H(base.M());
      // "vt/" is added unless L() returns 98 or the request type is 5. In the else branch, "/" is
      // added first.
      if (requestURL.G("/")) {
        if (requestURL.G("/") && ! (L() == 98 || GetPhoeniXGateRequestType() == 5))
          requestURL.P("vt/");
      }
      else { // setup URL
        requestURL.P("/");
        if (! (L() == 98 || GetPhoeniXGateRequestType() == 5))
          requestURL.P("vt/");
      }
      // MerchantLogin (field 0) and MerchantPassword (field 1) are both checked with B before any
      // field is added, and 511 is thrown if either fails.
      if (B(GetFieldValue(0)) == 0)
        throw new GatewayException(511,"This Gateway requires the MerchantLogin property to be specified.");
      if (B(GetFieldValue(1)) == 0)
        throw new GatewayException(511,"This Gateway requires the MerchantPassword property to be specified.");
      y(GetRequestFieldName(0),GetFieldValue(0));
      y(GetRequestFieldName(1),GetFieldValue(1));
      // CustomerKey comes from field 60 for transaction types 1 and 2. Otherwise it comes from
      // GetIssuer, which the response handling below updates through SetIssuer.
      if (GetTransactionType() == 2 || GetTransactionType() == 1)
        y("CustomerKey",GetFieldValue(60));
      else
        y("CustomerKey",GetIssuer());

      // Every request type except 5 must pass the description.r() check, which throws 511 naming
      // MerchantCode, and sends the Vendor value.
      if (GetPhoeniXGateRequestType() != 5) {
        if (description.r() == 0)
          throw new GatewayException(511,"This Gateway requires the MerchantCode configuration setting to be specified.");
        y("Vendor",GetDescription());

        switch (GetPhoeniXGateRequestType()) {
          // Types 0 and 3 share the customer details. DayPhone and field 34's own name both carry
          // field 34's value, and Zip carries field 31.
          case 0:
          case 3:
            y(GetRequestFieldName(54),GetFieldValue(54));
            y(GetRequestFieldName(24),GetFieldValue(24));
            y(GetRequestFieldName(23),GetFieldValue(23));
            y(GetRequestFieldName(25),GetFieldValue(25));
            y(GetRequestFieldName(26),GetFieldValue(26));
            y("Title",base.c("Title"));
            y("Department",base.c("Department"));
            y(GetRequestFieldName(27),GetFieldValue(27));
            y(GetRequestFieldName(28),GetFieldValue(28));
            y("Street3",base.c("Street3"));
            y(GetRequestFieldName(29),GetFieldValue(29));
            y(GetRequestFieldName(30),GetFieldValue(30));
            y("Province",base.c("Province"));
            y(GetRequestFieldName(32),GetFieldValue(32));
            y("DayPhone",GetFieldValue(34));
            y("NightPhone",base.c("NightPhone"));
            y(GetRequestFieldName(33),GetFieldValue(33));
            y(GetRequestFieldName(34),GetFieldValue(34));
            y(GetRequestFieldName(35),GetFieldValue(35));
            y("Zip",GetFieldValue(31));
            // Customer status 0 to 3 maps to ACTIVE, INACTIVE, PENDING and CLOSED. Any other value
            // sends no Status entry.
            switch (GetPhoeniXGateCustomerStatus()) {
              case 0: // active
                y("Status","ACTIVE");
                break;
              case 1: // inactive
                y("Status","INACTIVE");
                break;
              case 2: // pending
                y("Status","PENDING");
                break;
              case 3: // closed
                y("Status","CLOSED");
                break;
            }
            // Type 0 stops after the customer fields. Type 3 adds the contract fields under the
            // ManageContract path.
            if (GetPhoeniXGateRequestType() == 0) {
              requestURL.P("ws/recurring.asmx/ManageCustomer?");
            }
            else {
              requestURL.P("ws/recurring.asmx/ManageContract?");
              y("ContractKey",GetFingerprint());
              // Payment type 0 sends CC with the GetCardholder key, which the response handling
              // fills from CcInfoKey. Any other value sends CK with the GetNetwork key, filled
              // from CheckInfoKey.
              if (GetPhoeniXGatePaymentType() == 0) {
                y("PaymentType","CC");
                y("PaymentInfoKey",GetCardholder());
              }
              else {
                y("PaymentType","CK");
                y("PaymentInfoKey",GetNetwork());
              }
              y("ContractID",GetBin());
              y(GetRequestFieldName(57),GetFieldValue(57));
              y(GetRequestFieldName(46),GetFieldValue(46));
              y("TaxAmt",base.c("TaxAmt"));
              y("TotalAmt",base.c("TotalAmt"));
              y(GetRequestFieldName(50),GetFieldValue(50));
              y(GetRequestFieldName(51),GetFieldValue(51));
              // NextBillDt is the GetReference value passed through ConvertRequestDate.
              y("NextBillDt",ConvertRequestDate(GetReference()));
              // The keyword maps to BillingPeriod and a count under field 48's name: Weekly
              // WEEK/1, BiWeekly DAY/14, FourWeeks DAY/28, Monthly MONTH/1, Quarterly YEAR/4,
              // SemiAnnually YEAR/2, Annually YEAR/1. A match against "" is accepted only for
              // transaction type 2 and sends both values as "". Any keyword not matched by these
              // tests throws 593.
              if (H(customerProfile.GetKeyword(), "Weekly") == 0) {
                y("BillingPeriod","WEEK");
                y(GetRequestFieldName(48),"1");
              }
              else if (H(customerProfile.GetKeyword(), "BiWeekly") == 0) {
                y("BillingPeriod","DAY");
                y(GetRequestFieldName(48),"14");
              }
              else if (H(customerProfile.GetKeyword(), "FourWeeks") == 0) {
                y("BillingPeriod","DAY");
                y(GetRequestFieldName(48),"28");
              }
              else if (H(customerProfile.GetKeyword(), "Monthly") == 0) {
                y("BillingPeriod","MONTH");
                y(GetRequestFieldName(48),"1");
              }
              else if (H(customerProfile.GetKeyword(), "Quarterly") == 0) {
                y("BillingPeriod","YEAR");
                y(GetRequestFieldName(48),"4");
              }
              else if (H(customerProfile.GetKeyword(), "SemiAnnually") == 0) {
                y("BillingPeriod","YEAR");
                y(GetRequestFieldName(48),"2");
              }
              else if (H(customerProfile.GetKeyword(), "Annually") == 0) {
                y("BillingPeriod","YEAR");
                y(GetRequestFieldName(48),"1");
              }
              else if (H(customerProfile.GetKeyword(), "") == 0 && GetTransactionType() == 2) {
                y("BillingPeriod","");
                y(GetRequestFieldName(48),"");
              }
              else 
                throw new GatewayException(593,"Invalid PaymentSchedule Frequency value specified.");
              y("MaxFailures",base.c("MaxFailures"));
              y("FailureInterval",base.c("FailureInterval"));
              y("EmailCustomer",base.c("EmailCustomer"));
              y("EmailMerchant",base.c("EmailMerchant"));
              y("EmailCustomerFailure",base.c("EmailCustomerFailure"));
              y("EmailMerchantFailure",base.c("EmailMerchantFailure"));
            }
          break;
          // Card info sends CardInfoKey from GetCardholder, the card number, expiration date and
          // name, and the street and zip from fields 27 and 31 under Cc-prefixed names.
          case 1:
            requestURL.P("ws/recurring.asmx/ManageCreditCardInfo?");
            y(GetRequestFieldName(54),GetFieldValue(54));
            y("CardInfoKey",GetCardholder());
            y(GetRequestFieldName(4),GetFieldValue(4));
            y(GetRequestFieldName(2),FormatExpirationDate(2));
            y(GetRequestFieldName(7),GetFieldValue(7));
            y("CcStreet",GetFieldValue(27));
            y("CCZip",GetFieldValue(31));
            break;
          case 2:
            // Check info repeats the address fields and adds CheckInfoKey from GetNetwork,
            // CheckNum from GetState, and the MICR and bank fields.
            requestURL.P("ws/recurring.asmx/ManageCheckInfo?");
            y(GetRequestFieldName(54),GetFieldValue(54));
            y(GetRequestFieldName(27),GetFieldValue(27));
            y(GetRequestFieldName(28),GetFieldValue(28));
            y("Street3",base.c("Street3"));
            y(GetRequestFieldName(29),GetFieldValue(29));
            y(GetRequestFieldName(30),GetFieldValue(30));
            y("Province",base.c("Province"));
            y(GetRequestFieldName(31),GetFieldValue(31));
            y(GetRequestFieldName(32),GetFieldValue(32));
            y("DayPhone",GetFieldValue(34));
            y(GetRequestFieldName(33),GetFieldValue(33));
            y("CheckInfoKey",GetNetwork());
            y(GetRequestFieldName(15),GetFieldValue(15));
            y(GetRequestFieldName(16),GetFieldValue(16));
            y("CheckNum",GetState());
            y("MICR",base.c("MICR"));
            y(GetRequestFieldName(14),GetFieldValue(14));
            y(GetRequestFieldName(13),GetFieldValue(13));
            y("RawMICR",base.c("RawMICR"));
            y(GetRequestFieldName(22),GetFieldValue(22));
            y(GetRequestFieldName(21),GetFieldValue(21));
            y("BranchCity",base.c("BranchCity"));
            y(GetRequestFieldName(19),GetFieldValue(19));
            y(GetRequestFieldName(20),GetFieldValue(20));
            y(GetRequestFieldName(18),GetFieldValue(18));
            break;
          case 4:
            // Type 4 is rejected for transaction types 0 and 2. It sends ContractKey from
            // GetFingerprint and NumOfDays from GetComment.
            if (GetTransactionType() == 0 || GetTransactionType() == 2)
              throw new GatewayException(511,"This method is not available for this service.");
            requestURL.P("ws/recurring.asmx/ManageContractAddDaysToNextBillDt?");
            y("ContractKey",GetFingerprint());
            y("NumOfDays",GetComment());
            break;
        }
      }
      else {
        // Type 5 is rejected for transaction types 1 and 2. When L() returns 98, the URL built so
        // far is cleared with j and replaced by a fixed base address before the StoreCard path is
        // added.
        if (GetTransactionType() == 1 || GetTransactionType() == 2)
          throw new GatewayException(511,"This method is not available for this service.");
        if (L() == 98) {
          requestURL.j();
          requestURL.H("https://api.repayonline.com/");
        }
        requestURL.P("ws/cardsafe.asmx/StoreCard?");
        y("Street",GetFieldValue(27));
        y("Zip",GetFieldValue(31));
        y("CardNum",GetFieldValue(4));
        y("ExpDate",FormatExpirationDate(2));
        y("NameOnCard",GetFieldValue(7));
        // Token mode 0 sends DEFAULT, and any other value sends CARDFORMAT.
        if (GetPhoeniXGateTokenMode() == 0)
          y("TokenMode", "DEFAULT");
        else
          y("TokenMode", "CARDFORMAT");
      }
      // ExtData is added after all type-specific fields, then the URL is set with L before
      // execution.
      y("ExtData",requestData.G());
      L(requestURL.G());
      // After ExecuteVoid, the comments are copied into tranRequest and converted with
      // ByteConverter.Y(9, …), and the result is posted. The new reader is then loaded from
      // tranRequest after PostPathRequest has run.
      ExecuteVoid(); tranRequest.H(gatewayResponse.GetComments());
      tranRequest.H(ByteConverter.Y(9, tranRequest.G())); PostPathRequest(tranRequest.G());
      responseReader = new GatewayResponse2(null, new object());
      responseReader.v(true);
      responseReader.D(tranRequest.G());
      // An exception anywhere in the response handling is caught and dropped, so keys read before
      // it stay set and the method returns 0.
      try {
        // The StoreCard reply sends CardSafeToken to SetMerchant, RespMSG to CustomerCode and
        // Result to PoNumber. The equality test on "0" runs even when Result is absent, so it then
        // sees whatever PoNumber held before. When the test fails, RespMSG is also copied to
        // Industry.
        if (GetPhoeniXGateRequestType() == 5) {
          if (responseReader.CC("/Response/ExtData/CardSafeToken"))
            SetMerchant(base.F("/Response/ExtData/CardSafeToken"));
          if (responseReader.CC("/Response/RespMSG"))
            gatewayResponse.SetCustomerCode(base.F("/Response/RespMSG"));
          if (responseReader.CC("/Response/Result"))
            gatewayResponse.SetPoNumber(base.F("/Response/Result"));
          if (j(gatewayResponse.GetPoNumber(),"0") == 0)
            gatewayResponse.SetIsEnabled(true);
          else
            gatewayResponse.SetIndustry(base.F("/Response/RespMSG"));
        }
        else {
          // Each returned key is stored only when present, feeding the getters the next request
          // reads. CustomerKey goes to SetIssuer (read by GetIssuer), CcInfoKey to SetCardholder,
          // CheckInfoKey to SetNetwork and ContractKey to SetFingerprint.
          if (responseReader.CC("/RecurringResult/CustomerKey")) 
            SetIssuer(base.F("/RecurringResult/CustomerKey"));
          if (responseReader.CC("/RecurringResult/CcInfoKey")) 
            SetCardholder(base.F("/RecurringResult/CcInfoKey"));
          if (responseReader.CC("/RecurringResult/CheckInfoKey")) 
            SetNetwork(base.F("/RecurringResult/CheckInfoKey"));
          if (responseReader.CC("/RecurringResult/ContractKey")) 
            SetFingerprint(base.F("/RecurringResult/ContractKey"));
        }
      } catch (Exception) {}
      return ret_code;
    }

    /// <summary>
    /// The document opens with REQUEST, whose KEY comes from j(), and continues with TRANSACTION
    /// and FIELDS. Inside FIELDS come the header fields, then every set field, the frequency fields
    /// and the extra name/value pairs. It is sent with ExecuteCapture and PostPathRequest, and this
    /// method reads no response values.
    /// </summary>
    private int BuildRecurringXmlRequest() {
      int ret_code;
      ret_code = 0;
      TextBuilder requestData;
      TextBuilder tranRequest;
      int iT;
      HashBuilder rTrim;

      requestData = new TextBuilder();
      tranRequest = new TextBuilder();

      requestData.P("<REQUEST KEY=\"");
      requestData.P(j());
      requestData.P("\" PROTOCOL=\"1\" FMT=\"1\" ENCODING=\"0\">\r\n");
      requestData.P("<TRANSACTION>\r\n");
      requestData.P("<FIELDS>\r\n");
      // These header fields go through d.r directly, bypassing AddField and its "REMOVE" handling.
      d.r(requestData,"TERMINAL_ID",base.c());
      d.r(requestData,"VERBOSE_RESPONSE","1");
      d.r(requestData,"SERVICE_TYPE","CLIENT");
      // SERVICE_FORMAT is "1020" when ShouldSkipCard is true and "1010" otherwise.
      d.r(requestData,"SERVICE_FORMAT",(ShouldSkipCard()?"1020":"1010"));
      d.r(requestData,"SERVICE","RECUR");

      // ENTRY_MODE is "3" when ShouldSkipCard is false. Otherwise it is "2" or "1", depending on
      // ((CardData)cardData).y(). It is added only for transaction types 0 and 1.
      tranRequest.H((ShouldSkipCard() ? (((CardData)cardData).y() ? "2" : "1") : "3"));
      if (GetTransactionType() == 0 || GetTransactionType() == 1)
        AddField(requestData,"ENTRY_MODE",tranRequest.G());

      // The loop covers indexes below base.w.P(). It skips index 0 and any field whose B check
      // returns 0, and field 2 is sent as the formatted expiration date.
      for (iT = 0; iT < base.w.P(); iT++) {
        if (B(GetFieldValue(iT))==0 || iT == 0) {
          continue;
        }
        if (iT == 2) {
            AddField(requestData,GetRequestFieldName(iT),FormatExpirationDate(2));
            continue;
        }
        // Fields 9 and 10 are not sent raw. cardData.bjy is set around cardData.VS, and the value
        // sent is what the HashBuilder returns after g(). bjy is cleared again once the field is
        // added.
        if (iT == 9 || iT == 10) {
          if (B(GetFieldValue(iT))>0) {
            rTrim = new HashBuilder();
            cardData.bjy = true;
            cardData.VS(GetFieldValue(iT));
            rTrim.H(GetFieldValue(iT));
            rTrim.g();
            AddField(requestData,GetRequestFieldName(iT),rTrim.G());
            cardData.bjy = false;
          }
          continue;
        }
        // Only one SCHEDULE_TYPE is written. A set field 49 gets END_AFTER_COUNT, and field 51
        // gets END_AFTER_DATE only when field 49 is empty under B. For example, with field 49 =
        // "12" and field 51 also set, END_AFTER_COUNT and field 49 are written, and field 51
        // follows later with no schedule type.
        if (iT == 49 && B(GetFieldValue(49)) > 0) {
          AddField(requestData,"SCHEDULE_TYPE","END_AFTER_COUNT");
          AddField(requestData,GetRequestFieldName(iT),GetFieldValue(iT));
        }
        else if (iT == 51 && B(GetFieldValue(51)) > 0 && B(GetFieldValue(49)) == 0) {
          AddField(requestData,"SCHEDULE_TYPE","END_AFTER_DATE");
          AddField(requestData,GetRequestFieldName(iT),GetFieldValue(iT));
        }
        else {
          // Fields whose request name matches "NULL" are skipped. This check applies only in this
          // branch, not to fields 49 and 51 when they take the schedule branches.
          if (H(GetRequestFieldName(iT),"NULL") == 0)
            continue;
          AddField(requestData,GetRequestFieldName(iT),GetFieldValue(iT));
        }
      }
      // ACCOUNT is "ACH" when IsExpirationInvalid is true and "CC" otherwise.
      AddField(requestData,"FREQUENCY_DATE",GetLabel());
      AddField(requestData,"FREQUENCY_MONTH",GetTag());
      AddField(requestData,"ACCOUNT",IsExpirationInvalid() ? "ACH" : "CC");
      // When channel passes PS(":"), FREQUENCY_DAY is written by hand rather than through
      // AddField. Its TYPE attribute comes from channel.Pe(qx + 1), where qx is channel.O(':'),
      // and its body is a copy of channel shaped with T(0, qx). Otherwise GetChannel is sent
      // through AddField.
      if (channel.PS(":")) {
        TextBuilder pt;
        int qx;
        pt = new TextBuilder();
        qx = channel.O(':');
        pt.H(channel.G());
        pt.T(0,qx);
        requestData.P("<FREQUENCY_DAY TYPE=\""); requestData.P(channel.Pe(qx + 1)); requestData.P("\">");
        requestData.P(pt.G());
        requestData.P("</FREQUENCY_DAY>");
      }
      else
        AddField(requestData,"FREQUENCY_DAY",GetChannel());
      // The extra pairs use q and H for names and values over indexes below base.B(), all passing
      // through AddField.
      for (iT = 0; iT < base.B(); iT++)
        AddField(requestData,q(iT),H(iT));

      requestData.P("</FIELDS>\r\n");
      requestData.P("</TRANSACTION>\r\n");
      requestData.P("</REQUEST>");

      // The finished document goes to VY via K() before ExecuteCapture, and PostPathRequest then
      // reads gatewayResponse.GetComments().
      VY(requestData.K()); ExecuteCapture();
      PostPathRequest(gatewayResponse.GetComments());
      
      return ret_code;
    }
    /// <summary>
    /// A value that j reports equal to "REMOVE" replaces the content with an empty element carrying
    /// ACTION="REMOVE". For example, name CITY gives &lt;CITY ACTION="REMOVE"&gt;&lt;/CITY&gt;.
    /// Every other value goes to d.r, and the method always returns 0.
    /// </summary>
    private int AddField(TextBuilder buffer, string name, string value) {
      int ret_code;
      ret_code = 0;
      if (j(value,"REMOVE") == 0) {
        buffer.P("<"); buffer.P(name); buffer.P(" ACTION=\"REMOVE\"></"); buffer.P(name); buffer.P(">");
      }
      else
        d.r(buffer,name,value);
      return ret_code;
    }

    /// <summary>
    /// PopulateFields(false) and ExecuteVoid run first. The comments they leave in gatewayResponse
    /// are copied into a new builder, passed through d.F and then posted with PostTransaction.
    /// </summary>
    private int AppendExpiry() {
      int ret_code;
      ret_code = 0;
      TextBuilder requestData;

      PopulateFields(false); ExecuteVoid();
      requestData = new TextBuilder();

      requestData.H(gatewayResponse.GetComments());
      d.F(requestData); PostTransaction(requestData.G());

      // For transaction type 3, the "exp" response value is split into response values 30 and 29.
      // Value 30 is read with Pe(3) before T(0, 2) runs on mx, and value 29 is read after it.
      if (GetTransactionType() == 3) {
        TextBuilder mx;
        mx = new TextBuilder();
        mx.H(base.F("exp"));
        SetResponseValue(30,mx.Pe(3)); mx.T(0,2);
        SetResponseValue(29,mx.G());
      }
      return ret_code;
    }
  #endregion TransactionParams
  }
}
