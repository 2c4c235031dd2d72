/*
 * Builds, sends and reads requests for several gateways. Numbered fields are read through
 * GetFieldName and GetFieldValue and turned into either a property list (AppendFormFields,
 * ProcessBarclaysRequest, ParseGatewayResponse, BuildExPayRequest) or an XML body
 * (BuildXmlRequest, BuildEwayRequest, BuildFirstAtlanticRequest). Each builder follows the same
 * order: validate inputs, assemble the body or properties, set the URL and content type, execute,
 * then pass response.GetBillingCountry() to a reader. Shared state lives in inherited members such
 * as the property list, the response object, base.Active's transaction names and the hashResult
 * builder.
 */
using System;
using System.Security.Cryptography;
namespace PaymentGateway
{
  internal partial class PaymentGateway2 : BufferSet
  {

    /// <summary>
    /// Walks every header field index and passes each usable value to AddProperty. Certain indices
    /// are renamed or filtered by transaction type. After that, every non-empty extra field is
    /// added. The method always returns 0.
    /// </summary>
    private int AppendFormFields()
    {
      int ret_code = 0;

      for (int counter = 0; counter < base.HeaderSegment.GetCount(); counter++)
      {
        // Indices 2 and 3 skip the generic checks and go to the else branch, where
        // FormatExpirationDate supplies their value; all other indices take the branches below.
        if (counter != 2 && counter != 3)
        {
          if (counter == 47)
          {
            // Field 47 is sent only when it has a value or the transaction is card-present, and
            // only for transaction types 0, 1 or 4. The property name is the active name for the
            // current type plus "_commerceIndicator". When card-present, the value is replaced by
            // "retail".
            if ((((TextHelper)this).GetLength(GetFieldValue(47)) > 0 | isCardPresent) == true && (GetTransactionType() == 1 | GetTransactionType() == 0 | GetTransactionType() == 4))
            {
              TextBuilder fieldname = new TextBuilder();
              fieldname.Assign(base.Active.GetName(GetTransactionType()));
              fieldname.Append("_commerceIndicator");
              AddProperty(fieldname.GetText(), (isCardPresent) ? "retail" : GetFieldValue(47));
            }
            // The continue keeps field 47 out of the generic branch whether or not it was emitted
            // above.
            continue;
          }
          else if (counter == 8 && ((TextHelper)this).GetLength(GetSubscriptionId()) > 0)
          {
            // Field 8 is dropped whenever GetSubscriptionId returns non-empty text.
            continue;
          }
          else if (((TextHelper)this).GetLength(GetFieldValue(counter)) > 0 && CompareStrings(GetFieldName(counter), "NULL") != 0)
          {
            // Only non-empty values whose field name differs from "NULL" get here (CompareStrings
            // returns 0 on a match). Fields 41, 42, 43, 45 and 46 are then routed by transaction
            // type, and one whose type matches no branch is not sent at all.
            if (counter == 41)
            {
              // Field 41 is sent only for type 6, and then twice, under both verbal auth code
              // property names.
              if (GetTransactionType() == 6)
              {
                AddProperty("ccAuthService_verbalAuthCode", GetFieldValue(counter));
                AddProperty("ccCaptureService_verbalAuthCode", GetFieldValue(counter));
              }
            }
            else if (counter == 42)
            {
              // Field 42 takes a name that depends on the type. Type 2 uses the capture request
              // id. Type 5 uses the reversal name when SkipValidation is true and the void name
              // otherwise. Types 3 and 4 use the credit capture id. Any other type drops the
              // field.
              if (GetTransactionType() == 2)
                AddProperty("ccCaptureService_authRequestID", GetFieldValue(counter));
              else if (GetTransactionType() == 5)
              {
                if (SkipValidation == true)
                  AddProperty("ccAuthReversalService_authRequestID", GetFieldValue(counter));
                else
                  AddProperty("voidService_voidRequestID", GetFieldValue(counter));
              }
              else if ((GetTransactionType() == 4) || (GetTransactionType() == 3))
                AddProperty("ccCreditService_captureRequestID", GetFieldValue(counter));
            }
            else if ((counter == 45) || counter == 46 || counter == 43)
            {
              // Fields 43, 45 and 46 keep their own names but are sent only for types 0 and 1;
              // field 44 is not in this group and falls to the generic branch.
              if (GetTransactionType() == 0 || GetTransactionType() == 1)
                AddProperty(GetFieldName(counter), GetFieldValue(counter));
            }
            else
            {
              // Every other non-empty field with a real name is sent under its own name and value.
              AddProperty(GetFieldName(counter), GetFieldValue(counter));
            }
          }
        }
        else
        {
          // The formatted expiration text is sent only when non-empty. This branch does not apply
          // the "NULL" field-name check used for other fields.
          TextBuilder multikey = new TextBuilder();
          multikey.Assign(FormatExpirationDate(counter));
          if (multikey.Length() > 0)
            AddProperty(GetFieldName(counter), multikey.GetText());
        }

      }



      // Extra fields are added in their stored order, and empty values are skipped.
      for (int counter = 0; counter < ExtraNames.GetCount(); counter++)
      {
        if (((TextHelper)this).GetLength(GetExtraFieldValue(counter)) > 0)
        {
          AddProperty(GetExtraFieldName(counter), GetExtraFieldValue(counter));
        }
      }
      return ret_code;
    }

