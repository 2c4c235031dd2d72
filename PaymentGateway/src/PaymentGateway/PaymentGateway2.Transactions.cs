/*
 * Runs payment transactions against a chosen gateway and formats the data going into and coming
 * out of each request. The public entry points each pass a numeric transaction type to
 * SetTransactionType, store any extra values, then call ProcessTransaction. ProcessTransaction
 * checks that a gateway number is set and that the amount is well formed, resets the response
 * record and several shared stores, then dispatches on L() to one per-gateway builder. It restores
 * the saved D() and M() values whether the builder returns or throws. Builders pull request values
 * from GetFieldValue and the level-2 and level-3 getters, whose slot names come from
 * HeaderSegment, BodySegment and Pending. Results are written through SetResponseValue into
 * response, which BuildXmlRequest2 later turns into an XML summary.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace PaymentGateway {
    internal partial class PaymentGateway2 : BufferSet {
        // Member Variables
        private bool AllowRetry;
        /// <summary>
        /// When L() is 104 and this is true, ValidateAmountFormat skips every check, including the
        /// transaction type check.
        /// </summary>
        private bool UseLegacyMode;
        private int GiftCardTransactionType;
        /// <summary>
        /// Used only when L() is 6: when false, ValidateTransactionType accepts any type index;
        /// when true, ValidateAmountFormat drops its decimal point requirement.
        /// </summary>
        private bool isForcedSale;
        /// <summary>
        /// When true, ValidateTransactionType accepts an index outside the Active range, though the
        /// "NULL" entry test still runs.
        /// </summary>
        private bool allowAnyType;
        private bool isEnabled;
        private int lineItemIndex;

        //Member Classes for storing data
        protected internal CardInfo cardReader;
        /// <summary>
        /// Customer record behind fields 7 and 13–24; GetFieldValue creates it on first use, and
        /// BuildLevel3Capture resets it for types 3 and 5.
        /// </summary>
        private CustomerAggregate session;
        /// <summary>
        /// Line item record behind fields 25–34; GetFieldValue creates it on first use when it is
        /// null.
        /// </summary>
        private LineItem transactionState;
        /// <summary>
        /// Result slots filled by SetResponseValue and read by GetResponseValue, the Send helpers
        /// and BuildXmlRequest2; ProcessTransaction calls Reset on it before each builder runs.
        /// </summary>
        private AddressDetails response;

        /// <summary>
        /// Its text is returned as request field 41 by GetFieldValue.
        /// </summary>
        private TextBuilder requestBuilder;
        private TextBuilder fieldNames;

        /// <summary>
        /// When non-empty, this text is handed to lineItems.hc by the sale and level-3 builders,
        /// which then send the per-item fields.
        /// </summary>
        private TextBuilder lineItemData;
        /// <summary>
        /// Checked by ValidateAmountFormat for a "." according to the Idle.P(0) setting; an empty
        /// value skips that check.
        /// </summary>
        private TextBuilder amount;
        /// <summary>
        /// Loaded from FlushAll() by CopyLevel2Fields, then read field by field through
        /// GetLevel2FieldValue.
        /// </summary>
        private Level2Data level2Data;
        /// <summary>
        /// Holds the parsed line items; GetLevel3FieldValue reads column k of item j from it.
        /// </summary>
        private EventSink lineItems;

        private TextBuilder scratchBuffer;
        private TextBuilder headerBuffer;

        private TextBuilder customerPhone;
        private TextBuilder encodedPayload;
        private TextBuilder captureMethod;
        private TextBuilder clientVersion;
        private TextBuilder cavvResult;
        private TextBuilder poNumberBuffer;
        private TextBuilder encodedValue;
        private TextBuilder headerBuffer2;

        protected internal TextBuilder DebitCardData;
        /// <summary>
        /// Output buffer of BuildXmlRequest2, which refills it on each call and returns its text.
        /// </summary>
        internal TextBuilder diagnostics;

        /// <summary>
        /// Creates awq on the first call and clears it on later calls, so Evaluate(awo) always
        /// starts from an empty list.
        /// </summary>
        public int ProcessWithReset() {
            if (awq == null) awq = new DirEntryList();
            else awq.Clear();
            return Evaluate(awo);
        }
        /// <summary>
        /// Passes type code 1 and processes at once; like the other entry points it returns 0
        /// whenever it completes, and failures leave as exceptions from ProcessTransaction.
        /// </summary>
        public int Refund() {
            int k = 0;
            SetTransactionType(1);
            ProcessTransaction();
            return k;
        }
        /// <summary>
        /// Same flow as Refund with type code 7 and no extra values.
        /// </summary>
        public int Capture() {
            int k = 0;
            SetTransactionType(7);
            ProcessTransaction();
            return k;
        }
        /// <summary>
        /// Type code 2; primaryValue goes to P and secondaryValue to n before processing.
        /// ProcessTransaction calls P("") when it finishes, so the primary value lasts for this one
        /// transaction only.
        /// </summary>
        public int AuthorizeOnly(string primaryValue, string secondaryValue) {
            int k = 0;
            SetTransactionType(2);
            P(primaryValue);
            n(secondaryValue);
            ProcessTransaction();
            return k;
        }

        /// <summary>
        /// Same flow as Refund with type code 4.
        /// </summary>
        public int VoidTransaction() {
            int k = 0;
            SetTransactionType(4);
            ProcessTransaction();
            return k;
        }
        /// <summary>
        /// Rejects an authCode for which B returns 0 with error 593 before the type is changed. The
        /// code goes to O, and ProcessTransaction calls O("") afterwards when ay() returns 6.
        /// </summary>
        public int ForceCapture(string authCode) {
            int k = 0;
            if (((TextHelper)this).B(authCode) == 0) throw new GatewayException(593, "Force transactions require an AuthCode.");
            SetTransactionType(6);
            O(authCode);
            ProcessTransaction();
            return k;
        }
        /// <summary>
        /// Same flow as AuthorizeOnly with type code 3; P is called with "" again when processing
        /// ends.
        /// </summary>
        public int PriorAuthCapture(string primaryValue, string secondaryValue) {
            int k = 0;
            SetTransactionType(3);
            P(primaryValue);
            n(secondaryValue);
            ProcessTransaction();
            return k;
        }
        /// <summary>
        /// Same flow as Refund with type code 0.
        /// </summary>
        public int Sale() {
            int k = 0;
            SetTransactionType(0);
            ProcessTransaction();
            return k;
        }
        /// <summary>
        /// Type code 5, with only primaryValue stored through P before processing.
        /// </summary>
        public int Credit(string primaryValue) {
            int k = 0;
            SetTransactionType(5);
            P(primaryValue);
            ProcessTransaction();
            return k;
        }
        /// <summary>
        /// Builds an XML summary of the last transaction. The street and zip match results come
        /// from the text held in response slot 5 (GetBillingCity), not from a separate field.
        /// buildResult feeds AVSStreet and avs feeds AVSZip.
        /// </summary>
        public string BuildXmlRequest2() {
            TextBuilder buildResult = new TextBuilder();
            TextBuilder avs = new TextBuilder();
            TextBuilder tempXML = new TextBuilder();

            tempXML.H(response.GetBillingCity());
            // For gateway 43 the value must be four characters long (r() == 4). Character 1
            // decides the zip result and character 2 the street result: '0' or '1' gives
            // NotAvailable, '2' or '8' gives Pass, and anything else keeps Fail. For example
            // "x28y" gives Pass for both. A value of any other length leaves both results empty.
            if (((BufferBase)this).L() == 43) {
                if (tempXML.r() == 4) {
                    avs.H("Fail");
                    buildResult.H("Fail");
                    if (tempXML.PA(1) == '0' || tempXML.PA(1) == '1') avs.H("NotAvailable");
                    if (tempXML.PA(1) == '2' || tempXML.PA(1) == '8') avs.H("Pass");
                    if (tempXML.PA(2) == '0' || tempXML.PA(2) == '1') buildResult.H("NotAvailable");
                    if (tempXML.PA(2) == '2' || tempXML.PA(2) == '8') buildResult.H("Pass");
                }
            } else {
                // For every other gateway only the first character counts. 'A' gives street Pass
                // and zip Fail; 'W' gives the reverse; 'X' and 'Z' give Pass for both; 'E', 'P',
                // 'R', 'S' and 'U' give NotAvailable for both; 'N' and any unlisted character give
                // Fail for both.
                switch (tempXML.PA(0)) {
                    case 'A':
                        buildResult.H("Pass"); avs.H("Fail");
                        break;
                    case 'E':
                        buildResult.H("NotAvailable"); avs.H("NotAvailable");
                        break;
                    case 'N':
                        buildResult.H("Fail"); avs.H("Fail");
                        break;
                    case 'P':
                        buildResult.H("NotAvailable"); avs.H("NotAvailable");
                        break;
                    case 'R':
                        buildResult.H("NotAvailable"); avs.H("NotAvailable");
                        break;
                    case 'S':
                        buildResult.H("NotAvailable"); avs.H("NotAvailable");
                        break;
                    case 'U':
                        buildResult.H("NotAvailable"); avs.H("NotAvailable");
                        break;
                    case 'W':
                        buildResult.H("Fail"); avs.H("Pass");
                        break;
                    case 'X':
                        buildResult.H("Pass"); avs.H("Pass");
                        break;
                    case 'Z':
                        buildResult.H("Pass"); avs.H("Pass");
                        break;
                    default:
                        buildResult.H("Fail"); avs.H("Fail");
                        break;
                }
            }

            diagnostics.j();
            diagnostics.P("<CreditCardTxnInfo><CreditCardTxnInputInfo>");
            base.d.y(diagnostics, "CreditCardNumber", ((CardData)cardReader).w(), true);
            base.d.y(diagnostics, "ExpirationMonth", this.GetFieldValue(2), true);
            tempXML.j();
            // The year is written with a "20" prefix, so a field 3 value of "27" becomes "2027";
            // when field 3 is empty (no year or no card) the element holds just "20".
            tempXML.H("20"); tempXML.P(this.GetFieldValue(3));
            base.d.y(diagnostics, "ExpirationYear", tempXML.G(), true);
            base.d.y(diagnostics, "NameOnCard", this.GetFieldValue(7), true);
            base.d.y(diagnostics, "CreditCardAddress", session.GetAddress(), true);
            base.d.y(diagnostics, "CreditCardPostalCode", session.GetZip(), true);
            base.d.y(diagnostics, "CommercialCardCode", "", true);
            diagnostics.P("</CreditCardTxnInputInfo><CreditCardTxnResultInfo>");
            // Response slots map to the XML names by index: slot 0 becomes ResultCode, slot 1
            // ResultMessage, slot 3 CreditCardTransId and slot 2 AuthorizationCode.
            base.d.y(diagnostics, "ResultCode", response.GetBillingState(), true);
            base.d.y(diagnostics, "ResultMessage", response.GetShippingZip(), true);
            base.d.y(diagnostics, "CreditCardTransId", response.GetShippingCountry(), true);
            base.d.y(diagnostics, "MerchantAccountNumber", j(), true);
            base.d.y(diagnostics, "AuthorizationCode", response.GetBillingName(), true);
            base.d.y(diagnostics, "AVSStreet", buildResult.G(), true);
            base.d.y(diagnostics, "AVSZip", avs.G(), true);
            base.d.y(diagnostics, "ReconBatchId", "", true);
            base.d.y(diagnostics, "PaymentGroupingCode", "", true);
            // The flag is set by ApplyApprovalStatus after the reply is parsed; a response that
            // was reset and never parsed reports "Unknown".
            base.d.y(diagnostics, "PaymentStatus", (response.GetIsEnabled() ? "Completed" : "Unknown"), true);
            base.d.y(diagnostics, "TxnAuthorizationTime", "", true);
            base.d.y(diagnostics, "TxnAuthorizationStamp", "", true);
            diagnostics.P("</CreditCardTxnResultInfo></CreditCardTxnInfo>");

            return diagnostics.G();
        }

        /// <summary>
        /// Throws 593 unless the type index is inside the Active list, or L() is 6 without a forced
        /// sale, or allowAnyType is set. Example: with three Active entries, index 3 throws unless
        /// one of the last two conditions holds.
        /// </summary>
        protected internal void ValidateTransactionType(int i) {
            TextBuilder NotSupportedError = new TextBuilder();
            NotSupportedError.H("Invalid transaction type for this gateway.");

            if (!(((i >= 0) && (i < base.Active.P())) || ((((BufferBase)this).L() == 6 && isForcedSale == false) || allowAnyType == true)))
                throw new GatewayException(593, NotSupportedError.G());
            // Even an index that passes the first test is rejected when its Active entry compared
            // with "NULL" through H gives 0.
            if (H(base.Active.P(i), "NULL") == 0)
                throw new GatewayException(593, NotSupportedError.G());
        }
        /// <summary>
        /// Maps 1–12 to English month names; 0 and every other value give an empty string rather
        /// than an error.
        /// </summary>
        private string GetMonthName(int month) {
            switch (month) {
                case 0:
                    return "";
                case 1:
                    return "January";
                case 2:
                    return "February";
                case 3:
                    return "March";
                case 4:
                    return "April";
                case 5:
                    return "May";
                case 6:
                    return "June";
                case 7:
                    return "July";
                case 8:
                    return "August";
                case 9:
                    return "September";
                case 10:
                    return "October";
                case 11:
                    return "November";
                case 12:
                    return "December";
                default:
                    return "";
            }
        }
        /// <summary>
        /// Accepts only the exact strings tested through H, "True" and "False", and converts them
        /// through the gateway's mask; any other input throws 508.
        /// </summary>
        private string ParseBooleanValue(string b) {
            if (H(b, "True") == 0)
                return FormatLevel2Boolean(true);
            else if (H(b, "False") == 0)
                return FormatLevel2Boolean(false);
            else {
                throw new GatewayException(508, "Invalid True/False value specified.");
            }
        }

        /// <summary>
        /// The mask comes from Idle.P(2) and falls back to "True/False" when that entry is "NULL".
        /// True keeps the text before the first slash and false the text after it, so a mask of
        /// "Y/N" yields "Y" or "N". A mask without a slash throws 508 for both values.
        /// </summary>
        private string FormatLevel2Boolean(bool boolMask) {
            TextBuilder TaxRates;
            int foundSlash;

            // Get mask from the settings. If it's not set, use the default True/False value.
            if (H(base.Idle.P(2), "NULL") == 0) {
                TaxRates = new TextBuilder();
                TaxRates.H("True/False");
            } else {
                TaxRates = new TextBuilder();
                TaxRates.H(base.Idle.P(2));
            }

            // Get the substring values
            foundSlash = TaxRates.l("/");
            if (foundSlash < 0) {
                throw new GatewayException(508, "Invalid True/False values specified for Level2 data.");
            }

            // Parse out the correct string to return.
            if (boolMask == true) {
                TaxRates.T(0, foundSlash);
            } else {
                TaxRates.v(foundSlash + 1);
            }

            return TaxRates.G();
        }

        /// <summary>
        /// Formats the month (j == 2) or year (j == 3) of the expiration date using the pattern in
        /// Idle.P(3). A run of M characters writes the month, and a run of Y characters writes the
        /// year. Any other pattern character is copied through as it is.
        /// </summary>
        private string FormatExpirationDate(int j) {
            TextBuilder fmt, val;
            int i;

            if ((j != 2) && (j != 3)) {
                throw new GatewayException(508, "Invalid FieldID specified for formatting the Expiration Date.");
            }

            fmt = new TextBuilder();
            val = new TextBuilder();
            // The e() call on the pattern runs before any M or Y test, so the tests see the
            // pattern in the form e() leaves it.
            val.H(base.Idle.P(3));
            val.e();

            // For the month, a pattern that contains an M yields only the month value, because val
            // is cleared and the loop below has nothing left to read.
            if ((j == 2) && (val.l("M") >= 0)) {
                fmt.H(this.GetFieldValue(2));
                val.j();
            } else if ((j == 3) && (val.l("M") >= 0)) {
                // For the year, PH(1) runs until O('M') stops finding an M, so no month run
                // remains for the loop below to act on.
                for (; val.O('M') >= 0; ) {
                    val.PH(1);
                }
            }

            // Loop through characters looking for format chars
            for (i = 0; i < val.r(); i++) {
                // An M must be followed by a second M when formatting the month, or 508 is thrown.
                // A third M switches to the month name from GetMonthName, so "07" becomes "July";
                // otherwise the numeric month from field 2 is written.
                if (val.PA(i) == 'M') {
                    i++;

                    if ((val.PA(i) != 'M') && (j == 2)) {
                        throw new GatewayException(508, "Invalid Expiration Date Format specified.");
                    }

                    if (val.PA(i + 1) == 'M') fmt.P(this.GetMonthName(((TextHelper)this).M(this.GetFieldValue(2)))); else fmt.P(this.GetFieldValue(2));
                    // When HeaderSegment entry 3 is not "NULL", setting i to the length ends the
                    // loop right after the month is written.
                    if (H(base.HeaderSegment.P(3), "NULL") != 0) i = val.r(); // End loop
                } else if (val.PA(i) == 'Y') {
                    // Y must come in pairs. "YYYY" is checked as two pairs and writes "20" before
                    // the year, so a field 3 value of "27" gives "2027". "YY" writes the year as
                    // stored.
                    i++;

                    if (val.PA(i) != 'Y') {
                        throw new GatewayException(508, "Invalid Expiration Date Format specified.");
                    }

                    if (i + 1 < val.r()) {
                        if (val.PA(i + 1) == 'Y') {
                            i += 2;

                            if ((i > val.r()) || (val.PA(i) != 'Y')) {
                                throw new GatewayException(508, "Invalid Expiration Date Format specified.");
                            }

                            fmt.P("20");

                            // With a four-digit pattern and no year value the whole result is "",
                            // so CopyFieldsToRequest does not send a lone "20" unless bCalculated
                            // is set.
                            if (((TextHelper)this).B(this.GetFieldValue(3)) == 0) return "";
                        }
                    }

                    fmt.P(this.GetFieldValue(3));
                } else {
                    fmt.m(val.PA(i));
                }
            }

            return fmt.G();
        }
        /// <summary>
        /// HeaderSegment is indexed in step with GetFieldValue, so name i and value i describe the
        /// same request field.
        /// </summary>
        protected internal string GetFieldName(int i) {
            return base.HeaderSegment.P(i);
        }
        /// <summary>
        /// Returns the value of request field k, for k from 0 to 47, from the card, customer, item,
        /// response and setting data. The card, customer and item records are created empty here if
        /// they are still null. Composed values are built in the shared awy buffer, which is reset
        /// at the start of each call.
        /// </summary>
        protected internal string GetFieldValue(int k)
        {
            awy.j();

            if (cardReader == null) cardReader = new CardInfo("", -1, -1);
            if (session == null) session = new CustomerAggregate();
            if (transactionState == null) transactionState = new LineItem();
            switch (k) {
                case 0:
                    return j();
                case 1:
                    return base.u();
                case 2:
                    // Month and year are zero-padded to two digits, so 7 becomes "07" and 12 stays
                    // "12". They are empty when the stored number is -1 (the placeholder card is
                    // built with -1) or when y() is false.
                    if ((cardReader.O() != -1) && (((CardData)cardReader).y())) {
                        awy.j();
                        if (cardReader.O() < 10) awy.H("0");
                        awy.e(cardReader.O());
                        return awy.G();
                    } else {
                        return "";
                    }
                case 3:
                    if ((cardReader.B() != -1) && (((CardData)cardReader).y())) {
                        awy.j();
                        if (cardReader.B() < 10) awy.H("0");
                        awy.e(cardReader.B());
                        return awy.G();
                    } else {
                        return "";
                    }
                case 4:
                    if (((CardData)cardReader).y()) {
                        return ((CardData)cardReader).w();
                    } else {
                        return "";
                    }
                case 5:
                    if (((CardData)cardReader).y()) {
                        return cardReader.H();
                    } else {
                        return "";
                    }
                case 6:
                    // The value comes from the Retry list at the position given by cardReader.c().
                    // It is empty when that list has no entries, when the slot name is "NULL", or
                    // when y() is false.
                    if (base.Retry.P() == 0) return "";
                    if (H(base.HeaderSegment.P(k), "NULL") == 0) return "";
                    if (((CardData)cardReader).y()) {
                        return base.Retry.P(cardReader.c());
                    } else {
                        return "";
                    }
                case 7:
                    // When no full name is stored, the name is built from first and last name,
                    // with a space only when both are present: "Ann" and "Lee" give "Ann Lee", and
                    // a missing first name gives "Lee". The result is saved back with SetFullName.
                    if (((TextHelper)this).B(session.GetFullName()) == 0) {
                        awy.H(session.GetFirstName());
                        if (awy.r() > 0 && ((TextHelper)this).B(session.GetLastName()) > 0) awy.P(" ");
                        awy.P(session.GetLastName());
                        session.SetFullName(awy.G());
                    }
                    return session.GetFullName();
                case 8:
                    if (H(base.HeaderSegment.P(8), "NULL") == 0) return "";
                    // A cardReader.q() value from 1 to 10 picks the Committed entry directly;
                    // other values use the position returned by base.d.O(cardReader) and give ""
                    // when that is past the end of the list.
                    if ((cardReader.q() > 0) && (cardReader.q() < 11)) {
                        return base.Committed.P(cardReader.q());
                    } else {
                        int loc = base.d.O(cardReader);
                        if (loc >= base.Committed.P()) return "";
                        else {
                            // A "NULL" entry is an error only when ay() is 0, 1 or 4, where it
                            // throws 511; for the other types it just gives an empty value.
                            if ((H(base.Committed.P(loc), "NULL") == 0) && ((ay() == 0) || (ay() == 1) || (ay() == 4))) {
                                throw new GatewayException(511, "Invalid credit card type for this Gateway. Please see help file.");
                            }
                            if (H(base.Committed.P(loc), "NULL") == 0) return "";
                            return base.Committed.P(loc);
                        }
                    }
                case 9:
                    if (cardReader.T()) return cardReader.u(); else return "";
                case 10:
                    if (cardReader.e()) return cardReader.u(); else return "";
                case 11:
                    return GL();
                case 12:
                    return this.Gr();
                case 13:
                    return session.GetId();
                case 14:
                    // When the gateway has no last name slot (HeaderSegment 15 is "NULL"), the
                    // first name field carries "first last" so the last name is not lost.
                    if (H(base.HeaderSegment.P(15), "NULL") == 0) {
                        awy.H(session.GetFirstName());
                        if (awy.r() > 0 && ((TextHelper)this).B(session.GetLastName()) > 0) awy.P(" ");
                        awy.P(session.GetLastName());
                        return awy.G();
                    } else {
                        return session.GetFirstName();
                    }
                case 15:
                    return session.GetLastName();
                case 16:
                    return session.GetAddress();
                case 17:
                    return session.GetAddress2();
                case 18:
                    return session.GetCity();
                case 19:
                    return session.GetState();
                case 20:
                    return session.GetZip();
                case 21:
                    return session.GetCountry();
                case 22:
                    return session.GetEmail();
                case 23:
                    return session.GetPhone();
                case 24:
                    return session.GetFax();
                case 25:
                    // Same rule for items: with no description slot (HeaderSegment 26 is "NULL"),
                    // the name field carries "name description".
                    if (H(base.HeaderSegment.P(26), "NULL") == 0) {
                        awy.H(transactionState.GetItemName());
                        if (awy.r() > 0 && ((TextHelper)this).B(transactionState.GetItemDescription()) > 0) awy.P(" ");
                        awy.P(transactionState.GetItemDescription());
                        return awy.G();
                    } else {
                        return transactionState.GetItemName();
                    }
                case 26:
                    return transactionState.GetItemDescription();
                case 27:
                    return transactionState.GetItemCode();
                case 28:
                    return transactionState.GetUnitPrice();
                case 29:
                    return transactionState.GetQuantity();
                case 30:
                    return transactionState.GetUnitOfMeasure();
                case 31:
                    return transactionState.GetTaxRate();
                case 32:
                    return transactionState.GetDiscountAmount();
                case 33:
                    return transactionState.GetCommodityCode();
                case 34:
                    return transactionState.GetTotalAmount();
                case 35:
                    // Gives the Active entry for the current ay() type, or "" when this gateway
                    // has no slot for it.
                    if (H(base.HeaderSegment.P(35), "NULL") == 0) return "";
                    return base.Active.P(this.ay());
                case 36:
                    return u();
                case 37:
                    return base.F();
                case 38:
                    return D();
                case 39:
                    return this.w();
                case 40:
                    return GetMerchantReference();
                case 41:
                    return this.requestBuilder.G();
                case 42:
                    return GetApiPassword();
                case 43:
                    if (H(base.HeaderSegment.P(43), "NULL") == 0) return "";
                    return FormatLevel2Boolean(AllowRetry);
                case 44:
                    if (H(base.HeaderSegment.P(44), "NULL") == 0) return "";
                    if (OverflowSegment.P() == 0) return "";
                    // OverflowSegment entry 1 is used when IsTestMode() is true and entry 0
                    // otherwise; the result is empty when the slot is "NULL" or the list has no
                    // entries.
                    return OverflowSegment.P(IsTestMode() ? 1 : 0);
                case 45:
                    return this.Ga();
                case 46:
                    return GS();
                case 47:
                    return GB();
                default:
                    // Any k outside 0–47, including negative values, throws 508; the loop in
                    // CopyFieldsToRequest relies on HeaderSegment having no more entries than this
                    // switch handles.
                    throw new GatewayException(508, "Error Indexing FieldVals.");
            }

        }

        private string GetLevel1FieldName(int k) {
            return base.BodySegment.P(k);
        }
        /// <summary>
        /// Returns level-2 field k (0–6) from level2Data, or "" when this gateway names the slot
        /// "NULL".
        /// </summary>
        private string GetLevel2FieldValue(int k) {
            string r;

            // A negative k throws here; a k above 6 that gets past this check reaches the default
            // case and throws the same 508.
            if ((k < 0) || (k > base.BodySegment.P())) {
                throw new GatewayException(508, "Error Indexing Level2 FieldVals.");
            }

            if (H(GetLevel1FieldName(k), "NULL") == 0) {
                r = "";
            } else {
                switch (k) {
                    case 0:
                        r = level2Data.GetPoNumber();
                        break;
                    case 1:
                        r = level2Data.GetTaxAmount();
                        break;
                    case 2:
                        // The tax exempt code 1 gives the mask's true text and 2 its false text;
                        // any other code, such as 0, sends nothing.
                        if (level2Data.GetTaxExempt() == 1)
                            r = FormatLevel2Boolean(true);
                        else if (level2Data.GetTaxExempt() == 2)
                            r = FormatLevel2Boolean(false);
                        else
                            r = "";
                        break;
                    case 3:
                        r = level2Data.GetShipFromZip();
                        break;
                    case 4:
                        r = level2Data.GetShipToZip();
                        break;
                    case 5:
                        r = level2Data.GetDutyAmount();
                        break;
                    case 6:
                        r = level2Data.GetFreightAmount();
                        break;
                    default:
                        throw new GatewayException(508, "Error Indexing Level2 FieldVals.");
                }
            }

            return r;
        }

        private string GetLevel3FieldName(int k) {
            return base.Pending.P(k);
        }
        /// <summary>
        /// Returns column k (0–13) of line item j, or "" when the Pending name for that column is
        /// "NULL"; the columns do not follow the order of the lineItems accessors.
        /// </summary>
        private string GetLevel3FieldValue(int j, int k) {
            string r;
            if ((j < 0) || (j > this.lineItems.M()) || (k < 0) || (k > base.Pending.P())) {
                throw new GatewayException(508, "Error Indexing Level3 FieldVals.");
            }

            if (H(this.GetLevel3FieldName(k), "NULL") == 0) {
                r = "";
            } else {
                awy.j();
                switch (k) {
                    case 1:
                        r = this.lineItems.w(j);
                        break;
                    case 3:
                        r = this.lineItems.F(j);
                        break;
                    case 7:
                        r = this.lineItems.e(j);
                        break;
                    case 8:
                        r = this.lineItems.x(j);
                        break;
                    case 2:
                        r = this.lineItems.c(j);
                        break;
                    case 6:
                        r = this.lineItems.B(j);
                        break;
                    case 0:
                        // Column 0 is the only numeric one; it is converted to text in the shared
                        // awy buffer.
                        awy.j();
                        awy.e(this.lineItems.A(j));
                        r = awy.G();
                        break;
                    case 10:
                        r = FormatLevel2Boolean(this.lineItems.j(j));
                        break;
                    case 11:
                        r = this.lineItems.s(j);
                        break;
                    case 12:
                        r = this.lineItems.v(j);
                        break;
                    case 13:
                        r = this.lineItems.I(j);
                        break;
                    case 9:
                        r = this.lineItems.T(j);
                        break;
                    case 5:
                        r = this.lineItems.hh(j);
                        break;
                    case 4:
                        r = this.lineItems.hw(j);
                        break;
                    default:
                        throw new GatewayException(508, "Error Indexing Level3 FieldVals.");
                }
            }

            return r;
        }
        /// <summary>
        /// Reads a response slot by index (0–11); the slot numbers do not follow the order of the
        /// getter names, and slot 11 comes from Gp() rather than from response.
        /// </summary>
        protected internal string GetResponseValue(int i) {
            switch (i) {
                case 2:
                    return response.GetBillingName();
                case 7:
                    return response.GetBillingAddress();
                case 5:
                    return response.GetBillingCity();
                case 0:
                    return response.GetBillingState();
                case 4:
                    return response.GetBillingZip();
                case 9:
                    return response.GetShippingName();
                case 10:
                    return response.GetShippingAddress();
                case 6:
                    return response.GetShippingCity();
                case 8:
                    return response.GetShippingState();
                case 1:
                    return response.GetShippingZip();
                case 3:
                    return response.GetShippingCountry();
                case 11:
                    return this.Gp();
                default:
                    throw new GatewayException(508, "Error Indexing ResponseVals.");
            }
        }
        /// <summary>
        /// Stores v in a response slot using the same index map as GetResponseValue and returns 0.
        /// Unknown indexes throw 508.
        /// </summary>
        protected internal override int SetResponseValue(int i, String v) {
            int k = 0;
            TextBuilder enc = new TextBuilder();
            // Before storing, the value passes through PP for carriage return, line feed and
            // double quote, and then through base.d.y, so each slot receives the processed text.
            enc.H(v);
            enc.PP('\r');
            enc.PP('\n');
            enc.PP('"');
            base.d.y(enc);

            switch (i) {
                case 2:
                    response.SetBillingName(enc.G());

                    break;
                case 7:
                    response.SetBillingAddress(enc.G());

                    break;
                case 5:
                    response.SetBillingCity(enc.G());

                    break;
                case 0:
                    response.SetBillingState(enc.G());

                    break;
                case 4:
                    response.SetBillingZip(enc.G());

                    break;
                case 9:
                    response.SetShippingName(enc.G());

                    break;
                case 10:
                    response.SetShippingAddress(enc.G());

                    break;
                case 6:
                    response.SetShippingCity(enc.G());

                    break;
                case 8:
                    response.SetShippingState(enc.G());

                    break;
                case 1:
                    response.SetShippingZip(enc.G());

                    break;
                case 3:
                    response.SetShippingCountry(enc.G());

                    break;
                // Slot 11 is passed to OC rather than to response, matching GetResponseValue
                // reading it through Gp().
                case 11:
                    this.OC(enc.G());
                    break;
                default:
                    throw new GatewayException(508, "Error Indexing ResponseVals.");
            }

            return k;
        }
        /// <summary>
        /// Sends each header field whose name is neither "NULL" nor "FILLER", then every ExtraNames
        /// pair. With bCalculated false, only non-empty values are sent; with true, empty values
        /// are sent too.
        /// </summary>
        private int CopyFieldsToRequest(bool bCalculated) {
            int k = 0;
            int i;
            for (i = 0; i < base.HeaderSegment.P(); i++) {
                // When an expiration format is set in Idle.P(3), fields 2 and 3 go through
                // FormatExpirationDate instead of being sent as raw month and year.
                if (((i == 2) || (i == 3)) && (H(base.Idle.P(3), "NULL") != 0)) {
                    if ((H(this.GetFieldName(i), "NULL") != 0 && H(this.GetFieldName(i), "FILLER") != 0) == false) {
                        continue;
                    }
                    TextBuilder value = new TextBuilder();

                    value.H(this.FormatExpirationDate(i));
                    if (bCalculated || (value.r() > 0)) {
                        y(this.GetFieldName(i), value.G());
                    }
                } else {
                    // With bCalculated false, GetFieldValue runs for every index before the name
                    // test, so even FILLER and "NULL" slots must have a case in the GetFieldValue
                    // switch.
                    if ((bCalculated || (((TextHelper)this).B(this.GetFieldValue(i)) > 0)) &&
                        (H(this.GetFieldName(i), "NULL") != 0 && (H(this.GetFieldName(i), "FILLER") != 0) == true)) {
                        y(this.GetFieldName(i), this.GetFieldValue(i));
                    }
                }
            }

            // Check if the application parameters have been set
            for (i = 0; i < ExtraNames.P(); i++) {
                // Each extra name from q(i) is paired with its value from H(i) under the same
                // emptiness rule as the header fields.
                if (bCalculated || ((TextHelper)this).B(H(i)) > 0) {
                    y(q(i), H(i));
                }
            }

            return k;
        }
        /// <summary>
        /// Runs only when FlushAll() gives non-empty text or bCalculated is set. level2Data is
        /// reloaded from that text each time, then the named level-2 fields and every special field
        /// are sent.
        /// </summary>
        private int CopyLevel2Fields(bool bCalculated) {
            int k = 0;
            int i;
            if ((((TextHelper)this).B(FlushAll()) > 0) || bCalculated) {
                level2Data.LoadFromXml(FlushAll());
                for (i = 0; i < base.BodySegment.P(); i++) {
                    // When level-2 slot 4 has the same name as header field 31, only one of them
                    // may be sent. Level-2 field 4 goes out only when field 31 is empty; otherwise
                    // it is skipped, because CopyFieldsToRequest already sent field 31 under that
                    // name.
                    if (i == 4 && H(GetLevel1FieldName(4), this.GetFieldName(31)) == 0) {
                        // If 4 == 31 and we send through field 31, check if we want to send 4
                        if (((TextHelper)this).B(this.GetFieldValue(31)) == 0) {
                            if ((bCalculated || (((TextHelper)this).B(this.GetLevel2FieldValue(4)) > 0)) && H(GetLevel1FieldName(4), "NULL") != 0 && H(this.GetFieldName(4), "FILLER") != 0) {
                                // NOTE: This will only add field 4 if field 31 has no value
                                y(GetLevel1FieldName(4), this.GetLevel2FieldValue(4));
                            }
                            continue;
                        } else {
                            // Do not process 4 and 31 independently
                            continue;
                        }
                    }

                    if ((bCalculated || (((TextHelper)this).B(this.GetLevel2FieldValue(i)) > 0)) &&
                        (H(GetLevel1FieldName(i), "NULL") != 0 && (H(GetLevel1FieldName(i), "FILLER") != 0) == true)) {
                        y(GetLevel1FieldName(i), this.GetLevel2FieldValue(i));
                    }
                }
                // Special fields are sent with no emptiness or "NULL" filter.
                for (i = 0; i < level2Data.GetSpecialFieldCount(); i++) {
                    y(level2Data.GetSpecialFieldName(i), level2Data.GetSpecialFieldValue(i));
                }
            }

            return k;
        }
        /// <summary>
        /// Writes every K() form field into names as its name (after e()), "=", and its value. It
        /// then sorts the list with an insertion sort on the j comparison. An entry moves left only
        /// while j reports the earlier entry as greater, so equal entries keep their order.
        /// </summary>
        private int SortParameterList(StringList names)
        {
            int k = 0;
            TextBuilder alpha = new TextBuilder();
            int i;

            for (i = 0; i < this.K(); i++)
            {
                FormField field = this.K(i);
                alpha.H(field.n());
                alpha.e();
                names.g(alpha.G());
                names.e("=");  // No searching should be done with equals sign
                names.e(field.O());
            }

            alpha.j();
            for (i = 1; i < names.P(); ++i)
            {
                alpha.H(names.P(i));

                // Insert the sorted value into the array
                int pos;
                // Shifts larger entries one place right until the slot for the current entry is
                // found; pos ends at -1 when the entry belongs first.
                for (pos = i - 1; pos >= 0 && j(names.P(pos), alpha.G()) > 0; --pos)
                {
                    names.T(pos + 1, names.P(pos));
                }

                names.T(pos + 1, alpha.G());
            }

            return k;
        }
        /// <summary>
        /// Calls Vm and then VV(1). R() is stored in response slot 4's billing country field both
        /// on success and before a GatewayException is rethrown, so callers can read the reply even
        /// after a failure.
        /// </summary>
        private int ExecuteCapture() {
            int k = 0;
            try {
                Vm(base.M());
                VV(1);
            } catch (GatewayException ex) {
                response.SetBillingCountry(R());
                throw ex;
            }
            response.SetBillingCountry(R());
            return k;
        }
        /// <summary>
        /// Like ExecuteCapture but uses VV(2), and first passes m.K() to VY when m is non-empty.
        /// </summary>
        private int ExecuteAndRecord() {
            int k = 0;
            try {
                if (((BufferBase)this).m.r() > 0) VY(((BufferBase)this).m.K());
                Vm(base.M());
                VV(2);
            } catch (GatewayException ex) {
                response.SetBillingCountry(R());
                throw ex;
            }
            response.SetBillingCountry(R());
            return k;
        }

        /// <summary>
        /// Uses ExecuteAndRecord when m is non-empty; otherwise it calls Vm followed by base.D().
        /// R() is stored in the billing country field afterwards either way, even when
        /// ExecuteAndRecord has already stored it.
        /// </summary>
        private int ExecuteConditional() {
            int k = 0;
            try {
                if (((BufferBase)this).m.r() > 0) ExecuteAndRecord();
                else {
                    Vm(base.M());
                    base.D();
                }
            } catch (GatewayException ex) {
                response.SetBillingCountry(R());
                throw ex;
            }
            response.SetBillingCountry(R());
            return k;
        }
        /// <summary>
        /// The four Send helpers differ only in the call that handles the value with IndexSegment.
        /// Each then sets the approval flag from the resulting result code.
        /// </summary>
        private int SendSingleValue(string v) {
            int k = 0;
            this.w(IndexSegment, v);
            ApplyApprovalStatus();
            return k;
        }

        private int SendCharValue(string p, char name, bool bNote) {
            int k = 0;
            c(IndexSegment, p, name, bNote);
            ApplyApprovalStatus();
            return k;
        }

        private int SendSlashedValue(string v) {
            int k = 0;
            this.r(IndexSegment, v, "/");
            ApplyApprovalStatus();
            return k;
        }
        /// <summary>
        /// Passes "/json/" as the third argument, where SendSlashedValue passes "/".
        /// </summary>
        private int SendJsonValue(string v) {
            int k = 0;
            s(IndexSegment, v, "/json/");
            ApplyApprovalStatus();
            return k;
        }
        /// <summary>
        /// Sets the flag when Backup.T finds the value in response slot 0 (GetBillingState, the
        /// ResultCode of BuildXmlRequest2) and clears it otherwise; PaymentStatus is derived from
        /// this flag.
        /// </summary>
        private int ApplyApprovalStatus() {
            if (base.Backup.T(response.GetBillingState()) >= 0) response.SetIsEnabled(true);
            else response.SetIsEnabled(false);
            return 0;
        }
        /// <summary>
        /// Runs before the response is reset, so a failure here leaves the previous transaction's
        /// response untouched.
        /// </summary>
        private int ValidateAmountFormat() {
            int k = 0;
            if ((((BufferBase)this).L() == 104) && UseLegacyMode) {
            } else {
                // The type check runs first, so an unsupported type throws 593 before any amount
                // rule is applied.
                ValidateTransactionType(ay());
                // Idle.P(0) "True" requires a decimal point ("10.00"), except for gateway 6 with a
                // forced sale. "False" forbids one, so 10 dollars must be written as "1000". Any
                // other setting, or an empty amount, skips both checks.
                if ((H(base.Idle.P(0), "True") == 0) && (amount.r() > 0)) {
                    if ((((BufferBase)this).L() == 6) && isForcedSale) {
                    } else {
                        if (amount.l(".") == -1) {
                            throw new GatewayException(511, "TransactionAmount must be specified with a decimal point.");
                        }
                    }
                } else if ((H(base.Idle.P(0), "False") == 0) && (amount.r() > 0)) {
                    if (amount.l(".") != -1) {
                        throw new GatewayException(511, "TransactionAmount must be formatted as the number of pennies with no decimal point.");
                    }
                }
                return k;
            }

            return k;
        }
        /// <summary>
        /// Runs one transaction on the gateway chosen by L(). It saves D() and M(), validates the
        /// input, resets the stores, dispatches to the builder, and restores both saved values on
        /// success and on GatewayException. Any change to the cleanup must be made in both copies.
        /// </summary>
        private int ProcessTransaction() {
            int k = 0;
            TextBuilder lastCountry = new TextBuilder();
            // lastCountry keeps the D() value from before the call, which B receives back at the
            // end, so the B("") call below lasts only for this transaction.
            lastCountry.H(D());
            TextBuilder transactionData, customerData;

            // When an API password is present and header names 42 and 38 match through H, B is
            // given "" for the duration of the request.
            if (((TextHelper)this).B(GetApiPassword()) > 0 && ((BufferBase)this).L() > 0) {
                if (H(base.HeaderSegment.P(42), base.HeaderSegment.P(38)) == 0) {
                    B("");
                }
            }

            // A gateway value (awo) of 0 throws 510 before any validation or reset happens.
            if (awo == 0) throw new GatewayException(510, "Must specify gateway");

            ValidateAmountFormat();

            // Gk, the reset calls and the Vn/y/Vj setup all run before M() is captured, so
            // customerData holds M() as it stands after that setup.
            Gk(awq);
            transactionData = new TextBuilder();
            customerData = new TextBuilder();
            response.Reset();
            ConnectionPool.A();
            CacheStore.A();
            Messages.A();
            TokenStore.n();
            JsonMode.R();
            this.w(0);

            transactionData.H(this.dG());
            ((IInterruptible)this).H(2);
            Vn(this.Gw());
            y(0);
            Vj(transactionData.G());
            customerData.H(base.M());

            try {
                // Several gateway numbers share a builder; for example 24, 33, 34 and 41 all use
                // BuildOrderRequest. A number with no case runs no builder, but the restore steps
                // still run and 0 is returned.
                switch (((BufferBase)this).L()) {
                    case 18:
                        this.BuildCreditCardSale();
                        break;
                    case 86:
                        BuildLevel3Capture();
                        break;
                    case 78:
                        this.VerifyCardCode();
                        break;
                    case 35:
                        BuildFormEncodedRequest();
                        break;
                    case 68:
                        BuildPaymentRequest();
                        break;
                    case 1:
                        this.SubmitHostedPayment();
                        break;
                    case 85:
                        CreateCustomerProfileTransaction();
                        break;
                    case 96:
                        SubmitCreateTransaction();
                        break;
                    case 13:
                        BuildGiftCardRequest();
                        break;
                    case 69:
                        ProcessBarclaysRequest();
                        break;
                    case 53:
                        this.SubmitLevel3Data();
                        break;
                    case 82:
                        SubmitCardTender();
                        break;
                    case 67:
                        SubmitDebitPayment();
                        break;
                    case 104:
                        this.SubmitTransaction();
                        break;
                    case 64:
                        this.FinishTransaction();
                        break;
                    case 41:
                        BuildOrderRequest();
                        break;
                    case 93:
                        this.BuildSslRequest();
                        break;
                    case 32:
                        ParseHtmlResponse();
                        break;
                    case 37:
                        BuildSoapRequest2();
                        break;
                    case 77:
                        BuildXmlRequest();
                        break;
                    case 12:
                        this.SubmitHostedPayment();
                        break;
                    case 2:
                        ParseGatewayResponse();
                        break;
                    case 38:
                        BuildEwayRequest();
                        break;
                    case 91:
                        BuildExPayRequest();
                        break;
                    case 27:
                        BuildCardRequest();
                        break;
                    case 81:
                        BuildFirstAtlanticRequest();
                        break;
                    case 33:
                        BuildOrderRequest();
                        break;
                    case 80:
                        BuildGiftCardRequest();
                        break;
                    case 90:
                        BuildSoapRequest();
                        break;
                    case 79:
                        BuildHashedRequest();
                        break;
                    case 99:
                        SubmitTokenRequest();
                        break;
                    case 39:
                        ProcessXmlTransaction();
                        break;
                    case 73:
                        ProcessAuthOnly();
                        break;
                    case 62:
                        ProcessHeartland();
                        break;
                    case 66:
                        this.BuildOrderFormXml();
                        break;
                    case 14:
                        ProcessAuthorizationResponse();
                        break;
                    case 3:
                        ProcessReturn();
                        break;
                    case 4:
                        ProcessSettle();
                        break;
                    case 65:
                        BuildJetPayRequest();
                        break;
                    case 103:
                        ProcessAch();
                        break;
                    case 24:
                        BuildOrderRequest();
                        break;
                    case 63:
                        ProcessLitleRequest();
                        break;
                    case 15:
                        BuildCreditCardAsmxRequest();
                        break;
                    case 56:
                        ProcessReversal();
                        break;
                    case 31:
                        BuildDriverXml();
                        break;
                    case 76:
                        BuildMitRequest();
                        break;
                    case 25:
                        BuildMonerisRequest();
                        break;
                    case 52:
                        BuildMonerisRequest();
                        break;
                    case 95:
                        BuildMonetraRequest();
                        break;
                    case 10:
                        this.SubmitHostedPayment();
                        break;
                    case 49:
                        this.BuildSslRequest();
                        break;
                    case 75:
                        BuildNetbanxRequest();
                        break;
                    case 5:
                        BuildCardRequest();
                        break;
                    case 28:
                        BuildGenericRequest();
                        break;
                    case 42:
                        ProcessSettle();
                        break;
                    case 29:
                        ProcessBarclaysRequest();
                        break;
                    case 23:
                        this.BuildGatewayRequest2();
                        break;
                    case 84:
                        this.SendSettlement();
                        break;
                    case 94:
                        BuildGiftCardRequest();
                        break;
                    case 22:
                        ParseHtmlResponse();
                        break;
                    case 6:
                        this.BuildNameValueRequest();
                        break;
                    case 21:
                        this.BuildOrderFormXml();
                        break;
                    case 46:
                        this.UpdateTransactionStatus();
                        break;
                    case 57:
                        BuildExtDataRequest();
                        break;
                    case 48:
                        this.BuildCardDetailsRequest();
                        break;
                    case 36:
                        BuildFormEncodedRequest();
                        break;
                    case 88:
                        SubmitSoapTransaction();
                        break;
                    case 58:
                        SendXmlRequest();
                        break;
                    case 83:
                        BuildGenericRequest();
                        break;
                    case 70:
                        this.SubmitPayTraceRequest();
                        break;
                    case 92:
                        this.BuildPayvisionSoapRequest();
                        break;
                    case 100:
                        BuildJsonRequest();
                        break;
                    case 97:
                    case 98:
                        BuildGatewayRequest();
                        break;
                    case 9:
                        this.BuildTransactionRequest();
                        break;
                    case 8:
                        this.BuildParameterRequest();
                        break;
                    case 30:
                        BuildCreditCardAsmxRequest();
                        break;
                    case 60:
                        BuildXmlTransRequest();
                        break;
                    case 20:
                        this.SendWithLocationRedirect();
                        break;
                    case 89:
                        BuildOrderXmlRequest();
                        break;
                    case 61:
                        BuildQbmsRequest();
                        break;
                    case 11:
                        this.SubmitHostedPayment();
                        break;
                    case 55:
                        BuildSagePayRequest();
                        break;
                    case 50:
                        ParseDelimitedResponse();
                        break;
                    case 47:
                        SendXmlRequest();
                        break;
                    case 51:
                        ParseCsvResponse();
                        break;
                    case 16:
                        BuildSkipJackRequest();
                        break;
                    case 45:
                        BuildSterlingXmlRequest();
                        break;
                    case 102:
                        BuildStripeRequest();
                        break;
                    case 44:
                        BuildCreditCardAsmxRequest();
                        break;
                    case 40:
                        SubmitBatchRecord();
                        break;
                    case 74:
                        BuildGenericRequest();
                        break;
                    case 19:
                        AddPurchaseLevelData();
                        break;
                    case 7:
                        SendUniversalMerchantRequest();
                        break;
                    case 26:
                        ClosePendingTransaction();
                        break;
                    case 54:
                        BuildGenericRequest();
                        break;
                    case 101:
                        SendSoapRequest();
                        break;
                    case 43:
                        SendCsvRecord();
                        break;
                    case 87:
                        BuildDriverXml();
                        break;
                    case 59:
                        SendPaymentServiceXml();
                        break;
                    case 71:
                        SendTrimmedResponse();
                        break;
                    case 34:
                        BuildOrderRequest();
                        break;
                }
            } catch (GatewayException ex) {
                // Failure path: restores the saved values, clears P and, for ay() 6, O, then
                // rethrows.
                L(customerData.G());
                B(lastCountry.G());
                P("");
                if (ay() == 6) this.O("");
                throw ex;
            }

            // Success path: the same restore steps as the failure path.
            L(customerData.G());
            B(lastCountry.G());
            P("");
            if (ay() == 6) this.O("");

            return k;
        }

        /// <summary>
        /// Builds and sends a request carrying line item detail. It sets DbCr, copies the header
        /// and level-2 fields with empty values left out, and adds each item's non-empty columns.
        /// It then executes the request and parses the reply stored in the billing country field
        /// with SendSlashedValue.
        /// </summary>
        protected internal int BuildCreditCardSale() {
            int k = 0;
            TextBuilder imount;
            int i, j;

            // DbCr is "C" only when ay() returns 3, and "D" for every other type.
            if (ay() == 3) {
                y("DbCr", "C");
            } else {
                y("DbCr", "D");
            }
            CopyFieldsToRequest(false);
            CopyLevel2Fields(false);
            if (lineItemData.r() > 0) {
                imount = new TextBuilder();
                // The item count sent as NumberOfItems is the number of items hc parsed from
                // lineItemData.
                lineItems.hc(lineItemData.G());
                imount.e(lineItems.M());
                y("NumberOfItems", imount.G());
                for (i = 0; i < lineItems.M(); i++) {
                    for (j = 0; j < base.Pending.P(); j++) {
                        if (((TextHelper)this).B(GetLevel3FieldValue(i, j)) > 0) {
                            // Each column is sent under its Pending name followed by the 1-based
                            // item number, so column X of the second item (i = 1) goes out as
                            // "X2".
                            imount.H(this.GetLevel3FieldName(j));
                            imount.e(i + 1);
                            y(imount.G(), GetLevel3FieldValue(i, j));
                        }
                    }
                }
            } else {
                // With no line item text, NumberOfItems is still sent, as "0".
                y("NumberOfItems", "0");
            }
            // ExecuteConditional stores R() in the billing country field, which is why that field
            // is what gets parsed next.
            ExecuteConditional();
            SendSlashedValue(response.GetBillingCountry());
            return k;
        }

        /// <summary>
        /// Builds a request from the header, level-2 and level-3 fields, plus any extra item name
        /// and value pairs from lineItems. It executes the request, parses the reply with
        /// SendSingleValue, and calls CollectFields on the response.
        /// </summary>
        protected internal int BuildLevel3Capture() {
            int k = 0;
            TextBuilder imount;

            // For types 3 and 5, cardReader.w() runs and the customer and item records are reset
            // before CopyFieldsToRequest reads them.
            if ((ay() == 3) || ay() == 5) {
                cardReader.w();
                session.Reset();
                transactionState.Reset();
            }

            imount = new TextBuilder();
            // A non-empty u() value is saved in imount and sent in hashed form under field 9's
            // name. VS("") then runs before CopyFieldsToRequest reads fields 9 and 10, which come
            // from u().
            if (((TextHelper)this).B(cardReader.u()) > 0) {
                imount.H(cardReader.u());
                HashBuilder ldt = new HashBuilder();
                ldt.H(cardReader.u());
                ldt.w();
                y(this.GetFieldName(9), ldt.G());
                cardReader.VS("");
            }

            CopyFieldsToRequest(false);
            CopyLevel2Fields(false);
            if (lineItemData.r() > 0) {
                TextBuilder pid;
                int i, j, f;
                pid = new TextBuilder();
                lineItems.hc(lineItemData.G());
                for (i = 0; i < lineItems.M(); i++) {
                    for (j = 0; j < base.Pending.P(); j++) {
                        if (((TextHelper)this).B(GetLevel3FieldValue(i, j)) > 0) {
                            pid.H(this.GetLevel3FieldName(j));
                            pid.e(i + 1);
                            y(pid.G(), GetLevel3FieldValue(i, j));
                        }
                    }
                }
                // Extra pairs run from 0 to R() and use the name from hF and the value from he;
                // they are sent only when line item text exists.
                for (f = 0; f < lineItems.R(); f++) {
                    y(lineItems.hF(f), lineItems.he(f));
                }
            }

            // The value saved before copying is handed back to VS before executing; when u() was
            // empty this passes "".
            cardReader.VS(imount.G());
            ExecuteConditional();
            SendSingleValue(response.GetBillingCountry());
            // CollectFields runs only after the reply has been parsed and the approval flag set.
            response.CollectFields();

            return k;
        }
    }
}
