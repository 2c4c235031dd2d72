/*
 * Builds the outgoing request for several gateway dialects, sends it, and copies the reply into
 * the shared response state. Each Build or Parse method reads the same inherited state: indexed
 * field names and values, the card reader, level-2 and level-3 data, special fields and the Active
 * list. It then calls ExecuteAndRecord or ExecuteConditional and reads the raw reply back through
 * response.GetBillingCountry(). The XML builders set the post data themselves, while the
 * form-style builders queue fields with AddRequestField and CopyFieldsToRequest before executing.
 * Several methods overwrite card data, amounts, the URL, Active slots or the transaction type as a
 * side effect, so object state after a call can differ from what the caller set.
 */
using System;

namespace PaymentGateway {
    
    internal partial class PaymentGateway2 : BufferSet {
        
        /// <summary>
        /// Transaction-type codes compared against GetTransactionType() in every switch below. Some
        /// builders also use the code as an index into Active to pick an element or endpoint name.
        /// </summary>
        private const int TransactionSale = 0;
        
        private const int TransactionAuthOnly = 1;
        
        private const int TransactionCapture = 2;
        
        private const int TransactionRefund = 3;
        
        private const int TransactionCredit = 4;
        
        /// <summary>
        /// Besides being a type code, 5 is the Active slot that BuildSagePayRequest overwrites with
        /// "ABORT" and then resets to "VOID".
        /// </summary>
        private const int TransactionVoid = 5;
        
        private const int TransactionForce = 6;
        
        /// <summary>
        /// BuildSagePayRequest switches to this type itself when lineItemIndex is 1 or 2.
        /// BuildQbmsRequest rejects it through its default case.
        /// </summary>
        private const int TransactionToken = 7;

        #region Methods
        /// <summary>
        /// Writes a sign-on XML envelope followed by one transaction element whose child elements
        /// depend on the transaction type. It posts the envelope and parses the reply as slash-path
        /// XML. Afterwards it appends the AVSZip node to response.BillingCity, with a comma first
        /// if BillingCity already holds text. It always returns 0; failures surface as
        /// GatewayException.
        /// </summary>
        protected internal int BuildQbmsRequest() {
            int retVal = 0;
            StringList llParts;
            TextBuilder lsDate;
            TextBuilder lsResponse;
            // TransactionId is mandatory for every transaction type here. The check runs before
            // any XML is built.
            if (this.GetLength(this.GetTransactionId()) == 0) {
                throw new GatewayException(593, "The TransactionId property is required for this gateway.");
            }
            llParts = new StringList();
            lsDate = new TextBuilder();
            // GetDateParts fills six parts, which are joined as p0-p1-p2Tp3:p4:p5 to form the
            // ClientDateTime value.
            this.GetDateParts(llParts, true, true);
            lsDate.Append(llParts.Get(0));
            lsDate.Append("-");
            lsDate.Append(llParts.Get(1));
            lsDate.Append("-");
            lsDate.Append(llParts.Get(2));
            lsDate.Append("T");
            lsDate.Append(llParts.Get(3));
            lsDate.Append(":");
            lsDate.Append(llParts.Get(4));
            lsDate.Append(":");
            lsDate.Append(llParts.Get(5));
            lsResponse = new TextBuilder();
            lsResponse.Append("<?xml version=\"1.0\"?>\r\n");
            lsResponse.Append("<?qbmsxml version=\"4.5\"?>\r\n");
            lsResponse.Append("");
            lsResponse.Append("<SignonMsgsRq>\r\n<SignonDesktopRq>\r\n");
            Xml.WriteElement(lsResponse, "ClientDateTime", lsDate.GetText());
            Xml.WriteElement(lsResponse, this.GetFieldName(0), this.GetFieldValue(0));
            Xml.WriteElement(lsResponse, this.GetFieldName(1), this.GetFieldValue(1));
            lsResponse.Append("");
            lsResponse.Append("<");
            // The element name comes from the Active slot indexed by the transaction type. The
            // closing tag further down uses the same lookup, so the two tags match only if that
            // slot is unchanged in between.
            lsResponse.Append(this.Active.Get(this.GetTransactionType()));
            lsResponse.Append(">");
            Xml.WriteElement(lsResponse, this.GetFieldName(38), this.GetFieldValue(38));
            // Each case writes a different, fixed set of indexed fields in a fixed order. Every
            // case ends with field 39, except Force, which ends with the level-2 value.
            switch (this.GetTransactionType()) {
                case TransactionVoid:
                    Xml.WriteElement(lsResponse, this.GetFieldName(42), this.GetFieldValue(42));
                    Xml.WriteElement(lsResponse, this.GetFieldName(40), this.GetFieldValue(40));
                    Xml.WriteElement(lsResponse, this.GetFieldName(39), this.GetFieldValue(39));
                    break;
                case TransactionCapture:
                    Xml.WriteElement(lsResponse, this.GetFieldName(42), this.GetFieldValue(42));
                    Xml.WriteElement(lsResponse, this.GetFieldName(36), this.GetFieldValue(36));
                    Xml.WriteElement(lsResponse, this.GetFieldName(39), this.GetFieldValue(39));
                    break;
                case TransactionRefund:
                    Xml.WriteElement(lsResponse, this.GetFieldName(42), this.GetFieldValue(42));
                    Xml.WriteElement(lsResponse, this.GetFieldName(40), this.GetFieldValue(40));
                    Xml.WriteElement(lsResponse, this.GetFieldName(36), this.GetFieldValue(36));
                    // level2Data must be reloaded from FlushAll() before GetLevel2FieldValue(1) is
                    // read, so that the value comes from the current level-2 XML.
                    level2Data.LoadFromXml(FlushAll());
                    Xml.WriteElement(lsResponse, GetLevel1FieldName(1), this.GetLevel2FieldValue(1));
                    Xml.WriteElement(lsResponse, this.GetFieldName(39), this.GetFieldValue(39));
                    break;
                // Sale, AuthOnly and Credit share one body. Credit differs only by leaving out
                // fields 16, 18, 19, 20 and 5.
                case TransactionSale:
                case TransactionAuthOnly:
                case TransactionCredit:
                    Xml.WriteElement(lsResponse, this.GetFieldName(4), this.GetFieldValue(4));
                    Xml.WriteElement(lsResponse, this.GetFieldName(2), this.GetFieldValue(2));
                    Xml.WriteElement(lsResponse, this.GetFieldName(3), this.GetFieldValue(3));
                    // There are three outcomes: card present and keyed writes IsCardPresent, card
                    // not present writes IsECommerce, and card present but swiped writes neither
                    // element.
                    if ((this.isCardPresent && cardReader.IsKeyed())) {
                        Xml.WriteElement(lsResponse, "IsCardPresent", this.FormatLevel2Boolean(true));
                    }
                    else {
                        if (!(this.isCardPresent)) {
                            Xml.WriteElement(lsResponse, "IsECommerce", this.FormatLevel2Boolean(true));
                        }
                    }
                    Xml.WriteElement(lsResponse, this.GetFieldName(9), this.GetFieldValue(9));
                    Xml.WriteElement(lsResponse, this.GetFieldName(10), this.GetFieldValue(10));
                    Xml.WriteElement(lsResponse, this.GetFieldName(36), this.GetFieldValue(36));
                    Xml.WriteElement(lsResponse, this.GetFieldName(7), this.GetFieldValue(7));
                    if ((this.GetTransactionType() != TransactionCredit)) {
                        Xml.WriteElement(lsResponse, this.GetFieldName(16), this.GetFieldValue(16));
                        Xml.WriteElement(lsResponse, this.GetFieldName(18), this.GetFieldValue(18));
                        Xml.WriteElement(lsResponse, this.GetFieldName(19), this.GetFieldValue(19));
                        Xml.WriteElement(lsResponse, this.GetFieldName(20), this.GetFieldValue(20));
                    }
                    level2Data.LoadFromXml(FlushAll());
                    Xml.WriteElement(lsResponse, GetLevel1FieldName(1), this.GetLevel2FieldValue(1));
                    if ((this.GetTransactionType() != TransactionCredit)) {
                        Xml.WriteElement(lsResponse, this.GetFieldName(5), this.GetFieldValue(5));
                    }
                    Xml.WriteElement(lsResponse, this.GetFieldName(39), this.GetFieldValue(39));
                    break;
                case TransactionForce:
                    // Force is refused when GetApiLogin() is empty, even though the message names
                    // an AuthCode.
                    if ((this.GetLength(this.GetApiLogin()) == 0)) {
                        throw new GatewayException(593, "Force transactions require an AuthCode.");
                    }
                    Xml.WriteElement(lsResponse, this.GetFieldName(4), this.GetFieldValue(4));
                    Xml.WriteElement(lsResponse, this.GetFieldName(2), this.GetFieldValue(2));
                    Xml.WriteElement(lsResponse, this.GetFieldName(3), this.GetFieldValue(3));
                    Xml.WriteElement(lsResponse, "IsECommerce", this.FormatLevel2Boolean(true));
                    Xml.WriteElement(lsResponse, this.GetFieldName(36), this.GetFieldValue(36));
                    Xml.WriteElement(lsResponse, this.GetFieldName(41), this.GetFieldValue(41));
                    Xml.WriteElement(lsResponse, this.GetFieldName(39), this.GetFieldValue(39));
                    level2Data.LoadFromXml(FlushAll());
                    Xml.WriteElement(lsResponse, GetLevel1FieldName(1), this.GetLevel2FieldValue(1));
                    break;
                // TransactionToken and any unknown code land here, so the request is never sent.
                default:
                    throw new GatewayException(511, "Invalid transaction type for this Gateway. Please see help file.");
            }
            lsResponse.Append("</");
            lsResponse.Append(this.Active.Get(this.GetTransactionType()));
            lsResponse.Append(">");
            lsResponse.Append("");
            // The content type is set to an empty string before posting.
            this.SetContentType("");
            this.SetPostData(lsResponse.ToBytes());
            this.ExecuteAndRecord();
            // The raw reply is parsed as slash-path XML, so that GetResponseValue can look up the
            // AVSZip path below.
            this.SendSlashedValue(response.GetBillingCountry());
            // A comma separator is added only when BillingCity already has text. An empty
            // BillingCity gets the AVSZip value alone.
            if ((this.GetLength(response.GetBillingCity()) > 0)) {
                response.BillingCity.Append(",");
            }
            // A failed path lookup is swallowed. BillingCity then keeps whatever was appended
            // before, including a trailing comma.
            try {
                response.BillingCity.Append(this.GetResponseValue("/QBMSXML/QBMSXMLMsgsRs/[1]/AVSZip"));
            }
            catch (GatewayException ) {
            }
            return retVal;
        }
        