    /// <summary>
    /// Builds the code as text, followed for a non-zero code by ": " and a fixed description, and
    /// stores it with response.SetShippingZip. Example: 204 gives "204: Insufficient funds in the
    /// account.", 999 gives "999: Unknown Reason Code.", and 0 gives just "0". Always returns 0,
    /// whatever the input.
    /// </summary>
    private int AppendReasonText(int ret_code)
    {

      TextBuilder strerr = new TextBuilder();

      // The number is written first, so it appears even when the code has no matching case.
      strerr.AppendNumber(ret_code);
      // A zero code gets neither the separator nor a description.
      if (ret_code != 0)
      {
        strerr.Append(": ");
        switch (ret_code)
        {
          case 100:
            strerr.Append("Successful transaction.");
            break;
          case 101:
            strerr.Append("The request is missing one or more required fields.");
            break;
          case 102:
            strerr.Append("One or more fields in the request contains invalid data.");
            break;
          case 150:
            strerr.Append("Error - General system failure.");
            break;
          case 151:
            strerr.Append("Error - The request was received but there was a server timeout. This error does not include timeouts between the client and the server.");
            break;
          case 152:
            strerr.Append("Error - The request was received, but a service did not finish running in time.");
            break;
          case 200:
            strerr.Append("The authorization request was approved by the issuing bank but declined by CyberSource because it did not pass the Address Verification Service (AVS) check.");
            break;
          case 201:
            strerr.Append("The issuing bank has questions about the request. You do not receive an authorization code programmatically, but you might receive one verbally by calling the processor.");
            break;
          case 202:
            strerr.Append("Expired card. You might also receive this if the expiration date you provided does not match the date the issuing bank has on file.");
            break;
          case 203:
            strerr.Append("General decline of the card. No other information provided by the issuing bank.");
            break;
          case 204:
            strerr.Append("Insufficient funds in the account.");
            break;
          case 205:
            strerr.Append("Stolen or lost card.");
            break;
          case 207:
            strerr.Append("Issuing bank unavailable.");
            break;
          case 208:
            strerr.Append("Inactive card or card not authorized for card-not-present transactions.");
            break;
          case 209:
            strerr.Append("American Express Card Identification Digits (CID) did not match.");
            break;
          case 210:
            strerr.Append("The card has reached the credit limit.");
            break;
          case 211:
            strerr.Append("Invalid card verification number.");
            break;
          case 221:
            strerr.Append("The customer matched an entry on the processor's negative file.");
            break;
          case 230:
            strerr.Append("The authorization request was approved by the issuing bank but declined by CyberSource because it did not pass the card verification (CV) check.");
            break;
          case 231:
            strerr.Append("Invalid account number.");
            break;
          case 232:
            strerr.Append("The card type is not accepted by the payment processor.");
            break;
          case 233:
            strerr.Append("General decline by the processor.");
            break;
          case 234:
            strerr.Append("There is a problem with your CyberSource merchant configuration.");
            break;
          case 235:
            strerr.Append("The requested amount exceeds the originally authorized amount. Occurs, for example, if you try to capture an amount larger than the original authorization amount.");
            break;
          case 236:
            strerr.Append("Processor failure.");
            break;
          case 237:
            strerr.Append("The authorization has already been reversed.");
            break;
          case 238:
            strerr.Append("The authorization has already been captured.");
            break;
          case 239:
            strerr.Append("The requested transaction amount must match the previous transaction amount.");
            break;
          case 240:
            strerr.Append("The card type sent is invalid or does not correlate with the credit card number.");
            break;
          case 241:
            strerr.Append("The request ID is invalid.");
            break;
          case 242:
            strerr.Append("You requested a capture, but there is no corresponding, unused authorization record. Occurs if there was not a previously successful authorization request or if the previously successful authorization has already been used by another capture request.");
            break;
          case 243:
            strerr.Append("The transaction has already been settled or reversed.");
            break;
          case 246:
            strerr.Append("The capture or credit is not voidable because the capture or credit information has already been submitted to your processor. Or, you requested a void for a type of transaction that cannot be voided.");
            break;
          case 247:
            strerr.Append("You requested a credit for a capture that was previously voided.");
            break;
          case 250:
            strerr.Append("Error - The request was received, but there was a timeout at the payment processor.");
            break;
          // Codes without a case, such as 206 or 244, fall here.
          default:
            strerr.Append("Unknown Reason Code.");
            break;
        }
      }
      // The finished text is stored on the response through SetShippingZip rather than returned.
      response.SetShippingZip(strerr.GetText());
      return 0;
    }

