/*
 * Builds, sends and reads back gateway transactions, driven by lookup tables from the base class
 * (RequestFields, DateFormats, CardTypes, IntervalUnits, BillingIntervals and others); an entry
 * spelled "NULL" marks a slot this gateway does not support. The Submit methods set a numeric
 * transaction type and call Execute. Outgoing values come from GetFieldValue by field id, and
 * PopulateFields walks RequestFields to add name/value pairs, formatting expiry dates, request
 * dates and schedule codes on the way. Replies are cleaned and stored through SetResponseValue,
 * which maps gateway codes back to fixed names (the inverse of the request mappings), and
 * UpdateApprovalStatus then sets the approval flag. GetFieldValue, GetResponseValue and the two
 * date converters share workBuffer, clearing it before each use.
 */
using System;
using System.Web;
using Microsoft.Win32;


namespace PaymentGateway {
    internal sealed partial class GatewayClient2 : PaymentGatewayProfile {

        /// <summary>
        /// Resets entryList, creating it on first use and clearing it on later calls so entries
        /// from a previous run do not carry over. Then returns whatever ConfigureGateway reports
        /// for the current gatewayId.
        /// </summary>
        public int ReadFieldCount() {
            if (entryList == null)
                entryList = new DirEntryList();
            else
                entryList.Clear();
            return ConfigureGateway(gatewayId);
        }

        /// <summary>
        /// Type 2 is set and the given id is stored through SetLoginId before Execute runs. The
        /// local result is never changed, so the method always returns 0 and the return value says
        /// nothing about the outcome.
        /// </summary>
        public int SubmitCredit(string transactionId) {
            int result = 0;
            SetTransactionType(2);
            SetLoginId(transactionId);
            Execute();
            return result;

        }

        /// <summary>
        /// Type 0 transaction. Unlike the other three Submit methods it takes no id and does not
        /// call SetLoginId. Always returns 0.
        /// </summary>
        public int SubmitSale() {
            int result = 0;
            SetTransactionType(0);
            Execute();
            return result;

        }

        /// <summary>
        /// Type 3 transaction. This type also triggers a second post into ProfileResponseFields in
        /// PostTransaction, PostRequestWithSeparator and PostPathRequest. Always returns 0.
        /// </summary>
        public int SubmitVoid(string transactionId) {
            int result = 0;
            SetTransactionType(3);
            SetLoginId(transactionId);
            Execute();
            return result;

        }

        /// <summary>
        /// Type 1 transaction. Together with type 0, this is the type for which GetFieldValue
        /// rejects a card whose detected type has a "NULL" gateway name. Always returns 0.
        /// </summary>
        public int SubmitAuthorization(string transactionId) {
            int result = 0;
            SetTransactionType(1);
            SetLoginId(transactionId);
            Execute();
            return result;

        }

        /// <summary>
        /// Looks up the action name for the type code. A "NULL" entry marks a type this gateway
        /// does not offer and raises error 593 before anything is sent. ValidateRequestAmounts
        /// calls this as its first check.
        /// </summary>
        protected internal void ValidateTransactionType(int transactionType) {
            TextBuilder message = new TextBuilder();
            message.Assign("Invalid transaction type for this gateway.");
            if (CompareIgnoreCase(base.ActionNames.GetAt(transactionType), "NULL") == 0)
                throw new GatewayException(593, message.Value());

        }

        /// <summary>
        /// Returns true only when IsExpirationInvalid is false and, in addition, either no card is
        /// specified or EnableDebug is set. A specified card with debugging off gives false, and so
        /// does a request with only bank-account data.
        /// </summary>
        private bool ShouldSkipCard() {
            if (!(IsExpirationInvalid() ? true : cardData.IsSpecified() && !EnableDebug))
                return true;
            else
                return false;

        }

        /// <summary>
        /// The check is about the payment source, not dates. It returns true only when the card
        /// number and the magnetic stripe are both empty and the bank routing number is non-empty.
        /// GetFieldValue uses it to release bank-account fields 13 to 18 only in that case.
        /// </summary>
        private bool IsExpirationInvalid() {
            // bankAccount is read only when both card values are empty. Example: no number, no
            // stripe and routing "123" give true. Any card number gives false at once.
            if (!(!(TextLength(cardData.Number()) == 0 && TextLength(cardData.MagneticStripe()) == 0) ? true : TextLength(bankAccount.GetRoutingNumber()) <= 0))
                return true;
            else
                return false;

        }

        /// <summary>
        /// Maps 1 to 12 to English month names for month-name date patterns. Zero and any other
        /// number give an empty string, so a missing month yields no text rather than an error.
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
        /// Reads the gateway's true/false pair from DateFormats slot 2, or falls back to
        /// "True/False" when that slot is "NULL". The pair is split at the first slash, and one
        /// side is returned. A pair with no slash raises 508.
        /// </summary>
        private string FormatTrueFalse(bool useTrueValue) {
            TextBuilder values = new TextBuilder();
            int separator;
            bool ok = !(CompareIgnoreCase(base.DateFormats.GetAt(2), "NULL") == 0);
            if (!ok) {
                values.Assign("True/False");
            } else {
                values.Assign(base.DateFormats.GetAt(2));
            }
            separator = values.IndexOf("/");
            ok = separator >= 0;
            if (!ok) {
                throw new GatewayException(508, "Invalid True/False values specified for Level2 data.");
            }
            // useTrueValue true keeps the range from index 0 up to the slash (the left side).
            // Otherwise the method keeps the text after the slash, so the default pair gives
            // "False".
            ok = !useTrueValue;
            if (!ok) {
                values.KeepRange(0, separator);
            } else {
                values.KeepFrom(separator + 1);
            }
            return values.Value();
        }