        /// <summary>
        /// Prepares the form fields for the chosen transaction type and adds the token fields for
        /// protocol version 3. It then derives the endpoint URL from the base URL, executes, stores
        /// the returned Token and resets the Active overrides. Because a token operation changes
        /// the transaction type to TransactionToken, the type can differ after the call.
        /// </summary>
        protected internal int BuildSagePayRequest() {
            int retVal = 0;
            TextBuilder lsTemp;
            TextBuilder lsProtURL;
            // A nonzero lineItemIndex selects a token operation, and that requires VPSProtocol to
            // start with "3". For example, "2.23" throws here, while "3.00" passes.
            if (((this.lineItemIndex != 0) 
                        && (this.CompareStart(this.GetSpecialField("VPSProtocol"), "3", 1) != 0))) {
                throw new GatewayException(593, "\'VPSProtocol\' must be set to version \'3.00\' or higher.");
            }
            // Per-type checks and field blanking run before CopyFieldsToRequest, so the blanked
            // values are the ones copied into the request.
            switch (this.GetTransactionType()) {
                case TransactionCapture:
                    if ((this.SpecialFields.IndexOf("SecurityKey") < 0)) {
                        throw new GatewayException(511, "\'SecurityKey\' SpecialField must be set.");
                    }
                    break;
                case TransactionRefund:
                    // Refunds reuse the login and password properties to carry the related
                    // authorisation number and the related transaction ID.
                    if ((this.GetLength(this.GetApiLogin()) == 0)) {
                        throw new GatewayException(511, "You must set an ApprovalCode for SagePay Refund transactions.");
                    }
                    this.AddRequestField("RelatedTXAuthNo", this.GetApiLogin());
                    this.AddRequestField("RelatedVPSTxID", this.GetApiPassword());
                    if ((this.SpecialFields.IndexOf("RelatedSecurityKey") == -1)) {
                        throw new GatewayException(511, "\'RelatedSecurityKey\' SpecialField must be set.");
                    }
                    if ((this.SpecialFields.IndexOf("RelatedVendorTXCode") == -1)) {
                        throw new GatewayException(511, "\'RelatedVendorTXCode\' SpecialField must be set. (InvoiceNumber)");
                    }
                    // The card number, CVV and expiry are cleared because a refund refers to the
                    // earlier transaction rather than to a card.
                    this.SetCardNumberValue("");
                    this.SetCvvValue("");
                    this.SetExpirationValue("");
                    break;
                case TransactionCredit:
                    this.SetCvvValue("");
                    break;
                case TransactionVoid:
                    // A void sends no amount. With the bool flag set, the Void slot of Active
                    // becomes "ABORT", and it is reset to "VOID" after the call.
                    this.SetAmountValue("");
                    if ((this.IsFlagBool() == true)) {
                        this.Active.Set(5, "ABORT");
                    }
                    break;
            }
            // All token handling is skipped unless VPSProtocol begins with "3".
            if ((this.CompareStart(this.GetSpecialField("VPSProtocol"), "3", 1) == 0)) {
                // lineItemIndex 1 registers a token and 2 removes one. Both switch the transaction
                // type to TransactionToken, which later selects the token endpoint.
                if ((this.lineItemIndex == 1)) {
                    this.Active.Set(7, "TOKEN");
                    this.SetTransactionType(TransactionToken);
                }
                else {
                    if ((this.lineItemIndex == 2)) {
                        this.Active.Set(7, "REMOVETOKEN");
                        this.SetTransactionType(TransactionToken);
                    }
                    else {
                        // CreateToken is sent only for a Sale or AuthOnly that has no token yet.
                        // Its value follows FlagL.
                        if (((this.GetLength(this.GetToken()) == 0) 
                                    && ((this.GetTransactionType() == TransactionSale) || (this.GetTransactionType() == TransactionAuthOnly)))) {
                            this.AddRequestField("CreateToken", (this.IsFlagL() ? "1" : "0"));
                        }
                    }
                }
                this.AddRequestField("StoreToken", (this.IsFlagP() ? "1" : "0"));
                if ((this.GetLength(this.GetToken()) > 0)) {
                    // The CVV is copied before ClearCard, because the card reader no longer holds
                    // it once cleared. Only the CVV and the token go out with a tokenised card.
                    if ((this.GetLength(this.cardReader.GetCvv()) > 0)) {
                        this.AddRequestField(this.GetFieldName(5), this.cardReader.GetCvv());
                    }
                    this.cardReader.ClearCard();
                    this.AddRequestField("Token", this.GetToken());
                }
            }
            this.CopyFieldsToRequest(false);
            lsTemp = new TextBuilder();
            lsProtURL = new TextBuilder();
            // A single trailing slash is removed so that the appended paths, which start with "/",
            // do not produce a double slash.
            lsProtURL.SetText(base.GetUrl());
            if ((lsProtURL.EndsWith("/") == true)) {
                lsProtURL.Truncate((lsProtURL.Length() - 1));
            }
            // The lowercased copy is used only for matching. The URL actually set is built in
            // lsProtURL with the original casing.
            lsTemp.SetText(base.GetUrl());
            lsTemp.ToLower();
            // A base URL ending in "simulator" uses the .asp endpoints. TransactionToken has no
            // case there, so the base URL is sent unchanged.
            if ((lsTemp.EndsWith("simulator") == true)) {
                switch (this.GetTransactionType()) {
                    case TransactionSale:
                    case TransactionAuthOnly:
                        lsProtURL.Append("/VSPDirectGateway.asp");
                        break;
                    case TransactionCapture:
                        lsProtURL.Append("/VSPServerGateway.asp?service=VendorReleaseTx");
                        break;
                    case TransactionVoid:
                        lsProtURL.Append("/VSPServerGateway.asp?service=");
                        if ((this.IsFlagBool() == true)) {
                            lsProtURL.Append("VendorAbortTx");
                        }
                        else {
                            lsProtURL.Append("VendorVoidTx");
                        }
                        break;
                    case TransactionRefund:
                        if ((this.CompareText(this.Active.Get(TransactionRefund), "REPEAT") == 0)) {
                            lsProtURL.Append("/VSPServerGateway.asp?service=VendorRepeatTx");
                        }
                        else {
                            lsProtURL.Append("/VSPServerGateway.asp?service=VendorRefundTx");
                        }
                        break;
                    case TransactionCredit:
                    case TransactionForce:
                        throw new GatewayException(593, "TransactionType not supported in Simulator.");
                }
            }
            else {
                // The live path is appended only when "simulator" and "direct3dcallback.vsp" are
                // both absent, or appear only at position 0. For example, a URL containing
                // "/simulator/x" after its host keeps the base URL unchanged.
                if (((lsTemp.Find("simulator") <= 0) 
                            && (lsTemp.Find("direct3dcallback.vsp") <= 0))) {
                    lsProtURL.Append("/gateway/service/");
                    switch (this.GetTransactionType()) {
                        case TransactionSale:
                        case TransactionAuthOnly:
                            lsProtURL.Append("vspdirect-register.vsp");
                            break;
                        case TransactionCapture:
                            lsProtURL.Append("release.vsp");
                            break;
                        case TransactionVoid:
                            if ((this.IsFlagBool() == true)) {
                                lsProtURL.Append("abort.vsp");
                            }
                            else {
                                lsProtURL.Append("void.vsp");
                            }
                            break;
                        case TransactionCredit:
                            lsProtURL.Append("directrefund.vsp");
                            break;
                        case TransactionRefund:
                            // A refund goes to repeat.vsp when the Refund slot of Active holds
                            // "REPEAT", and to refund.vsp otherwise.
                            if ((this.CompareText(this.Active.Get(TransactionRefund), "REPEAT") == 0)) {
                                lsProtURL.Append("repeat.vsp");
                            }
                            else {
                                lsProtURL.Append("refund.vsp");
                            }
                            break;
                        case TransactionForce:
                            lsProtURL.Append("manualpayment.vsp");
                            break;
                        case TransactionToken:
                            if ((this.lineItemIndex == 1)) {
                                lsProtURL.Append("directtoken.vsp");
                            }
                            else {
                                if ((this.lineItemIndex == 2)) {
                                    lsProtURL.Append("removetoken.vsp");
                                }
                            }
                            break;
                    }
                }
            }
            this.SetUrl(lsProtURL.GetText());
            if ((this.GetLength(this.GetIssueNumber()) > 0)) {
                this.AddRequestField("IssueNumber", this.GetIssueNumber());
            }
            // StartDate is the month text immediately followed by the year text, with no
            // separator. It is sent when either of the two is non-empty.
            if (((this.GetLength(this.GetStartDateMonth()) > 0) 
                        || (this.GetLength(this.GetStartDateYear()) > 0))) {
                lsTemp.Clear();
                lsTemp.SetText(this.GetStartDateMonth());
                lsTemp.Append(this.GetStartDateYear());
                this.AddRequestField("StartDate", lsTemp.GetText());
            }
            this.ExecuteConditional();
            // The reply is parsed before Token is read from it. The token returned here overwrites
            // the token held on the object.
            this.SendSingleValue(response.GetBillingCountry());
            this.SetToken(this.GetResponseValue("Token"));
            approvalCode.Reset();
            response.CollectFields();
            // The Void and Token slots of Active are restored so that "ABORT" or "TOKEN" set
            // during this call do not affect the next request.
            this.Active.Set(5, "VOID");
            this.Active.Set(7, "NULL");
            return retVal;
        }
        