    /// <summary>
    /// Checks the invoice length, then assembles a Request document. It holds an Authentication
    /// block, then a Transaction containing either a HistoricTxn or a CardTxn, then TxnDetails with
    /// optional AdditionalDetails and LineItemDetail blocks. It then sets the body, executes, and
    /// passes the reply to SendSlashedValue. Always returns 0 unless an exception is thrown.
    /// </summary>
    protected internal int BuildXmlRequest()
    {
      int ret_code = 0;

      TextBuilder request = new TextBuilder();
      int i;

      // The length of field 40 must be from 6 to 30 inclusive. Lengths such as 5 or 31 throw code
      // 593 before any XML is built.
      if (((TextHelper)this).GetLength(GetFieldValue(40)) < 6 | ((TextHelper)this).GetLength(GetFieldValue(40)) > 30)
      {
        throw new GatewayException(593, "InvoiceNumber must be between 6 and 30 digits.");

      }



      request.Append("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>");
      request.Append("<Request>");

      request.Append("<Authentication>");
      base.FieldWriter.WriteElement(request, GetFieldName(0), GetFieldValue(0));
      base.FieldWriter.WriteElement(request, GetFieldName(1), GetFieldValue(1));
      request.Append("</Authentication>");
      request.Append("<Transaction>");

      // Types 2, 5 and 3 send only fields 42, 41 and 35 inside HistoricTxn. Every other type sends
      // card data in CardTxn.
      if (GetTransactionType() == 2 | GetTransactionType() == 5 | GetTransactionType() == 3)
      {
        request.Append("<HistoricTxn>");
        base.FieldWriter.WriteElement(request, GetFieldName(42), GetFieldValue(42));
        base.FieldWriter.WriteElement(request, GetFieldName(41), GetFieldValue(41));
        base.FieldWriter.WriteElement(request, GetFieldName(35), GetFieldValue(35));
        request.Append("</HistoricTxn>");
      }
      else
      {
        request.Append("<CardTxn>");
        request.Append("<Card>");
        base.FieldWriter.WriteElement(request, GetFieldName(4), GetFieldValue(4));
        // The expiry element uses the text from FormatExpirationDate(2) rather than the raw field
        // value.
        base.FieldWriter.WriteElement(request, GetFieldName(2), FormatExpirationDate(2));
        request.Append("<Cv2Avs>");

        // Elements come out in the order of these calls, so field 21 is written before field 20,
        // and field 5 comes last.
        base.FieldWriter.WriteElement(request, GetFieldName(16), GetFieldValue(16));
        base.FieldWriter.WriteElement(request, GetFieldName(17), GetFieldValue(17));
        base.FieldWriter.WriteElement(request, GetFieldName(18), GetFieldValue(18));
        base.FieldWriter.WriteElement(request, GetFieldName(19), GetFieldValue(19));
        base.FieldWriter.WriteElement(request, GetFieldName(21), GetFieldValue(21));
        base.FieldWriter.WriteElement(request, GetFieldName(20), GetFieldValue(20));
        base.FieldWriter.WriteElement(request, GetFieldName(5), GetFieldValue(5));
        // ExtendedPolicy is written inside Cv2Avs only when it has a value.
        if (((TextHelper)this).GetLength(GetExtendedPolicy()) > 0)
        {
          base.FieldWriter.WriteElement(request, "ExtendedPolicy", GetExtendedPolicy());
        }

        request.Append("</Cv2Avs>");
        request.Append("</Card>");

        base.FieldWriter.WriteElement(request, GetFieldName(41), GetFieldValue(41));
        // For type 1 with a non-empty final flag, field 35 gets a final attribute built here. For
        // example, a flag of "true" gives final="true". Otherwise the element is written without
        // attributes.
        if (GetTransactionType() == 1 && ((TextHelper)this).GetLength(GetFinalFlag()) > 0)
        {
          TextBuilder attributes = new TextBuilder();
          attributes.Assign("final=\"");
          attributes.Append(GetFinalFlag());
          attributes.Append("\"");

          base.FieldWriter.WriteElementWithAttributes(request, GetFieldName(35), GetFieldValue(35), false, attributes.GetText());

        }
        else
          base.FieldWriter.WriteElement(request, GetFieldName(35), GetFieldValue(35));
        // The four secure values are written into a separate builder. That builder's text is then
        // passed as the value of a single Secure element.
        TextBuilder secure = new TextBuilder();
        base.FieldWriter.WriteElement(secure, GetFieldName(45), GetFieldValue(45));
        base.FieldWriter.WriteElement(secure, "cardholder_registered", GetCardholderRegistered());
        base.FieldWriter.WriteElement(secure, GetFieldName(47), GetFieldValue(47));
        base.FieldWriter.WriteElement(secure, GetFieldName(46), GetFieldValue(46));
        base.FieldWriter.WriteElement(request, "Secure", secure.GetText());
        request.Append("</CardTxn>");
      }
      request.Append("<TxnDetails>");
      // The amount element is built by hand so that an optional currency attribute can be added.
      // For example, currency "EUR" gives an opening tag of the field-36 name followed by
      // currency="EUR".
      request.Append("<");
      request.Append(GetFieldName(36));

      if (((TextHelper)this).GetLength(base.GetCurrency()) > 0)
      {
        request.Append(" currency=\"");
        request.Append(base.GetCurrency());
        request.Append("\"");
      }
      request.Append(">");
      request.Append(GetFieldValue(36));
      request.Append("</");
      request.Append(GetFieldName(36));
      request.Append(">");

      // Field 40 is left out only for type 5 when field 42 has a value; otherwise it is always
      // written.
      if (!(GetTransactionType() == 5 && ((TextHelper)this).GetLength(GetFieldValue(42)) > 0))
      {
        base.FieldWriter.WriteElement(request, GetFieldName(40), GetFieldValue(40));
      }

      // Nine address and detail fields are collected first. AdditionalDetails, with the collected
      // text as the value of an AAV element, is written only when these writes left any text in
      // advanced.
      TextBuilder advanced = new TextBuilder();
      base.FieldWriter.WriteElement(advanced, GetFieldName(14), GetFieldValue(14));
      base.FieldWriter.WriteElement(advanced, GetFieldName(15), GetFieldValue(15));
      base.FieldWriter.WriteElement(advanced, GetFieldName(23), GetFieldValue(23));
      base.FieldWriter.WriteElement(advanced, GetFieldName(25), GetFieldValue(25));
      base.FieldWriter.WriteElement(advanced, GetFieldName(26), GetFieldValue(26));
      base.FieldWriter.WriteElement(advanced, GetFieldName(27), GetFieldValue(27));
      base.FieldWriter.WriteElement(advanced, GetFieldName(31), GetFieldValue(31));
      base.FieldWriter.WriteElement(advanced, GetFieldName(32), GetFieldValue(32));
      base.FieldWriter.WriteElement(advanced, GetFieldName(34), GetFieldValue(34));
      if (advanced.Length() > 0)
      {
        request.Append("<AdditionalDetails>");
        base.FieldWriter.WriteElement(request, "AAV", advanced.GetText());
        request.Append("</AdditionalDetails>");
      }

      // Line item detail is written when FlushAll() or GetOrderNumber() returns text. level2Data
      // is loaded from FlushAll's XML and lineItems from the order number text.
      if (((TextHelper)this).GetLength(FlushAll()) > 0 || ((TextHelper)this).GetLength(GetOrderNumber()) > 0)
      {
        level2Data.LoadFromXml(FlushAll());
        lineItems.Parse(GetOrderNumber());
        request.Append("<LineItemDetail>");
        // The block starts with one level-1 named element and a fixed transactionVATstatus of "1",
        // then every special field loaded into level2Data.
        base.FieldWriter.WriteElement(request, GetLevel1FieldName(1), GetLevel2FieldValue(1));
        base.FieldWriter.WriteElement(request, "transactionVATstatus", "1");
        for (i = 0; i < level2Data.GetSpecialFieldCount(); i++)
        {
          base.FieldWriter.WriteElement(request, level2Data.GetSpecialFieldName(i), level2Data.GetSpecialFieldValue(i));
        }

        StringList attr = new StringList();

        StringList val = new StringList();
        // GetAttributes fills two parallel lists, and each name in attr is written with the value
        // at the same index in val.
        lineItems.GetAttributes(-1, attr, val);
        for (i = 0; i < attr.GetCount(); i++)
        {
          base.FieldWriter.WriteElement(request, attr.GetItem(i), val.GetItem(i));
        }

        if (lineItems.GetItemCount() > 0)
        {
          request.Append("<Items>");
          for (int index = 0; index < lineItems.GetItemCount(); index++)
          {
            request.Append("<Item>");
            // Every item gets one element per entry in base.Pending, named by GetLevel3FieldName
            // and valued from that item's row.
            for (int attrIndex = 0; attrIndex < base.Pending.GetCount(); attrIndex++)
            {
              base.FieldWriter.WriteElement(request, GetLevel3FieldName(attrIndex), GetLevel3FieldValue(index, attrIndex));
            }
            request.Append("</Item>");
          }
          request.Append("</Items>");
        }

        request.Append("</LineItemDetail>");
      }
      request.Append("</TxnDetails>");

      request.Append("</Transaction>");
      request.Append("</Request>");
      // The body must be set after all closing tags are appended and before ExecuteAndRecord sends
      // it.
      SetRequestBody(request.GetData());

      ExecuteAndRecord();

      // The raw reply text is handed to SendSlashedValue for reading.
      SendSlashedValue(response.GetBillingCountry());

      return ret_code;
    }

