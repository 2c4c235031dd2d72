/*
 * Builds and sends outbound payment requests in several gateway formats, with each method being
 * one request path on the partial PaymentGateway2 class. Most paths follow the same order. First
 * they set request fields, either through CopyFieldsToRequest or through individual y calls. Then
 * they send with ExecuteConditional or ExecuteAndRecord, and pass the text from
 * response.GetBillingCountry() to a parser such as SendSingleValue, SendCharValue or
 * SendSlashedValue. The value of ay() chooses the fields, endpoints and reply handling for each
 * path, and every method returns 0.
 */
using System;
namespace PaymentGateway
{
    internal partial class PaymentGateway2 : BufferSet
    {
        /// <summary>
        /// Prepares a payment request for the TransFirst eLink gateway.
        /// </summary>
        protected internal int SubmitBatchRecord()
        {
            int result = 0;
            StringList fields;
            // For every ay() value except 2 and 5, the full field set is copied and an eCommerce
            // flag of Y is added. For 2 and 5, only fields 0, 1, 42 and 44 are passed to y.
            if (this.ay() != 5 && this.ay() != 2)
            {
                CopyFieldsToRequest(false);
                y("eCommerce", "Y");
            }
            else
            {
                y(this.GetFieldName(0), this.GetFieldValue(0));
                y(this.GetFieldName(1), this.GetFieldValue(1));
                y(this.GetFieldName(42), this.GetFieldValue(42));
                y(this.GetFieldName(44), this.GetFieldValue(44));
            }
            // The endpoint for the follow-up send is chosen in two tiers. If H of the first
            // authorization address and base.M() returns 0, one host's endpoints are used.
            // Otherwise the production host's endpoints are used, but only if H of Context.G() and
            // base.M() returns 0. An ay() outside 2, 4 and 5, or neither tier matching, means L is
            // not called at all.
            if (H("https://web.cert.transfirst.com/elink/AuthPD.asp", base.M()) == 0)
            {
                switch (this.ay())
                {
                    case 2:
                        {
                            L("https://web.cert.transfirst.com/eLink/settlepd.asp");
                            break;
                        }

                    case 4:
                        {
                            L("https://web.cert.transfirst.com/eLink/creditpd.asp");
                            break;
                        }

                    case 5:
                        {
                            L("https://web.cert.transfirst.com/eLink/voidpd.asp");
                            break;
                        }

                }
            }
            else
            {
                if (H(Context.G(), base.M()) == 0)
                {
                    switch (this.ay())
                    {
                        case 2:
                            {
                                L("https://epaysecure1.transfirst.com/eLink/settlepd.asp");
                                break;
                            }

                        case 4:
                            {
                                L("https://epaysecure1.transfirst.com/eLink/creditpd.asp");
                                break;
                            }

                        case 5:
                            {
                                L("https://epaysecure1.transfirst.com/eLink/voidpd.asp");
                                break;
                            }

                    }
                }
            }
            ExecuteConditional();
            fields = new StringList();
            // Both the 2/4 branch and the 5 branch pass a list of twelve numeric strings to c,
            // together with the reply text, a '|' delimiter and false. The two lists differ only
            // in their values.
            if (this.ay() == 2 || this.ay() == 4)
            {
                // Settle or credit
                fields.g("8");
                fields.g("-1");
                fields.g("-1");
                fields.g("9");
                fields.g("-1");
                fields.g("-1");
                fields.g("-1");
                fields.g("5");
                fields.g("0");
                fields.g("13");
                fields.g("-1");
                fields.g("-1");
                c(fields, response.GetBillingCountry(), '|', false);
            }
            else
            {
                if (this.ay() == 5)
                {
                    // Void
                    fields.g("6");
                    fields.g("-1");
                    fields.g("-1");
                    fields.g("7");
                    fields.g("-1");
                    fields.g("-1");
                    fields.g("-1");
                    fields.g("-1");
                    fields.g("0");
                    fields.g("11");
                    fields.g("-1");
                    fields.g("-1");
                    c(fields, response.GetBillingCountry(), '|', false);
                }
                else
                {
                    // Every other ay() value skips the fixed list and parses the reply through
                    // SendCharValue with the same '|' delimiter.
                    SendCharValue(response.GetBillingCountry(), '|', false);
                }
            }
            // ApplyApprovalStatus runs on every branch and only after the reply has been parsed.
            ApplyApprovalStatus();
            return result;
        }