        // IParse
        protected internal int ParseDelimitedResponse() {
            int retVal = 0;
            this.CopyFieldsToRequest(false);
            this.CopyLevel2Fields(false);
            this.ExecuteConditional();
            // An empty reply is error 513. A reply shorter than 57 characters is error 512,
            // checked before any slicing.
            if ((this.GetLength(response.GetBillingCountry()) == 0)) {
                throw new GatewayException(513, "No response received from server.");
            }
            if ((this.GetLength(response.GetBillingCountry()) < 57)) {
                throw new GatewayException(512, "Server response truncated.");
            }
            // Get the response fields
            int i = 0;
            while ((i < this.IndexSegment.Count())) {
                if ((this.CompareText(this.IndexSegment.Get(i), "NULL") != 0)) {
                    // responseText is rebuilt from the full reply on every pass, because Slice
                    // shortens it in place.
                    TextBuilder responseText = new TextBuilder();
                    responseText.SetText(response.GetBillingCountry());
                    CardSplitter fields = new CardSplitter();
                    fields.Split(this.IndexSegment.Get(i), ",");
                    TextBuilder field = new TextBuilder();
                    int posStart = 0;
                    int posEnd = 0;
                    field.SetText(fields.Next());
                    // posStart starts at 0, so it simply takes the first number of the entry.
                    posStart = (posStart + field.ToInt());
                    field.SetText(fields.Next());
                    if ((field.EqualsText("FS") == true)) {
                        posEnd = responseText.IndexOfChar('\u001C', posStart);
                        // With no separator after posStart, the value runs to the end of the
                        // reply.
                        if ((posEnd == -1)) {
                            posEnd = responseText.Length();
                        }
                    }
                    else {
                        posEnd = (posStart + field.ToInt());
                    }
                    responseText.Slice(posStart, posEnd);
                    // The slot index matches the IndexSegment index, so the response slots line up
                    // with the layout entries.
                    this.SetResponseValue(i, responseText.GetText());
                }
                i = (i + 1);
            }
            this.ApplyApprovalStatus();
            return retVal;
        }
        