    /// <summary>
    /// Sends a form-style request. It may swap in replacement transaction names, adds line items,
    /// may add a SHASIGN signature, picks an endpoint, then restores the names and executes. The
    /// XML reply under /ogone/ncresponse is flattened to name=value lines for SendSingleValue.
    /// </summary>
    protected internal int ProcessBarclaysRequest()
    {
      int ret_code = 0;
      TextBuilder attr_value = new TextBuilder();
      TextBuilder tmpInput = new TextBuilder();

      // The current active name is saved so that the name restore at the end of the method can put
      // it back. Without that restore, the replacement names set below would remain in base.Active
      // for later requests.
      tmpInput.Assign(base.Active.GetName(GetTransactionType()));

      // When IsCvvEnabled is true, types 1, 2, 5 and 3 are renamed "REN", "SAL", "DEL" and "RFD".
      // Any other type throws code 593 with a message naming BarclayKeepTransactionOpen.
      if (IsCvvEnabled())
      {
        if (GetTransactionType() == 1)
        {
          base.Active.SetName(1, "REN");
        }
        else if (GetTransactionType() == 2)
        {
          base.Active.SetName(2, "SAL");
        }
        else if (GetTransactionType() == 5)
        {
          base.Active.SetName(5, "DEL");
        }
        else if (GetTransactionType() == 3)
        {
          base.Active.SetName(3, "RFD");
        }
        else
          throw new GatewayException(593, "Method does not support BarclayKeepTransactionOpen=True");
      }

      // Fields are copied to properties while any replacement name is still active.
      CopyFieldsToRequest(false);
      AddProperty("USERID", GetUserId());

      // Each non-empty item value becomes a property named by the field name plus the 1-based item
      // number. For example, field "QTY" on the second item becomes "QTY2". Cart-level attributes
      // follow under their own names.
      if (lineItemData.Length() > 0)
      {
        lineItems.Parse(lineItemData.GetText());
        for (int cartCount = 0; cartCount < lineItems.GetItemCount(); cartCount++)
        {
          for (int fieldCount = 0; fieldCount < base.Pending.GetCount(); fieldCount++)
          {
            if (((TextHelper)this).GetLength(GetLevel3FieldValue(cartCount, fieldCount)) > 0)
            {
              attr_value.Assign(GetLevel3FieldName(fieldCount));
              attr_value.AppendNumber(cartCount + 1);
              AddProperty(attr_value.GetText(), GetLevel3FieldValue(cartCount, fieldCount));
            }
          }
        }

        for (int attributeCount = 0; attributeCount < lineItems.GetAttributeCount(); attributeCount++)
        {
          AddProperty(lineItems.GetAttributeName(attributeCount), lineItems.GetAttributeValue(attributeCount));
        }

      }

      // With a hash secret set, the sorted list is hashed as each item followed by the secret. For
      // example, items "A=1" and "B=2" with secret S hash "A=1SB=2S". The SHA-1 result is
      // hex-encoded, uppercased and sent as SHASIGN.
      if (((TextHelper)this).GetLength(base.GetHashSecret()) > 0)
      {
        StringList attr = new StringList();
        HashBuilder sha1 = new HashBuilder();

        SortParameterList(attr);
        for (int i = 0; i < attr.GetCount(); i++)
        {
          sha1.Append(attr.GetItem(i));
          sha1.Append(base.GetHashSecret());
        }
        sha1.ComputeSha1();
        sha1.EncodeHex();
        sha1.ToUpperCase();
        AddProperty("SHASIGN", sha1.GetText());
      }

      // Build Request String
      attr_value.Clear();
      attr_value.Assign(base.GetUrl());
      // A page is appended only when the URL ends in "/", "prod" or "test" and does not already
      // name either page. Non-CVV types 0, 1 and 4 get orderdirect.asp, and everything else gets
      // maintenancedirect.asp. No slash is inserted, so "…test" becomes "…testorderdirect.asp".
      if ((attr_value.EndsWith("/") || attr_value.EndsWith("prod") || attr_value.EndsWith("test")) && !(attr_value.EndsWith("orderdirect.asp") || attr_value.EndsWith("maintenancedirect.asp")))
      {
        if (!IsCvvEnabled() && (GetTransactionType() == 0 || GetTransactionType() == 1 || GetTransactionType() == 4))
          attr_value.Append("orderdirect.asp");
        else
          attr_value.Append("maintenancedirect.asp");
      }
      // The saved name is restored before execution, on every path that reaches here.
      base.Active.SetName(GetTransactionType(), tmpInput.GetText());

      SetUrl(attr_value.GetText());
      ExecuteConditional();

      // Only a GatewayException from option setting, parsing or path selection is caught; it is
      // replaced by code 513.
      GatewayResponse2 wrapper = new GatewayResponse2(null, new object());
      try
      {
        wrapper.SetOption(true);
        wrapper.Parse(response.GetBillingCountry());
        wrapper.SelectPath("/ogone/ncresponse");
      }
      catch (GatewayException)
      {
        throw new GatewayException(513, "Unable to parse response: Invalid XML");
      }
      attr_value.Clear();
      // Each parsed entry becomes one "name=value" line ending in '\n'. For example, two entries
      // give "A=1\nB=2\n".
      for (int i = 0; i < wrapper.GetCount(); i++)
      {
        attr_value.Append(wrapper.GetName(i));
        attr_value.AppendChar('=');
        attr_value.Append(wrapper.GetValue(i));
        attr_value.AppendChar('\n');
      }

      SendSingleValue(attr_value.GetText());
      return ret_code;
    }