        /// <summary>
        /// Renders the expiry month (fieldId 2) or year (fieldId 3) according to the pattern in
        /// DateFormats slot 3. Any other id raises 508. The result is built in a local builder, not
        /// workBuffer, because GetFieldValue is called along the way and clears workBuffer.
        /// </summary>
        private string FormatExpirationDate(int fieldId) {
            TextBuilder result, format;
            int pos;
            bool ok = fieldId == 2 || fieldId == 3;
            if (!ok) {
                throw new GatewayException(508, "Invalid FieldID specified for formatting the Expiration Date.");
            }
            result = new TextBuilder();
            format = new TextBuilder();
            // The pattern is upper-cased so that "mm/yy" and "MM/YY" behave alike.
            format.Assign(base.DateFormats.GetAt(3));
            format.ToUpper();
            // A month field with no M in the pattern cannot be placed. The raw two-digit month is
            // returned as is, and the cleared pattern makes the loop below do nothing.
            ok = fieldId != 2 || !(format.IndexOf("M") < 0);
            if (!ok) {
                result.Assign(GetFieldValue(2));
                format.Clear();
            } else {
                // For the year field, characters are dropped from the front until no M remains, so
                // the loop sees only the part after the month. For example, "MMYY" becomes "YY".
                ok = fieldId != 3 || format.IndexOf("M") < 0;
                if (!ok) {
                    while (format.IndexOf('M') >= 0) {
                        format.DeleteFirst(1);
                    }
                }
            }
            // Walks the pattern. An MM run emits the month, a YY or YYYY run emits the year, and
            // any other character is copied unchanged. Trace with "MMYY", month 3, year 27 and
            // slot 3 "NULL": MM appends "03", YY appends "27", giving "0327". With "MMM/YY" the
            // result is "March/27".
            pos = 0;
            while (pos < format.Length()) {
                ok = !(format.CharAt(pos) == 'M');
                if (!ok) {
                    pos++;
                    // Only the month field reaches this branch, because the year field's Ms were
                    // stripped above. A lone M that is not followed by a second M raises 508.
                    ok = format.CharAt(pos) == 'M' || !(fieldId == 2);
                    if (!ok) {
                        throw new GatewayException(508, "Invalid Expiration Date Format specified.");
                    }
                    // A third M selects the month name from GetMonthName. The inner loop then
                    // skips every further M, so "MMMM" is handled like "MMM".
                    ok = !(format.CharAt(pos + 1) == 'M');
                    if (!ok) {
                        result.Append(GetMonthName(ParseInt(GetFieldValue(2))));
                        while (pos + 1 < format.Length() && format.CharAt(pos + 1) == 'M')
                            pos++;
                    } else
                        result.Append(GetFieldValue(2));
                    // When the request has its own year field (slot 3 is not "NULL"), the month
                    // field stops right after the month, so the year is not also written into it.
                    ok = CompareIgnoreCase(base.RequestFields.GetAt(3), "NULL") == 0;
                    if (!ok)
                        pos = format.Length();
                } else {
                    // A Y must be followed by a second Y, otherwise 508 is raised. A two-Y run
                    // appends the stored year as it is.
                    ok = !(format.CharAt(pos) == 'Y');
                    if (!ok) {
                        pos++;
                        ok = format.CharAt(pos) == 'Y';
                        if (!ok) {
                            throw new GatewayException(508, "Invalid Expiration Date Format specified.");
                        }
                        // A third Y starts a four-Y run. pos moves to the expected fourth Y, "20"
                        // is prefixed to the year value, and an empty year makes the whole result
                        // empty rather than a bare "20". Example: year "27" under "YYYY" gives
                        // "2027".
                        ok = pos + 1 >= format.Length() || !(format.CharAt(pos + 1) == 'Y');
                        if (!ok) {
                            pos += 2;
                            ok = pos <= format.Length() && format.CharAt(pos) == 'Y';
                            if (!ok) {
                                throw new GatewayException(508, "Invalid Expiration Date Format specified.");
                            }
                            result.Append("20");
                            ok = !(TextLength(GetFieldValue(3)) == 0);
                            if (!ok) return "";
                        }
                        result.Append(GetFieldValue(3));
                    } else {
                        // Separators such as "/" or "-" are copied into the result unchanged.
                        result.AppendChar(format.CharAt(pos));
                    }
                }
                pos++;
            }
            return result.Value();
        }

        /// <summary>
        /// Converts a request date only when DateFormats slot 6 holds a gateway pattern and the
        /// input is non-empty. Otherwise the input is returned untouched. The date is parsed with
        /// the pattern returned by GetCity(). If that pattern is exactly "MM/dd/yyyy", the date is
        /// written in the slot-6 pattern; for any other pattern it is written back with the
        /// GetCity() pattern.
        /// </summary>
        private string ConvertRequestDate(string date) {
            DateConverter converter;
            bool convert = CompareIgnoreCase(base.DateFormats.GetAt(6), "NULL") != 0 && TextLength(date) != 0;
            if (!convert)
                return date;
            else {
                try {
                    // The converted text lives in the shared workBuffer and is read out at the end
                    // of this method, before any other caller can clear it.
                    workBuffer.Clear();
                    converter = new DateConverter();
                    converter.Parse(date, GetCity());
                    convert = CompareText(GetCity(), "MM/dd/yyyy") == 0;
                    if (!convert) {
                        converter.Format(workBuffer, GetCity());
                    } else {
                        converter.Format(workBuffer, base.DateFormats.GetAt(6));
                    }
                }
                catch (Exception) {
                    throw new GatewayException(676, "The date specified could not be converted.  Please verify the format is correct based on the DateFormat configuration setting.");
                }

                return workBuffer.Value();
            }

        }

        /// <summary>
        /// Reverse direction for dates in replies. When slot 6 holds a pattern and the value is
        /// non-empty, the value is parsed with the slot-6 pattern and written in the GetCity()
        /// pattern; otherwise it is returned unchanged. SetResponseValue sends indices 26, 27, 33
        /// and 34 through here.
        /// </summary>
        private string ConvertResponseDate(string date) {
            if (!(CompareIgnoreCase(base.DateFormats.GetAt(6), "NULL") == 0 ? false : !(TextLength(date) == 0)))
                return date;
            else {
                try {
                    workBuffer.Clear();

                    DateConverter converter = new DateConverter();
                    converter.Parse(date, base.DateFormats.GetAt(6));
                    converter.Format(workBuffer, GetCity());
                }
                catch (Exception) {
                    throw new GatewayException(676, "The date in the response could not be converted.");
                }

                return workBuffer.Value();
            }

        }

        /// <summary>
        /// Returns the wire name for a field id. "NULL" and "FILLER" are the names PopulateFields
        /// never sends.
        /// </summary>
        protected internal string GetRequestFieldName(int index) {
            return base.RequestFields.GetAt(index);

        }