        /// <summary>
        /// Prepares a payment request with purchase level and line item data.
        /// </summary>
        protected internal int AddPurchaseLevelData()
        {
            int result = 0;
            int fieldIndex;
            TextBuilder pinBlock;
            TextBuilder purchaseLevel;
            TextBuilder fieldName;
            int itemIndex;
            int level3Index;
            // For ay() 5, 2 or 3, only fields 0, 1, 35, 42 and 36 are sent, plus field 38 for 2.
            // Values 4 and 7 get card-dependent fields, and any other value copies the full field
            // set.
            if (this.ay() == 5 || this.ay() == 2 || this.ay() == 3)
            {
                y(this.GetFieldName(0), this.GetFieldValue(0));
                y(this.GetFieldName(1), this.GetFieldValue(1));
                y(this.GetFieldName(35), this.GetFieldValue(35));
                y(this.GetFieldName(42), this.GetFieldValue(42));
                y(this.GetFieldName(36), this.GetFieldValue(36));
                if (this.ay() == 2)
                {
                    y(this.GetFieldName(38), this.GetFieldValue(38));
                }
            }
            else
            {
                if (this.ay() == 4 || this.ay() == 7)
                {
                    y(this.GetFieldName(0), this.GetFieldValue(0));
                    y(this.GetFieldName(1), this.GetFieldValue(1));
                    y(this.GetFieldName(35), this.GetFieldValue(35));
                    // cardReader.L() chooses the card source. 0 sends field 9, and 1 or 6 sends
                    // field 10. Any other value sends fields 4, 5 and 6 plus field 2 formatted
                    // through FormatExpirationDate.
                    if (cardReader.L() == 0)
                    {
                        y(this.GetFieldName(9), this.GetFieldValue(9));
                    }
                    else
                    {
                        if (cardReader.L() == 1 || cardReader.L() == 6)
                        {
                            y(this.GetFieldName(10), this.GetFieldValue(10));
                        }
                        else
                        {
                            y(this.GetFieldName(4), this.GetFieldValue(4));
                            y(this.GetFieldName(2), this.FormatExpirationDate(2));
                            y(this.GetFieldName(5), this.GetFieldValue(5));
                            y(this.GetFieldName(6), this.GetFieldValue(6));
                        }
                    }
                    y(this.GetFieldName(38), this.GetFieldValue(38));
                    if (this.ay() == 7)
                    {
                        // For ay() 7, fields 13 through 24 are sent, skipping any whose name gives
                        // H(name, "NULL") == 0 or whose value fails B > 0. Value 4 sends field 36
                        // instead.
                        for (fieldIndex = 13; fieldIndex <= 24; fieldIndex++)
                        {
                            if (H(this.GetFieldName(fieldIndex), "NULL") != 0 && B(this.GetFieldValue(fieldIndex)) > 0)
                            {
                                y(this.GetFieldName(fieldIndex), this.GetFieldValue(fieldIndex));
                            }
                        }
                    }
                    else
                    {
                        y(this.GetFieldName(36), this.GetFieldValue(36));
                    }
                }
                else
                {
                    CopyFieldsToRequest(false);
                }
            }
            // Only ay() 0 or 1 forwards field 43 under the partialauth name.
            if (this.ay() == 0 || this.ay() == 1)
            {
                y("partialauth", this.GetFieldValue(43));
            }
            // The pin value is field 11 followed by field 12. It is sent only when both pass B >
            // 0; if either fails, no pin entry goes out.
            if (B(this.GetFieldValue(11)) > 0 && B(this.GetFieldValue(12)) > 0)
            {
                pinBlock = new TextBuilder();
                pinBlock.H(this.GetFieldValue(11));
                pinBlock.P(this.GetFieldValue(12));
                y("pin", pinBlock.G());
            }
            // CopyLevel2Fields runs before the FlushAll() check, so that check sees the level 2
            // data copied here.
            CopyLevel2Fields(false);
            purchaseLevel = new TextBuilder();
            if (B(FlushAll()) > 0)
            {
                // A GetTaxExempt() of 1 sends taxexempt and 2 sends localsales. Any other value
                // sends no taxidentifier, but purchaseLevel still receives "2".
                if (level2Data.GetTaxExempt() == 1)
                {
                    y("taxidentifier", "taxexempt");
                }
                else
                {
                    if (level2Data.GetTaxExempt() == 2)
                    {
                        y("taxidentifier", "localsales");
                    }
                }
                purchaseLevel.H("2");
            }
            // Line item data is used only when lineItemData.r() > 0. In that case purchaseLevel
            // receives "3" and lineItems is filled from lineItemData.G().
            if (lineItemData.r() > 0)
            {
                purchaseLevel.H("3");
                fieldName = new TextBuilder();
                lineItems.hc(lineItemData.G());
                itemIndex = 0;
                // Every item is crossed with every one of the base.Pending.P() level 3 slots. Each
                // value passing B > 0 is sent under a name built from GetLevel3FieldName followed
                // by the one-based item number, so item index 0 contributes 1.
                while (itemIndex < lineItems.M())
                {
                    level3Index = 0;
                    while (level3Index < base.Pending.P())
                    {
                        if (B(GetLevel3FieldValue(itemIndex, level3Index)) > 0)
                        {
                            fieldName.H(this.GetLevel3FieldName(level3Index));
                            fieldName.e(itemIndex + 1);
                            // Slot 10 is turned into a tax keyword instead of being sent as is. A
                            // value where H(value, "True") == 0 becomes localsales, and anything
                            // else becomes taxexempt.
                            if (level3Index == 10)
                            {
                                y(fieldName.G(), H(GetLevel3FieldValue(itemIndex, level3Index), "True") == 0 ? "localsales" : "taxexempt");
                            }
                            else
                            {
                                y(fieldName.G(), GetLevel3FieldValue(itemIndex, level3Index));
                            }
                        }
                        level3Index++;
                    }
                    itemIndex++;
                }
            }
            // purchaselevel is sent only when purchaseLevel.r() > 0 after both blocks above.
            if (purchaseLevel.r() > 0)
            {
                y("purchaselevel", purchaseLevel.G());
            }
            // The send happens after every field has been set. The reply then goes to
            // SendSingleValue before response.CollectFields reads the parsed fields.
            ExecuteConditional();
            SendSingleValue(response.GetBillingCountry());
            response.CollectFields();
            return result;
        }