        // ParseOnly
        protected internal int ParseCsvResponse() {
            // Copies the fields, executes, and hands the raw reply to SendCharValue split on
            // commas. There is no layout mapping or approval step here. It returns 0.
            int retVal = 0;
            this.CopyFieldsToRequest(false);
            this.ExecuteConditional();
            this.SendCharValue(response.GetBillingCountry(), ',', true);
            return retVal;
        }
        
        //SkipJack Parse
        protected internal int BuildSkipJackRequest() {
            // Builds form fields for a normal authorisation or a status change. For Void and
            // Refund this is a change-status request that carries the serial number from field 0.
            // After executing, the reply is split at its first line break into a header line and a
            // value line, both of quoted fields. Void and Refund replies are read by fixed
            // position, while other replies are matched by header name against IndexSegment.
            int retVal = 0;
            TextBuilder lsTemp;
            ByteBuilder st;
            TextBuilder lsCode;
            TextBuilder lsMessage;
            int st1;
            StringList llValues;
            StringList llElements;
            TextBuilder lsStatus;
            int i;
            int i1;
            // Void and Refund require a TerminalId, which is also sent as szDeveloperSerialNumber.
            if (((this.GetTransactionType() == TransactionRefund) 
                        || (this.GetTransactionType() == TransactionVoid))) {
                if ((this.GetLength(base.GetTerminalId()) == 0)) {
                    throw new GatewayException(593, "SkipJack gateway requires TerminalID to be specified when performing a Refund or Void.");
                }
            }
            lsTemp = new TextBuilder();
            lsTemp.SetText(base.GetUrl());
            lsTemp.ToLower();
            // Only a base URL ending in evolvcc.dll gets a query suffix. Sale gets ?AuthorizeAPI,
            // Void and Refund get the change-status call, and other types get none.
            if ((lsTemp.EndsWith("evolvcc.dll") == true)) {
                lsTemp.SetText(base.GetUrl());
                if ((this.GetTransactionType() == TransactionSale)) {
                    lsTemp.Append("?AuthorizeAPI");
                }
                else {
                    if (((this.GetTransactionType() == TransactionVoid) 
                                || (this.GetTransactionType() == TransactionRefund))) {
                        lsTemp.Append("?SJAPI_TransactionChangeStatusRequest");
                    }
                }
            }
            // When the URL does not end in evolvcc.dll, lsTemp still holds the lowercased copy,
            // and that copy is what gets set.
            this.SetUrl(lsTemp.GetText());
            // These steps run before CopyFieldsToRequest, so a refund sends no card data and a
            // void sends no amount.
            if ((this.GetTransactionType() == TransactionRefund)) {
                this.cardReader.ClearCard();
            }
            else {
                if ((this.GetTransactionType() == TransactionVoid)) {
                    this.SetAmountValue("");
                }
            }
            this.CopyFieldsToRequest(false);
            // Only swiped cards send Trackdata. A leading '%' is removed; for example, "%B123^..."
            // is sent as "B123^...".
            if ((this.isCardPresent && !cardReader.IsKeyed())) {
                lsTemp.Clear();
                lsTemp.SetText(cardReader.GetTrackData());
                if ((lsTemp.StartsWith("%") == true)) {
                    lsTemp.RemoveStart(1);
                }
                this.AddRequestField("Trackdata", lsTemp.GetText());
            }
            if ((this.GetLength(base.GetTerminalId()) > 0)) {
                this.AddRequestField("szDeveloperSerialNumber", base.GetTerminalId());
            }
            if (((this.GetTransactionType() == TransactionVoid) 
                        || (this.GetTransactionType() == TransactionRefund))) {
                this.AddRequestField("szSerialNumber", this.GetFieldValue(0));
                if ((this.GetTransactionType() == TransactionVoid)) {
                    this.AddRequestField("szDesiredStatus", "DELETE");
                }
                else {
                    if ((this.GetTransactionType() == TransactionRefund)) {
                        this.AddRequestField("szDesiredStatus", "CREDIT");
                        this.AddRequestField("szAmount", this.GetAmount());
                    }
                }
            }
            else {
                // When no "orderstring" special field is set, a one-line total is built. An amount
                // of "12.50" gives "TOTAL~Total~12.50~1~N~||".
                if ((this.SpecialFields.IndexOf("orderstring") < 0)) {
                    lsTemp.Clear();
                    lsTemp.SetText("TOTAL~Total~");
                    lsTemp.Append(this.GetAmount());
                    lsTemp.Append("~1~N~||");
                    this.AddRequestField("orderstring", lsTemp.GetText());
                }
            }
            this.ExecuteConditional();
            lsTemp.Clear();
            st = new ByteBuilder();
            lsCode = new TextBuilder();
            lsMessage = new TextBuilder();
            // The line break is searched for as CRLF, then CR, then LF. With no break at all the
            // reply cannot be split, and error 519 is raised.
            st.SetBytes(response.GetBillingCountry());
            lsTemp.AppendChar('\r');
            lsTemp.AppendChar('\n');
            st1 = st.Find(lsTemp.GetText());
            if ((st1 == -1)) {
                lsTemp.Clear();
                lsTemp.AppendChar('\r');
                st1 = st.Find(lsTemp.GetText());
            }
            if ((st1 == -1)) {
                lsTemp.Clear();
                lsTemp.AppendChar('\n');
                st1 = st.Find(lsTemp.GetText());
            }
            if ((st1 == -1)) {
                throw new GatewayException(519, "Invalid response received which could not be parsed.");
            }
            // Parse the response
            st.SetBytes(response.GetBillingCountry());
            st.Slice(0, st1);
            lsCode.SetText(st.ToText());
            st.SetBytes(response.GetBillingCountry());
            // With a CRLF break, the LF is left at the start of the message line.
            // SplitQuotedFields keeps only the text between quotes, so it ignores that LF.
            st.Skip((st1 + 1));
            lsMessage.SetText(st.ToText());
            llValues = new StringList();
            llElements = new StringList();
            this.SplitQuotedFields(lsCode.GetText(), llValues);
            this.SplitQuotedFields(lsMessage.GetText(), llElements);
            // In a status-change reply, header value 1 is the status. "0" maps message values 3,
            // 4, 6 and 5 to response slots 0, 1, 3 and 6 and stores the status in slot 2. Any
            // other status goes to slot 9, and the whole message line goes to slot 10.
            if (((this.GetTransactionType() == TransactionVoid) 
                        || (this.GetTransactionType() == TransactionRefund))) {
                lsStatus = new TextBuilder();
                lsStatus.SetText(llValues.Get(1));
                if ((lsStatus.EqualsText("0") == true)) {
                    this.SetResponseValue(0, llElements.Get(3));
                    this.SetResponseValue(1, llElements.Get(4));
                    this.SetResponseValue(2, lsStatus.GetText());
                    this.SetResponseValue(3, llElements.Get(6));
                    this.SetResponseValue(6, llElements.Get(5));
                }
                else {
                    this.SetResponseValue(9, lsStatus.GetText());
                    this.SetResponseValue(10, lsMessage.GetText());
                }
            }
            else {
                // Get the response fields
                i = 0;
                // For other replies, each header name equal to an IndexSegment entry puts the
                // value at the same position into that slot. Names not in IndexSegment are
                // ignored, and a name that matches several entries fills each of them.
                while ((i < llValues.Count())) {
                    i1 = 0;
                    while ((i1 < this.IndexSegment.Count())) {
                        if ((this.CompareText(this.IndexSegment.Get(i1), llValues.Get(i)) == 0)) {
                            this.SetResponseValue(i1, llElements.Get(i));
                        }
                        i1 = (i1 + 1);
                    }
                    i = (i + 1);
                }
            }
            this.ApplyApprovalStatus();
            return retVal;
        }
        