        /// <summary>
        /// Maps a field id from 0 to 65 to its outgoing text. An empty string means nothing to
        /// send, and PopulateFields drops it unless empties are requested. Some ids throw: 8 for an
        /// unsupported detected card type, 47 and 48 for unmapped schedule values, 50 and 51 for
        /// unconvertible dates, and any unlisted id raises 508. Id 7 also writes a composed full
        /// name back into address.
        /// </summary>
        protected internal string GetFieldValue(int fieldId) {
            workBuffer.Clear();
            int cardTypeIndex;
            // Missing card, address and line-item objects are replaced with empty ones, so every
            // case below can read them without null checks. The placeholder card has month and
            // year set to -1, which cases 2 and 3 treat as unset.
            bool ok = !(cardData == null);
            if (!ok)
                cardData = new CardInfo("", -1, -1);
            ok = !(address == null);
            if (!ok)
                address = new CustomerAggregate();
            ok = !(closer == null);
            if (!ok)
                closer = new LineItem();
            switch (fieldId) {
                case 0:
                    return GetTransactionAmount();
                case 1:
                    return base.GetTransactionId();
                case 2:
                    // The month is sent only for a specified card that has a number. Values under
                    // 10 get a leading zero, so 3 becomes "03" and 11 stays "11".
                    ok = cardData.ExpMonth() != -1 && cardData.IsSpecified() && TextLength(cardData.Number()) != 0;
                    if (!ok) return ""; else {
                        workBuffer.Clear();

                        ok = cardData.ExpMonth() >= 10;
                        if (!ok)
                            workBuffer.Assign("0");
                        workBuffer.AppendNumber(cardData.ExpMonth());

                        return workBuffer.Value();
                    }
                case 3:
                    // The year follows the same rule: 7 becomes "07" and 27 stays "27". A
                    // four-digit year is appended without change.
                    ok = cardData.ExpYear() != -1 && cardData.IsSpecified() && TextLength(cardData.Number()) != 0;
                    if (!ok) return ""; else {
                        workBuffer.Clear();

                        ok = cardData.ExpYear() >= 10;
                        if (!ok)
                            workBuffer.Assign("0");
                        workBuffer.AppendNumber(cardData.ExpYear());

                        return workBuffer.Value();
                    }
                case 4:
                    // The card number in case 4 and the CVV in case 5 are sent only when the card
                    // is marked as specified.
                    ok = !cardData.IsSpecified();
                    if (!ok) return cardData.Number(); else return "";
                case 5:
                    ok = !cardData.IsSpecified();
                    if (!ok) return cardData.CvvData(); else return "";
                case 6:
                    // The CVV presence code is translated through SecurityCodeIndicators, indexed
                    // by CvvPresence. An empty table, a "NULL" wire name for slot 6, or an
                    // unspecified card sends nothing.
                    ok = !(SecurityCodeIndicators.Size() == 0);
                    if (!ok) return "";
                    else {
                        ok = !(CompareIgnoreCase(base.RequestFields.GetAt(fieldId), "NULL") == 0);
                        if (!ok) return ""; else {
                            ok = !cardData.IsSpecified();
                            if (!ok) return SecurityCodeIndicators.GetAt(cardData.CvvPresence()); else return "";
                        }
                    }
                case 7:
                    // If no full name is set, one is built from the first and last names, with a
                    // space only when both are present. For example, "Ann" and "Lee" give "Ann
                    // Lee", and "Ann" with an empty last name gives "Ann". The result is saved
                    // into address, so later reads return the same value.
                    ok = !(TextLength(address.GetFullName()) == 0);
                    if (!ok) {
                        workBuffer.Assign(address.GetFirstName());
                        ok = workBuffer.Length() <= 0 || !(TextLength(address.GetLastName()) > 0);
                        if (!ok)
                            workBuffer.Append(" ");
                        workBuffer.Append(address.GetLastName());
                        address.SetFullName(workBuffer.Value());
                    }
                    return address.GetFullName();
                case 8:
                    ok = !(CompareIgnoreCase(base.RequestFields.GetAt(8), "NULL") == 0);
                    if (!ok) return "";
                    else {
                        // A card type code from 1 to 10 is translated directly through CardTypes.
                        // Code 0 or any code of 11 and above falls back to detection from the card
                        // data.
                        ok = cardData.CardType() <= 0 || !(cardData.CardType() < 11);
                        if (!ok) return base.CardTypes.GetAt(cardData.CardType());
                        else {
                            cardTypeIndex = this.utility.DetectCardType(cardData);
                            ok = cardTypeIndex < base.CardTypes.Size();
                            if (!ok) return ""; else {
                                // A detected type whose gateway name is "NULL" is rejected with
                                // 511 only for transaction types 0 and 1. For other types the
                                // field is left empty, and an index beyond the CardTypes table
                                // also gives an empty field.
                                ok = CompareIgnoreCase(base.CardTypes.GetAt(cardTypeIndex), "NULL") != 0 || GetTransactionType() != 0 && !(GetTransactionType() == 1);
                                if (!ok) {
                                    throw new GatewayException(511, "Invalid credit card type for this Gateway. Please see help file.");
                                }
                                ok = !(CompareIgnoreCase(base.CardTypes.GetAt(cardTypeIndex), "NULL") == 0);
                                if (!ok) return ""; else return base.CardTypes.GetAt(cardTypeIndex);
                            }
                        }
                    }
                case 9:
                    // Field 9 carries the stripe only when EntryDataSource is 0. Field 10 carries
                    // the same MagneticStripe text only when EntryDataSource is 1 or 6.
                    ok = !(cardData.EntryDataSource() == 0);
                    if (!ok) return cardData.MagneticStripe(); else return "";
                case 10:
                    ok = cardData.EntryDataSource() != 1 && !(cardData.EntryDataSource() == 6);
                    if (!ok) return cardData.MagneticStripe(); else return "";
                case 11:
                    return "";
                case 12:
                    return "";
                case 13:
                    // Bank-account fields 13 to 18 are filled only when IsExpirationInvalid is
                    // true, that is, when there is no card number and no stripe but there is a
                    // routing number.
                    ok = !IsExpirationInvalid();
                    if (!ok) return bankAccount.GetAccountHolder(); else return "";
                case 14:
                    ok = !IsExpirationInvalid();
                    if (!ok) return bankAccount.GetRoutingNumber(); else return "";
                case 15:
                    ok = !IsExpirationInvalid();
                    if (!ok) {
                        // The account class is translated through CustomerTypes; case 16 does the
                        // same for the account type through AccountTypes. An empty table or a
                        // "NULL" entry sends nothing.
                        ok = !(base.CustomerTypes.Size() == 0);
                        if (!ok) return "";
                        else {
                            ok = !(CompareIgnoreCase(base.CustomerTypes.GetAt(bankAccount.GetAccountClass()), "NULL") == 0);
                            if (!ok) return ""; else return base.CustomerTypes.GetAt(bankAccount.GetAccountClass());
                        }
                    } else return "";
                case 16:
                    ok = !IsExpirationInvalid();
                    if (!ok) {
                        ok = !(base.AccountTypes.Size() == 0);
                        if (!ok) return "";
                        else {
                            ok = !(CompareIgnoreCase(base.AccountTypes.GetAt(bankAccount.GetAccountType()), "NULL") == 0);
                            if (!ok) return ""; else return base.AccountTypes.GetAt(bankAccount.GetAccountType());
                        }
                    } else return "";
                case 17:
                    ok = !IsExpirationInvalid();
                    if (!ok) return bankAccount.GetCheckNumber(); else return "";
                case 18:
                    ok = !IsExpirationInvalid();
                    if (!ok) {
                        // Field 18 sends the account number when it is present. Otherwise it falls
                        // back to the customer's name: the full name first, then first and last
                        // names joined as in case 7 (without saving the result), and finally an
                        // empty string.
                        ok = TextLength(bankAccount.GetAccountNumber()) <= 0;
                        if (!ok) return bankAccount.GetAccountNumber();
                        else {
                            ok = TextLength(address.GetFullName()) <= 0 && TextLength(address.GetFirstName()) <= 0 && !(TextLength(address.GetLastName()) > 0);
                            if (!ok) {
                                ok = TextLength(address.GetFullName()) <= 0;
                                if (!ok) return address.GetFullName();
                                else {
                                    workBuffer.Clear();

                                    workBuffer.Assign(address.GetFirstName());
                                    ok = workBuffer.Length() <= 0 || !(TextLength(address.GetLastName()) > 0);
                                    if (!ok)
                                        workBuffer.Append(" ");
                                    workBuffer.Append(address.GetLastName());
                                    return workBuffer.Value();
                                }
                            } else return "";
                        }
                    } else return "";
                case 19:
                    return GetPhone();
                case 20:
                    return GetEmail();
                case 21:
                    return GetCountry();
                case 22:
                    return GetReturnUrl();
                case 23:
                    return GetLastName();
                case 24:
                    return address.GetId();
                case 25:
                    // When the gateway has no separate last-name field (slot 26 is "NULL"), field
                    // 25 carries the combined first and last name. Otherwise it carries the first
                    // name only.
                    ok = !(CompareIgnoreCase(base.RequestFields.GetAt(26), "NULL") == 0);
                    if (!ok) {
                        workBuffer.Assign(address.GetFirstName());
                        ok = workBuffer.Length() <= 0 || !(TextLength(address.GetLastName()) > 0);
                        if (!ok)
                            workBuffer.Append(" ");
                        workBuffer.Append(address.GetLastName());
                        return workBuffer.Value();
                    } else return address.GetFirstName();
                case 26:
                    return address.GetLastName();
                case 27:
                    return address.GetAddress();
                case 28:
                    return address.GetAddress2();
                case 29:
                    return address.GetCity();
                case 30:
                    return address.GetState();
                case 31:
                    return address.GetZip();
                case 32:
                    return address.GetCountry();
                case 33:
                    return address.GetEmail();
                case 34:
                    return address.GetPhone();
                case 35:
                    return address.GetFax();
                case 36:
                    // Line items follow the same pattern. With no description field (slot 37 is
                    // "NULL"), the item name and description are joined with a space into field
                    // 36.
                    ok = !(CompareIgnoreCase(base.RequestFields.GetAt(37), "NULL") == 0);
                    if (!ok) {
                        workBuffer.Assign(closer.GetItemName());
                        ok = workBuffer.Length() <= 0 || !(TextLength(closer.GetItemDescription()) > 0);
                        if (!ok)
                            workBuffer.Append(" ");
                        workBuffer.Append(closer.GetItemDescription());
                        return workBuffer.Value();
                    } else return closer.GetItemName();
                case 37:
                    return closer.GetItemDescription();
                case 38:
                    return closer.GetItemCode();
                case 39:
                    return closer.GetUnitPrice();
                case 40:
                    return closer.GetQuantity();
                case 41:
                    return closer.GetUnitOfMeasure();
                case 42:
                    return closer.GetTaxRate();
                case 43:
                    return closer.GetDiscountAmount();
                case 44:
                    return closer.GetCommodityCode();
                case 45:
                    return closer.GetTotalAmount();
                // The cases from 46 to 53 are not in numeric order, which does not matter to the
                // switch. Fields 50 and 51 pass through ConvertRequestDate.
                case 51:
                    return ConvertRequestDate(customerProfile.GetSortField());
                case 47:
                    // Frequency units are mapped case-insensitively: D, Day or Days to
                    // IntervalUnits[0]; W, Week or Weeks to [1]; M, Month or Months to [2]; Y,
                    // Year or Years to [3]. Anything else is sent unchanged, and an empty table
                    // sends the raw value. SetResponseValue case 23 performs the reverse mapping.
                    ok = !(base.IntervalUnits.Size() == 0);
                    if (!ok)
                        return customerProfile.GetSortOrder();
                    else {
                        ok = CompareIgnoreCase(customerProfile.GetSortOrder(), "D") != 0 && CompareIgnoreCase(customerProfile.GetSortOrder(), "Day") != 0 && CompareIgnoreCase(customerProfile.GetSortOrder(), "Days") != 0;
                        if (!ok)
                            workBuffer.Assign(base.IntervalUnits.GetAt(0));
                        else {
                            ok = CompareIgnoreCase(customerProfile.GetSortOrder(), "W") != 0 && CompareIgnoreCase(customerProfile.GetSortOrder(), "Week") != 0 && CompareIgnoreCase(customerProfile.GetSortOrder(), "Weeks") != 0;
                            if (!ok)
                                workBuffer.Assign(base.IntervalUnits.GetAt(1));
                            else {
                                ok = CompareIgnoreCase(customerProfile.GetSortOrder(), "M") != 0 && CompareIgnoreCase(customerProfile.GetSortOrder(), "Month") != 0 && CompareIgnoreCase(customerProfile.GetSortOrder(), "Months") != 0;
                                if (!ok)
                                    workBuffer.Assign(base.IntervalUnits.GetAt(2));
                                else {
                                    ok = CompareIgnoreCase(customerProfile.GetSortOrder(), "Y") != 0 && CompareIgnoreCase(customerProfile.GetSortOrder(), "Year") != 0 && CompareIgnoreCase(customerProfile.GetSortOrder(), "Years") != 0;
                                    if (!ok)
                                        workBuffer.Assign(base.IntervalUnits.GetAt(3));
                                    else
                                        workBuffer.Assign(customerProfile.GetSortOrder());
                                }
                            }
                        }
                        // A mapped entry of "NULL" means the gateway lacks that unit, so the
                        // request stops with 593 instead of sending the literal "NULL".
                        ok = !workBuffer.IsEqualTo("NULL");
                        if (!ok) {
                            throw new GatewayException(593, "Invalid PaymentSchedule FrequencyUnit value specified.");
                        }
                        return workBuffer.Value();
                    }
                case 48:
                    // The keywords None, Daily, Weekly, BiWeekly, FourWeeks, SemiMonthly, Monthly,
                    // BiMonthly, Quarterly, SemiAnnually and Annually map to BillingIntervals
                    // entries 0 to 10, so "Quarterly" becomes entry 8. Unknown keywords pass
                    // through unchanged. A "NULL" result raises 593, and SetResponseValue case 24
                    // performs the reverse mapping.
                    ok = !(this.BillingIntervals.Size() == 0);
                    if (!ok)
                        return customerProfile.GetKeyword();
                    else {
                        ok = !(CompareIgnoreCase(customerProfile.GetKeyword(), "None") == 0);
                        if (!ok)
                            workBuffer.Assign(this.BillingIntervals.GetAt(0));
                        else {
                            ok = !(CompareIgnoreCase(customerProfile.GetKeyword(), "Daily") == 0);
                            if (!ok)
                                workBuffer.Assign(this.BillingIntervals.GetAt(1));
                            else {
                                ok = !(CompareIgnoreCase(customerProfile.GetKeyword(), "Weekly") == 0);
                                if (!ok)
                                    workBuffer.Assign(this.BillingIntervals.GetAt(2));
                                else {
                                    ok = !(CompareIgnoreCase(customerProfile.GetKeyword(), "BiWeekly") == 0);
                                    if (!ok)
                                        workBuffer.Assign(this.BillingIntervals.GetAt(3));
                                    else {
                                        ok = !(CompareIgnoreCase(customerProfile.GetKeyword(), "FourWeeks") == 0);
                                        if (!ok)
                                            workBuffer.Assign(this.BillingIntervals.GetAt(4));
                                        else {
                                            ok = !(CompareIgnoreCase(customerProfile.GetKeyword(), "SemiMonthly") == 0);
                                            if (!ok)
                                                workBuffer.Assign(this.BillingIntervals.GetAt(5));
                                            else {
                                                ok = !(CompareIgnoreCase(customerProfile.GetKeyword(), "Monthly") == 0);
                                                if (!ok)
                                                    workBuffer.Assign(this.BillingIntervals.GetAt(6));
                                                else {
                                                    ok = !(CompareIgnoreCase(customerProfile.GetKeyword(), "BiMonthly") == 0);
                                                    if (!ok)
                                                        workBuffer.Assign(this.BillingIntervals.GetAt(7));
                                                    else {
                                                        ok = !(CompareIgnoreCase(customerProfile.GetKeyword(), "Quarterly") == 0);
                                                        if (!ok)
                                                            workBuffer.Assign(this.BillingIntervals.GetAt(8));
                                                        else {
                                                            ok = !(CompareIgnoreCase(customerProfile.GetKeyword(), "SemiAnnually") == 0);
                                                            if (!ok)
                                                                workBuffer.Assign(this.BillingIntervals.GetAt(9));
                                                            else {
                                                                ok = !(CompareIgnoreCase(customerProfile.GetKeyword(), "Annually") == 0);
                                                                if (!ok)
                                                                    workBuffer.Assign(this.BillingIntervals.GetAt(10));
                                                                else
                                                                    workBuffer.Assign(customerProfile.GetKeyword());
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        ok = !workBuffer.IsEqualTo("NULL");
                        if (!ok) {
                            throw new GatewayException(593, "Invalid PaymentSchedule Frequency value specified.");
                        }
                        return workBuffer.Value();
                    }
                case 46:
                    return customerProfile.GetRegion();
                case 50:
                    return ConvertRequestDate(customerProfile.GetTag());
                case 49:
                    // Zero means unset and sends nothing. Any other value is written as decimal
                    // text, so 12 gives "12"; case 53 applies the same rule to the page size.
                    ok = !(customerProfile.GetPageIndex() == 0);
                    if (!ok) return ""; else {
                        workBuffer.Clear();

                        workBuffer.AppendNumber(customerProfile.GetPageIndex());

                        return workBuffer.Value();
                    }
                case 52:
                    return customerProfile.GetCategory();
                case 53:
                    ok = !(customerProfile.GetPageSize() == 0);
                    if (!ok) return ""; else {
                        workBuffer.Clear();

                        workBuffer.AppendNumber(customerProfile.GetPageSize());

                        return workBuffer.Value();
                    }
                case 54:
                    // Sends the action name for the current transaction type (type 3 reads
                    // ActionNames[3]), but only when slot 54 has a wire name.
                    ok = !(CompareIgnoreCase(base.RequestFields.GetAt(54), "NULL") == 0);
                    if (!ok) return ""; else return base.ActionNames.GetAt(GetTransactionType());
                case 55:
                    return base.GetMerchantCode();
                case 56:
                    return GetTerminalId();
                case 57:
                    return GetApiKey();
                case 58:
                    return ResetFields();
                case 59:
                    return GetTransactionKey();
                case 60:
                    return GetLoginId();
                case 61:
                    // Sends the right-hand side of the true/false pair, which is "False" with the
                    // default pair.
                    return FormatTrueFalse(false);
                case 62:
                    ok = !(CompareIgnoreCase(base.RequestFields.GetAt(62), "NULL") == 0);
                    if (!ok) return ""; else {
                        // Test mode selects ConfirmationFlags[1] and live mode selects [0]. An
                        // empty table or a "NULL" wire name for slot 62 sends nothing.
                        ok = !(ConfirmationFlags.Size() == 0);
                        if (!ok) return ""; else return ConfirmationFlags.GetAt(this.GetTestMode() ? 1 : 0);
                    }
                case 63:
                    ok = !(base.EcheckTypes.Size() == 0);
                    if (!ok) return ""; else {
                        ok = !(CompareIgnoreCase(base.EcheckTypes.GetAt(GetECheckType()), "NULL") == 0);
                        if (!ok) return ""; else return base.EcheckTypes.GetAt(GetECheckType());
                    }
                case 64:
                    return GetAddress2();
                case 65:
                    return GetAddress1();
                // Any id not listed, including 66 and above, raises 508. When includeEmpty is
                // false, PopulateFields calls this for every RequestFields index, so a table
                // longer than 66 entries then fails here.
                default:
                    throw new GatewayException(508, "Error Indexing FieldVals.");
            }

        }

        /// <summary>
        /// Reads back stored reply values using the indices SetResponseValue writes. Indices 7 and
        /// 11 always read as empty. Indices 28 to 47 are accepted by SetResponseValue but not here,
        /// so reading them raises 508.
        /// </summary>
        protected internal string GetResponseValue(int index) {
            switch (index) {
                case 2:
                    return gatewayResponse.GetOrderId();
                case 7:
                    return "";
                case 5:
                    return gatewayResponse.GetInvoiceNumber();
                case 0:
                    return gatewayResponse.GetPoNumber();
                case 4:
                    return gatewayResponse.GetDescription();
                case 9:
                    return gatewayResponse.GetReferenceCode();
                case 10:
                    return gatewayResponse.GetIndustry();
                case 6:
                    return gatewayResponse.GetProductCode();
                case 8:
                    return gatewayResponse.GetCurrency();
                case 1:
                    return gatewayResponse.GetCustomerCode();
                case 3:
                    return gatewayResponse.GetShippingMethod();
                case 12:
                    return gatewayResponse.GetCustom();
                case 11:
                    return "";
                case 27:
                    return billing.GetCardNumber();
                case 23:
                    return billing.GetCardType();
                case 24:
                    return billing.GetTrack1();
                case 22:
                    return billing.GetCvv();
                case 26:
                    return billing.GetDescription();
                case 20:
                    return billing.GetReference();
                case 21:
                    return billing.GetMemo();
                case 25:
                    // The start year is written as decimal text through the shared workBuffer.
                    workBuffer.Clear();

                    workBuffer.AppendNumber(billing.GetStartYear());

                    return workBuffer.Value();

                default:
                    throw new GatewayException(508, "Error Indexing ResponseVals.");
            }
        }

        /// <summary>
        /// Cleans a raw reply value and stores it in gatewayResponse, billing or address according
        /// to the index. Carriage returns, line feeds and double quotes are removed before entity
        /// decoding through utility, so "\"Ann\"\r\n" is stored as Ann. An unknown index raises
        /// 508, and the return value is always 0.
        /// </summary>
        protected internal override int SetResponseValue(int index, string value) {
            int result = 0;
            TextBuilder text = new TextBuilder();
            text.Assign(value);
            text.RemoveChar('\r');
            text.RemoveChar('\n');
            text.RemoveChar('"');
            this.utility.DecodeEntities(text);
            bool matched;
            switch (index) {
                case 2:
                    gatewayResponse.SetOrderId(text.Value());
                    break;
                // Indices 7 and 11 are accepted but discarded, which matches the empty reads in
                // GetResponseValue.
                case 7:
                    break;
                case 5:
                    gatewayResponse.SetInvoiceNumber(text.Value());
                    break;
                case 0:
                    gatewayResponse.SetPoNumber(text.Value());
                    break;
                case 4:
                    gatewayResponse.SetDescription(text.Value());
                    break;
                case 9:
                    gatewayResponse.SetReferenceCode(text.Value());
                    break;
                case 10:
                    gatewayResponse.SetIndustry(text.Value());
                    break;
                case 6:
                    gatewayResponse.SetProductCode(text.Value());
                    break;
                case 8:
                    gatewayResponse.SetCurrency(text.Value());
                    break;
                case 1:
                    gatewayResponse.SetCustomerCode(text.Value());
                    break;
                case 3:
                    gatewayResponse.SetShippingMethod(text.Value());
                    break;
                case 12:
                    gatewayResponse.SetCustom(text.Value());
                    break;
                case 11:
                    break;
                case 29:
                    billing.SetExpirationMonth(text.Value());
                    break;
                case 30:
                    billing.SetExpirationYear(text.Value());
                    break;
                case 28:
                    billing.SetCardholderName(text.Value());
                    break;
                case 27:
                    // Indices 27, 33, 34 and 26 go through ConvertResponseDate, which moves them
                    // from the gateway date pattern to the local one and can raise 676.
                    billing.SetCardNumber(ConvertResponseDate(text.Value()));
                    break;
                case 23:
                    // Reverse of GetFieldValue case 47. A gateway unit equal, ignoring case, to
                    // IntervalUnits[0] to [3] is stored as "Days", "Weeks", "Months" or "Years".
                    // Other text, or any text when the table is empty, is kept as received.
                    matched = !(base.IntervalUnits.Size() == 0);
                    if (!matched)
                        billing.SetCardType(text.Value());
                    else {
                        matched = !(CompareIgnoreCase(base.IntervalUnits.GetAt(0), text.Value()) == 0);
                        if (!matched)
                            billing.SetCardType("Days");
                        else {
                            matched = !(CompareIgnoreCase(base.IntervalUnits.GetAt(1), text.Value()) == 0);
                            if (!matched)
                                billing.SetCardType("Weeks");
                            else {
                                matched = !(CompareIgnoreCase(base.IntervalUnits.GetAt(2), text.Value()) == 0);
                                if (!matched)
                                    billing.SetCardType("Months");
                                else {
                                    matched = !(CompareIgnoreCase(base.IntervalUnits.GetAt(3), text.Value()) == 0);
                                    if (!matched)
                                        billing.SetCardType("Years");
                                    else
                                        billing.SetCardType(text.Value());
                                }
                            }
                        }
                    }
                    break;
                case 24:
                    // Reverse of GetFieldValue case 48. A match against BillingIntervals[0] to
                    // [10] is stored as the keyword from None to Annually, and unmatched text is
                    // kept. The checks run in table order, so if two entries hold the same code,
                    // the earlier keyword wins.
                    matched = !(this.BillingIntervals.Size() == 0);
                    if (!matched)
                        billing.SetTrack1(text.Value());
                    else {
                        matched = !(CompareIgnoreCase(this.BillingIntervals.GetAt(0), text.Value()) == 0);
                        if (!matched)
                            billing.SetTrack1("None");
                        else {
                            matched = !(CompareIgnoreCase(this.BillingIntervals.GetAt(1), text.Value()) == 0);
                            if (!matched)
                                billing.SetTrack1("Daily");
                            else {
                                matched = !(CompareIgnoreCase(this.BillingIntervals.GetAt(2), text.Value()) == 0);
                                if (!matched)
                                    billing.SetTrack1("Weekly");
                                else {
                                    matched = !(CompareIgnoreCase(this.BillingIntervals.GetAt(3), text.Value()) == 0);
                                    if (!matched)
                                        billing.SetTrack1("BiWeekly");
                                    else {
                                        matched = !(CompareIgnoreCase(this.BillingIntervals.GetAt(4), text.Value()) == 0);
                                        if (!matched)
                                            billing.SetTrack1("FourWeeks");
                                        else {
                                            matched = !(CompareIgnoreCase(this.BillingIntervals.GetAt(5), text.Value()) == 0);
                                            if (!matched)
                                                billing.SetTrack1("SemiMonthly");
                                            else {
                                                matched = !(CompareIgnoreCase(this.BillingIntervals.GetAt(6), text.Value()) == 0);
                                                if (!matched)
                                                    billing.SetTrack1("Monthly");
                                                else {
                                                    matched = !(CompareIgnoreCase(this.BillingIntervals.GetAt(7), text.Value()) == 0);
                                                    if (!matched)
                                                        billing.SetTrack1("BiMonthly");
                                                    else {
                                                        matched = !(CompareIgnoreCase(this.BillingIntervals.GetAt(8), text.Value()) == 0);
                                                        if (!matched)
                                                            billing.SetTrack1("Quarterly");
                                                        else {
                                                            matched = !(CompareIgnoreCase(this.BillingIntervals.GetAt(9), text.Value()) == 0);
                                                            if (!matched)
                                                                billing.SetTrack1("SemiAnnually");
                                                            else {
                                                                matched = !(CompareIgnoreCase(this.BillingIntervals.GetAt(10), text.Value()) == 0);
                                                                if (!matched)
                                                                    billing.SetTrack1("Annually");
                                                                else
                                                                    billing.SetTrack1(text.Value());
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                case 33:
                    billing.SetTrack2(ConvertResponseDate(text.Value()));
                    break;
                case 34:
                    billing.SetPin(ConvertResponseDate(text.Value()));
                    break;
                case 22:
                    billing.SetCvv(text.Value());
                    break;
                case 32:
                    billing.SetStartMonth(text.Value());
                    break;
                case 26:
                    billing.SetDescription(ConvertResponseDate(text.Value()));
                    break;
                case 20:
                    billing.SetReference(text.Value());
                    break;
                case 21:
                    billing.SetMemo(text.Value());
                    break;
                case 31:
                    billing.SetComment(text.Value());
                    break;
                case 25:
                    billing.SetStartYear(text.Value());
                    break;
                case 35:
                    // Indices 35 to 47 fill the customer address record one field each.
                    address.SetId(text.Value());
                    break;
                case 36:
                    address.SetFullName(text.Value());
                    break;
                case 37:
                    address.SetFirstName(text.Value());
                    break;
                case 38:
                    address.SetLastName(text.Value());
                    break;
                case 39:
                    address.SetAddress(text.Value());
                    break;
                case 40:
                    address.SetAddress2(text.Value());
                    break;
                case 41:
                    address.SetCity(text.Value());
                    break;
                case 42:
                    address.SetState(text.Value());
                    break;
                case 43:
                    address.SetZip(text.Value());
                    break;
                case 44:
                    address.SetCountry(text.Value());
                    break;
                case 45:
                    address.SetEmail(text.Value());
                    break;
                case 46:
                    address.SetPhone(text.Value());
                    break;
                case 47:
                    address.SetFax(text.Value());
                    break;
                default:
                    throw new GatewayException(508, "Error Indexing ResponseVals.");
            }

            return result;
        }

        /// <summary>
        /// Adds one request field per RequestFields entry, then one per extra name/value pair, in
        /// that order. Fields named "NULL" or "FILLER" are never sent. Empty values are skipped
        /// unless includeEmpty is set. Always returns 0.
        /// </summary>
        private int PopulateFields(bool includeEmpty) {
            int result = 0;
            bool ok;
            for (int fieldIndex = 0; fieldIndex < base.RequestFields.Size(); fieldIndex++) {
                TextBuilder formatted;
                // Ids 2 and 3 (expiry month and year) go through FormatExpirationDate when
                // DateFormats slot 3 holds a pattern. Otherwise they use the plain two-digit
                // values, like every other field.
                ok = !(fieldIndex == 2 || fieldIndex == 3) || CompareIgnoreCase(base.DateFormats.GetAt(3), "NULL") == 0;
                if (!ok) {
                    ok = CompareIgnoreCase(GetRequestFieldName(fieldIndex), "NULL") != 0 && CompareIgnoreCase(GetRequestFieldName(fieldIndex), "FILLER") != 0;
                    if (!ok) continue;
                    formatted = new TextBuilder();
                    formatted.Assign(FormatExpirationDate(fieldIndex));
                    ok = !includeEmpty && !(formatted.Length() > 0);
                    if (!ok) {
                        AddRequestField(GetRequestFieldName(fieldIndex), formatted.Value());
                    }
                } else {
                    // When includeEmpty is false, GetFieldValue runs before the name checks. Its
                    // exceptions and side effects, such as saving a composed full name, therefore
                    // happen even for fields that are not sent. For fields that are added, the
                    // value is computed a second time.
                    ok = !((includeEmpty || TextLength(GetFieldValue(fieldIndex)) > 0) && CompareIgnoreCase(GetRequestFieldName(fieldIndex), "NULL") != 0) || CompareIgnoreCase(GetRequestFieldName(fieldIndex), "FILLER") == 0;
                    if (!ok) {
                        AddRequestField(GetRequestFieldName(fieldIndex), GetFieldValue(fieldIndex));
                    }
                }
            }
            // Extra pairs are not filtered by name. Only the empty-value rule applies to them.
            for (int extraIndex = 0; extraIndex < ExtraNames.Size(); extraIndex++) {
                ok = !includeEmpty && !(TextLength(GetExtraValue(extraIndex)) > 0);
                if (!ok) {
                    AddRequestField(GetExtraName(extraIndex), GetExtraValue(extraIndex));
                }
            }
            return result;
        }

        /// <summary>
        /// Submits to the server URL and parses the reply as response kind 1. The raw reply is
        /// copied into the response comments whether or not an exception occurs; on failure this
        /// happens before the exception is rethrown, so callers can still see what the gateway
        /// sent. Always returns 0.
        /// </summary>
        private int ExecuteAuthorize() {
            int result = 0;

            try {
                Submit(base.GetServerUrl());
                ProcessResponse(1);
            }
            catch (GatewayException error) {
                gatewayResponse.SetComments(GetRawResponse());
                throw error;
            }

            gatewayResponse.SetComments(GetRawResponse());
            return result;
        }

        private int ExecuteCapture() {
            int result = 0;

            try {
                // A non-empty pending capture amount is applied before submission, so it is part
                // of the request. The reply is then parsed as response kind 2.
                if (base.captureAmount.Length() > 0) {
                    SetCaptureAmount(base.captureAmount.AsString());
                }
                Submit(base.GetServerUrl());
                ProcessResponse(2);

            }
            catch (GatewayException error) {

                gatewayResponse.SetComments(GetRawResponse());
                throw error;
            }

            gatewayResponse.SetComments(GetRawResponse());
            return result;
        }

        private int ExecuteVoid() {
            int result = 0;

            try {
                // A void with a capture amount pending runs the capture flow instead. Otherwise
                // the request is submitted and SendVoid is called without ProcessResponse, and
                // either way the raw reply ends up in the comments.
                if (base.captureAmount.Length() > 0) {
                    this.ExecuteCapture();
                } else {
                    Submit(base.GetServerUrl());

                    base.SendVoid();
                }
            }
            catch (GatewayException error) {
                gatewayResponse.SetComments(GetRawResponse());
                throw error;
            }

            gatewayResponse.SetComments(GetRawResponse());
            return result;
        }

        /// <summary>
        /// Posts the request as a form, reads the reply into ResponseFields and updates the
        /// approval flag. For type 3, the connection pool and cache are reset and the same request
        /// is posted again with a timeout argument of 20, this time into ProfileResponseFields. The
        /// approval flag reflects only the first reply.
        /// </summary>
        private int PostTransaction(string request) {
            int result = 0;
            this.PostForm(base.ResponseFields, request);
            UpdateApprovalStatus();
            if (GetTransactionType() == 3) {
                ConnectionPool.Reset();
                CacheStore.Reset();
                PostFormWithTimeout(base.ProfileResponseFields, request, 20);
            }
            return result;
        }

        /// <summary>
        /// JSON requests go to the "/json/" path in a single pass, with no type-3 follow-up.
        /// </summary>
        private int PostJsonRequest(string request) {
            int result = 0;
            PostJson(base.ResponseFields, request, "/json/");
            UpdateApprovalStatus();
            return result;
        }

        /// <summary>
        /// The separator and quoted flag are passed through to PostDelimited. Type 3 adds a second
        /// pass into ProfileResponseFields, without the resets done in PostTransaction.
        /// </summary>
        private int PostRequestWithSeparator(string request, char separator, bool quoted) {
            int result = 0;
            PostDelimited(base.ResponseFields, request, separator, quoted);
            UpdateApprovalStatus();
            if (GetTransactionType() == 3) {
                PostDelimited(base.ProfileResponseFields, request, separator, quoted);
            }
            return result;
        }

        /// <summary>
        /// Path-style post under "/". It has the same type-3 second pass, with a timeout argument
        /// of 20, as PostTransaction, but without resetting the pool or cache.
        /// </summary>
        private int PostPathRequest(string request) {
            int result = 0;
            this.PostPath(base.ResponseFields, request, "/");
            UpdateApprovalStatus();
            if (GetTransactionType() == 3) {
                this.PostPathWithTimeout(base.ProfileResponseFields, request, "/", 20);
            }
            return result;
        }

        /// <summary>
        /// Makes the path start with "/json" and a slash: "payments" and "/payments" both become
        /// "/json/payments", while "/json/payments" is kept as is. The sender's resolved URL is
        /// returned only if the sender is ready and Prepare accepts the path; otherwise the result
        /// is an empty string.
        /// </summary>
        private string BuildRequestUrl(IRequestSender sender, string path) {
            TextBuilder url = new TextBuilder();
            bool hasPrefix = CompareStart(path, "/json", 5) == 0;
            if (!hasPrefix)
                url.Append("/json");
            hasPrefix = CompareStart(path, "/", 1) == 0;
            if (!hasPrefix)
                url.Append("/");
            url.Append(path);
            return !(!sender.IsReady() || !sender.Prepare(url.Value())) ? sender.GetUrl() : "";
        }

        /// <summary>
        /// Marks the response approved when SuccessValues contains the value in the PO-number slot,
        /// and unapproved otherwise, so a flag from an earlier call is always overwritten. Always
        /// returns 0.
        /// </summary>
        private int UpdateApprovalStatus() {
            if (!(base.SuccessValues.IndexOf(gatewayResponse.GetPoNumber()) < 0))
                gatewayResponse.SetIsEnabled(true);
            else
                gatewayResponse.SetIsEnabled(false);
            return 0;
        }

        /// <summary>
        /// Checks a request before it is sent. The transaction type must be supported, the
        /// frequency keyword must be an integer when slot 47 has a wire name, and both amounts must
        /// match the decimal style in DateFormats slot 0. Returns 0 or throws.
        /// </summary>
        private int ValidateRequestAmounts() {
            int result = 0;
            ValidateTransactionType(GetTransactionType());
            TextBuilder recurAmount;
            // When partial approval is allowed, the bank account holder is passed to
            // ApplyAccountHolder before the remaining checks.
            bool ok = !IsAllowPartial();
            if (!ok) {
                ApplyAccountHolder(bankAccount.GetAccountHolder());
            }
            // A named slot 47 means this gateway needs the frequency keyword as an integer.
            // "Monthly" raises 593, while "30" passes.
            ok = CompareIgnoreCase(base.RequestFields.GetAt(47), "NULL") == 0;
            if (!ok) {
                ok = this.utility.IsInteger(customerProfile.GetKeyword());
                if (!ok)
                    throw new GatewayException(593, "PaymentScheduleFrequency must be an integer value for this gateway.");
            }
            // When slot 0 is "True", a non-empty amount must contain a decimal point: "12.50"
            // passes and "1250" raises 511. When it is "False", the amount must be pennies with no
            // point: "1250" passes and "12.50" raises 511. Any other setting, or an empty amount,
            // skips the check.
            ok = CompareIgnoreCase(base.DateFormats.GetAt(0), "True") != 0 || !(amountBuffer.Length() > 0);
            if (!ok) {
                ok = !(amountBuffer.IndexOf(".") == -1);
                if (!ok)
                    throw new GatewayException(511, "TransactionAmount must be specified with a decimal point.");
            } else {
                ok = CompareIgnoreCase(base.DateFormats.GetAt(0), "False") != 0 || !(amountBuffer.Length() > 0);
                if (!ok) {
                    ok = amountBuffer.IndexOf(".") == -1;
                    if (!ok)
                        throw new GatewayException(511, "TransactionAmount must be formatted as the number of pennies with no decimal point.");
                }
            }
            recurAmount = new TextBuilder();
            // The recurring amount is read from customerProfile.GetRegion(), the same value
            // GetFieldValue sends as field 46. It is checked by the same slot-0 rule as the
            // transaction amount.
            recurAmount.Assign(customerProfile.GetRegion());
            ok = CompareIgnoreCase(base.DateFormats.GetAt(0), "True") != 0 || !(recurAmount.Length() > 0);
            if (!ok) {
                ok = !(recurAmount.IndexOf(".") == -1);
                if (!ok)
                    throw new GatewayException(511, "RecurAmount must be specified with a decimal point.");
            } else {
                ok = CompareIgnoreCase(base.DateFormats.GetAt(0), "False") != 0 || !(recurAmount.Length() > 0);
                if (!ok) {
                    ok = recurAmount.IndexOf(".") == -1;
                    if (!ok)
                        throw new GatewayException(511, "RecurAmount must be formatted as the number of pennies with no decimal point.");
                }
            }
            return result;
        }

    }
}