        /// <summary>
        /// Prepares a payment request with line items and optional request and response hashes.
        /// </summary>
        protected internal int SendUniversalMerchantRequest()
        {
            int result = 0;
            TextBuilder buffer = new TextBuilder();
            // AllowRetry alone decides whether the UMallowPartialAuth flag is sent.
            if (AllowRetry)
            {
                y("UMallowPartialAuth", "Yes");
            }
            // ay() 3 calls cardReader.w() and ay() 5 calls n(""). Both calls happen before
            // CopyFieldsToRequest, so their effects come first.
            if (this.ay() == 3)
            {
                cardReader.w();
            }
            else
            {
                if (this.ay() == 5)
                {
                    n("");
                }
            }
            CopyFieldsToRequest(false);
            // Card-present requests add UMcardpresent. UMtermtype is added only when aO() passes B
            // > 0, and UMcontactless only when cardReader.L() is 6.
            if (isCardPresent)
            {
                y("UMcardpresent", "true");
                if (B(this.aO()) > 0)
                {
                    y("UMtermtype", this.aO());
                }
                if (cardReader.L() == 6)
                {
                    y("UMcontactless", "yes");
                }
                // UMdukpt is field 11 followed by field 12 and is sent only when both pass B > 0.
                if (B(this.GetFieldValue(12)) > 0 && B(this.GetFieldValue(11)) > 0)
                {
                    // buffer is shared scratch space across this method, and j() is called on it
                    // before each reuse.
                    buffer.j();
                    buffer.H(this.GetFieldValue(11));
                    buffer.P(this.GetFieldValue(12));
                    y("UMdukpt", buffer.G());
                }
            }
            CopyLevel2Fields(false);
            // Each line item value passing B > 0 is sent as "UMline" plus the one-based item
            // number plus the level 3 field name. For example, item index 1 gives a name beginning
            // "UMline2".
            if (lineItemData.r() > 0)
            {
                lineItems.hc(lineItemData.G());
                int itemIndex;
                for (itemIndex = 0; itemIndex < lineItems.M(); itemIndex++)
                {
                    int fieldIndex;
                    for (fieldIndex = 0; fieldIndex < base.Pending.P(); fieldIndex++)
                    {
                        if (B(GetLevel3FieldValue(itemIndex, fieldIndex)) > 0)
                        {
                            buffer.j();
                            buffer.H("UMline");
                            buffer.e(itemIndex + 1);
                            buffer.P(this.GetLevel3FieldName(fieldIndex));
                            y(buffer.G(), GetLevel3FieldValue(itemIndex, fieldIndex));
                        }
                    }
                }
            }
            // A request hash is added only when base.w() passes B > 0. Its input joins field 35,
            // base.w(), u(), the merchant reference and a seed from a fresh Deadline with colons.
            // hash.M then hash.w produce the digest. UMhash is sent as "m/" + seed + "/" + digest
            // + "/y", and its leading "m" matches the tag that the response check maps to hash.M.
            if (B(base.w()) > 0)
            {
                TextBuilder seed;
                seed = new TextBuilder();
                Deadline deadline;
                deadline = new Deadline();
                deadline.w();
                seed.H(deadline.T(""));
                HashBuilder hash;
                hash = new HashBuilder();
                hash.H(this.GetFieldValue(35));
                hash.P(":");
                hash.P(base.w());
                hash.P(":");
                hash.P(u());
                hash.P(":");
                hash.P(GetMerchantReference());
                hash.P(":");
                hash.P(seed.G());
                hash.M();
                hash.w();
                buffer.j();
                buffer.H("m/");
                buffer.P(seed.G());
                buffer.P("/");
                buffer.P(hash.G());
                buffer.P("/y");
                y("UMhash", buffer.G());
            }
            // Sending and parsing must finish before the response hash can be read from the reply
            // fields.
            ExecuteConditional();
            SendSingleValue(response.GetBillingCountry());
            response.CollectFields();
            TextBuilder responseHash;
            responseHash = new TextBuilder();
            responseHash.j();
            responseHash.H(F("UMresponseHash"));
            // Verification runs only when base.w() passes B > 0 and the returned UMresponseHash
            // gives r() > 0. Otherwise the reply is accepted without a check.
            if (B(base.w()) > 0 && responseHash.r() > 0)
            {
                // Verify the response hash.
                HashBuilder hash;
                hash = new HashBuilder();
                responseHash.P();
                CardSplitter splitter;
                splitter = new CardSplitter();
                // The returned value is split on "/" and three successive splitter.R() calls are
                // used. The first selects the algorithm and the second is appended to the hash
                // input. The third is compared with the computed digest.
                splitter.L(responseHash.G(), "/");
                buffer.H(splitter.R());
                // The expected digest covers base.w(), UMresult, response.GetShippingCountry() and
                // the second split part, joined by colons.
                hash.H(base.w());
                hash.P(":");
                hash.P(F("UMresult"));
                hash.P(":");
                hash.P(response.GetShippingCountry());
                hash.P(":");
                hash.P(splitter.R());
                // A tag of "m" runs hash.M and "s" runs hash.s, each followed by hash.w. Any other
                // tag throws with the invalid-algorithm message before any comparison.
                if (H(buffer.G(), "m") == 0)
                {
                    hash.M();
                    hash.w();
                }
                else
                {
                    if (H(buffer.G(), "s") == 0)
                    {
                        hash.s();
                        hash.w();
                    }
                    else
                    {
                        throw new GatewayException(519, "Invalid Response hash algorithm returned.");
                    }
                }
                // A mismatch between the computed digest and the third part throws. The method
                // returns normally only when they agree.
                if (H(hash.G(), splitter.R()) != 0)
                {
                    throw new GatewayException(593, "Computed hash does not match the hash value returned in the response.");
                }
            }
            return result;
        }

