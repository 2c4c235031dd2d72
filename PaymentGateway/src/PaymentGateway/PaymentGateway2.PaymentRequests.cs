/*
 * Builds outgoing gateway requests and turns the replies into values on the shared response
 * object. Some methods send name/value pairs: they set them through y, CopyFieldsToRequest and
 * CopyLevel2Fields, then call ExecuteConditional. Others build a SOAP or XML document in a
 * TextBuilder, hand it over with VU and VY, and call ExecuteAndRecord. After sending, each method
 * passes the text from response.GetBillingCountry() to a parser. The parser is SendSlashedValue,
 * SendCharValue or SendSingleValue, or a GatewayResponse2 walker that reads fixed paths. Requests
 * must be built before the send and parsed after it, and lineItems is reloaded from its source
 * before each line-item loop.
 */
using System.ComponentModel;

using nsoftware.async;
using nsoftware.InPayWeb;
using nsoftware.InPay;

namespace PaymentGateway {
  internal partial class PaymentGateway2 :  BufferSet {   

    /// <summary>
    /// Sends a card-code check as name/value pairs, then reads the reply either as an XML string
    /// document or through SendSlashedValue. It always returns 0; the results go into response
    /// slots and flags.
    /// </summary>
    protected internal int VerifyCardCode() {
      int _retVal = 0;
      CopyFieldsToRequest(true);
      CopyLevel2Fields(true);
      TextBuilder url;
      TextBuilder response;
      int strPos;
      GatewayResponse2 soap;
      // Both flags are always sent. A cardReader.c() value of 2 sets only codeIllegible, 3 sets
      // only noCodeOnCard, and any other value sends both as "false".
      if (cardReader.c() == 2) {
        y("codeIllegible", "true");
        y("noCodeOnCard", "false");
      } else
        if (cardReader.c() == 3) {
          y("codeIllegible", "false");
          y("noCodeOnCard", "true");
        } else {
          y("codeIllegible", "false");
          y("noCodeOnCard", "false");
        }
      url = new TextBuilder();
      url.H((base.M()));
      // The two checks run in this order so that the "/" test can see the slash the first test may
      // have just added. The segment from base.Active.P(this.ay()) therefore depends on ay().
      if (url.G("gateway.asmx")) {
        url.P("/");
      } 
      if (url.G("/")) {
        url.P((base.Active.P(this.ay())));
      }
      L(url.G());
      ExecuteConditional();
      response = new TextBuilder();
      response.H((this.response.GetBillingCountry()));
      response.H(ByteConverter.Y(9, response.G()));
      // The reply is treated as XML only when it contains "<string". Otherwise the whole text goes
      // to SendSlashedValue in the else branch.
      strPos = response.l("<string");
      if (strPos != -1) {
        try {
          soap = new GatewayResponse2(null, new object());
          soap.n();
          soap.v(true);
          soap.D(response.G());
          soap.Cr("/string/Response/Code");
          SetResponseValue(0, soap.Dt());
          // This check runs after slot 0 has been stored from /string/Response/Code. If H returns
          // 0 for the value of GetBillingState() against "856", IsEnabled is switched on.
          if ((H(this.response.GetBillingState(), "856")) == 0) {
            this.response.SetIsEnabled(true);
          }
          soap.Cr("/string/Response/Message");
          SetResponseValue(1, soap.Dt());
        } catch (GatewayException) {
        }
      } else {
        SendSlashedValue(response.G());
      }
      ApplyApprovalStatus();
      return _retVal;
    }