    /// <summary>
    /// Copies fields and level-2 fields to properties, adding Swiped=1 for card-present
    /// transactions, then executes. SendCharValue splits the reply on commas into Messages, whose
    /// items are then mapped into numbered response slots.
    /// </summary>
    protected internal int ParseGatewayResponse()
    {
      int ret_code = 0;

      CopyFieldsToRequest(false);
      TextBuilder status = new TextBuilder();

      if (isCardPresent)
      {
        AddProperty("Swiped", "1");
      }

      CopyLevel2Fields(false);
      
      ExecuteConditional();

      SendCharValue(response.GetBillingCountry(), ',', true);
  
      // The first item must exist and be at least 5 characters long; otherwise code 512 is thrown
      // before any slot is set.
      if (Messages.GetCount() == 0 || Messages.GetLength(0) < 5)
      {
        throw new GatewayException(512, "Truncated response from Gateway.");
      }

      // Process response
      status.Assign(Messages.GetItem(0));
      // The first character of item 0 decides slot 0: 'Y' gives "0", 'N' gives "1", 'U' gives "2",
      // and any other character is stored as is.
      switch (status.CharAt(0))
      {
        case 'Y':    // 'Y' means approved
          SetResponseValue(0, "0");
          status.Assign(Messages.GetItem(0));

          // For an approval whose item 0 has a space after position 0, slot 2 gets the last six
          // characters. For example, an item of length 12 is sliced from 6 to 12.
          if (status.IndexOf(" ") > 0)
          {
            status.Assign(Messages.GetItem(0));
            status.Slice(Messages.GetLength(0) - 6, Messages.GetLength(0));
            SetResponseValue(2, status.GetText());

          }
          break;
        case 'N':    // 'N' means declined
          SetResponseValue(0, "1");
          break;
        case 'U':    // 'U' means error
          SetResponseValue(0, "2");
          break;
        default:
          SetResponseChar(0, status.CharAt(0));
          break;
      }
      // The approval status is applied right after slot 0 is set, before the remaining slots are
      // filled.
      ApplyApprovalStatus();

      status.Assign(Messages.GetItem(0));
      // Slot 1 receives item 0 without its first status character.
      status.Slice(1, Messages.GetLength(0));
      SetResponseValue(1, status.GetText());

      // For an item 1 longer than 5 characters, slot 5 receives only its second-to-last character.
      // For example, length 8 gives index 6. Item 2 is handled the same way for slot 4.
      if (Messages.GetLength(1) > 5)
      {
        // Auth Code
        status.Assign(Messages.GetItem(1));
        SetResponseChar(5, status.CharAt(Messages.GetLength(1) - 2));
      }

      if (Messages.GetLength(2) > 5)
      {
        // Order Number
        status.Assign(Messages.GetItem(2));
        SetResponseChar(4, status.CharAt(Messages.GetLength(2) - 2));
      }

      // Item 3 fills slot 6 and item 4 fills slot 3, unchanged.
      SetResponseValue(6, Messages.GetItem(3));
      SetResponseValue(3, Messages.GetItem(4));


      status.Assign(Messages.GetItem(5));
      // Slot 7 gets the text after the first '=' in item 5. For example, "X=abc" gives "abc". A
      // '=' at index 0 or no '=' leaves slot 7 unset.
      if (status.IndexOf("=") > 0)
      {
        status.SliceFrom(status.IndexOf("=") + 1);
        SetResponseValue(7, status.GetText());
      }

      return ret_code;
    }