        /// <summary>
        /// Prepares a payment request and collects the response fields.
        /// </summary>
        protected internal int ClosePendingTransaction()
        {
            // This path has no ay() branching: it copies the full field set, sends, parses a
            // single value and collects fields.
            int result = 0;
            CopyFieldsToRequest(false);
            ExecuteConditional();
            SendSingleValue(response.GetBillingCountry());
            response.CollectFields();
            return result;
        }

        /// <summary>
        /// Prepares a payment request for format SDG.
        /// </summary>
        protected internal int SendSoapRequest()
        {
            int result = 0;
            TextBuilder body = new TextBuilder();
            TextBuilder soapAction = new TextBuilder();
            TextBuilder cardDetails = new TextBuilder();
            TextBuilder headers = new TextBuilder();
            // base.Active.P(ay()) supplies the operation name. It is used both as the SoapAction
            // suffix and written before and after the request content inside the SOAP Body.
            soapAction.H("http://svc.sdgroup.com/IPOSWebService/");
            soapAction.P(base.Active.P(this.ay()));
            body.P("<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:svc=\"http://svc.sdgroup.com\" xmlns:sdg=\"http://schemas.datacontract.org/2004/07/SDGWebService.Classes\">");
            body.P("<soapenv:Header/>");
            body.P("<soapenv:Body>");
            body.P("");
            body.P(base.Active.P(this.ay()));
            body.P(">");
            // ay() 0 builds a full request with customer, card and POS data. Every other value
            // builds a VoidRefundRequest.
            if (this.ay() == 0)
            {
                // request
                body.P("<svc:request>");
                base.d.R(body, this.GetFieldName(36), this.GetFieldValue(36), true, "", "sdg");
                base.d.R(body, "BankName", cZ(), true, "", "sdg");
                base.d.R(body, this.GetFieldName(37), this.GetFieldValue(37), true, "", "sdg");
                body.P("<sdg:CustomerInfo>");
                base.d.R(body, this.GetFieldName(16), this.GetFieldValue(16), true, "", "sdg");
                base.d.R(body, this.GetFieldName(18), this.GetFieldValue(18), true, "", "sdg");
                base.d.R(body, this.GetFieldName(21), this.GetFieldValue(21), true, "", "sdg");
                base.d.R(body, this.GetFieldName(22), this.GetFieldValue(22), true, "", "sdg");
                base.d.R(body, this.GetFieldName(14), this.GetFieldValue(14), true, "", "sdg");
                base.d.R(body, this.GetFieldName(15), this.GetFieldValue(15), true, "", "sdg");
                base.d.R(body, this.GetFieldName(23), this.GetFieldValue(23), true, "", "sdg");
                base.d.R(body, this.GetFieldName(19), this.GetFieldValue(19), true, "", "sdg");
                base.d.R(body, this.GetFieldName(20), this.GetFieldValue(20), true, "", "sdg");
                body.P("</sdg:CustomerInfo>");
                // The card string is built as field 4, "|", field 2 followed directly by
                // FormatExpirationDate(3), "|", field 5. It is handed to AddEncryptedCardDetails
                // with body instead of being appended to body here.
                cardDetails.P(this.GetFieldValue(4));
                cardDetails.P("|");
                cardDetails.P(this.GetFieldValue(2));
                cardDetails.P(this.FormatExpirationDate(3));
                cardDetails.P("|");
                cardDetails.P(this.GetFieldValue(5));
                AddEncryptedCardDetails(body, cardDetails);
                base.d.R(body, "LanguageUser", "EN-CA", true, "", "sdg");
                base.d.R(body, this.GetFieldName(7), this.GetFieldValue(7), true, "", "sdg");
                body.P("<sdg:POSWSRequest>");
                base.d.R(body, this.GetFieldName(0), this.GetFieldValue(0), true, "", "sdg");
                base.d.R(body, "GPSLat", "00", true, "", "sdg");
                base.d.R(body, "GPSLong", "00", true, "", "sdg");
                base.d.R(body, "RToken", aq(), true, "", "sdg");
                base.d.R(body, this.GetFieldName(44), this.GetFieldValue(44), true, "", "sdg");
                body.P("</sdg:POSWSRequest>");
                base.d.R(body, this.GetFieldName(38), this.GetFieldValue(38), true, "", "sdg");
                base.d.R(body, "RefNumberSale", "", true, "", "sdg");
                base.d.R(body, "Tips", "0", true, "", "sdg");
                body.P(" </svc:request>");
            }
            else
            {
                // void
                body.P("<svc:VoidRefundRequest>");
                base.d.R(body, this.GetFieldName(36), this.GetFieldValue(36), true, "", "sdg");
                body.P("<sdg:POSWSRequest>");
                base.d.R(body, this.GetFieldName(0), this.GetFieldValue(0), true, "", "sdg");
                base.d.R(body, "GPSLat", "00", true, "", "sdg");
                base.d.R(body, "GPSLong", "00", true, "", "sdg");
                base.d.R(body, "RToken", aq(), true, "", "sdg");
                base.d.R(body, this.GetFieldName(44), this.GetFieldValue(44), true, "", "sdg");
                body.P("</sdg:POSWSRequest>");
                base.d.R(body, this.GetFieldName(42), this.GetFieldValue(42), true, "", "sdg");
                base.d.R(body, this.GetFieldName(39), this.GetFieldValue(39), true, "", "sdg");
                body.P("<sdg:VoidRefundReasonId>");
                // The reason id is written with body.e(ac()) rather than through base.d.R like the
                // other elements.
                body.e(ac());
                body.P("</sdg:VoidRefundReasonId>");
                body.P("</svc:VoidRefundRequest>");
            }
            body.P("");
            body.P(base.Active.P(this.ay()));
            body.P(">");
            body.P("</soapenv:Body>");
            body.P("</soapenv:Envelope>");
            // The SoapAction value is wrapped in double quotes. Extra header text from Gw()
            // follows after a CRLF only when it passes B > 0.
            headers.H("SoapAction: \"");
            headers.P(soapAction.G());
            headers.P("\"");
            if (B(this.Gw()) > 0)
            {
                headers.P("\r\n");
                headers.P(this.Gw());
            }
            // Headers, content type and the body from body.K() are all set before ExecuteAndRecord
            // sends the request.
            Vn(headers.G());
            VU("text/xml; charset=utf-8");
            VY(body.K());
            try
            {
                ExecuteAndRecord();
            }
            catch (GatewayException ex)
            {
                SendSlashedValue(response.GetBillingCountry());
                GatewayResponse2 reader;
                reader = new GatewayResponse2(null, new object());
                reader.v(true);
                reader.D(response.GetBillingCountry());
                if (reader.CC(""))
                {
                    reader.Cr("");
                    throw new GatewayException(ex.g(), reader.Dt());
                }
                else
                {
                    throw ex;
                }
            }
            // On success the reply is parsed with SendSlashedValue and nothing else is checked
            // here.
            SendSlashedValue(response.GetBillingCountry());
            return result;
        }