        /// <summary>
        /// Appends every double-quoted substring of pcSource to pObj, in order, without the quotes.
        /// For example, "\"a\",\"\",\"b\"" yields a, an empty string, and b. Text outside quotes is
        /// ignored, and an unmatched final quote ends the scan without adding anything. It always
        /// returns 0.
        /// </summary>
        private int SplitQuotedFields(string pcSource, StringList pObj) {
            int retVal = 0;
            TextBuilder lsTemp;
            // posEnd starts at -1, so the first search begins at index 0.
            int posStart = -1;
            int posEnd = -1;
            lsTemp = new TextBuilder();
            lsTemp.SetText(pcSource);
            while ((posEnd < lsTemp.Length())) {
                // Find inside quotes
                posStart = lsTemp.IndexOfChar('"', (posEnd + 1));
                if ((posStart == -1)) {
                    break;
                }
                posEnd = lsTemp.IndexOfChar('"', (posStart + 1));
                if ((posEnd == -1)) {
                    break;
                }
                lsTemp.Slice((posStart + 1), posEnd);
                pObj.Add(lsTemp.GetText());
                // Slice shortens lsTemp in place, so it is reset to the full source before the
                // next search.
                lsTemp.SetText(pcSource);
            }
            return retVal;
        }
        
        protected internal int BuildSterlingXmlRequest() {
            // Builds one TRANSACTION XML document in a fixed element order. It includes an
            // optional CARD block and optional LEVEL2 and LEVEL3 blocks, then posts it as
            // text/xml. If execution or XML parsing throws, the reply is re-read as HTML, and its
            // first paragraph becomes the message with state "3". The state is finally mapped to
            // an Approved, Declined or Error text.
            int retVal = 0;
            TextBuilder body;
            TextBuilder charge;
            TextBuilder shipping;
            StringList items;
            StringList values;
            TextBuilder products;
            int i;
            int i1;
            TextBuilder source;
            GatewayResponse2 httpUrl;
            
            // prepare Body
            if ((this.GetLength(this.GetFieldValue(0)) == 0)) {
                throw new GatewayException(593, "You must set the MerchantLogin property (Sterling XML \'SECURENETID\') for the Sterling gateway.");
            }
            if ((this.GetLength(this.GetTransactionId()) == 0)) {
                throw new GatewayException(593, "You must set the TransactionId property (Sterling XML \'OrderId\') for the Sterling gateway.");
            }
            body = new TextBuilder();
            body.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            body.Append("<TRANSACTION xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns=\"http://gateway.securenet.com/API/Contracts\">\n");
            Xml.WriteElement(body, this.GetFieldName(36), this.GetFieldValue(36), true);
            Xml.WriteElement(body, this.GetFieldName(41), this.GetFieldValue(41));
            // The CARD block is written only when field 4, field 2 or track data is present.
            // Otherwise, for example for a capture by reference, no card element appears.
            if ((((this.GetLength(this.GetFieldValue(4)) > 0) 
                        || (this.GetLength(this.GetFieldValue(2)) > 0)) 
                        || (this.GetLength(this.cardReader.GetTrackData()) > 0))) {
                body.Append("<CARD>\n");
                Xml.WriteElement(body, this.GetFieldName(5), this.GetFieldValue(5));
                Xml.WriteElement(body, this.GetFieldName(4), this.GetFieldValue(4));
                Xml.WriteElement(body, this.GetFieldName(2), this.FormatExpirationDate(2));
                Xml.WriteElement(body, this.GetFieldName(9), this.GetFieldValue(9));
                Xml.WriteElement(body, this.GetFieldName(10), this.GetFieldValue(10));
                body.Append("</CARD>\n");
            }
            // The CODE value depends only on the transaction type. Credit and Refund share one
            // code, and Token and Void share another.
            switch (this.GetTransactionType()) {
                case TransactionSale:
                    Xml.WriteElement(body, "CODE", "0100");
                    break;
                case TransactionAuthOnly:
                    Xml.WriteElement(body, "CODE", "0000");
                    break;
                case TransactionCapture:
                    Xml.WriteElement(body, "CODE", "0200");
                    break;
                case TransactionCredit:
                    Xml.WriteElement(body, "CODE", "0500");
                    break;
                case TransactionForce:
                    Xml.WriteElement(body, "CODE", "0300");
                    break;
                case TransactionRefund:
                    Xml.WriteElement(body, "CODE", "0500");
                    break;
                case TransactionToken:
                    Xml.WriteElement(body, "CODE", "0400");
                    break;
                case TransactionVoid:
                    Xml.WriteElement(body, "CODE", "0400");
                    break;
            }
            Xml.WriteElement(body, this.GetFieldName(13), this.GetFieldValue(13));
            // The billing and shipping children are collected in separate builders and then
            // written as the content of one element each.
            charge = new TextBuilder();
            shipping = new TextBuilder();
            Xml.WriteElement(charge, this.GetFieldName(16), this.GetFieldValue(16));
            Xml.WriteElement(charge, this.GetFieldName(18), this.GetFieldValue(18));
            Xml.WriteElement(charge, this.GetFieldName(21), this.GetFieldValue(21));
            Xml.WriteElement(charge, this.GetFieldName(22), this.GetFieldValue(22));
            Xml.WriteElement(charge, this.GetFieldName(14), this.GetFieldValue(14));
            Xml.WriteElement(charge, this.GetFieldName(15), this.GetFieldValue(15));
            Xml.WriteElement(charge, this.GetFieldName(23), this.GetFieldValue(23));
            Xml.WriteElement(charge, this.GetFieldName(19), this.GetFieldValue(19));
            Xml.WriteElement(charge, this.GetFieldName(20), this.GetFieldValue(20));
            Xml.WriteElement(body, "CUSTOMER_BILL", charge.GetText());
            Xml.WriteElement(shipping, this.GetFieldName(27), this.GetFieldValue(27));
            Xml.WriteElement(shipping, this.GetFieldName(29), this.GetFieldValue(29));
            Xml.WriteElement(shipping, this.GetFieldName(32), this.GetFieldValue(32));
            Xml.WriteElement(shipping, this.GetFieldName(25), this.GetFieldValue(25));
            Xml.WriteElement(shipping, this.GetFieldName(26), this.GetFieldValue(26));
            Xml.WriteElement(shipping, this.GetFieldName(30), this.GetFieldValue(30));
            Xml.WriteElement(shipping, this.GetFieldName(31), this.GetFieldValue(31));
            Xml.WriteElement(body, "CUSTOMER_SHIP", shipping.GetText());
            Xml.WriteElement(body, "DCI", "0");
            Xml.WriteElement(body, "INSTALLMENT_SEQUENCENUM", "0");
            Xml.WriteElement(body, this.GetFieldName(39), this.GetFieldValue(39));
            Xml.WriteElement(body, this.GetFieldName(40), this.GetFieldValue(40));
            
            // Optional LEVEL Two data
            if ((this.GetLength(this.FlushAll()) > 0)) {
                level2Data.LoadFromXml(this.FlushAll());
                body.Append("<LEVEL2>");
                Xml.WriteElement(body, this.GetLevel1FieldName(5), this.GetLevel2FieldValue(5));
                Xml.WriteElement(body, this.GetLevel1FieldName(6), this.GetLevel2FieldValue(6));
                Xml.WriteElement(body, this.GetLevel1FieldName(0), this.GetLevel2FieldValue(0));
                Xml.WriteElement(body, this.GetLevel1FieldName(1), this.GetLevel2FieldValue(1));
                // Specify items
                i = 0;
                for (; (i < level2Data.GetSpecialFieldCount()); i++) {
                    Xml.WriteElement(body, level2Data.GetSpecialFieldName(i), level2Data.GetSpecialFieldValue(i));
                }
                body.Append("</LEVEL2>");
            }
            
            // Optional LEVEL Three data
            if ((this.GetLength(this.GetOrderNumber()) > 0)) {
                this.lineItems.Load(this.GetOrderNumber());
                body.Append("<LEVEL3>");
                items = new StringList();
                values = new StringList();
                products = new TextBuilder();
                i = 0;
                for (; (i < this.lineItems.GetCount()); i++) {
                    products.Append("<LEVEL3PRODUCT>");
                    Xml.WriteElement(products, this.GetLevel3FieldName(1), this.GetLevel3FieldValue(i, 1));
                    Xml.WriteElement(products, this.GetLevel3FieldName(7), this.GetLevel3FieldValue(i, 7));
                    Xml.WriteElement(products, this.GetLevel3FieldName(8), this.GetLevel3FieldValue(i, 8));
                    Xml.WriteElement(products, this.GetLevel3FieldName(6), this.GetLevel3FieldValue(i, 6));
                    Xml.WriteElement(products, this.GetLevel3FieldName(2), this.GetLevel3FieldValue(i, 2));
                    Xml.WriteElement(products, this.GetLevel3FieldName(9), this.GetLevel3FieldValue(i, 9));
                    Xml.WriteElement(products, this.GetLevel3FieldName(0), this.GetLevel3FieldValue(i, 0));
                    Xml.WriteElement(products, this.GetLevel3FieldName(11), this.GetLevel3FieldValue(i, 11));
                    Xml.WriteElement(products, this.GetLevel3FieldName(12), this.GetLevel3FieldValue(i, 12));
                    Xml.WriteElement(products, this.GetLevel3FieldName(13), this.GetLevel3FieldValue(i, 13));
                    Xml.WriteElement(products, this.GetLevel3FieldName(4), this.GetLevel3FieldValue(i, 4));
                    Xml.WriteElement(products, this.GetLevel3FieldName(5), this.GetLevel3FieldValue(i, 5));
                    // The lists are cleared before each GetExtraFields call, so only that item's
                    // extra fields are written.
                    items.Clear();
                    values.Clear();
                    this.lineItems.GetExtraFields(i, items, values);
                    i1 = 0;
                    for (; (i1 < items.Count()); i1++) {
                        Xml.WriteElement(products, items.Get(i1), values.Get(i1));
                    }
                    products.Append("</LEVEL3PRODUCT>");
                }
                Xml.WriteElement(body, "LEVEL3PRODUCTS", products.GetText());
                Xml.WriteElement(body, this.GetLevel1FieldName(3), this.GetLevel2FieldValue(3));
                Xml.WriteElement(body, this.GetLevel1FieldName(4), this.GetLevel2FieldValue(4));
                items.Clear();
                values.Clear();
                // Index -1 fetches the order-level extra fields, which are written after the line
                // items and the two order totals.
                this.lineItems.GetExtraFields(-1, items, values);
                i1 = 0;
                for (; (i1 < items.Count()); i1++) {
                    Xml.WriteElement(body, items.Get(i1), values.Get(i1));
                }
                body.Append("</LEVEL3>");
            }
            body.Append("<MERCHANT_KEY>\n");
            Xml.WriteElement(body, "GROUPID", "0");
            Xml.WriteElement(body, this.GetFieldName(1), this.GetFieldValue(1));
            Xml.WriteElement(body, this.GetFieldName(0), this.GetFieldValue(0));
            body.Append("</MERCHANT_KEY>\n");
            Xml.WriteElement(body, "METHOD", "CC");
            source = new TextBuilder();
            Xml.WriteElement(source, this.GetFieldName(47), this.GetFieldValue(47));
            Xml.WriteElement(source, this.GetFieldName(45), this.GetFieldValue(45));
            Xml.WriteElement(body, "MPI", source.GetText());
            Xml.WriteElement(body, this.GetFieldName(38), this.GetFieldValue(38), true);
            Xml.WriteElement(body, "OVERRIDE_FROM", "0");
            Xml.WriteElement(body, this.GetFieldName(42), this.GetFieldValue(42));
            Xml.WriteElement(body, "RETAIL_LANENUM", "0");
            Xml.WriteElement(body, this.GetFieldName(44), this.GetFieldValue(44));
            Xml.WriteElement(body, "TOTAL_INSTALLMENTCOUNT", "0");
            Xml.WriteElement(body, "TRANSACTION_SERVICE", "0");
            body.Append("</TRANSACTION>");
            
            // Setup request for transport
            this.SetContentType("text/xml");
            this.SetPostData(body.ToBytes());
            
            // Execute
            try {
                this.ExecuteAndRecord();
                this.SendSlashedValue(response.GetBillingCountry());
                
            }
            catch (GatewayException ) {
                // On failure the reply is parsed as HTML. When /HTML/BODY/P exists, its text
                // becomes the message and the state is forced to "3".
                httpUrl = new GatewayResponse2(null, new object());
                httpUrl.SetHtmlMode(true);
                httpUrl.Parse(response.GetBillingCountry());
                if ((httpUrl.HasPath("/HTML/BODY/P") == true)) {
                    httpUrl.SelectPath("/HTML/BODY/P");
                    response.SetShippingAddress(httpUrl.GetText());
                    response.SetBillingState("3");
                }
            }
            // The state text is mapped as follows: "1" gives Approved and clears the message, "2"
            // gives Declined, and "3" gives the error text. Any other value leaves ShippingZip
            // unchanged.
            if ((response.BillingState.EqualsText("1") == true)) {
                response.SetShippingZip("Approved");
                response.SetShippingAddress("");
            }
            else {
                if ((response.BillingState.EqualsText("2") == true)) {
                    response.SetShippingZip("Declined");
                }
                else {
                    if ((response.BillingState.EqualsText("3") == true)) {
                        response.SetShippingZip("Error / Invalid Data");
                    }
                }
            }
            return retVal;
        }
        