    /// <summary>
    /// Writes an ewaygateway document whose elements depend on the type: type 3, type 2, type 5, or
    /// all others. It may replace the URL with a default endpoint, then sets the body, executes,
    /// and passes the reply to SendSlashedValue. Always returns 0.
    /// </summary>
    protected internal int BuildEwayRequest()
    {
      int ret_code = 0;
      TextBuilder request = new TextBuilder();

      request.Append("<ewaygateway>");

      if (GetTransactionType() == 3)
      {
        base.FieldWriter.WriteEncodedElement(request, GetFieldName(0), GetFieldValue(0), true);
        base.FieldWriter.WriteEncodedElement(request, GetFieldName(36), GetFieldValue(36), true);
        base.FieldWriter.WriteEncodedElement(request, GetFieldName(2), GetFieldValue(2), true);
        base.FieldWriter.WriteEncodedElement(request, GetFieldName(3), GetFieldValue(3), true);
        base.FieldWriter.WriteEncodedElement(request, GetFieldName(42), GetFieldValue(42), true);
        base.FieldWriter.WriteEncodedElement(request, "ewayOption1", GetSpecialField("ewayOption1"), true);
        base.FieldWriter.WriteEncodedElement(request, "ewayOption2", GetSpecialField("ewayOption2"), true);
        base.FieldWriter.WriteEncodedElement(request, "ewayOption3", GetSpecialField("ewayOption3"), true);
        base.FieldWriter.WriteEncodedElement(request, GetFieldName(1), GetFieldValue(1), true);
        base.FieldWriter.WriteEncodedElement(request, GetFieldName(40), GetFieldValue(40), true);

      }
      else if (GetTransactionType() == 2)
      {
        base.FieldWriter.WriteEncodedElement(request, GetFieldName(0), GetFieldValue(0), true);
        base.FieldWriter.WriteEncodedElement(request, GetFieldName(36), GetFieldValue(36), true);
        // The API password is appended as is inside ewayAuthTrxnNumber without going through
        // FieldWriter, in both type 2 and type 5.
        request.Append("<ewayAuthTrxnNumber>");
        request.Append(GetApiPassword());
        request.Append("</ewayAuthTrxnNumber>");
        // Only in the type 2 branch are fields 2 and 3 written with plain WriteElement instead of
        // WriteEncodedElement.
        base.FieldWriter.WriteElement(request, GetFieldName(2), GetFieldValue(2));
        base.FieldWriter.WriteElement(request, GetFieldName(3), GetFieldValue(3));
        base.FieldWriter.WriteEncodedElement(request, "ewayOption1", GetSpecialField("ewayOption1"), true);
        base.FieldWriter.WriteEncodedElement(request, "ewayOption2", GetSpecialField("ewayOption2"), true);
        base.FieldWriter.WriteEncodedElement(request, "ewayOption3", GetSpecialField("ewayOption3"), true);

      }
      else if (GetTransactionType() == 5)
      {
        base.FieldWriter.WriteEncodedElement(request, GetFieldName(0), GetFieldValue(0), true);
        request.Append("<ewayAuthTrxnNumber>");
        request.Append(GetApiPassword());
        request.Append("</ewayAuthTrxnNumber>");
        base.FieldWriter.WriteEncodedElement(request, GetFieldName(36), GetFieldValue(36), true);
        base.FieldWriter.WriteEncodedElement(request, "ewayOption1", GetSpecialField("ewayOption1"), true);
        base.FieldWriter.WriteEncodedElement(request, "ewayOption2", GetSpecialField("ewayOption2"), true);
        base.FieldWriter.WriteEncodedElement(request, "ewayOption3", GetSpecialField("ewayOption3"), true);
      }
      else
      {
        base.FieldWriter.WriteEncodedElement(request, GetFieldName(0), GetFieldValue(0), true);
        base.FieldWriter.WriteEncodedElement(request, GetFieldName(36), GetFieldValue(36), true);
        base.FieldWriter.WriteEncodedElement(request, GetFieldName(14), GetFieldValue(14), true);
        base.FieldWriter.WriteEncodedElement(request, GetFieldName(15), GetFieldValue(15), true);
        base.FieldWriter.WriteEncodedElement(request, GetFieldName(22), GetFieldValue(22), true);
        base.FieldWriter.WriteEncodedElement(request, GetFieldName(16), GetFieldValue(16), true);
        base.FieldWriter.WriteEncodedElement(request, GetFieldName(20), GetFieldValue(20), true);
        base.FieldWriter.WriteEncodedElement(request, GetFieldName(40), GetFieldValue(40), true);
        base.FieldWriter.WriteEncodedElement(request, GetFieldName(39), GetFieldValue(39), true);
        base.FieldWriter.WriteEncodedElement(request, GetFieldName(7), GetFieldValue(7), true);
        base.FieldWriter.WriteEncodedElement(request, GetFieldName(4), GetFieldValue(4), true);
        base.FieldWriter.WriteEncodedElement(request, GetFieldName(2), GetFieldValue(2), true);
        base.FieldWriter.WriteEncodedElement(request, GetFieldName(3), GetFieldValue(3), true);
        base.FieldWriter.WriteEncodedElement(request, GetFieldName(38), GetFieldValue(38), true);
        base.FieldWriter.WriteEncodedElement(request, "ewayOption1", GetSpecialField("ewayOption1"), true);
        base.FieldWriter.WriteEncodedElement(request, "ewayOption2", GetSpecialField("ewayOption2"), true);
        base.FieldWriter.WriteEncodedElement(request, "ewayOption3", GetSpecialField("ewayOption3"), true);
        // Field 5 is the only element in this branch written with plain WriteElement.
        base.FieldWriter.WriteElement(request, GetFieldName(5), GetFieldValue(5));
      }

      request.Append("</ewaygateway>");

      SetContentType("application/url-encoded");
      // A default endpoint is built only when the URL equals Context.GetText(); any other URL is
      // kept unchanged. "_cvn" is added for types other than 3, 2 and 5 when field 5 has a value.
      // Test mode then picks the test page regardless of type.
      if (CompareStrings(base.GetUrl(), Context.GetText()) == 0)
      {
        TextBuilder strip = new TextBuilder();
        strip.Assign("https://www.eway.com.au/gateway");
        if ((GetTransactionType() != 3 && GetTransactionType() != 2 && GetTransactionType() != 5) && ((TextHelper)this).GetLength(GetFieldValue(5)) > 0)
          strip.Append("_cvn");
        if (IsTestMode())
          strip.Append("/xmltest/TestPage.asp");
        else if (GetTransactionType() == 3)
          strip.Append("/xmlpaymentrefund.asp");
        else if (GetTransactionType() == 1)
          strip.Append("/xmlauth.asp");
        else if (GetTransactionType() == 2)
          strip.Append("/xmlauthcomplete.asp");
        else if (GetTransactionType() == 5)
          strip.Append("/xmlauthvoid.asp");
        else
          strip.Append("/xmlpayment.asp");
        SetUrl(strip.GetText());
      }

      SetRequestBody(request.GetData());
      ExecuteAndRecord();

      SendSlashedValue(response.GetBillingCountry());
      return ret_code;
    }