        /// <summary>
        /// Prepares a payment request with a comma-delimited response.
        /// </summary>
        protected internal int SendCsvRecord()
        {
            // This path matches the minimal one, except that the reply is parsed by SendCharValue
            // with a ',' delimiter and true.
            int result = 0;
            CopyFieldsToRequest(false);
            ExecuteConditional();
            SendCharValue(response.GetBillingCountry(), ',', true);
            return result;
        }

        /// <summary>
        /// Prepares a payment request for Bibit.
        /// </summary>
        protected internal int SendPaymentServiceXml()
        {
            int result = 0;
            // For ay() 2, 3 and 5 only, GetApiPassword() is passed to x, and only when it passes B
            // > 0.
            switch (this.ay())
            {
                case 2:
                case 3:
                case 5:

                    if (B(GetApiPassword()) > 0)
                    {
                        x(GetApiPassword());
                    }

                    break;
            }
            TextBuilder body;
            body = new TextBuilder();
            body.P("<?xml version=\"1.0\"?>\r\n");
            body.P("<!DOCTYPE paymentService PUBLIC \"-//Bibit//DTD Bibit PaymentService v1//EN\" \r\n\"http://dtd.bibit.com/paymentService_v1.dtd\">\r\n");
            body.P("<paymentService version=\"1.4\"");
            body.P(" merchantCode=\"");
            // merchantCode takes Gu() when it passes B > 0 and falls back to j() otherwise.
            body.P(B(Gu()) > 0 ? Gu() : j());
            body.P("\">\r\n");
            // ay() 0 or 1 builds a submit/order document. Every other value builds a
            // modify/orderModification document.
            if (this.ay() == 1 || this.ay() == 0)
            {
                body.P("<submit>\r\n");
                body.P("<order");
                body.P(" orderCode=\"");
                body.P(GetMerchantReference());
                body.P("\">\n");
                base.d.r(body, "description", this.w());
                body.P("\r\n");
                body.P("<amount value=\"");
                body.P(u());
                body.P("\" currencyCode=\"");
                // The currency falls back to USD when base.F() fails B > 0, and the exponent falls
                // back to "2" when g() fails B > 0.
                body.P(B(base.F()) == 0 ? "USD" : base.F());
                body.P("\" exponent=\"");

                body.P(B(g()) == 0 ? "2" : g());
                body.P("\"/>\r\n");
                body.P("<paymentDetails action=\"AUTHORISE\">\r\n");
                body.P("<");
                // Field 8 is used as an element name. It is opened here and closed after the
                // address blocks, so both ends must stay in step.
                body.P(this.GetFieldValue(8));
                body.P(">\r\n");
                // When cardReader.y() is false, track data is written: track "1" if cardReader.L()
                // is 0, "2" otherwise, followed by cardReader.u(). When it is true, keyed card
                // number, expiry, holder, optional start date, issue number and cvc are written
                // instead.
                if (!((CardData)cardReader).y())
                {
                    body.P("\r\n<cardSwipe>\r\n");
                    body.P("  <track track=\"");
                    if (cardReader.L() == 0)
                        body.P("1");
                    else
                        body.P("2");
                    body.P("\"/>\r\n");
                    body.P(cardReader.u());
                    body.P("</cardSwipe>\r\n");
                }
                else
                {
                    base.d.r(body, "cardNumber", this.GetFieldValue(4));
                    body.P("\r\n<expiryDate>\r\n");
                    body.P("  <date month=\"");
                    body.P(this.GetFieldValue(2));
                    body.P("\" year=\"");
                    body.P(this.FormatExpirationDate(3));
                    body.P("\"/>\r\n");
                    body.P("</expiryDate>\r\n");
                    base.d.r(body, "cardHolderName", this.GetFieldValue(7));
                    // The start date is written only when both GH() and Gc() pass B > 0, so a
                    // month without a year is dropped.
                    if (B(GH()) > 0 && B(Gc()) > 0)
                    {
                        body.P("<startDate>\r\n");
                        body.P("  <date month=\"");
                        body.P(GH());
                        body.P("\" year=\"");
                        body.P(Gc());
                        body.P("\"/>\r\n</startDate>\r\n");
                    }
                    base.d.r(body, "issueNumber", Gq());
                    base.d.r(body, "cvc", this.GetFieldValue(5));
                }
                body.P("\r\n<cardAddress>\r\n");
                body.P("  <address>\r\n    ");
                base.d.r(body, this.GetFieldName(14), this.GetFieldValue(14));
                base.d.r(body, this.GetFieldName(15), this.GetFieldValue(15));
                base.d.r(body, this.GetFieldName(16), this.GetFieldValue(16));
                base.d.r(body, this.GetFieldName(17), this.GetFieldValue(17));
                base.d.r(body, this.GetFieldName(20), this.GetFieldValue(20));
                base.d.r(body, this.GetFieldName(18), this.GetFieldValue(18));
                base.d.r(body, this.GetFieldName(19), this.GetFieldValue(19));
                base.d.r(body, this.GetFieldName(21), this.GetFieldValue(21));
                base.d.r(body, this.GetFieldName(23), this.GetFieldValue(23));
                body.P("\r\n  </address>\r\n");
                body.P("</cardAddress>\r\n");
                TextBuilder shippingAddress;
                // Shipping fields are gathered in a separate builder so that the shippingAddress
                // wrapper appears only when shippingAddress.r() > 0.
                shippingAddress = new TextBuilder();
                base.d.r(shippingAddress, this.GetFieldName(25), this.GetFieldValue(25));
                base.d.r(shippingAddress, this.GetFieldName(26), this.GetFieldValue(26));
                base.d.r(shippingAddress, this.GetFieldName(27), this.GetFieldValue(27));
                base.d.r(shippingAddress, this.GetFieldName(28), this.GetFieldValue(28));
                base.d.r(shippingAddress, this.GetFieldName(31), this.GetFieldValue(31));
                base.d.r(shippingAddress, this.GetFieldName(29), this.GetFieldValue(29));
                base.d.r(shippingAddress, this.GetFieldName(30), this.GetFieldValue(30));
                base.d.r(shippingAddress, this.GetFieldName(32), this.GetFieldValue(32));
                base.d.r(shippingAddress, this.GetFieldName(34), this.GetFieldValue(34));
                if (shippingAddress.r() > 0)
                {
                    body.P("\r\n<shippingAddress>\r\n");
                    body.P("  <address>\r\n    ");
                    body.P(shippingAddress.G());
                    body.P("\r\n  </address>\r\n");
                    body.P("</shippingAddress>\r\n");
                }
                body.P("</");
                body.P(this.GetFieldValue(8));
                body.P(">\r\n");
                // Extra payment detail text from aL() is inserted just before paymentDetails
                // closes, and only when it passes B > 0.
                if (B(aL()) > 0)
                {
                    body.P(aL());
                }
                body.P("</paymentDetails>\r\n");
                // The shopper block appears only when field 22 passes B > 0.
                if (B(this.GetFieldValue(22)) > 0)
                {
                    body.P("<shopper>\r\n  ");
                    base.d.r(body, this.GetFieldName(22), this.GetFieldValue(22));
                    body.P("\r\n</shopper>\r\n");
                }
                body.P("</order>\r\n</submit>\r\n");
            }
            else
            {
                body.P("<modify>\r\n<orderModification ");
                body.P(" orderCode=\"");
                body.P(GetMerchantReference());
                body.P("\">\r\n");
                // ay() 3 writes refund and 2 writes capture, both with the same amount element. 5
                // writes cancel and 6 writes authorise with GetApiLogin() as the code. Any other
                // value leaves orderModification empty.
                if (this.ay() == 3 || this.ay() == 2)
                {
                    body.P(this.ay() == 3 ? "<refund>\r\n" : "<capture>\r\n");
                    body.P("<amount value=\"");
                    body.P(u());
                    body.P("\" currencyCode=\"");
                    body.P(B(base.F()) == 0 ? "USD" : base.F());
                    body.P("\" exponent=\"");

                    body.P(B(g()) == 0 ? "2" : g());
                    body.P("\"/>\r\n");
                    body.P(this.ay() == 3 ? "</refund>\r\n" : "</capture>\r\n");
                }
                else
                {
                    if (this.ay() == 5)
                    {
                        body.P("<cancel/>\r\n");
                    }
                    else
                    {
                        if (this.ay() == 6)
                        {
                            body.P("<authorise authorisationCode=\"");
                            body.P(GetApiLogin());
                            body.P("\"/>\r\n");
                        }
                    }
                }
                body.P("</orderModification>\r\n</modify>\r\n");
            }
            body.P("</paymentService>\r\n");
            // The body string is converted through ByteConverter.bj. j() and base.u() are passed
            // to Ve and Vc before sending.
            VY(ByteConverter.bj(body.G()));
            VU("text/xml");
            Ve(j());
            Vc(base.u());
            ExecuteAndRecord();
            GatewayResponse2 reader;
            // The reply text is loaded into a GatewayResponse2 and read with path queries.
            reader = new GatewayResponse2(null, new object());
            reader.v(true);
            reader.D(response.GetBillingCountry());
            switch (this.ay())
            {
                case 0:
                case 1:

                    // For ay() 0 or 1, an error node sets response value 9 from reader.M("code")
                    // and value 10 from reader.Dt(). SendSlashedValue then parses the reply
                    // whether or not that node was present.
                    if (reader.CC("/paymentService/reply/orderStatus/error"))
                    {
                        reader.Cr("/paymentService/reply/orderStatus/error");
                        SetResponseValue(9, reader.M("code"));
                        SetResponseValue(10, reader.Dt());
                    }

                    SendSlashedValue(response.GetBillingCountry());
                    break;
                case 2:
                case 3:
                case 5:
                case 6:

                    // For 2, 3, 5 and 6, a first ok child sets value 0 to "ok" and value 6 to its
                    // orderCode. SendSlashedValue is not called on this branch.
                    if (reader.CC("/paymentService/reply/ok/[1]"))
                    {
                        reader.Cr("/paymentService/reply/ok/[1]");
                        SetResponseValue(0, "ok");
                        SetResponseValue(6, reader.M("orderCode"));
                    }

                    break;
            }
            ApplyApprovalStatus();
            return result;
        }

        /// <summary>
        /// Prepares a payment request and keeps only the first line of the response.
        /// </summary>
        protected internal int SendTrimmedResponse()
        {
            int result = 0;
            CopyFieldsToRequest(false);
            ExecuteConditional();
            TextBuilder text;
            text = new TextBuilder();
            text.H(response.GetBillingCountry());
            int lineEnd;
            // The reply is cut only when l finds "\n" at index zero or above. For example,
            // "A|B\nC" keeps "A|B", and text without a newline is passed on whole.
            lineEnd = text.l("\n");
            if (!(lineEnd < 0))
                text.T(0, lineEnd);
            SendSingleValue(text.G());
            return result;
        }
    }
}