        protected internal int BuildStripeRequest() {
            // Builds form fields and a resource path on the base URL. Sale and AuthOnly create a
            // charge, and Capture captures an existing charge by the ID in field 42. Every other
            // type, Void included, creates a refund. The API key is set as the authorization
            // value, errors from execution are swallowed, and the reply body is always parsed as
            // JSON, so error details still reach the response.
            int retVal = 0;
            TextBuilder HttpURL;
            TextBuilder tempData;
            int i;
            TextBuilder cardName;
            HttpURL = new TextBuilder();
            tempData = new TextBuilder();
            HttpURL.SetText(base.GetUrl());
            // A slash is added only when missing, so both a base ending in "/" and one without it
            // give one separator.
            if ((HttpURL.EndsWith("/") == false)) {
                HttpURL.Append("/");
            }
            // Field 36 is sent for every transaction type.
            AddRequestField(this.GetFieldName(36), this.GetFieldValue(36));
            if (((this.GetTransactionType() == TransactionAuthOnly) 
                        || (this.GetTransactionType() == TransactionSale))) {
                HttpURL.Append("charges");
                AddRequestField(this.GetFieldName(37), this.GetFieldValue(37));
                AddRequestField(this.GetFieldName(39), this.GetFieldValue(39));
                if ((this.GetLength(this.GetFieldValue(22)) > 0)) {
                    AddRequestField(this.GetFieldName(22), this.GetFieldValue(22));
                }
                if ((this.GetLength(this.GetApplicationFee()) > 0)) {
                    AddRequestField("application_fee", this.GetApplicationFee());
                }
                // Sale and AuthOnly differ only in the capture flag: "false" authorises and "true"
                // captures at once.
                if ((this.GetTransactionType() == TransactionAuthOnly)) {
                    AddRequestField("capture", "false");
                }
                else {
                    AddRequestField("capture", "true");
                }
                // When either destination value is set, the account is sent even if empty. The
                // amount falls back to GetAmount() when no destination amount is given.
                if (((this.GetLength(this.GetDestinationAccount()) > 0) 
                            || (this.GetLength(this.GetDestinationAmount()) > 0))) {
                    AddRequestField("destination[account]", this.GetDestinationAccount());
                    if ((this.GetLength(this.GetDestinationAmount()) > 0)) {
                        AddRequestField("destination[amount]", this.GetDestinationAmount());
                    }
                    else {
                        AddRequestField("destination[amount]", this.GetAmount());
                    }
                }
                if ((this.GetLength(this.GetTransferGroup()) > 0)) {
                    AddRequestField("transfer_group", this.GetTransferGroup());
                }
                if ((this.GetLength(this.GetOnBehalfOf()) > 0)) {
                    AddRequestField("on_behalf_of", this.GetOnBehalfOf());
                }
                // Each special field is sent as metadata[name]. For example, a special field "ref"
                // with value "7" becomes metadata[ref]=7.
                if ((this.SpecialFields.Count() > 0)) {
                    tempData.Clear();
                    i = 0;
                    for (; (i < this.SpecialFields.Count()); i++) {
                        tempData.Append("metadata[");
                        tempData.Append(this.GetSpecialFieldName(i));
                        tempData.Append("]");
                        AddRequestField(tempData.GetText(), this.GetSpecialFieldValue(i));
                        tempData.Clear();
                    }
                }
                if ((this.IsExtendedAddressEmpty() == false)) {
                    cardName = new TextBuilder();
                    // The shipping name is first + " " + last, and only when either part is set.
                    // First "X" with an empty last name gives "X ", and both empty gives "".
                    if (((this.GetLength(this.GetFieldValue(25)) > 0) 
                                || (this.GetLength(this.GetFieldValue(26)) > 0))) {
                        cardName.Append(this.GetFieldValue(25));
                        cardName.Append(" ");
                        cardName.Append(this.GetFieldValue(26));
                    }
                    AddRequestField("shipping[address[line1]]", this.GetFieldValue(27));
                    AddRequestField("shipping[address[line2]]", this.GetFieldValue(28));
                    AddRequestField("shipping[address[city]]", this.GetFieldValue(29));
                    AddRequestField("shipping[address[state]]", this.GetFieldValue(30));
                    AddRequestField("shipping[address[postal_code]]", this.GetFieldValue(31));
                    AddRequestField("shipping[address[country]]", this.GetFieldValue(32));
                    AddRequestField("shipping[name]", cardName.GetText());
                    AddRequestField("shipping[phone]", this.GetFieldValue(34));
                    AddRequestField("shipping[carrier]", this.GetShippingCarrier());
                    AddRequestField("shipping[tracking_number]", this.GetTrackingNumber());
                }
                if ((this.GetLength(this.GetFieldValue(13)) > 0)) {
                    AddRequestField(this.GetFieldName(13), this.GetFieldValue(13));
                }
                // The card is sent inline as source[...] fields with source[object] set to "card".
                // They are added even when empty.
                AddRequestField("source[exp_month]", this.GetFieldValue(2));
                AddRequestField("source[exp_year]", this.GetFieldValue(3));
                AddRequestField("source[number]", this.GetFieldValue(4));
                AddRequestField("source[object]", "card");
                AddRequestField("source[cvc]", this.GetFieldValue(5));
                AddRequestField("source[name]", this.GetFieldValue(7));
                AddRequestField("source[address_line1]", this.GetFieldValue(16));
                AddRequestField("source[address_line2]", this.GetFieldValue(17));
                AddRequestField("source[address_city]", this.GetFieldValue(18));
                AddRequestField("source[address_state]", this.GetFieldValue(19));
                AddRequestField("source[address_zip]", this.GetFieldValue(20));
                AddRequestField("source[address_country]", this.GetFieldValue(21));
                if ((this.GetLength(this.GetStatementDescriptor()) > 0)) {
                    AddRequestField("statement_descriptor", this.GetStatementDescriptor());
                }
            }
            else {
                if ((this.GetTransactionType() == TransactionCapture)) {
                    HttpURL.Append("charges/");
                    HttpURL.Append(this.GetFieldValue(42));
                    HttpURL.Append("/capture");
                    if ((this.GetLength(this.GetApplicationFee()) > 0)) {
                        AddRequestField("application_fee", this.GetApplicationFee());
                    }
                    if ((this.GetLength(this.GetFieldValue(22)) > 0)) {
                        AddRequestField(this.GetFieldName(22), this.GetFieldValue(22));
                    }
                    if ((this.GetLength(this.GetStatementDescriptor()) > 0)) {
                        AddRequestField("statement_descriptor", this.GetStatementDescriptor());
                    }
                }
                else {
                    // This branch handles every type other than Sale, AuthOnly and Capture, and
                    // refunds the charge whose ID is in field 42.
                    HttpURL.Append("refunds");
                    AddRequestField(this.GetFieldName(42), this.GetFieldValue(42));
                    if ((this.GetLength(this.GetRefundReason()) > 0)) {
                        AddRequestField("reason", this.GetRefundReason());
                    }
                    if ((this.GetLength(this.GetRefundApplicationFee()) > 0)) {
                        AddRequestField("refund_application_fee", this.GetRefundApplicationFee());
                    }
                    if ((this.GetLength(this.GetReverseTransfer()) > 0)) {
                        AddRequestField("reverse_transfer", this.GetReverseTransfer());
                    }
                    if ((this.SpecialFields.Count() > 0)) {
                        tempData.Clear();
                        i = 0;
                        for (; (i < this.SpecialFields.Count()); i++) {
                            tempData.Append("metadata[");
                            tempData.Append(this.GetSpecialFieldName(i));
                            tempData.Append("]");
                            AddRequestField(tempData.GetText(), this.GetSpecialFieldValue(i));
                            tempData.Clear();
                        }
                    }
                }
            }
            this.SetAuthorization(this.GetApiKey());
            this.SetUrl(HttpURL.GetText());
            // An error status from the server is swallowed, so that the JSON error body is still
            // parsed below.
            try {
                this.ExecuteConditional();
                
            }
            catch (GatewayException ) {
            }
            SendJsonValue(response.GetBillingCountry());
            // When an error object is present, its type and message are copied into the response.
            // A failed lookup of either value is ignored.
            if ((this.JsonResponse.HasPath("/json/error") == true)) {
                try {
                    response.SetShippingName(this.GetJsonValue("/json/error/type"));
                    response.SetShippingAddress(this.GetJsonValue("/json/error/message"));
                }
                catch (System.Exception ) {
                }
            }
            return retVal;
        }
        