    /// <summary>
    /// Requires a hash secret. It picks a call (initPayment, getMethods or getStatus) from the two
    /// type getters and adds the properties for it. It then signs the query string with HMAC-SHA1,
    /// adds it as "hash", executes, and checks the hash returned in the JSON reply.
    /// </summary>
    protected internal int BuildExPayRequest()
    {
      int ret_code = 0;

      if (((TextHelper)this).GetLength(base.GetHashSecret()) == 0)
      {
        throw new GatewayException(593, "You must set a HashSecret when using the ExPay gateway.");

      }

      TextBuilder timestamp = new TextBuilder();
      BufferBase.FormatTimestamp(timestamp);
      ByteBuilder getUrl = new ByteBuilder();
      getUrl.Append(base.GetUrl());
      // The trailing slash means a base URL "x" becomes "x/initPayment" rather than
      // "xinitPayment".
      if (!getUrl.EndsWith("/"))
        getUrl.Append("/");

      TextBuilder request = new TextBuilder();
      int i;

      // GetTransactionType is tested first; GetExPayTransactionType is consulted only when that
      // type is not 1. An unmatched ExPay type throws code 593.
      if (GetTransactionType() == 1)
      {
        if (((TextHelper)this).GetLength(GetExPayServiceId()) == 0)
        {
          throw new GatewayException(593, "You must set an ExPayServiceId when performing an InitPayment request for the ExPay gateway.");
        }
        if (((TextHelper)this).GetLength(GetFieldValue(36)) == 0)
        {
          throw new GatewayException(593, "You must set a TransactionId when performing an InitPayment request for the ExPay gateway.");
        }
        getUrl.Append("initPayment");
        request.Append("initPayment?");

        AddProperty("service_id", GetExPayServiceId());
        AddProperty(GetFieldName(36), GetFieldValue(36));
        AddProperty(GetFieldName(38), GetFieldValue(38));
        // User-defined fields are added even when their values are empty.
        for (i = 0; i < base.GetUserFieldCount(); i++)
        {
          // add the user defined fields
          AddProperty(GetExtraFieldName(i), GetExtraFieldValue(i));
        }
      }
      else if (GetExPayTransactionType() == 1)
      {
        getUrl.Append("getMethods");
        request.Append("getMethods?");
      }
      else if (GetExPayTransactionType() == 2)
      {
        getUrl.Append("getStatus");
        request.Append("getStatus?");

        AddProperty("payment_id", GetExPayPaymentId());
        AddProperty(GetFieldName(38), GetFieldValue(38));
      }
      else
        throw new GatewayException(593, "ExPay TransactionType not supported.");
      AddProperty(GetFieldName(0), GetFieldValue(0));

      AddProperty("timestamp", timestamp.GetText());

      // The signed text is the call name plus "?" followed by each form field as name=value joined
      // by '&'. Values are URL-encoded, and any '@' left afterwards becomes "%40", so "a@b" ends
      // up as "a%40b".
      for (i = 0; i < GetFormFieldCount(); i++)
      {

        FormField tmp = GetFormField(i);
        request.Append(tmp.GetName());
        request.Append("=");
        TextBuilder url_param = new TextBuilder();
        url_param.EncodeUrl(tmp.GetValue());

        // Added encoding magic for @
        while (url_param.IndexOfChar('@') >= 0)
        {
          url_param.Replace("@", "%40");
        }
        request.Append(url_param.GetText());

        if (i < GetFormFieldCount() - 1)
        {
          request.Append("&");
        }
      }

      // The hash is computed before "hash" is added as a property, so the hash value is not part
      // of the signed text.
      ComputeHmacSha1(request.GetText(), hashResult);
      AddProperty("hash", hashResult.GetText());

      SetUrl(getUrl.GetText());
      ExecuteConditional();
      SendJsonValue(response.GetBillingCountry());

      // The response hash is checked only when /json/response exists; without it, the reply is
      // accepted unchecked.
      if (JsonMode.HasPath("/json/response"))
      {
        try
        {
          //JSON Response
          request.Clear();
          JsonMode.SelectPath("/json/response");
          request.Assign(JsonMode.GetRawText());
          // The raw response text from its first '{' onward is hashed and compared with
          // /json/hash. A mismatch, or any GatewayException inside this block, ends in the same
          // code 593 exception.
          request.SliceFrom(request.IndexOfChar('{'));
          ComputeHmacSha1(request.GetText(), hashResult);
          if (CompareStrings(GetJsonValue("/json/hash"), hashResult.GetText()) != 0)
          {
            throw new GatewayException(593, "Hash in the response did not match the calculated hash value.");
          }
        }
        catch (GatewayException)
        {
          throw new GatewayException(593, "Hash in the response did not match the calculated hash value.");
        }
      }
      return ret_code;
    }

    /// <summary>
    /// Computes an HMAC-SHA1 of input keyed with the hash secret, with the key first passed through
    /// HmacUtil.PrepareKey. Any exception becomes code 602. The digest is written into ret_string
    /// as lowercase hex, replacing its previous text. Always returns 0 when it does not throw.
    /// </summary>
    private int ComputeHmacSha1(String input, TextBuilder ret_string)
    {
      int error = 0;
      HashBuilder hmac = new HashBuilder();
      byte[] key = ByteConverter.ToBytes(base.GetHashSecret());
      byte[] value = ByteConverter.ToBytes(input);
      try
      {
        hmac.SetBytes(HmacUtil.ComputeHmac(HashAlgorithm.Create("SHA1"), HmacUtil.PrepareKey(HashAlgorithm.Create("SHA1"), key), value));
      }
      catch (Exception)
      {
        throw new GatewayException(602, "Cryptographic packages not available, unable to compute HMAC");
      }
      ret_string.Clear();
      hmac.EncodeHex();
      hmac.ToLowerCase();
      ret_string.Assign(hmac.GetText());
      return error;
    }

