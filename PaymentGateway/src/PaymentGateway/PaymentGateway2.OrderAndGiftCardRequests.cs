/*
 * Builds gateway request bodies from indexed field names and values, sends them, and reads the
 * reply into the shared response object. The first four methods each produce a different XML
 * shape. One is an order document sent over a direct connection whose host and port come from the
 * gateway URL. One is a transaction signed with a SHA-1 content digest and an HMAC. One is a SOAP
 * envelope, and one is a request carrying a two-stage SHA-1 hash; the fifth method sends flat
 * request fields to fetch a token. All of them read the transaction type, card reader, level-2
 * data and line items, and each sets the post data before executing, so a caller must fill the
 * fields first. Every method returns 0; failures surface as GatewayException, most with code 593
 * for bad input.
 */
using System;
namespace PaymentGateway{
	internal partial class PaymentGateway2 : BufferSet {
    /// <summary>
    /// Writes the order's sections in a fixed order, connects directly to the gateway host and
    /// port, then wraps the trimmed reply in a root element and parses it. Validation errors and
    /// send failures propagate as exceptions; the result is always 0.
    /// </summary>
    protected internal int BuildOrderRequest() {
      int result = 0;
      TextBuilder xml = new TextBuilder();
      TextBuilder temp = new TextBuilder();
      int addressNumber, dateIndex, itemIndex;
      TextBuilder host;
      int hostStart, portIndex, port;
      TextBuilder responseXml;
      // Only transaction type 3 resets the card reader entry, and it happens before any card field
      // is read below.
      if ((this.GetTransactionType() == 3)) {
        cardReader.ResetEntry();
      }

      // With a login of "abc", the order number becomes "NEWabc". The prefix is added only when
      // requestBuilder does not already start with "NEW", and nothing happens when the login is
      // empty.
      if (((this.GetLength(GetApiLogin()) > 0) && !this.requestBuilder.StartsWith("NEW"))) {
        temp.SetText("NEW");
        temp.Append(GetApiLogin());
        this.SetOrderNumber(temp.GetText());
      }

      xml.Append("<order>\n");
      xml.Append("  <merchantinfo>\n");
      base.ElementWriter.Write(xml, this.GetFieldName(0), this.GetFieldValue(0), true);
      xml.Append("\n  </merchantinfo>\n");

      xml.Append("  <orderoptions>\n");
      base.ElementWriter.Write(xml, this.GetFieldName(35), this.GetFieldValue(35), true);
      // Field 44 is written into the order options only in test mode; otherwise the element is
      // left out entirely.
      if (this.IsTestMode()) {
        base.ElementWriter.Write(xml, this.GetFieldName(44), this.GetFieldValue(44));
      }
      xml.Append("\n  </orderoptions>\n");

      xml.Append("  <payment>\n");
      base.ElementWriter.Write(xml, this.GetFieldName(36), this.GetFieldValue(36), true);
      // The level-2 text comes from FlushAll and is loaded only when non-empty. Fields 1 and 6 are
      // then written using level-1 names paired with level-2 values.
      if ((this.GetLength(this.FlushAll()) > 0)) {
        this.level2Data.LoadFromXml(this.FlushAll());
        base.ElementWriter.Write(xml, this.GetLevel1FieldName(1), this.GetLevel2FieldValue(1));
        base.ElementWriter.Write(xml, this.GetLevel1FieldName(6), this.GetLevel2FieldValue(6));
      }
      xml.Append("\n  </payment>\n");

      // The creditcard section is skipped only when the type is 2 or 6 and both the card number
      // and track data are empty. For example, type 2 with no card data omits it, type 2 with a
      // card number includes it, and type 0 always includes it.
      if (!(((this.GetTransactionType() == 2) 
                  || (this.GetTransactionType() == 6)) 
                  && ((this.GetLength(this.cardReader.GetCardNumber()) == 0) 
                  && (this.GetLength(this.cardReader.GetTrackData()) == 0)))) {
        xml.Append("  <creditcard>\n");

        // A present, non-keyed card sends track fields 9 and 10. Keyed or absent cards send the
        // manual fields instead, with CVV data only when the reader holds some.
        if ((this.isCardPresent 
                    && !this.cardReader.IsKeyed())) {
          base.ElementWriter.Write(xml, this.GetFieldName(9), this.GetFieldValue(9));
          base.ElementWriter.Write(xml, this.GetFieldName(10), this.GetFieldValue(10));
        }

        else {
          base.ElementWriter.Write(xml, this.GetFieldName(4), this.GetFieldValue(4));
          base.ElementWriter.Write(xml, this.GetFieldName(2), this.GetFieldValue(2));
          base.ElementWriter.Write(xml, this.GetFieldName(3), this.GetFieldValue(3));

          if ((this.GetLength(this.cardReader.GetCvvData()) > 0)) {
            // An indicator of 0 is raised to 1 before CVV fields 5 and 6 are written; any other
            // indicator value is kept as is.
            if ((this.cardReader.GetCvvIndicator() == 0)) {
              this.cardReader.SetCvvIndicator(1);
            }
            base.ElementWriter.Write(xml, this.GetFieldName(5), this.GetFieldValue(5));
            base.ElementWriter.Write(xml, this.GetFieldName(6), this.GetFieldValue(6));
          }

          base.ElementWriter.Write(xml, this.GetFieldName(45), this.GetFieldValue(45));
          base.ElementWriter.Write(xml, this.GetFieldName(47), this.GetFieldValue(47));
          base.ElementWriter.Write(xml, this.GetFieldName(46), this.GetFieldValue(46));
        }
        xml.Append("\n  </creditcard>\n");

      }

      xml.Append("  <billing>\n");
      // Only a non-zero leading number from the session address produces an addrnum element. A
      // zero result writes nothing, so an address with no number adds no element.
      addressNumber = this.ParseLeadingNumber(this.session.GetAddress());

      if ((addressNumber != 0)) {
        temp.Clear();
        temp.AppendNumber(addressNumber);
        base.ElementWriter.Write(xml, "addrnum", temp.GetText());
      }
      base.ElementWriter.Write(xml, this.GetFieldName(20), this.GetFieldValue(20));
      base.ElementWriter.Write(xml, this.GetFieldName(7), this.GetFieldValue(7));
      base.ElementWriter.Write(xml, this.GetFieldName(16), this.GetFieldValue(16));
      base.ElementWriter.Write(xml, this.GetFieldName(17), this.GetFieldValue(17));
      base.ElementWriter.Write(xml, this.GetFieldName(18), this.GetFieldValue(18));
      base.ElementWriter.Write(xml, this.GetFieldName(19), this.GetFieldValue(19));
      base.ElementWriter.Write(xml, this.GetFieldName(21), this.GetFieldValue(21));
      base.ElementWriter.Write(xml, this.GetFieldName(23), this.GetFieldValue(23));
      base.ElementWriter.Write(xml, this.GetFieldName(24), this.GetFieldValue(24));
      base.ElementWriter.Write(xml, this.GetFieldName(22), this.GetFieldValue(22));
      base.ElementWriter.Write(xml, this.GetFieldName(13), this.GetFieldValue(13));
      xml.Append("\n  </billing>\n");

      xml.Append("  <shipping>\n");
      base.ElementWriter.Write(xml, this.GetFieldName(25), this.GetFieldValue(25));
      base.ElementWriter.Write(xml, this.GetFieldName(27), this.GetFieldValue(27));
      base.ElementWriter.Write(xml, this.GetFieldName(28), this.GetFieldValue(28));
      base.ElementWriter.Write(xml, this.GetFieldName(29), this.GetFieldValue(29));
      base.ElementWriter.Write(xml, this.GetFieldName(30), this.GetFieldValue(30));
      base.ElementWriter.Write(xml, this.GetFieldName(31), this.GetFieldValue(31));
      base.ElementWriter.Write(xml, this.GetFieldName(32), this.GetFieldValue(32));
      base.ElementWriter.Write(xml, this.GetFieldName(34), this.GetFieldValue(34));
      base.ElementWriter.Write(xml, this.GetFieldName(33), this.GetFieldValue(33));
      xml.Append("\n  </shipping>\n");

      xml.Append("  <transactiondetails>\n");
      // Types 0 and 1 write field 38; every other type writes field 42 in its place. Fields 41 and
      // 40 follow in both cases.
      if (((this.GetTransactionType() == 1) 
                  || (this.GetTransactionType() == 0))) {
        base.ElementWriter.Write(xml, this.GetFieldName(38), this.GetFieldValue(38));
      }

      else {
        base.ElementWriter.Write(xml, this.GetFieldName(42), this.GetFieldValue(42));
      }
      base.ElementWriter.Write(xml, this.GetFieldName(41), this.GetFieldValue(41));
      base.ElementWriter.Write(xml, this.GetFieldName(40), this.GetFieldValue(40));

      // Only a present card adds the fixed transaction origin "RETAIL" and the terminal type.
      if (this.isCardPresent) {
        base.ElementWriter.Write(xml, "transactionorigin", "RETAIL");
        base.ElementWriter.Write(xml, "terminaltype", this.GetTerminalType());
      }

      // The level-2 data is reloaded from FlushAll here, so the transaction details carry its
      // fields 2 and 0 independently of the payment section.
      if ((this.GetLength(this.FlushAll()) > 0)) {
        this.level2Data.LoadFromXml(this.FlushAll());
        base.ElementWriter.Write(xml, this.GetLevel1FieldName(2), this.GetLevel2FieldValue(2));
        base.ElementWriter.Write(xml, this.GetLevel1FieldName(0), this.GetLevel2FieldValue(0));
      }

      // The date is written only when an extra named exactly "tdate" exists; IndexOf returns a
      // negative value when it is absent.
      dateIndex = ExtraNames.IndexOf("tdate");

      if ((dateIndex >= 0)) {
        base.ElementWriter.Write(xml, this.GetExtraName(dateIndex), this.GetExtraValue(dateIndex));
      }
      xml.Append("\n  </transactiondetails>\n");

      // Line items are loaded from the text GetOrderNumber returns. Each item writes level-3
      // fields 6, 3, 5 and 0 in that order, and an empty list still writes an empty items element.
      if ((this.GetLength(this.GetOrderNumber()) > 0)) {
        this.lineItems.LoadXml(this.GetOrderNumber());
        xml.Append("<items>");
        for (itemIndex = 0; (itemIndex < this.lineItems.Count()); itemIndex = (itemIndex + 1)) {
          xml.Append("<item>");
          base.ElementWriter.Write(xml, this.GetLevel3FieldName(6), this.GetLevel3FieldValue(itemIndex, 6));
          base.ElementWriter.Write(xml, this.GetLevel3FieldName(3), this.GetLevel3FieldValue(itemIndex, 3));
          base.ElementWriter.Write(xml, this.GetLevel3FieldName(5), this.GetLevel3FieldValue(itemIndex, 5));
          base.ElementWriter.Write(xml, this.GetLevel3FieldName(0), this.GetLevel3FieldValue(itemIndex, 0));
          xml.Append("</item>");
        }
        xml.Append("</items>");
      }

      // The notes section appears only when field 39 is non-empty.
      if ((this.GetLength(this.GetFieldValue(39)) > 0)) {
        xml.Append("  <notes>\n");
        base.ElementWriter.Write(xml, this.GetFieldName(39), this.GetFieldValue(39));
        xml.Append("\n  </notes>\n");
      }

      xml.Append("</order>");

      // The whole order document is stored as the post data before the connection is opened, and
      // it is sent later from GetPostData.
      this.SetContentType("application/url-encoded");
      this.SetPostData(xml.ToBytes());

      host = new TextBuilder();
      hostStart = 0;
      portIndex = 0;
      host.SetText(base.GetGatewayUrl());
      hostStart = host.IndexOf("://");
      hostStart = ((hostStart < 0) ? 0 : (hostStart + 3));
      portIndex = host.LastIndexOf(":");
      port = 0;
      if ((portIndex < hostStart)) {
        port = 1129;
      }

      else {
        temp.Clear();
        temp.SetText(host.GetText());
        temp.KeepFrom((portIndex + 1));
        port = temp.ToInt();
      }
      // The slice ends at the port colon, or at the end of the text when no port was found, which
      // leaves just the host name.
      host.Slice(hostStart, ((portIndex < hostStart) ? host.Length() : portIndex));

      // The connection mode, flags and options are set before Connect so that the connection opens
      // with them.
      this.connectMode = 2;
      this.connectFlags = 1;
      this.SetConnectionOption(1);
      this.ApplyOption(TextHelper.DefaultOption);
      this.Connect(host.GetText(), port);

      // A send failure marks the object as disconnected before the exception is rethrown, so a
      // caller that catches it sees the connection closed.
      try {
        this.SendRequest(this.GetPostData());
      }
      catch (GatewayException ex) {
        this.SetConnected(false);
        throw ex;
      }

      // The reply is trimmed and wrapped in a root element so it forms a single XML document whose
      // values resolve under "/root/". The wrapped text is stored through SetBillingCountry before
      // parsing.
      this.ReadResponse();
      responseXml = new TextBuilder();
      temp.Clear();
      temp.SetText(this.GetResponseText());
      temp.Trim();
      responseXml.SetText("<root>");
      responseXml.Append(temp.GetText());
      responseXml.Append("</root>");
      this.response.SetBillingCountry(responseXml.GetText());
      this.ParseResponse(this.ResponseKeys, responseXml.GetText(), "/root/");
      // Approval status is applied from the parsed response before the billing zip value is
      // reduced.
      this.ApplyApprovalStatus();
      // A zip value of at least four characters is cut to its fourth character, because the host
      // slice above shows Slice takes an end index. For example, "12345" keeps "4", and anything
      // shorter becomes empty.
      if ((this.GetLength(this.response.GetBillingZip()) >= 4)) {
        temp.SetText(this.response.GetBillingZip());
        temp.Slice(3, 4);
        this.response.SetBillingZip(temp.GetText());
      }

      else {
        this.response.SetBillingZip("");
      }
      return result;
    }
    /// <summary>
    /// Validates the request, builds a Transaction document, hashes it, and signs a canonical
    /// string with HMAC-SHA1 under the hash secret. It adds the date and digest headers, executes,
    /// and then reads the token, approval flag and current balance from the reply.
    /// </summary>
    protected internal int BuildGiftCardRequest() {
      int result = 0;
      TextBuilder xml, verification;
      int i;
      StringList extraNames, extraValues;
      int itemIndex, fieldIndex;
      TextBuilder signatureData;
      HashBuilder contentHash;
      TextBuilder text;
      StringList dateParts;
      TextBuilder timestamp, hmac;
      byte[] keyBytes, dataBytes;
      // Field 7 and the hash secret are both required, and a missing one throws before any XML is
      // built.
      if ((this.GetLength(this.GetFieldValue(7)) == 0)) {
        throw new GatewayException(593, "Customer FullName must be specified.");
      }
      if ((this.GetLength(base.GetHashSecret()) == 0)) {
        throw new GatewayException(593, "HashSecret config must be specified.");
      }
      // When IsReturnAllowed is true, types 1, 2, 4 and 6 are rejected; type 0 with a gift-card
      // subtype and the remaining types go ahead.
      if ((this.IsReturnAllowed() 
                  && (((this.GetTransactionType() == 1) 
                  || (this.GetTransactionType() == 2)) 
                  || ((this.GetTransactionType() == 4) 
                  || (this.GetTransactionType() == 6))))) {
        throw new GatewayException(593, "Invalid transaction type for processing Gift Cards.");
      }

      xml = new TextBuilder();
      xml.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
      xml.Append("<Transaction>");
      base.ElementWriter.Write(xml, this.GetFieldName(0), this.GetFieldValue(0));
      base.ElementWriter.Write(xml, this.GetFieldName(1), this.GetFieldValue(1));
      // For type 0 with return allowed and a positive gift-card subtype, subtypes 1 to 5 map to
      // the fixed codes "85", "86", "88", "83" and "89" in field 35. Any other positive subtype
      // throws.
      if ((this.IsReturnAllowed() 
                  && ((this.GetTransactionType() == 0) 
                  && (this.GetGiftCardTransactionType() > 0)))) {
        if ((this.GetGiftCardTransactionType() == 1)) {
          base.ElementWriter.Write(xml, this.GetFieldName(35), "85");
        }

        else {
          if ((this.GetGiftCardTransactionType() == 2)) {
            base.ElementWriter.Write(xml, this.GetFieldName(35), "86");
          }

          else {
            if ((this.GetGiftCardTransactionType() == 3)) {
              base.ElementWriter.Write(xml, this.GetFieldName(35), "88");
            }

            else {
              if ((this.GetGiftCardTransactionType() == 4)) {
                base.ElementWriter.Write(xml, this.GetFieldName(35), "83");
              }

              else {
                if ((this.GetGiftCardTransactionType() == 5)) {
                  base.ElementWriter.Write(xml, this.GetFieldName(35), "89");
                }

                else {
                  throw new GatewayException(593, "Invalid FDMSGiftCardTransactionType.");
                }
              }
            }
          }
        }
      }

      else {
        // With a login set, types 2, 5 and 3 send the fixed codes "32", "33" and "34" in field 35;
        // other types, and any request without a login, send field 35's own value.
        if ((this.GetLength(this.GetApiLogin()) > 0)) {
          if ((this.GetTransactionType() == 2)) {
            base.ElementWriter.Write(xml, this.GetFieldName(35), "32");
          }

          else {
            if ((this.GetTransactionType() == 5)) {
              base.ElementWriter.Write(xml, this.GetFieldName(35), "33");
            }

            else {
              if ((this.GetTransactionType() == 3)) {
                base.ElementWriter.Write(xml, this.GetFieldName(35), "34");
              }

              else {
                base.ElementWriter.Write(xml, this.GetFieldName(35), this.GetFieldValue(35));
              }
            }
          }
        }

        else {
          base.ElementWriter.Write(xml, this.GetFieldName(35), this.GetFieldValue(35));
        }
      }
      base.ElementWriter.Write(xml, this.GetFieldName(36), this.GetFieldValue(36));
      base.ElementWriter.Write(xml, this.GetFieldName(37), this.GetFieldValue(37));

      // With a login set, types 2, 5 and 3 carry only fields 41 and 42 and no card, billing or
      // level-3 data. Every other case builds the full card block below.
      if (((this.GetLength(this.GetApiLogin()) > 0) 
                  && ((this.GetTransactionType() == 2) 
                  || ((this.GetTransactionType() == 5) 
                  || (this.GetTransactionType() == 3))))) {
        base.ElementWriter.Write(xml, this.GetFieldName(41), this.GetFieldValue(41));
        base.ElementWriter.Write(xml, this.GetFieldName(42), this.GetFieldValue(42));
      }

      else {

        // A stored token replaces the card number. Field 8 is sent as "Gift" whenever return is
        // allowed, both here and in the keyed branch below.
        if ((this.GetLength(this.GetTransarmorToken()) > 0)) {
          base.ElementWriter.Write(xml, "TransarmorToken", this.GetTransarmorToken());
          base.ElementWriter.Write(xml, this.GetFieldName(8), (this.IsReturnAllowed() ? "Gift" : this.GetFieldValue(8)));
          base.ElementWriter.Write(xml, this.GetFieldName(2), this.FormatExpirationDate(2));
          base.ElementWriter.Write(xml, this.GetFieldName(7), this.GetFieldValue(7));
        }

        else {
          // For a present, swiped card, entry format 0 sends field 9 and formats 1 and 6 send
          // field 10. Any other format sends no track element at all.
          if ((this.isCardPresent 
                    && (this.cardReader.IsKeyed() == false))) {
            if ((this.cardReader.GetEntryFormat() == 0)) {
              base.ElementWriter.Write(xml, this.GetFieldName(9), this.GetFieldValue(9));
            }

            else {
              if (((this.cardReader.GetEntryFormat() == 1) 
                        || (this.cardReader.GetEntryFormat() == 6))) {
                base.ElementWriter.Write(xml, this.GetFieldName(10), this.GetFieldValue(10));
              }
            }
          }

          else {
            base.ElementWriter.Write(xml, this.GetFieldName(4), this.GetFieldValue(4));
            base.ElementWriter.Write(xml, this.GetFieldName(8), (this.IsReturnAllowed() ? "Gift" : this.GetFieldValue(8)));
            base.ElementWriter.Write(xml, this.GetFieldName(2), this.FormatExpirationDate(2));
            base.ElementWriter.Write(xml, this.GetFieldName(5), this.GetFieldValue(5));
            base.ElementWriter.Write(xml, this.GetFieldName(6), this.GetFieldValue(6));
            base.ElementWriter.Write(xml, this.GetFieldName(7), this.GetFieldValue(7));
          }
        }
        base.ElementWriter.Write(xml, this.GetFieldName(42), this.GetFieldValue(42));
        base.ElementWriter.Write(xml, this.GetFieldName(13), this.GetFieldValue(13));
        // The verification value joins fields 16, 20, 18, 19 and 21 with "|", giving for example
        // "A|B||C|D". When all five are empty the result is "||||", which is sent as an empty
        // element instead.
        verification = new TextBuilder();
        verification.Append(this.GetFieldValue(16));
        verification.Append("|");
        verification.Append(this.GetFieldValue(20));
        verification.Append("|");
        verification.Append(this.GetFieldValue(18));
        verification.Append("|");
        verification.Append(this.GetFieldValue(19));
        verification.Append("|");
        verification.Append(this.GetFieldValue(21));
        base.ElementWriter.Write(xml, "VerificationStr1", (verification.IsEqual("||||") ? "" : verification.GetText()));
        base.ElementWriter.Write(xml, this.GetFieldName(43), this.GetFieldValue(43));
        base.ElementWriter.Write(xml, this.GetFieldName(46), this.GetFieldValue(46));
        base.ElementWriter.Write(xml, this.GetFieldName(45), this.GetFieldValue(45));
        base.ElementWriter.Write(xml, this.GetFieldName(47), this.GetFieldValue(47));

        // Every extra name and value is appended in index order after the fixed fields.
        for (i = 0; (i < base.GetExtraCount()); i = (i + 1)) {
          base.ElementWriter.Write(xml, this.GetExtraName(i), this.GetExtraValue(i));
        }

        // Level-3 data is sent only when both the FlushAll text and the order number text are
        // non-empty, and at least one line item is then required.
        if (((this.GetLength(this.FlushAll()) > 0) 
                    && (this.GetLength(this.GetOrderNumber()) > 0))) {
          this.level2Data.LoadFromXml(this.FlushAll());
          this.lineItems.LoadXml(this.GetOrderNumber());

          if ((this.lineItems.Count() == 0)) {
            throw new GatewayException(593, "You must specify at least 1 LineItem when specifying Level3 data.");
          }
          // Level-1 field 3 is written once before the Level3 element and again inside it.
          base.ElementWriter.Write(xml, this.GetLevel1FieldName(3), this.GetLevel2FieldValue(3));
          xml.Append("<Level3>");
          base.ElementWriter.Write(xml, this.GetLevel1FieldName(1), this.GetLevel2FieldValue(1));
          base.ElementWriter.Write(xml, this.GetLevel1FieldName(5), this.GetLevel2FieldValue(5));
          base.ElementWriter.Write(xml, this.GetLevel1FieldName(6), this.GetLevel2FieldValue(6));
          base.ElementWriter.Write(xml, this.GetLevel1FieldName(3), this.GetLevel2FieldValue(3));

          // Special fields come first from the level-2 data, then from the line items with index
          // -1, and are written before the ship-to address.
          for (i = 0; (i < this.level2Data.GetSpecialFieldCount()); i = (i + 1)) {
            base.ElementWriter.Write(xml, this.level2Data.GetSpecialFieldName(i), this.level2Data.GetSpecialFieldValue(i));
          }
          extraNames = new StringList();
          extraValues = new StringList();
          this.lineItems.GetSpecialFields(-1, extraNames, extraValues);

          for (i = 0; (i < extraNames.Count()); i = (i + 1)) {
            base.ElementWriter.Write(xml, extraNames.Get(i), extraValues.Get(i));
          }
          xml.Append("<ShipToAddress>");
          base.ElementWriter.Write(xml, this.GetFieldName(25), this.GetFieldValue(25));
          base.ElementWriter.Write(xml, this.GetFieldName(27), this.GetFieldValue(27));
          base.ElementWriter.Write(xml, this.GetFieldName(29), this.GetFieldValue(29));
          base.ElementWriter.Write(xml, this.GetFieldName(30), this.GetFieldValue(30));
          base.ElementWriter.Write(xml, this.GetFieldName(31), this.GetFieldValue(31));
          base.ElementWriter.Write(xml, this.GetFieldName(32), this.GetFieldValue(32));
          base.ElementWriter.Write(xml, this.GetFieldName(33), this.GetFieldValue(33));
          base.ElementWriter.Write(xml, this.GetFieldName(34), this.GetFieldValue(34));
          xml.Append("</ShipToAddress>");

          // Each item must have non-empty level-3 fields 3, 9, 0 and 5; the first one missing
          // throws before anything is sent. Every name in LineItemFieldNames is then written,
          // followed by that item's special fields.
          for (itemIndex = 0; (itemIndex < this.lineItems.Count()); itemIndex = (itemIndex + 1)) {
            if ((this.GetLength(this.GetLevel3FieldValue(itemIndex, 3)) == 0)) {
              throw new GatewayException(593, "An ItemDescription must be specified within Level3 data.");
            }

            if ((this.GetLength(this.GetLevel3FieldValue(itemIndex, 9)) == 0)) {
              throw new GatewayException(593, "An ItemTotal must be specified within Level3 data.");
            }

            if ((this.GetLength(this.GetLevel3FieldValue(itemIndex, 0)) == 0)) {
              throw new GatewayException(593, "An ItemQuantity must be specified within Level3 data.");
            }

            if ((this.GetLength(this.GetLevel3FieldValue(itemIndex, 5)) == 0)) {
              throw new GatewayException(593, "An ItemUnitCost must be specified within Level3 data.");
            }
            xml.Append("<LineItem>");

            for (fieldIndex = 0; (fieldIndex < base.LineItemFieldNames.Count()); fieldIndex = (fieldIndex + 1)) {
              base.ElementWriter.Write(xml, this.GetLevel3FieldName(fieldIndex), this.GetLevel3FieldValue(itemIndex, fieldIndex));
            }
            this.lineItems.GetSpecialFields(itemIndex, extraNames, extraValues);

            for (i = 0; (i < extraNames.Count()); i = (i + 1)) {
              base.ElementWriter.Write(xml, extraNames.Get(i), extraValues.Get(i));
            }
            xml.Append("</LineItem>");
          }
          xml.Append("</Level3>");
        }
      }
      xml.Append("</Transaction>");
      // The SHA-1 hex digest is taken over the finished XML, so nothing may be appended to the
      // body after this point or the digest and signature would not describe what is sent.
      signatureData = new TextBuilder();
      contentHash = new HashBuilder();
      text = new TextBuilder();
      dateParts = new StringList();
      timestamp = new TextBuilder();
      contentHash.SetText(xml.GetText());
      contentHash.ComputeSha1();
      contentHash.ToHex();
      // The six date parts are joined in order as p0-p1-p2Tp3:p4:p5Z. The same text is used both
      // in the signature and in the date header.
      this.GetUtcDateParts(dateParts, false, true);
      timestamp.Append(dateParts.Get(0));
      timestamp.Append("-");
      timestamp.Append(dateParts.Get(1));
      timestamp.Append("-");
      timestamp.Append(dateParts.Get(2));
      timestamp.Append("T");
      timestamp.Append(dateParts.Get(3));
      timestamp.Append(":");
      timestamp.Append(dateParts.Get(4));
      timestamp.Append(":");
      timestamp.Append(dateParts.Get(5));
      timestamp.Append("Z");
      text.SetText(base.GetGatewayUrl());
      if ((text.IndexOf(".com") > 0)) {
        text.KeepFrom((text.IndexOf(".com") + 4));
      }
      // The string being signed is "POST", the content type, the hex digest, the timestamp and the
      // path, each separated by a newline. The type named here matches the content type set on the
      // request below.
      signatureData.SetText("POST\n");
      signatureData.Append("application/xml");
      signatureData.Append("\n");
      signatureData.Append(contentHash.GetText());
      signatureData.Append("\n");
      signatureData.Append(timestamp.GetText());
      signatureData.Append("\n");
      signatureData.Append(text.GetText());
      hmac = new TextBuilder();
      // The secret and the signature string are converted to bytes, signed with HMAC-SHA1 and
      // Base64-encoded. Any exception in this step is reported as code 602.
      keyBytes = PaymentGateway.ByteConverter.ToBytes(base.GetHashSecret());
      dataBytes = PaymentGateway.ByteConverter.ToBytes(signatureData.GetText());
      try {
        hmac.SetText(PaymentGateway.ByteConverter.ToText(PaymentGateway.ByteConverter.EncodeBase64(PaymentGateway.HmacUtil.Compute(System.Security.Cryptography.HashAlgorithm.Create("SHA1"), PaymentGateway.HmacUtil.PrepareKey(System.Security.Cryptography.HashAlgorithm.Create("SHA1"), keyBytes), dataBytes))));
      }
      catch (System.Exception) {
        throw new GatewayException(602, "Cryptographic packages not available, unable to compute HMAC");
      }
      // The authorization value is the fixed prefix, the key id, a colon and the Base64 HMAC.
      text.Clear();
      text.SetText("GGE4_API ");
      text.Append(this.GetKeyId());
      text.Append(":");
      text.Append(hmac.GetText());
      this.SetAuthorization(text.GetText());
      text.Clear();
      // The date and content-digest headers are joined by CRLF and placed ahead of any headers
      // already set, which are kept after them.
      text.SetText("x-gge4-date: ");
      text.Append(timestamp.GetText());
      text.Append("\r\n");
      text.Append("x-gge4-content-sha1: ");
      text.Append(contentHash.GetText());
      if ((this.GetLength(this.GetOtherHeaders()) > 0)) {
        text.Append("\r\n");
        text.Append(this.GetOtherHeaders());
      }
      this.SetOtherHeaders(text.GetText());
      this.SetContentType("application/xml");
      this.SetPostData(xml.ToBytes());
      // After executing, the reply is sent through SendSlashedValue, and the token field from the
      // reply is stored as the new token.
      this.ExecuteAndRecord();
      this.SendSlashedValue(this.response.GetBillingCountry());
      this.SetTransarmorToken(this.GetResponseField("/TransactionResult/TransarmorToken"));

      try {

        // The approval flag is true only when the reply field compares equal to "true". A
        // GatewayException while reading these fields is swallowed, which leaves the flag or the
        // balance as they were.
        if ((this.CompareText(this.GetResponseField("/TransactionResult/Transaction_Approved"), "true") == 0)) {
          this.response.SetIsEnabled(true);
        }

        else {
          this.response.SetIsEnabled(false);
        }
        this.SetCurrentBalance(this.GetResponseField("/TransactionResult/CurrentBalance"));
      }
      catch (GatewayException) {
      }
      return result;
    }
    /// <summary>
    /// Wraps a request in a SOAP envelope whose operation element is named by SoapActions for the
    /// transaction type. The header carries fields 0 and 1, the payment channel and the source IP,
    /// and the body depends on the type: 0 is a payment, 2 and 3 carry a reference, and any other
    /// type throws before sending.
    /// </summary>
    protected internal int BuildSoapRequest() {
      int result = 0;
      TextBuilder xml = new TextBuilder();
      TextBuilder address = new TextBuilder();
      xml.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n");
      xml.Append("<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">\r\n");
      xml.Append("<soap:Body>\r\n");
      xml.Append("<");
      xml.Append(base.SoapActions.Get(this.GetTransactionType()));
      xml.Append(" xmlns=\"http://govconnect.com/epay\">\r\n");

      xml.Append("<request>\r\n");
      xml.Append("<Header>\r\n");
      base.ElementWriter.Write(xml, this.GetFieldName(0), this.GetFieldValue(0));
      base.ElementWriter.Write(xml, this.GetFieldName(1), this.GetFieldValue(1));
      // A present card with the channel set to "Web" is sent as "WalkIn". Every other case sends
      // the configured channel unchanged; for example, a web channel with no card present stays
      // "Web".
      base.ElementWriter.Write(xml, "PaymentChannel", (!(!this.isCardPresent || (this.CompareText(this.GetConfigValue("PaymentChannel"), "Web") != 0)) ? "WalkIn" : this.GetConfigValue("PaymentChannel")));
      base.ElementWriter.Write(xml, "SourceIP", this.GetConfigValue("SourceIP"));
      xml.Append("\r\n</Header>\r\n");

      switch (this.GetTransactionType()) {
        case 0:
          // Unlike the other builders, type 0 loads the level-2 data from FlushAll without first
          // checking its length.
          this.level2Data.LoadFromXml(this.FlushAll());
          base.ElementWriter.Write(xml, this.GetFieldName(40), this.GetFieldValue(40));
          base.ElementWriter.Write(xml, this.GetFieldName(13), this.GetFieldValue(13));
          base.ElementWriter.Write(xml, "PaymentAmount", this.GetFieldValue(36), true);
          base.ElementWriter.Write(xml, "ConvenienceFee", this.GetConvenienceFee());
          base.ElementWriter.Write(xml, this.GetLevel1FieldName(1), this.GetLevel2FieldValue(1));
          xml.Append("\r\n<PaymentInfo>\r\n");

          // A present card with the medium set to "CreditCard" becomes "PINDebit" when a PIN block
          // or KSN is present, and "POS" otherwise. All other cases send the configured medium.
          if ((this.isCardPresent && (this.CompareText(this.GetConfigValue("PaymentMedium"), "CreditCard") == 0))) {
            if (((this.GetLength(this.GetDebitPinBlock()) > 0) 
                        || (this.GetLength(this.GetDebitKsn()) > 0))) {
              base.ElementWriter.Write(xml, "PaymentMedium", "PINDebit");
            }

            else {
              base.ElementWriter.Write(xml, "PaymentMedium", "POS");
            }
          }

          else {
            base.ElementWriter.Write(xml, "PaymentMedium", this.GetConfigValue("PaymentMedium"));
          }
          xml.Append("\r\n<PaymentInfoCC>\r\n");
          base.ElementWriter.Write(xml, this.GetFieldName(4), this.GetFieldValue(4));
          base.ElementWriter.Write(xml, this.GetFieldName(2), this.FormatExpirationDate(2));
          base.ElementWriter.Write(xml, this.GetFieldName(38), this.GetFieldValue(38));

          // Track 1 is preferred over track 2, and a reader with neither writes no track element.
          if (this.cardReader.HasTrack1()) {
            base.ElementWriter.Write(xml, this.GetFieldName(9), this.GetFieldValue(9));
          }

          else {
            if (this.cardReader.HasTrack2()) {
              base.ElementWriter.Write(xml, this.GetFieldName(10), this.GetFieldValue(10));
            }
          }
          base.ElementWriter.Write(xml, this.GetFieldName(5), this.GetFieldValue(5));
          // The scratch builder is cleared before each address, so the shipping address never
          // carries billing elements. The written elements become the text of one wrapper element.
          address.Clear();
          base.ElementWriter.Write(address, this.GetFieldName(14), this.GetFieldValue(14));
          base.ElementWriter.Write(address, this.GetFieldName(15), this.GetFieldValue(15));
          base.ElementWriter.Write(address, this.GetFieldName(7), this.GetFieldValue(7));
          base.ElementWriter.Write(address, this.GetFieldName(23), this.GetFieldValue(23));
          base.ElementWriter.Write(address, this.GetFieldName(22), this.GetFieldValue(22));
          base.ElementWriter.Write(address, this.GetFieldName(16), this.GetFieldValue(16));
          base.ElementWriter.Write(address, this.GetFieldName(17), this.GetFieldValue(17));
          base.ElementWriter.Write(address, this.GetFieldName(18), this.GetFieldValue(18));
          base.ElementWriter.Write(address, this.GetFieldName(19), this.GetFieldValue(19));
          base.ElementWriter.Write(address, this.GetFieldName(20), this.GetFieldValue(20));
          base.ElementWriter.Write(address, this.GetFieldName(21), this.GetFieldValue(21));
          base.ElementWriter.Write(xml, "BillingAddress", address.GetText());

          address.Clear();
          base.ElementWriter.Write(address, this.GetFieldName(25), this.GetFieldValue(25));
          base.ElementWriter.Write(address, this.GetFieldName(26), this.GetFieldValue(26));
          base.ElementWriter.Write(address, this.GetFieldName(34), this.GetFieldValue(34));
          base.ElementWriter.Write(address, this.GetFieldName(33), this.GetFieldValue(33));
          base.ElementWriter.Write(address, this.GetFieldName(27), this.GetFieldValue(27));
          base.ElementWriter.Write(address, this.GetFieldName(28), this.GetFieldValue(28));
          base.ElementWriter.Write(address, this.GetFieldName(29), this.GetFieldValue(29));
          base.ElementWriter.Write(address, this.GetFieldName(30), this.GetFieldValue(30));
          base.ElementWriter.Write(address, this.GetFieldName(31), this.GetFieldValue(31));
          base.ElementWriter.Write(address, this.GetFieldName(32), this.GetFieldValue(32));
          base.ElementWriter.Write(xml, "ShippingAddress", address.GetText());


          base.ElementWriter.Write(xml, this.GetFieldName(8), this.GetFieldValue(8));

          // The card status is "Present" for a keyed present card, "Swiped" for a non-keyed
          // present one, and "Not_Present" when no card is present.
          if (this.isCardPresent) {
            if (this.cardReader.IsKeyed()) {
              base.ElementWriter.Write(xml, "CardStatusFlag", "Present");
            }

            else {
              base.ElementWriter.Write(xml, "CardStatusFlag", "Swiped");
            }
          }

          else {
            base.ElementWriter.Write(xml, "CardStatusFlag", "Not_Present");
          }
          base.ElementWriter.Write(xml, "ECommerceGoodsFlag", this.GetConfigValue("ECommerceGoodsFlag"));
          base.ElementWriter.Write(xml, this.GetFieldName(11), this.GetFieldValue(11));
          base.ElementWriter.Write(xml, this.GetFieldName(12), this.GetFieldValue(12));

          xml.Append("\r\n</PaymentInfoCC>\r\n");
          xml.Append("</PaymentInfo>\r\n");
          break;

        // Type 2 sends only field 42 and the amount.
        case 2:
          base.ElementWriter.Write(xml, this.GetFieldName(42), this.GetFieldValue(42));
          base.ElementWriter.Write(xml, "Amount", this.GetFieldValue(36), true);
          break;

        // Type 3 sends the refund amount and fee, then track data using the same track 1 before
        // track 2 order, fields 11 and 12, and the expiration date.
        case 3:
          base.ElementWriter.Write(xml, this.GetFieldName(42), this.GetFieldValue(42));
          base.ElementWriter.Write(xml, "RefundAmount", this.GetFieldValue(36), true);
          base.ElementWriter.Write(xml, "ConvenienceFeeRefundAmount", this.GetConvenienceFee());
          if (this.cardReader.HasTrack1()) {
            base.ElementWriter.Write(xml, this.GetFieldName(9), this.GetFieldValue(9));
          }

          else {
            if (this.cardReader.HasTrack2()) {
              base.ElementWriter.Write(xml, this.GetFieldName(10), this.GetFieldValue(10));
            }
          }
          base.ElementWriter.Write(xml, this.GetFieldName(11), this.GetFieldValue(11));
          base.ElementWriter.Write(xml, this.GetFieldName(12), this.GetFieldValue(12));
          base.ElementWriter.Write(xml, this.GetFieldName(2), this.FormatExpirationDate(2));
          break;

        // Other types throw after the header has been built but before anything is sent.
        default:
          throw new GatewayException(593, "Transaction Type not supported.");
      }

      xml.Append("</request>\r\n");
      // The closing tag uses the same SoapActions entry as the opening one, so the two always
      // match for a given type.
      xml.Append("</");
      xml.Append(base.SoapActions.Get(this.GetTransactionType()));
      xml.Append(">\r\n");

      xml.Append("</soap:Body>\r\n");
      xml.Append("</soap:Envelope>\r\n");


      this.SetContentType("text/xml; charset=utf-8");
      this.SetPostData(xml.ToBytes());

      try {
        this.ExecuteAndRecord();
      }
      catch (GatewayException ex) {
        this.SendSlashedValue(this.response.GetBillingCountry());
        GatewayResponse2 errorResponse = new GatewayResponse2(null, new object());
        errorResponse.SetLenient(true);
        errorResponse.Load(this.response.GetBillingCountry());
        if (errorResponse.TrySelect("")) {
          errorResponse.Select("");
          throw new GatewayException(ex.GetCode(), errorResponse.GetText());
        }
        throw ex;
      }

      this.SendSlashedValue(this.response.GetBillingCountry());
      // For refunds, RefundAmount is read from the first child of the first child of the SOAP body
      // and stored through SetBillingAddress.
      if ((this.GetTransactionType() == 3)) {
        this.response.SetBillingAddress(this.GetXmlValue("/Envelope/Body/[1]/[1]/RefundAmount"));
      }
      return result;
    }
    /// <summary>
    /// Checks the invoice, card type and refund password, then builds a request element with a
    /// timestamp and type attribute. It signs the request with a two-stage lowercase SHA-1 hash and
    /// adds a separate refund hash for type 3 before executing.
    /// </summary>
    protected internal int BuildHashedRequest() {
      int result = 0;
      TextBuilder xml, timestamp;
      Deadline clock;
      int accountIndex;
      HashBuilder hash;
      // The length of field 40 must be between 1 and 40. A card type of "NULL" is rejected, and
      // type 3 requires a refund password.
      if (! ((this.GetLength(this.GetFieldValue(40)) >= 1) 
                  && (this.GetLength(this.GetFieldValue(40)) <= 40))) {
        throw new GatewayException(593, "InvoiceNumber must be between 1 and 40 digits.");
      }
      if ((this.CompareText(this.GetFieldValue(8), "NULL") == 0)) {
        throw new GatewayException(593, "Unsupported CardType.  Please see the Gateway Setup page in the help for a list of supported card types.");
      }
      if (((this.GetTransactionType() == 3) 
                  && (this.GetLength(this.GetRefundPassword()) == 0))) {
        throw new GatewayException(593, "GlobalIrisRefundPassword is required when performing a Refund.");
      }

      xml = new TextBuilder();
      timestamp = new TextBuilder();
      clock = new Deadline();
      // The timestamp is taken once and used both in the request attribute and in the hash, so the
      // two always agree.
      clock.SetNow();
      timestamp.SetText(clock.Format(""));
      xml.Append("<request timestamp=\"");
      xml.Append(timestamp.GetText());
      xml.Append("\" type=\"");
      xml.Append(this.GetFieldValue(35));
      xml.Append("\">");
      base.ElementWriter.Write(xml, this.GetFieldName(0), this.GetFieldValue(0));
      base.ElementWriter.Write(xml, this.GetFieldName(40), this.GetFieldValue(40));
      // An extra named "account" takes priority. Without it, only the card type "AMEX" adds an
      // account element, with value "amex".
      accountIndex = ExtraNames.IndexOf("account");
      if ((accountIndex >= 0)) {
        base.ElementWriter.Write(xml, ExtraNames.Get(accountIndex), base.ExtraValues.Get(accountIndex));
      }

      else {
        if ((this.CompareText(this.GetFieldValue(8), "AMEX") == 0)) {
          base.ElementWriter.Write(xml, "account", "amex");
        }
      }

      // Types 2 and 5 carry no amount element; every other type writes field 36 with field 37 as
      // its currency attribute.
      if (((this.GetTransactionType() != 2) 
                  && (this.GetTransactionType() != 5))) {
        xml.Append("<amount currency=\"");
        xml.Append(this.GetFieldValue(37));
        xml.Append("\">");
        xml.Append(this.GetFieldValue(36));
        xml.Append("</amount>");
      }

      // Types 2, 5 and 3 send fields 42 and 41 in place of card data. Other types send the card
      // and address blocks, and type 6 also sends field 41 first.
      if (((this.GetTransactionType() == 2) 
                  || ((this.GetTransactionType() == 5) 
                  || (this.GetTransactionType() == 3)))) {
        base.ElementWriter.Write(xml, this.GetFieldName(42), this.GetFieldValue(42));
        base.ElementWriter.Write(xml, this.GetFieldName(41), this.GetFieldValue(41));
      }

      else {

        if ((this.GetTransactionType() == 6)) {
          base.ElementWriter.Write(xml, this.GetFieldName(41), this.GetFieldValue(41));
        }
        xml.Append("<card>");
        base.ElementWriter.Write(xml, this.GetFieldName(4), this.GetFieldValue(4));
        base.ElementWriter.Write(xml, "expdate", this.FormatExpirationDate(2));
        base.ElementWriter.Write(xml, this.GetFieldName(7), this.GetFieldValue(7));
        base.ElementWriter.Write(xml, this.GetFieldName(8), this.GetFieldValue(8));
        xml.Append("");
        base.ElementWriter.Write(xml, this.GetFieldName(5), this.GetFieldValue(5));
        base.ElementWriter.Write(xml, this.GetFieldName(6), this.GetFieldValue(6));
        xml.Append("");
        xml.Append("</card>");

        xml.Append("<tssinfo>");
        base.ElementWriter.Write(xml, this.GetFieldName(13), this.GetFieldValue(13));
        xml.Append("<address type=\"billing\">");
        base.ElementWriter.Write(xml, this.GetFieldName(20), this.GetFieldValue(20));
        base.ElementWriter.Write(xml, this.GetFieldName(21), this.GetFieldValue(21));
        xml.Append("</address>");
        xml.Append("<address type=\"shipping\">");
        base.ElementWriter.Write(xml, this.GetFieldName(31), this.GetFieldValue(31));
        base.ElementWriter.Write(xml, this.GetFieldName(32), this.GetFieldValue(32));
        xml.Append("</address>");
        xml.Append("</tssinfo>");
      }

      // Only type 1 requests autosettle flag 0; every other type gets flag 1.
      if ((this.GetTransactionType() == 1)) {
        xml.Append("<autosettle flag=\"0\" />");
      }

      else {
        xml.Append("<autosettle flag=\"1\" />");
      }

      // The mpi block is sent only when fields 45, 46 and 47 are all non-empty; if one is missing,
      // none of them are sent.
      if ((((this.GetLength(this.GetFieldValue(45)) != 0) 
                  && (this.GetLength(this.GetFieldValue(46)) != 0)) 
                  && (this.GetLength(this.GetFieldValue(47)) != 0))) {
        xml.Append("<mpi>");
        base.ElementWriter.Write(xml, this.GetFieldName(45), this.GetFieldValue(45));
        base.ElementWriter.Write(xml, this.GetFieldName(46), this.GetFieldValue(46));
        base.ElementWriter.Write(xml, this.GetFieldName(47), this.GetFieldValue(47));
        xml.Append("</mpi>");
      }

      xml.Append("<comments>");
      xml.Append("<comment id=\"1\">");
      // The comment text passes through SecurityElement.Escape, so characters such as & and <
      // become XML entities inside the element.
      xml.Append(System.Security.SecurityElement.Escape(this.GetFieldValue(39)));
      xml.Append("</comment>");
      xml.Append("</comments>");

      // The first stage hashes timestamp.field0.field40.amount.currency.cardnumber, keeping every
      // dot even when a part is skipped. Types 2 and 5 drop the amount and currency, and types 2,
      // 3 and 5 drop the card number, so type 5 gives "ts.f0.f40...".
      hash = new HashBuilder();
      hash.Append(timestamp.GetText());
      hash.Append(".");
      hash.Append(this.GetFieldValue(0));
      hash.Append(".");
      hash.Append(this.GetFieldValue(40));
      hash.Append(".");

      if (((this.GetTransactionType() != 5) 
                  && (this.GetTransactionType() != 2))) {
        hash.Append(this.GetFieldValue(36));
      }
      hash.Append(".");

      if (((this.GetTransactionType() != 5) 
                  && (this.GetTransactionType() != 2))) {
        hash.Append(this.GetFieldValue(37));
      }
      hash.Append(".");

      if ((((this.GetTransactionType() != 3) 
                  && (this.GetTransactionType() != 5)) 
                  && (this.GetTransactionType() != 2))) {
        hash.Append(this.GetFieldValue(4));
      }
      // The lowercase hex digest becomes the hash text. The second stage appends "." and field 1
      // to it and hashes again, also to lowercase hex.
      hash.ComputeSha1();
      hash.ToHex();
      hash.ToLower();
      hash.Append(".");
      hash.Append(this.GetFieldValue(1));
      hash.ComputeSha1();
      hash.ToHex();
      hash.ToLower();
      base.ElementWriter.Write(xml, "sha1hash", hash.GetText());

      // For refunds, the builder is cleared and the password alone is hashed, separately from the
      // main signature.
      if ((this.GetTransactionType() == 3)) {
        hash.Clear();
        hash.Append(this.GetRefundPassword());
        hash.ComputeSha1();
        hash.ToHex();
        hash.ToLower();
        base.ElementWriter.Write(xml, "refundhash", hash.GetText());
      }
      xml.Append("</request>");
      // This method sets the post data but no content type before executing.
      this.SetPostData(xml.ToBytes());
      this.ExecuteAndRecord();
      this.SendSlashedValue(this.response.GetBillingCountry());
      return result;
    }
    /// <summary>
    /// With EMV enabled, a "gettoken" request is built from fields 0, 1 and 4 and the ClientID
    /// setting, and the token is read from the clienttransdescription field of the reply. Otherwise
    /// every field is copied to the request as is. Both paths run ExecuteConditional and then
    /// SendSingleValue.
    /// </summary>
    protected internal int SubmitTokenRequest() {
      int result = 0;
      if (this.EmvEnabled) {
        this.AddRequestField(this.GetFieldName(0), this.GetFieldValue(0));
        this.AddRequestField(this.GetFieldName(1), this.GetFieldValue(1));
        this.AddRequestField("ClientID", this.GetConfigValue("ClientID"));
        this.AddRequestField(this.GetFieldName(4), this.GetFieldValue(4));
        this.AddRequestField(this.GetFieldName(35), "gettoken");
        this.ExecuteConditional();
        this.SendSingleValue(this.response.GetBillingCountry());
        this.SetCardToken(this.GetResponseField("clienttransdescription"));
      }

      else {
        this.CopyFieldsToRequest(false);
        this.ExecuteConditional();
        this.SendSingleValue(this.response.GetBillingCountry());
      }
      return result;
    }
	}
}