        protected internal int BuildCreditCardAsmxRequest() {
            // Clears the data that Refund and Void must not send, copies the fields, and adds the
            // card number, expiry and track data from the card reader. It also sends a tax
            // indicator and posts to creditcard.asmx/ followed by the Active name for the
            // transaction type. The reply is read as XML into the IndexSegment slots, and the
            // approval status is then applied.
            int retVal = 0;
            TextBuilder strURL;
            int lpos;
            // Refund resets the whole session, while Void blanks only the address, name and zip
            // fields. Both clear the card and the customer ID before CopyFieldsToRequest runs.
            if ((this.GetTransactionType() == TransactionRefund)) {
                this.cardReader.ClearCard();
                this.session.Reset();
                this.SetCustomerIdValue("");
            }
            else {
                if ((this.GetTransactionType() == TransactionVoid)) {
                    this.cardReader.ClearCard();
                    this.session.SetAddress("");
                    this.session.SetFirstName("");
                    this.session.SetLastName("");
                    this.session.SetFullName("");
                    this.session.SetZip("");
                    this.SetCustomerIdValue("");
                }
            }
            this.CopyFieldsToRequest(true);
            // For a swiped card the track data is parsed first, so that GetNumber and
            // GetExpiration return values from the track.
            if ((this.cardReader.IsKeyed() == false)) {
                this.cardReader.ParseTrackData();
            }
            this.AddRequestField("CardNumber", this.cardReader.GetNumber());
            this.AddRequestField("Expiration", this.cardReader.GetExpiration());
            this.AddRequestField("TrackData", this.cardReader.GetTrackData());
            this.CopyLevel2Fields(true);
            // The tax indicator is sent only when level-2 XML exists. TaxExempt 1 sends "2" and 2
            // sends "1"; any other value sends nothing.
            if ((this.GetLength(this.FlushAll()) > 0)) {
                if ((this.level2Data.GetTaxExempt() == 1)) {
                    this.AddRequestField("TaxIndicator", "2");
                }
                else {
                    if ((this.level2Data.GetTaxExempt() == 2)) {
                        this.AddRequestField("TaxIndicator", "1");
                    }
                }
            }
            strURL = new TextBuilder();
            strURL.SetText(base.GetUrl());
            strURL.Trim();
            // Any existing "creditcard.asmx" and the text after it are cut off, so a base like
            // ".../svc/creditcard.asmx/Old" becomes ".../svc/" before "creditcard.asmx/" and the
            // operation name are appended.
            lpos = strURL.Find("creditcard.asmx");
            if ((lpos != -1)) {
                strURL.Slice(0, lpos);
            }
            if ((strURL.EndsWith("/") == false)) {
                strURL.Append("/");
            }
            strURL.Append("creditcard.asmx/");
            strURL.Append(this.Active.Get(this.GetTransactionType()));
            this.SetUrl(strURL.GetText());
            this.ExecuteConditional();
            this.ParseXmlFields(this.IndexSegment, response.GetBillingCountry(), "/[1]/");
            this.ApplyApprovalStatus();
            return retVal;
        }
        #endregion
    }
}