    protected internal int BuildFirstAtlanticRequest()
    {
      int ret_code = 0;
      TextBuilder request = new TextBuilder();
      TextBuilder url = new TextBuilder();
      HashBuilder sha1 = new HashBuilder();
      ByteBuilder temp_dt = new ByteBuilder();
      // Field 36 is padded to width 12 once. The padded text is used both in the request element
      // and in the signature, so the two agree.
      base.FieldWriter.PadNumber(temp_dt, GetFieldValue(36), 12);

      // Types 2, 3 and 5 send a modification request, with field 35 as ModificationType, no card
      // details and no signature. Other types send an authorize request.
      if (GetTransactionType() == 2 || GetTransactionType() == 3 || GetTransactionType() == 5)
      {
        request.Append("<TransactionModificationRequest xmlns=\"http://schemas.firstatlanticcommerce.com/gateway/data\">");
        base.FieldWriter.WriteElement(request, "ModificationType", GetFieldValue(35));
        base.FieldWriter.WriteElement(request, "AcquirerId", GetSpecialField("AcquirerId"));
        base.FieldWriter.WriteElement(request, GetFieldName(1), GetFieldValue(1));
        base.FieldWriter.WriteElement(request, GetFieldName(0), GetFieldValue(0));
        base.FieldWriter.WriteElement(request, GetFieldName(40), GetFieldValue(40));
        base.FieldWriter.WriteElement(request, GetFieldName(36), temp_dt.GetText());
        // CurrencyExponent defaults to "2" when none is set; the authorize branch applies the same
        // default.
        base.FieldWriter.WriteElement(request, "CurrencyExponent", (((TextHelper)this).GetLength(GetCurrencyExponent()) == 0) ? "2" : GetCurrencyExponent());
        request.Append("</TransactionModificationRequest>");
      }
      else
      {
        request.Append("<AuthorizeRequest xmlns=\"http://schemas.firstatlanticcommerce.com/gateway/data\">");
        request.Append("<TransactionDetails>");
        base.FieldWriter.WriteElement(request, "AcquirerId", GetSpecialField("AcquirerId"));
        base.FieldWriter.WriteElement(request, GetFieldName(0), GetFieldValue(0));
        base.FieldWriter.WriteElement(request, GetFieldName(40), GetFieldValue(40));
        // TransactionCode adds flag values. Type 7 gives 2 alone. Otherwise, type 0 adds 8, a
        // value in field 16 or 20 adds 1, and field 47 with an authentication result adds 4. So
        // type 0 with field 16 set and no secure data gives 9.
        int val = 0;
        if (GetTransactionType() == 7)
          val += 2;
        else
        {
          if (GetTransactionType() == 0)
            val += 8;
          if (((TextHelper)this).GetLength(GetFieldValue(16)) > 0 | ((TextHelper)this).GetLength(GetFieldValue(20)) > 0)
            val += 1;

          if (((TextHelper)this).GetLength(GetFieldValue(47)) > 0 && ((TextHelper)this).GetLength(GetAuthenticationResult()) > 0)
            val += 4;
        }

        base.FieldWriter.WriteIntElement(request, "TransactionCode", val);
        base.FieldWriter.WriteElement(request, GetFieldName(36), temp_dt.GetText());
        base.FieldWriter.WriteElement(request, GetFieldName(37), GetFieldValue(37));
        base.FieldWriter.WriteElement(request, "CurrencyExponent", (((TextHelper)this).GetLength(GetCurrencyExponent()) == 0) ? "2" : GetCurrencyExponent());

        // The request signature is SHA-1 over fields 1 and 0, AcquirerId, field 40, the padded
        // field 36 and field 37, concatenated in that order and then Base64-encoded.
        sha1.Clear();
        sha1.Append(GetFieldValue(1));
        sha1.Append(GetFieldValue(0));
        sha1.Append(GetSpecialField("AcquirerId"));
        sha1.Append(GetFieldValue(40));
        sha1.Append(temp_dt.GetText());
        sha1.Append(GetFieldValue(37));
        sha1.ComputeSha1();
        sha1.EncodeBase64();
        base.FieldWriter.WriteElement(request, "SignatureMethod", "SHA1");
        base.FieldWriter.WriteElement(request, "Signature", sha1.GetText());
        request.Append("</TransactionDetails>");
        request.Append("<CardDetails>");
        base.FieldWriter.WriteElement(request, GetFieldName(4), GetFieldValue(4));
        base.FieldWriter.WriteElement(request, GetFieldName(2), FormatExpirationDate(2));
        base.FieldWriter.WriteElement(request, GetFieldName(5), GetFieldValue(5));
        base.FieldWriter.WriteElement(request, "IssueNumber", GetIssueNumber());
        // The url builder is reused here as scratch space for DateStart (start month followed by
        // start year). It is reassigned with the base URL afterwards.
        url.Clear();
        url.Append(GetStartMonth());
        url.Append(GetStartYear());
        base.FieldWriter.WriteElement(request, "DateStart", url.GetText());
        request.Append("</CardDetails>");

        request.Append("<BillingDetails>");
        base.FieldWriter.WriteElement(request, GetFieldName(16), GetFieldValue(16));
        base.FieldWriter.WriteElement(request, GetFieldName(17), GetFieldValue(17));
        base.FieldWriter.WriteElement(request, GetFieldName(20), GetFieldValue(20));
        base.FieldWriter.WriteElement(request, GetFieldName(14), GetFieldValue(14));
        base.FieldWriter.WriteElement(request, GetFieldName(15), GetFieldValue(15));
        base.FieldWriter.WriteElement(request, GetFieldName(18), GetFieldValue(18));
        base.FieldWriter.WriteElement(request, GetFieldName(19), GetFieldValue(19));
        base.FieldWriter.WriteElement(request, GetFieldName(21), GetFieldValue(21));
        base.FieldWriter.WriteElement(request, GetFieldName(22), GetFieldValue(22));
        base.FieldWriter.WriteElement(request, GetFieldName(23), GetFieldValue(23));
        request.Append("</BillingDetails>");

        // The ThreeDSecureDetails block uses the same condition as flag 4 of TransactionCode, so
        // the two stay consistent.
        if (((TextHelper)this).GetLength(GetFieldValue(47)) > 0 && ((TextHelper)this).GetLength(GetAuthenticationResult()) > 0)
        {
          request.Append("<ThreeDSecureDetails>");
          base.FieldWriter.WriteElement(request, GetFieldName(47), GetFieldValue(47));
          base.FieldWriter.WriteElement(request, "AuthenticationResult", GetAuthenticationResult());
          base.FieldWriter.WriteElement(request, GetFieldName(46), GetFieldValue(46));
          base.FieldWriter.WriteElement(request, GetFieldName(45), GetFieldValue(45));
          request.Append("</ThreeDSecureDetails>");
        }

        request.Append("</AuthorizeRequest>");
      }
      url.Assign(base.GetUrl());

      // An operation name is appended only when the URL ends in "PGServiceXML" with or without a
      // slash. Modification types get "TransactionModification" and the rest get "Authorize";
      // other URLs are used unchanged.
      if (url.EndsWith("PGServiceXML") || url.EndsWith("PGServiceXML/"))
      {
        if (!url.EndsWith("/"))
          url.Append("/");
        if (GetTransactionType() == 2 || GetTransactionType() == 3 || GetTransactionType() == 5)
          url.Append("TransactionModification");
        else
          url.Append("Authorize");
        SetUrl(url.GetText());
      }
      SetContentType("application/xml");

      SetRequestBody(request.GetData());
      ExecuteAndRecord();

      // Modification replies are parsed under /TransactionModificationResponse/ without any
      // signature check.
      if (GetTransactionType() == 2 || GetTransactionType() == 3 || GetTransactionType() == 5)
      {
        ParseXmlResponse(IndexSegment, response.GetBillingCountry(), "/TransactionModificationResponse/");
      }
      else
      {
        ParseXmlResponse(IndexSegment, response.GetBillingCountry(), "/AuthorizeResponse/CreditCardTransactionResults/");
        // The order number from the reply is stored on the response. It is then hashed with field
        // 1, MerchantId and AcquirerId to check the returned Signature.
        response.SetShippingCity(GetXmlValue("/AuthorizeResponse/OrderNumber"));
        sha1.Clear();
        sha1.Append(GetFieldValue(1));
        sha1.Append(GetXmlValue("/AuthorizeResponse/MerchantId"));
        sha1.Append(GetXmlValue("/AuthorizeResponse/AcquirerId"));
        sha1.Append(response.GetShippingCity());
        sha1.ComputeSha1();
        sha1.EncodeBase64();
        TextBuilder check = new TextBuilder();
        check.Assign(GetXmlValue("/AuthorizeResponse/Signature"));

        // The check is skipped when the reply has no Signature; a non-matching one throws code
        // 593.
        if (check.Length() > 0 && !check.IsEqualTo(sha1.GetText()))
        {
          throw new GatewayException(593, "Invalid Signature value returned from the server.");
        }
      }

      // The approval status is applied after either kind of reply has been parsed.
      ApplyApprovalStatus();

      return ret_code;
    }
  }
}