    /// <summary>
    /// Builds a SOAP envelope whose body element is named by field 35 and opened and closed around
    /// one request element. It sends the envelope with ExecuteAndRecord and hands the reply to
    /// ParseAdditionalData. It returns 0 unless ay() has an unsupported value, which throws.
    /// </summary>
    protected internal int BuildPaymentRequest() {
      int _retVal = 0;
      TextBuilder request = new TextBuilder();
      TextBuilder payment_v20 = new TextBuilder();
      TextBuilder common_v20 = new TextBuilder();
      // These two strings are passed as the namespace argument of AppendField. payment_v20 is used
      // for top-level fields, and common_v20 for the amount and address children.
      payment_v20.H("http://payment.services.adyen.com");
      common_v20.H("http://common.services.adyen.com");
      request.P("<?xml version=\"1.0\"?>\r\n");
      request.P("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" \r\n");
      request.P("               xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" \r\n ");
      request.P("               xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\r\n");
      request.P("  <soap:Body>\r\n");
      request.P("<");
      request.P((this.GetFieldValue(35)));
      request.P("");
      request.P((payment_v20.G()));
      request.P("\">\r\n");
      int CardType;
      int transactionType = this.ay();
      // Values 0 and 1 build a paymentRequest, and 2, 3 and 5 build a modificationRequest. Any
      // other value throws 511 before anything is sent.
      switch (transactionType) {
        case 1 :
        case 0 :
          request.P("    <ns1:paymentRequest>\r\n");
          // The amount block, with fields 37 and 36, is written only when B(u()) is greater than
          // 0. With no amount, the card block follows directly.
          if((((TextHelper)this).B(u())) > 0) {
            request.P("      <amount xmlns=\"http://payment.services.adyen.com\">\r\n");
            AppendField(request, this.GetFieldName(37), this.GetFieldValue(37), common_v20.G());
            AppendField(request, this.GetFieldName(36), this.GetFieldValue(36), common_v20.G());
            request.P("      </amount>\r\n");
          }
          request.P("      <card xmlns=\"http://payment.services.adyen.com\">\r\n");
          // Card fields are written through base.d.r in the order 5, 2, 3, 7, 4. Field 3 is passed
          // through FormatExpirationDate rather than used raw.
          base.d.r(request, this.GetFieldName(5), this.GetFieldValue(5));
          base.d.r(request, this.GetFieldName(2), this.GetFieldValue(2));
          base.d.r(request, this.GetFieldName(3), this.FormatExpirationDate(3));
          base.d.r(request, this.GetFieldName(7), this.GetFieldValue(7));
          base.d.r(request, this.GetFieldName(4), this.GetFieldValue(4));
          // The billingAddress block appears only if at least one of the five session address
          // parts is non-empty. With all five empty, the block and its name handling are skipped.
          if((((((((TextHelper)this).B(session.GetAddress())) > 0) || ((((TextHelper)this).B(session.GetCity())) > 0)) || ((((TextHelper)this).B(session.GetState())) > 0)) || ((((TextHelper)this).B(session.GetZip())) > 0)) || ((((TextHelper)this).B(session.GetCountry())) > 0)) {
            request.P(("\r\n<billingAddress xmlns=\"" + (((payment_v20.G()) + "\">\r\n"))));
            AppendField(request, this.GetFieldName(18), this.GetFieldValue(18), common_v20.G());
            // A non-empty Address2 means fields 16 and 17 are written as they stand. Without it,
            // field 16 is split into two parts below.
            if((((TextHelper)this).B(session.GetAddress2())) > 0) {
              AppendField(request, this.GetFieldName(16), this.GetFieldValue(16), common_v20.G());
              AppendField(request, this.GetFieldName(17), this.GetFieldValue(17), common_v20.G());
            } else {
              int namePos = ((TextHelper)this).M(this.GetFieldValue(16));
              TextBuilder firstName;
              TextBuilder lastName;
              firstName = new TextBuilder();
              lastName = new TextBuilder();
              lastName.H(this.GetFieldValue(16));
              // firstName is filled only when a blank is found. With no blank it stays as
              // constructed, and AppendField then writes nothing for it.
              int blankPos = lastName.O(' ');
              if(blankPos != -1) {
                firstName.H(this.GetFieldValue(16));
                firstName.v(((blankPos) + 1));
              } 
              // A namePos of 0 writes the whole of field 16 under one tag. Any other value writes
              // firstName under tag 16 and the reworked lastName under tag 17.
              if(namePos == 0) {
                AppendField(request, this.GetFieldName(16), this.GetFieldValue(16), common_v20.G());
              } else {
                lastName.j();
                lastName.e(namePos);
                AppendField(request, this.GetFieldName(16), firstName.G(), common_v20.G());
                AppendField(request, this.GetFieldName(17), lastName.G(), common_v20.G());
              }
            }
            AppendField(request, this.GetFieldName(19), this.GetFieldValue(19), common_v20.G());
            AppendField(request, this.GetFieldName(20), this.GetFieldValue(20), common_v20.G());
            AppendField(request, this.GetFieldName(21), this.GetFieldValue(21), common_v20.G());
            request.P("</billingAddress>\r\n");
          }
          request.P("      </card>\r\n");
          AppendField(request, "merchantAccount", base.c(), (payment_v20.G()));
          AppendField(request, this.GetFieldName(40), this.GetFieldValue(40), (payment_v20.G()));
          AppendField(request, this.GetFieldName(22), this.GetFieldValue(22), (payment_v20.G()));
          AppendField(request, this.GetFieldName(13), this.GetFieldValue(13), (payment_v20.G()));
          // ke() picks the shopperInteraction text: 0 Ecommerce, 1 ContAuth, 2 POS, 3 Moto. Any
          // other value leaves the element out.
          CardType = this.ke();
          switch (CardType) {
            case 0 :
              AppendField(request, "shopperInteraction", "Ecommerce", (payment_v20.G()));
              break;
            case 1 :
              AppendField(request, "shopperInteraction", "ContAuth", (payment_v20.G()));
              break;
            case 2 :
              AppendField(request, "shopperInteraction", "POS", (payment_v20.G()));
              break;
            case 3 :
              AppendField(request, "shopperInteraction", "Moto", (payment_v20.G()));
              break;
          }
          request.P("</ns1:paymentRequest>\r\n");
          break;
        case 5 :
        case 2 :
        case 3 :
          // Only value 5 calls n("") before the modification request. Values 2 and 3 go straight
          // to it, and all three share the same body.
          if (transactionType == 5) {
            this.n("");
          }
          request.P("<ns1:modificationRequest>\r\n");
          AppendField(request, "merchantAccount", base.c(), (payment_v20.G()));
          if((((TextHelper)this).B(u())) > 0) {
            request.P(("<modificationAmount xmlns=\"" + (((payment_v20.G()) + "\">\r\n"))));
            AppendField(request, this.GetFieldName(37), this.GetFieldValue(37), common_v20.G());
            AppendField(request, this.GetFieldName(36), this.GetFieldValue(36), common_v20.G());
            request.P("</modificationAmount>\r\n");
          }
          // Field 42 is the last element of every modification request. Like every AppendField
          // value, it is dropped when empty.
          AppendField(request, this.GetFieldName(42), this.GetFieldValue(42), (payment_v20.G()));
          request.P("</ns1:modificationRequest>\r\n");
          break;
        default:
        throw new GatewayException(511, "Invalid transaction type for this gateway.");
      }
      request.P("    </");
      request.P((this.GetFieldValue(35)));
      request.P(">\r\n");
      request.P("  </soap:Body>\r\n");
      request.P("</soap:Envelope>\r\n");
      VU("application/soap+xml");
      VY(request.K());
      Ve((j()));
      Vc((base.u()));
      // Failures from the send are swallowed. ParseAdditionalData still runs on whatever reply
      // text is present.
      try {
        ExecuteAndRecord();
      } catch (GatewayException) {
      }
      ParseAdditionalData(response.GetBillingCountry());
      return _retVal;
    }

    /// <summary>
    /// Writes one element: "&lt;", the tag name, the nsAttr text, "\"&gt;", the value, then the
    /// closing tag and CRLF. An empty value (B returns 0) writes nothing, so optional fields need
    /// no checks at the call site. It always returns 0.
    /// </summary>
    private int AppendField(TextBuilder request, string tagName, string param, string nsAttr) {
      int _retVal = 0;
      if((((TextHelper)this).B(param)) == 0) {
        return 0;
      }
      request.P("<");
      request.P(tagName);
      request.P("");
      request.P(nsAttr);
      request.P("\">");
      request.P(param);
      request.P("</");
      request.P(tagName);
      request.P(">\r\n");
      return _retVal;
    }

    /// <summary>
    /// Parses a SOAP reply in two passes. First it runs the flat SendSlashedValue parse and
    /// ApplyApprovalStatus. Then it walks the additionalData entries and copies three known keys
    /// into response fields.
    /// </summary>
    private int ParseAdditionalData(string rawXML) {
      int _retVal = 0;
      SendSlashedValue(rawXML);
      // When the billing state is empty but the shipping state is not, the value moves from
      // shipping to billing and shipping is cleared. This happens before ApplyApprovalStatus reads
      // it.
      if((((TextHelper)this).B(response.GetBillingState())) == 0) {
        if((((TextHelper)this).B(response.GetShippingState())) > 0) {
          response.SetBillingState(response.GetShippingState());
          response.SetShippingState("");
        }
      }
      ApplyApprovalStatus();
      GatewayResponse2 t = new GatewayResponse2(null, new object());
      try {
        t.QE();
        t.v(true);
        t.D(rawXML);
        t.Cr("/Envelope/Body/[1]/[1]/additionalData");
        // Entries are indexed from 1 through addlDataCount inclusive, matching the 1-based path
        // brackets. A count of 0 skips the loop.
        int addlDataCount = t.Dc();
        int i = 1;
        for (; i <= addlDataCount; i++) {
          TextBuilder strPath = new TextBuilder();
          TextBuilder strKey = new TextBuilder();
          TextBuilder strValue = new TextBuilder();
          strPath.H("/Envelope/Body/[1]/[1]/additionalData/[");
          strPath.e(i);
          strPath.P("]/key");
          t.Cr(strPath.G());
          strKey.H(t.Dt());
          // "../value" is resolved relative to the key just selected, so each value is read from
          // the same entry as its key.
          t.Cr("../value");
          strValue.H(t.Dt());
          // avsResult goes to BillingCity, cvcResult to BillingZip and refusalReasonRaw to
          // ShippingAddress. Other keys are read but ignored.
          if(strKey.n("avsResult")) response.SetBillingCity((strValue.G())); else if(strKey.n("cvcResult")) response.SetBillingZip((strValue.G())); else if(strKey.n("refusalReasonRaw")) response.SetShippingAddress((strValue.G()));
        }
      } catch (GatewayException) {
      }

      return _retVal;
    }

    /// <summary>
    /// Sends a name/value request and parses the reply with a delimiter character. If base.w() is
    /// non-empty, it also checks a hash recomputed from reply values and throws 542 on mismatch.
    /// </summary>
    protected internal int SubmitHostedPayment() {
      int _retVal = 0;
      TextBuilder PAYMENT_URL = new TextBuilder();
      PAYMENT_URL.H((base.M()));
      int i;
      TextBuilder item;
      TextBuilder items;
      char cSep;
      HashBuilder crc32;
      // A value of 5 calls n(""). For 0 or 1 with a non-empty x(), opaque data is sent instead:
      // GV() is the descriptor when non-empty, otherwise the fixed default.
      if (ay() == 5) {
        n("");
      } else if ((ay() == 1 || ay() == 0) && ((TextHelper)this).B(x()) > 0) {
        cardReader.w();
        y("x_opaque_data_descriptor", ((TextHelper)this).B(GV()) > 0 ? GV() : "COMMON.APPLE.INAPP.PAYMENT");
        y("x_opaque_data_value", x());
      }
      CopyFieldsToRequest(false);
      // x_solution_id is added only outside TestMode, with a non-empty Gx(), and when PAYMENT_URL
      // matches one of the two host names checked.
      if ((!TestMode && ((TextHelper)this).B(Gx()) > 0) && ((PAYMENT_URL.PS("secure.authorize.net")) || (PAYMENT_URL.PS("secure2.authorize.net")))) {
        y("x_solution_id", Gx());
      }
      // Card-present requests always send market type "2". The device type is aO() when non-empty,
      // otherwise "4".
      if ((isCardPresent)) {
        y("x_market_type", "2");
        y("x_device_type", ((TextHelper)this).B(this.aO()) > 0 ? this.aO() : "4");
      }
      CopyLevel2Fields(false);
      // Each line item is joined from six values with "<|>" between them and sent as a repeated
      // x_line_item. The fourth value goes through its own cleared builder, and the sixth through
      // FormatLevel2Boolean.
      if((lineItemData.r()) > 0) {
        this.lineItems.hc((lineItemData.G()));
        for (i = 0; i < this.lineItems.M();++i) {
          item = new TextBuilder();
          items = new TextBuilder();
          items.P((this.lineItems.B(i)));
          items.P("<|>");
          items.P((this.lineItems.c(i)));
          items.P("<|>");
          items.P((this.lineItems.F(i)));
          items.P("<|>");
          item.j();
          item.e((this.lineItems.A(i)));
          items.P((item.G()));
          items.P("<|>");
          items.P((this.lineItems.hh(i)));
          items.P("<|>");
          items.P(this.FormatLevel2Boolean((this.lineItems.j(i))));
          y("x_line_item", (items.G()));
        }
      }
      ExecuteConditional();
      // The reply delimiter defaults to ','. If ExtraNames holds x_delim_char, the first character
      // of the matching base.N value is used. The loop does not stop at a match, so the last
      // matching entry wins.
      cSep = ',';
      for (i = 0; i < ExtraNames.P();++i) {
        if (H("x_delim_char", ExtraNames.P(i)) == 0) {
          item = new TextBuilder();
          item.H((base.N.P(i)));
          cSep = item.PA(0);
        }
      }
      // A '\0' from an empty delimiter value falls back to ','. The split therefore never runs
      // with a null character.
      if (cSep == '\0') {
        cSep = ',';
      }
      SendCharValue(response.GetBillingCountry(), cSep, true);
      // The hash input is base.w(), j(), the shipping country and u(), in that order. Changing the
      // order changes the result compared with Messages.P(37).
      if ((((TextHelper)this).B(base.w())) > 0) {
        crc32 = new HashBuilder();
        crc32.H((base.w()));
        crc32.P((j()));
        crc32.P((response.GetShippingCountry()));
        crc32.P((u()));
        crc32.M();
        crc32.w();
        if((H((crc32.G()), (Messages.P(37)))) != 0) {
          // This throw comes after SendCharValue, so the response fields are already filled when
          // the exception reaches the caller.
          throw new GatewayException(542, "Hash data returned from server differs from computed hash. (Use Config method to add HASHVALUE).");
        }
      }
      return _retVal;
    }

    /// <summary>
    /// Builds an XML profile transaction request, sends it with ExecuteAndRecord and reads the
    /// reply in one of three shapes. The transaction element is named by field 35. The send is not
    /// wrapped in a try, so its failures reach the caller before any parsing.
    /// </summary>
    protected internal int CreateCustomerProfileTransaction() {
      int _retVal = 0;
      TextBuilder xmlRequest = new TextBuilder();
      TextBuilder tmpStr = new TextBuilder();
      // Reset comes first so that values from an earlier call never leak into the tax, shipping
      // and duty groups. Loading happens only when FlushAll() returns text.
      level2Data.Reset();
      if((((TextHelper)this).B(FlushAll())) > 0) {
        level2Data.LoadFromXml((FlushAll()));
      }
      xmlRequest.P("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n");
      xmlRequest.P("<createCustomerProfileTransactionRequest xmlns=\"AnetApi/xml/v1/schema/AnetApiSchema.xsd\">\n");
      xmlRequest.P("<merchantAuthentication>\n");
      base.d.r(xmlRequest, this.GetFieldName(0), this.GetFieldValue(0));
      base.d.r(xmlRequest, this.GetFieldName(1), this.GetFieldValue(1));
      xmlRequest.P("\n</merchantAuthentication>\n");
      base.d.r(xmlRequest, this.GetFieldName(38), this.GetFieldValue(38));
      xmlRequest.P("\n<transaction>\n");
      xmlRequest.P("<");
      xmlRequest.P((this.GetFieldValue(35)));
      xmlRequest.P(">\n");
      // For any value but 5, the request carries the amount, the three level-2 groups and the line
      // items. Value 5 skips straight to the profile ids.
      if(this.ay() != 5) {
        base.d.r(xmlRequest, this.GetFieldName(36), this.GetFieldValue(36));
        // tmpStr is reused for each nested group, with j() called before each one. Each group
        // holds a level-2 amount plus the name and description looked up by key in level2Data.
        tmpStr.j();
        base.d.r(tmpStr, this.GetLevel1FieldName(1), this.GetLevel2FieldValue(1));
        base.d.r(tmpStr, "name", level2Data.FindSpecialFieldValue("tax_name"));
        base.d.r(tmpStr, "description", level2Data.FindSpecialFieldValue("tax_description"));
        base.d.r(xmlRequest, "tax", (tmpStr.G()));
        tmpStr.j();
        base.d.r(tmpStr, this.GetLevel1FieldName(6), this.GetLevel2FieldValue(6));
        base.d.r(tmpStr, "name", level2Data.FindSpecialFieldValue("shipping_name"));
        base.d.r(tmpStr, "description", level2Data.FindSpecialFieldValue("shipping_description"));
        base.d.r(xmlRequest, "shipping", (tmpStr.G()));
        tmpStr.j();
        base.d.r(tmpStr, this.GetLevel1FieldName(5), this.GetLevel2FieldValue(5));
        base.d.r(tmpStr, "name", level2Data.FindSpecialFieldValue("duty_name"));
        base.d.r(tmpStr, "description", level2Data.FindSpecialFieldValue("duty_description"));
        base.d.r(xmlRequest, "duty", (tmpStr.G()));

        // lineItems is reloaded from lineItemData before the loop. Each item becomes its own
        // lineItems element with six level-3 fields.
        if((lineItemData.r()) > 0) {
          this.lineItems.hc((lineItemData.G()));
          int j = 0;
          for (; j < this.lineItems.M();++j) {
            xmlRequest.P("\n<lineItems>\n");
            base.d.r(xmlRequest, this.GetLevel3FieldName(6), GetLevel3FieldValue(j, 6));
            base.d.r(xmlRequest, this.GetLevel3FieldName(2), GetLevel3FieldValue(j, 2));
            base.d.r(xmlRequest, this.GetLevel3FieldName(3), GetLevel3FieldValue(j, 3));
            base.d.r(xmlRequest, this.GetLevel3FieldName(0), GetLevel3FieldValue(j, 0));
            base.d.r(xmlRequest, this.GetLevel3FieldName(5), GetLevel3FieldValue(j, 5));
            base.d.r(xmlRequest, this.GetLevel3FieldName(10), GetLevel3FieldValue(j, 10));
            xmlRequest.P("\n</lineItems>\n");
          }
        }
      }
      base.d.r(xmlRequest, "customerProfileId", (this.GT()));
      base.d.r(xmlRequest, "customerPaymentProfileId", (this.GN()));
      base.d.r(xmlRequest, "customerShippingAddressId", (this.Ge()));
      // Values 2 and 5 send only field 42. The rest send an order block; 3 then adds field 42, and
      // the others add level-1 field 2, recurringBilling and field 5.
      if(this.ay() == 2 || this.ay() == 5) {
        base.d.r(xmlRequest, this.GetFieldName(42), this.GetFieldValue(42));
      } else {
        tmpStr.j();
        base.d.r(tmpStr, this.GetFieldName(40), this.GetFieldValue(40));
        base.d.r(tmpStr, this.GetFieldName(39), this.GetFieldValue(39));
        base.d.r(tmpStr, this.GetLevel1FieldName(0), this.GetLevel2FieldValue(0));
        base.d.r(xmlRequest, "order", (tmpStr.G()));
        if(this.ay() == 3) {
          base.d.r(xmlRequest, this.GetFieldName(42), this.GetFieldValue(42));
        } else {
          base.d.r(xmlRequest, this.GetLevel1FieldName(2), this.GetLevel2FieldValue(2));
          base.d.r(xmlRequest, "recurringBilling", (this.c("recurringBilling")));
          base.d.r(xmlRequest, this.GetFieldName(5), this.GetFieldValue(5));
        }
      }
      // Only value 6 adds field 41, after the branch above. It is written for 6 alongside the
      // order and recurringBilling fields.
      if(this.ay() == 6) {
        base.d.r(xmlRequest, this.GetFieldName(41), this.GetFieldValue(41));
      }
      xmlRequest.P(("\n</" + ((this.GetFieldValue(35)) + ">\n")));
      xmlRequest.P("</transaction>\n");
      xmlRequest.P("</createCustomerProfileTransactionRequest>");
      VU("text/xml");
      VY(xmlRequest.K());
      ExecuteAndRecord();
      SendSlashedValue(response.GetBillingCountry());
      GatewayResponse2 xmlParser;
      xmlParser = new GatewayResponse2(null, new object());
      xmlParser.v(true);
      xmlParser.D((response.GetBillingCountry()));
      tmpStr.j();
      // A directResponse is split on commas through SendCharValue. An ErrorResponse fills slots 0,
      // 10 and 9 from its messages, and any other reply fills the same slots from the normal
      // messages path.
      if(xmlParser.CC(("/createCustomerProfileTransactionResponse/directResponse"))) {
        xmlParser.Cr("/createCustomerProfileTransactionResponse/directResponse");
        tmpStr.H((xmlParser.Dt()));
        SendCharValue(tmpStr.G(), ',', true);
      } else if(xmlParser.CC(("/ErrorResponse/messages/"))) {
        this.SetResponseValue(0, M("/ErrorResponse/messages/resultCode"));
        this.SetResponseValue(10, M("/ErrorResponse/messages/message/text"));
        this.SetResponseValue(9, M("/ErrorResponse/messages/message/code"));
      } else {
        this.SetResponseValue(0, M("/createCustomerProfileTransactionResponse/messages/resultCode"));
        this.SetResponseValue(10, M("/createCustomerProfileTransactionResponse/messages/message/text"));
        this.SetResponseValue(9, M("/createCustomerProfileTransactionResponse/messages/message/code"));
      }
      return _retVal;
    }

    /// <summary>
    /// Validates the settings, builds an XML transaction request and sends it. It then reads
    /// profile ids, a split-tender id and the message code and text from the reply.
    /// </summary>
    protected internal int SubmitCreateTransaction() {
      int _retVal = 0;
      TextBuilder xmlRequest = new TextBuilder();
      TextBuilder tmpStr = new TextBuilder();
      TextBuilder PAYMENT_URL = new TextBuilder();
      int i, count;
      GatewayResponse2 xmlParser;
      // All of these checks run before base.d.M(true) and before any request text is built. A
      // failing check leaves nothing half-sent.
      if((((TextHelper)this).B(this.GetFieldValue(0))) == 0) {
        throw new GatewayException(511, "Authorize.Net requires the MerchantLogin property to be specified.");
      }
      if((((TextHelper)this).B(this.GetFieldValue(1))) == 0) {
        throw new GatewayException(511, "Authorize.Net requires the MerchantPassword property to be specified.");
      }
      if(this.ay() == 7 && isCardPresent) {
        throw new GatewayException(511, "This method does not apply to Retail (Card Present) transactions.");
      }
      // For value 7, j(u(), "0.00") must return 0. Any other amount throws 511.
      if(this.ay() == 7 && (j(u(), "0.00")) != 0) {
        throw new GatewayException(511, "Transaction amount should be set to '0.00' when calling AVSOnly.");
      }
      if(IsAvsEnabled() && (((TextHelper)this).B(this.GetFieldValue(13))) == 0) {
        throw new GatewayException(511, "CustomerId is required when creating a CIM profile.");
      }
      base.d.M(true);
      PAYMENT_URL.H((base.M()));
      xmlRequest.P("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
      xmlRequest.P("<createTransactionRequest xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns=\"AnetApi/xml/v1/schema/AnetApiSchema.xsd\">");
      xmlRequest.P("<merchantAuthentication>");
      base.d.r(xmlRequest, this.GetFieldName(0), this.GetFieldValue(0));
      base.d.r(xmlRequest, this.GetFieldName(1), this.GetFieldValue(1));
      xmlRequest.P("</merchantAuthentication>");
      base.d.r(xmlRequest, this.GetFieldName(38), this.GetFieldValue(38));
      xmlRequest.P("<transactionRequest>");
      base.d.r(xmlRequest, this.GetFieldName(35), this.GetFieldValue(35));
      // Every value except 5 carries the amount in field 36. It comes right after the transaction
      // type from field 35.
      if(this.ay() != 5) {
        base.d.r(xmlRequest, this.GetFieldName(36), this.GetFieldValue(36));
      }
      // For values other than 5 and 2, the request carries a payment source and the full order
      // detail. Values 5 and 2 take the else branch with only a reference id.
      if(((this.ay() != 5) && (this.ay() != 2))) {
        // A stored profile is used only when both GT() and GN() are non-empty. If either is
        // missing, card or track data is sent instead.
        if((((TextHelper)this).B(this.GT()) > 0) && ((((TextHelper)this).B(this.GN())) > 0)) {
          xmlRequest.P("<profile>");
          base.d.r(xmlRequest, "customerProfileId", (this.GT()));
          xmlRequest.P("<paymentProfile>");
          base.d.r(xmlRequest, "paymentProfileId", (this.GN()));
          base.d.r(xmlRequest, this.GetFieldName(5), this.GetFieldValue(5));
          xmlRequest.P("</paymentProfile>");
          base.d.r(xmlRequest, "shippingProfileId", (this.Ge()));
          xmlRequest.P("</profile>");
        } else {
          xmlRequest.P("<payment>");
          if((isCardPresent)) {
            xmlRequest.P("<trackData>");
            // Track 1 (field 9) is preferred when cardReader.T() holds, else track 2 (field 10)
            // when cardReader.e() holds. With neither, an empty trackData element is sent.
            if((cardReader.T())) {
              base.d.r(xmlRequest, this.GetFieldName(9), this.GetFieldValue(9));
            } else if((cardReader.e())) {
              base.d.r(xmlRequest, this.GetFieldName(10), this.GetFieldValue(10));
            }
            xmlRequest.P("</trackData>");
          } else {
            tmpStr.j();
            // Only value 0 with a non-empty GM() sends a payment token with cryptogram GJ(). All
            // other cases send fields 4, the formatted field 2, and field 5.
            if(this.ay() == 0 && (((TextHelper)this).B(GM())) > 0) {
              base.d.r(tmpStr, this.GetFieldName(4), GM());
              base.d.r(tmpStr, this.GetFieldName(2), this.FormatExpirationDate(2));
              base.d.r(tmpStr, "isPaymentToken", "true");
              base.d.r(tmpStr, "cryptogram", this.GJ());
            } else {
              base.d.r(tmpStr, this.GetFieldName(4), this.GetFieldValue(4));
              base.d.r(tmpStr, this.GetFieldName(2), this.FormatExpirationDate(2));
              base.d.r(tmpStr, this.GetFieldName(5), this.GetFieldValue(5));
            }
            base.d.r(xmlRequest, "creditCard", (tmpStr.G()));
          }
          xmlRequest.P("</payment>");
        }
        if(this.ay() == 3) {
          base.d.r(xmlRequest, this.GetFieldName(42), this.GetFieldValue(42));
        }
        if(this.ay() == 6) {
          base.d.r(xmlRequest, this.GetFieldName(41), this.GetFieldValue(41));
        }
        if(IsAvsEnabled()) {
          xmlRequest.P("<profile>");
          base.d.r(xmlRequest, "createProfile", "true");
          xmlRequest.P("</profile>");
        }
        // The solution id is sent only outside TestMode, for values 0, 1 or 7, with a non-empty
        // Gx() and a matching host.
        if(!TestMode && ((TextHelper)this).B(Gx()) > 0 && (this.ay() == 0 || this.ay() == 1 || this.ay() == 7) && (PAYMENT_URL.PS("api.authorize.net") || PAYMENT_URL.PS("api2.authorize.net"))) {
          xmlRequest.P("<solution>");
          base.d.r(xmlRequest, "id", Gx());
          xmlRequest.P("</solution>");
        }
        tmpStr.j();
        base.d.r(tmpStr, this.GetFieldName(40), this.GetFieldValue(40));
        base.d.r(tmpStr, this.GetFieldName(39), this.GetFieldValue(39));
        base.d.r(xmlRequest, "order", tmpStr.G());
        // Value 6 skips line items, level-2 amounts, customer, billTo and shipTo. It sends only
        // what was written above.
        if(this.ay() != 6) {
          if((((TextHelper)this).B(this.GetOrderNumber())) > 0) {
            // Here the line items come from GetOrderNumber(), not from lineItemData. Each item
            // gives one lineItem element with five level-3 fields.
            this.lineItems.hc((this.GetOrderNumber()));
            xmlRequest.P("<lineItems>");
            for (i = 0; i < this.lineItems.M();++i) {
              tmpStr.j();
              base.d.r(tmpStr, this.GetLevel3FieldName(6), GetLevel3FieldValue(i, 6));
              base.d.r(tmpStr, this.GetLevel3FieldName(2), GetLevel3FieldValue(i, 2));
              base.d.r(tmpStr, this.GetLevel3FieldName(3), GetLevel3FieldValue(i, 3));
              base.d.r(tmpStr, this.GetLevel3FieldName(0), GetLevel3FieldValue(i, 0));
              base.d.r(tmpStr, this.GetLevel3FieldName(5), GetLevel3FieldValue(i, 5));
              base.d.r(xmlRequest, "lineItem", tmpStr.G());
            }
            xmlRequest.P("</lineItems>");
          }
          // The level-2 groups are written only when FlushAll() returns text. level2Data is loaded
          // from it just before they are read.
          if((((TextHelper)this).B(FlushAll())) > 0) {
            level2Data.LoadFromXml((FlushAll()));
            tmpStr.j();
            base.d.r(tmpStr, this.GetLevel1FieldName(1), this.GetLevel2FieldValue(1));
            base.d.r(xmlRequest, "tax", (tmpStr.G()));
            tmpStr.j();
            base.d.r(tmpStr, this.GetLevel1FieldName(5), this.GetLevel2FieldValue(5));
            base.d.r(xmlRequest, "duty", (tmpStr.G()));
            tmpStr.j();
            base.d.r(tmpStr, this.GetLevel1FieldName(6), this.GetLevel2FieldValue(6));
            base.d.r(xmlRequest, "shipping", (tmpStr.G()));
            base.d.r(xmlRequest, this.GetLevel1FieldName(2), this.GetLevel2FieldValue(2));
            base.d.r(xmlRequest, this.GetLevel1FieldName(0), this.GetLevel2FieldValue(0));
          }
          tmpStr.j();
          base.d.r(tmpStr, this.GetFieldName(13), this.GetFieldValue(13));
          base.d.r(tmpStr, this.GetFieldName(22), this.GetFieldValue(22));
          base.d.r(xmlRequest, "customer", (tmpStr.G()));
          // billTo is sent only when both GT() and GN() are empty. Unlike the profile test above,
          // one non-empty id is enough to suppress it.
          if((((TextHelper)this).B(this.GT())) == 0 && (((TextHelper)this).B(this.GN())) == 0) {
            tmpStr.j();
            base.d.r(tmpStr, this.GetFieldName(14), this.GetFieldValue(14));
            base.d.r(tmpStr, this.GetFieldName(15), this.GetFieldValue(15));
            base.d.r(tmpStr, this.GetFieldName(16), this.GetFieldValue(16));
            base.d.r(tmpStr, this.GetFieldName(18), this.GetFieldValue(18));
            base.d.r(tmpStr, this.GetFieldName(19), this.GetFieldValue(19));
            base.d.r(tmpStr, this.GetFieldName(20), this.GetFieldValue(20));
            base.d.r(tmpStr, this.GetFieldName(21), this.GetFieldValue(21));
            base.d.r(tmpStr, this.GetFieldName(23), this.GetFieldValue(23));
            base.d.r(tmpStr, this.GetFieldName(24), this.GetFieldValue(24));
            base.d.r(xmlRequest, "billTo", (tmpStr.G()));
          }
          tmpStr.j();
          base.d.r(tmpStr, this.GetFieldName(25), this.GetFieldValue(25));
          base.d.r(tmpStr, this.GetFieldName(26), this.GetFieldValue(26));
          base.d.r(tmpStr, this.GetFieldName(27), this.GetFieldValue(27));
          base.d.r(tmpStr, this.GetFieldName(29), this.GetFieldValue(29));
          base.d.r(tmpStr, this.GetFieldName(30), this.GetFieldValue(30));
          base.d.r(tmpStr, this.GetFieldName(31), this.GetFieldValue(31));
          base.d.r(tmpStr, this.GetFieldName(32), this.GetFieldValue(32));
          base.d.r(xmlRequest, "shipTo", (tmpStr.G()));
        }
      } else {
        // For values 5 and 2, a split-tender id from Gy() replaces field 42 when
        // lineItemDescription is non-empty. Value 2 also sends the order block.
        if((lineItemDescription.r()) > 0) {
          base.d.r(xmlRequest, "splitTenderId", (this.Gy()));
        } else {
          base.d.r(xmlRequest, this.GetFieldName(42), this.GetFieldValue(42));
        }
        if((this.ay()) == 2) {
          tmpStr.j();
          base.d.r(tmpStr, this.GetFieldName(40), this.GetFieldValue(40));
          base.d.r(tmpStr, this.GetFieldName(39), this.GetFieldValue(39));
          base.d.r(xmlRequest, "order", (tmpStr.G()));
        }
      }
      if((isCardPresent)) {
        tmpStr.j();
        base.d.r(tmpStr, "marketType", "2");
        base.d.r(tmpStr, "deviceType", ((TextHelper)this).B(this.aO()) > 0 ? this.aO() : "4");
        base.d.r(xmlRequest, "retail", (tmpStr.G()));
      }
      // Exactly two settings are sent, named and valued by fields 43 and 44. Each is wrapped in
      // its own setting element.
      xmlRequest.P("<transactionSettings>");
      tmpStr.j();
      base.d.r(tmpStr, "settingName", this.GetFieldName(43));
      base.d.r(tmpStr, "settingValue", this.GetFieldValue(43));
      base.d.r(xmlRequest, "setting", (tmpStr.G()));
      tmpStr.j();
      base.d.r(tmpStr, "settingName", this.GetFieldName(44));
      base.d.r(tmpStr, "settingValue", this.GetFieldValue(44));
      base.d.r(xmlRequest, "setting", (tmpStr.G()));
      xmlRequest.P("</transactionSettings>");
      xmlRequest.P("<userFields>");
      // Every ExtraNames entry becomes a userField, using q(i) for its name and H(i) for its
      // value. With no entries, an empty userFields element is sent.
      for ( i = 0; i < ExtraNames.P();++i) {
        tmpStr.j();
        base.d.r(tmpStr, "name", q(i));
        base.d.r(tmpStr, "value", H(i));
        base.d.r(xmlRequest, "userField", tmpStr.G());
      }
      xmlRequest.P("</userFields>");
      xmlRequest.P("</transactionRequest>");
      xmlRequest.P("</createTransactionRequest>");
      VU("text/xml");
      VY(xmlRequest.K());
      ExecuteAndRecord();
      SendSlashedValue(response.GetBillingCountry());
      xmlParser = new GatewayResponse2(null, new object());
      xmlParser.v(true);
      xmlParser.D((response.GetBillingCountry()));
      // When the reply has a profileResponse, its message text and the new profile and
      // payment-profile ids are stored through Oz, Ol and OQ.
      if(xmlParser.CC(("/createTransactionResponse/profileResponse/"))) {
        this.Oz(M("/createTransactionResponse/profileResponse/messages/message/text"));
        this.Ol(M("/createTransactionResponse/profileResponse/customerProfileId"));
        this.OQ(M("/createTransactionResponse/profileResponse/customerPaymentProfileIdList/numericString"));
      }
      if(((((TextHelper)this).B(this.GT())) > 0 && (((TextHelper)this).B(this.GN())) > 0) && xmlParser.CC(("/createTransactionResponse/messages/message"))) {
        response.SetShippingName(M("/createTransactionResponse/messages/message/code"));
        response.SetShippingAddress(M("/createTransactionResponse/messages/message/text"));
      }
      if(xmlParser.CC(("/createTransactionResponse/transactionResponse/splitTenderId"))) {
        this.Os(M("/createTransactionResponse/transactionResponse/splitTenderId"));
      }
      // Message code and text are copied only when the transactionResponse has no errors element.
      // An ErrorResponse takes priority over the normal messages path.
      if(!(xmlParser.CC(("/createTransactionResponse/transactionResponse/errors")))) {
        if(!(xmlParser.CC(("/ErrorResponse/messages")))) {
          response.SetShippingName(M("/createTransactionResponse/messages/message/code"));
          response.SetShippingAddress(M("/createTransactionResponse/messages/message/text"));
        } else {
          response.SetShippingName(M("/ErrorResponse/messages/message/code"));
          response.SetShippingAddress(M("/ErrorResponse/messages/message/text"));
        }
      }
      return _retVal;
    }

    /// <summary>
    /// Sends name/value pairs with optional level-3 line items. When items exist, it marks the
    /// purchasing level as "3", choosing the credit or capture field name by whether ay() is 4.
    /// </summary>
    protected internal int SubmitLevel3Data() {
      int _retVal = 0;
      CopyFieldsToRequest(false);
      CopyLevel2Fields(false);
      TextBuilder GroupedLineMod;
      if((lineItemData.r()) > 0) {
        GroupedLineMod = new TextBuilder();
        GroupedLineMod.j();
        y( ay() == 4 ?"ccCreditService_purchasingLevel" : "ccCaptureService_purchasingLevel", "3");
        this.lineItems.hc((lineItemData.G()));
        // Each item is checked against base.Pending.P() field indexes, and only non-empty values
        // are sent. Names are built from GetLevel3FieldName(j) and i + 1, so item numbering starts
        // at 1.
        for (int i = 0; i < this.lineItems.M();++i) {
          for (int j = 0; j < base.Pending.P();++j) {
            if ((((TextHelper)this).B(GetLevel3FieldValue(i, j))) > 0) {
              GroupedLineMod.H(this.GetLevel3FieldName(j));
              GroupedLineMod.e(i + 1);
              y(GroupedLineMod.G(), GetLevel3FieldValue(i, j));
            }
          }
        }
        // After the per-field values, each extra pair from lineItems is sent as its hF name with
        // its he value.
        for (int i = 0; i < this.lineItems.R();++i) {
          y(this.lineItems.hF(i), this.lineItems.he(i));
        }
      }
      // ExecuteConditional is not wrapped here, so a failed send stops the method before the reply
      // is parsed.
      ExecuteConditional();
      SendSingleValue(response.GetBillingCountry());
      response.CollectFields();
      return _retVal;
    }

    /// <summary>
    /// Sends the standard fields with tender_type "CARD", set between the base and level-2 copies.
    /// The reply is parsed with SendSingleValue.
    /// </summary>
    protected internal int SubmitCardTender() {
      int _retVal = 0;
      CopyFieldsToRequest(false);
      y("tender_type", "CARD");
      CopyLevel2Fields(false);
      // A send failure is swallowed so that SendSingleValue and CollectFields still run on
      // whatever reply text exists.
      try {
        ExecuteConditional();
      } catch (GatewayException) {
      }
      SendSingleValue(response.GetBillingCountry());
      response.CollectFields();
      return _retVal;
    }

    /// <summary>
    /// Sends a debit or card payment with track data, level-3 items and a seal built from seven
    /// field values. The reply goes to HandleResponse.
    /// </summary>
    protected internal int SubmitDebitPayment() {
      int _retVal = 0;
      TextBuilder fields = new TextBuilder();
      TextBuilder LV3;
      // The current PAYMENT_TYPE is saved first. It is written back before the send, so "DEBIT" is
      // in place only while the fields and seal below are built.
      fields.H((c("PAYMENT_TYPE")));
      if ((((TextHelper)this).B(this.GetFieldValue(12))) > 0 || (((TextHelper)this).B(this.GetFieldValue(11))) > 0) {
        A("PAYMENT_TYPE", "DEBIT");
        Gk(awq);
      }
      // Track 1 is checked before track 2. When cardReader.D() holds, the track goes out under the
      // _ENC name with aw() and the au() value as KSN; otherwise it is sent plainly.
      if((cardReader.T())) {
        if((cardReader.D())) {
          y("TRACK1_ENC", this.GetFieldValue(9));
          y("TRACK1_EDL", this.aw());
          y("KSN", au());
        } else {
          y("SWIPE", this.GetFieldValue(9));
        }
      } else if((cardReader.e())) {
        if((cardReader.D())) {
          y("TRACK2_ENC", this.GetFieldValue(10));
          y("TRACK2_EDL", this.aw());
          y("KSN", au());
        } else {
          y("TRACK2", this.GetFieldValue(10));
        }
      }
      CopyFieldsToRequest(false);
      CopyLevel2Fields(false);
      if((lineItemData.r()) > 0) {
        LV3 = new TextBuilder();
        LV3.j();
        this.lineItems.hc((lineItemData.G()));
        // Unlike SubmitLevel3Data, names here start with LV3_ITEM and use i itself rather than i +
        // 1 before the field name.
        for (int i = 0; i < this.lineItems.M();++i) {
          for (int j = 0; j < base.Pending.P();++j) {
            if ((((TextHelper)this).B(GetLevel3FieldValue(i, j))) > 0) {
              LV3.H("LV3_ITEM");
              LV3.e(i);
              LV3.P(this.GetLevel3FieldName(j));
              y(LV3.G(), GetLevel3FieldValue(i, j));
            }
          }
        }
      }
      // The seal takes fields 1, 0, 35, 36, 42, 14 and 4 in that order. Changing the order or the
      // set of fields changes TAMPER_PROOF_SEAL.
      HashBuilder buffer = new HashBuilder();
      buffer.P((GetFieldValue(1)));
      buffer.P((GetFieldValue(0)));
      buffer.P((GetFieldValue(35)));
      buffer.P((GetFieldValue(36)));
      buffer.P((GetFieldValue(42)));
      buffer.P((GetFieldValue(14)));
      buffer.P((GetFieldValue(4)));
      buffer.M();
      buffer.w();
      buffer.e();
      y("TAMPER_PROOF_SEAL", buffer.G());
      if((((TextHelper)this).B(base.c())) > 0) {
        y("USER_ID", base.c());
      }
      A("PAYMENT_TYPE", fields.G());
      // A send failure is swallowed so that HandleResponse still parses whatever reply text is
      // present.
      try {
        ExecuteConditional();
      } catch (GatewayException) {
      }
      HandleResponse(response.GetBillingCountry());
      return _retVal;
    }

    /// <summary>
    /// Parses a single-value reply and collects its fields. When j() returns nonzero for the
    /// billing state against "1", it copies the shipping zip into ShippingAddress and the billing
    /// state into ShippingName. It always returns 0.
    /// </summary>
    private int HandleResponse(string rawXML) {
      int _retVal = 0;
      SendSingleValue(rawXML);
      response.CollectFields();
      if((j((response.GetBillingState()), "1")) != 0) {
        response.SetShippingAddress((response.GetShippingZip()));
        response.SetShippingName((response.GetBillingState()));
      }
      return _retVal;
    }
  }
}
