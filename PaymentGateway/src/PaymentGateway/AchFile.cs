using System;

namespace PaymentGateway {
    /// <summary>
    /// Builds, parses and renders as XML the records of a NACHA (ACH) file.
    /// </summary>
    internal class AchFile : ITimeoutProvider {
        /// <summary>
        /// Resets all record fields to their default values.
        /// </summary>
        public virtual void ResetFields() {
            // Every setter below runs its own validation. Empty strings pass every string check,
            // and each number given here must be inside its setter's allowed range, or the reset
            // itself throws.
            SetBankRoutingNumber("");
            SetMerchantIdNumber("");
            SetFileCreationDate("");
            SetFileCreationTime("");
            SetFileIdModifier("");
            SetBankName("");
            SetMerchantName("");
            SetReferenceCode("");
            // The blocking factor setter accepts only 10, so this is the only value that can be
            // used here.
            SetBlockingFactor(10);

            // Service class 200 is the only one of the three accepted codes used as the reset
            // default. Zero would be rejected by SetServiceClass.
            SetServiceClass(200);
            // Standard entry class 0 maps to "PPD" in GetStandardEntryClassCode.
            SetStandardEntryClass(0);
            SetBatchNumber(0);
            SetDiscretionaryData("");
            SetTransactionDescription("");
            SetTransactionDate("");
            SetEffectiveEntryDate("");
            SetOriginatorStatusCode("");
            SetSettlementDate("");

            SetMessageAuthCode("");
            SetEntryAddendaCount(0);
            SetEntryHash("");
            SetTotalDebitAmount(0);
            SetTotalCreditAmount(0);
            SetBatchCount(0);
            SetBlockCount(0);

            SetTransactionType(0);
            SetRecipientRoutingNumber("");
            SetRecipientAccountNumber("");
            SetTransactionAmount(0);
            SetRecipientId("");
            SetRecipientName("");
            SetRecurringPayment(false);
            SetAddendaCount(0);
            SetTraceNumber("");
            SetDetailDiscretionaryData("");
            // The IAT-only fields and the indexed addenda arrays are not cleared here. They keep
            // their values, and AddendaPaymentIndex and ForeignBankIndex keep their positions,
            // across a reset.
            SetAddendaReturnCode("");
            SetOriginalAddendaTrace("");
            SetDateOfDeath("");
            SetOriginalRoutingNumber("");
            SetAddendaType(0);
            SetPaymentRelatedInfo("");
            SetAddendaSequenceNumber(0);
            SetAddendaTrace("");
        }

        private void ValidateCorTransactionType() {
            // Callers reach this only when the standard entry class is 9, which
            // GetStandardEntryClassCode maps to "COR". Any other transaction code throws.
            switch (GetTransactionType()) {
                case 21:
                case 26:
                case 31:
                case 36:
                    break;
                default:
                    throw new GatewayException(-1, "COR (Notification of Change) detail records must be sent with transaction type 21, 26, 31, or 36.");
            }
        }

        private void ValidateChangeCode(string code) {
            // Only the exact upper-case strings C01–C13 are accepted here, with no trimming. The
            // stored return code has already been trimmed by ValidateField.
            if (code.Equals("C01") || code.Equals("C02") || code.Equals("C03") || code.Equals("C04") || code.Equals("C05") || code.Equals("C06") || code.Equals("C07") || code.Equals("C08") || code.Equals("C09") || code.Equals("C10") || code.Equals("C11") || code.Equals("C12") || code.Equals("C13")) {
                return;
            }

            // The refused-change codes C61–C69 form the second accepted range. Anything else,
            // including an empty code, falls through to the exception.
            if (code.Equals("C61") || code.Equals("C62") || code.Equals("C63") || code.Equals("C64") || code.Equals("C65") || code.Equals("C66") || code.Equals("C67") || code.Equals("C68") || code.Equals("C69")) {
                return;
            }

            throw new GatewayException(-1, "Addenda Return (change) Code must be in the range C01 to C13 for Notification of Change records, and C61-C69 for Refused Notification of Change records.");
        }

        /// <summary>
        /// Converts a Standard Entry Class code (integer) into a NACHA class code (string).
        /// </summary>
        public string GetStandardEntryClassCode(int entryClass) {
            // The integers are internal indices, not NACHA values. Parsing finds the index by
            // comparing the three-letter code, so changing a mapping here changes which class a
            // parsed batch receives.
            switch (entryClass) {
                case 20:
                    return "ACK";
                case 13:
                    return "ADV";
                case 6:
                    return "ARC";
                case 11:
                    return "ATX";
                case 7:
                    return "BOC";
                case 12:
                    return "CBR";
                case 1:
                    return "CCD";
                case 5:
                    return "CIE";
                case 9:
                    return "COR";
                case 4:
                    return "CTX";
                case 14:
                    return "DNE";
                case 15:
                    return "ENR";
                case 16:
                    return "MTE";
                case 17:
                    return "PBR";
                case 18:
                    return "POP";
                case 19:
                    return "POS";
                case 0:
                    return "PPD";
                case 8:
                    return "RCK";
                case 21:
                    return "SHR";
                case 3:
                    return "TEL";
                case 22:
                    return "TRC";
                case 23:
                    return "TRX";
                case 2:
                    return "WEB";
                case 24:
                    return "XCK";
                case 10:
                    // Index 10 is the IAT class. Several build and parse methods test the class
                    // for 10 directly, so this mapping must stay at 10.
                    return "IAT";    
                // Indices above 24, and negative values, have no code. Callers that loop over
                // indices rely on this throwing only past the range they scan.
                default:
                    throw new GatewayException(-1, "Unknown Standard Entry Class.");
            }
        }

        internal string ReadField(string record, int start, int length) {
            // The helper is given an end position, computed here as start + length, so every
            // caller passes a zero-based start and a field width. For example, ReadField(record,
            // 13, 10) reads positions 13 through 22.
            return ByteConverter.Substring(record, start, start + length);
        }

        internal int ReadIntField(string record, int start, int length, string fieldName) {
            try {
                // int.Parse rejects blank fields. A numeric field that is all spaces raises the
                // "not numeric" error rather than reading as zero.
                return int.Parse(ReadField(record, start, length));
            } catch (Exception) {
                // All parse failures, including overflow, are reported with the same message. The
                // original exception is not kept.
                throw new GatewayException(-1, "Error parsing record: " + fieldName + " is not numeric.");
            }
        }

        internal long ReadLongField(string record, int start, int length, string fieldName) {
            try {
                // Used for amounts up to 18 digits, such as the IAT addenda payment amount. 18
                // nines still fits in a long, whose maximum is about 9.22 × 10^18.
                return long.Parse(ReadField(record, start, length));
            } catch (Exception) {
                throw new GatewayException(-1, "Error parsing record: " + fieldName + " is not numeric.");
            }
        }

        internal int ValidateIntRange(int value, int max, string fieldName) {
            // The lower bound is always 0, so this also rejects negative values. The limit is
            // inclusive: for example, max 9999 allows 9999 and rejects 10000.
            if (value < 0 || value > max)
                throw new GatewayException(-1, "Invalid " + fieldName + ". Valid range is 0-" + max + ".");

            return value;
        }

        internal long ValidateLongRange(long value, long max, string fieldName) {
            // This is the long version of the inclusive range check above. For example, with max
            // 9999999999L a ten-digit amount is accepted and 10000000000 is rejected.
            if (value < 0L || value > max)
                throw new GatewayException(-1, "Invalid " + fieldName + ". Valid range is 0-" + max + ".");

            return value;
        }

        internal string ValidateField(string value, int maxLength, int format, string fieldName) {
            // Input is trimmed first, so the length limit and the format rules apply to the
            // trimmed text. Fixed-width fields read from a record therefore lose their space
            // padding before they are checked.
            value = value.Trim();

            // Empty or whitespace-only input returns "" before any length or format check. Every
            // field can therefore be cleared, even numeric ones, and ResetFields relies on this.
            if (value.Length == 0)
                return "";

            // The length check sits outside the try block. A value that is too long always throws,
            // even when suppressValidationErrors is set.
            if (value.Length > maxLength)
                throw new GatewayException(-1, "Error setting " + (fieldName.Length > 0 ? fieldName : "property") + ". Maximum length for this property is: " + maxLength + ".");

            try {
                // The substitute name is only used in the format messages below. The length
                // message above has its own "property" fallback.
                if (fieldName.Length == 0)
                    fieldName = "This property";

                // Format codes: 0 printable, 1 alpha-numeric, 2 numeric, 3 alpha-numeric without
                // lower case, 4 alpha, 5 alpha without lower case. Any other code, such as the 6
                // used by several IAT setters, matches no case, so only the length is checked.
                switch (format) {
                    case 0:
                        /* printable */ if (!IsPrintable(value)) throw new GatewayException(-1, fieldName + " contains non-printable characters."); break;
                    case 2:
                        /* numeric */ if (!formatter.IsNumeric(value)) throw new GatewayException(-1, fieldName + " must be numeric. (Dollar amounts must be formatted without a period)."); break;
                    case 4:
                        /* alpha */ if (!formatter.IsAlpha(value)) throw new GatewayException(-1, fieldName + " must contain only alpha-characters."); break;
                    case 1:
                        /* alpha-numeric */ if (!formatter.IsAlphaNumeric(value)) throw new GatewayException(-1, fieldName + " must be alpha-numeric."); break;
                    case 5:
                        /* alpha-upper */
                        if (!formatter.IsAlpha(value)) throw new GatewayException(-1, fieldName + " must contain only alpha-characters.");
                        if (!HasNoLowerCase(value)) throw new GatewayException(-1, fieldName + " cannot contain lower-case letters.");
                        break;
                    case 3:
                        /* alpha-numeric-upper */
                        if (!formatter.IsAlphaNumeric(value)) throw new GatewayException(-1, fieldName + " must be alpha-numeric.");
                        if (!HasNoLowerCase(value)) throw new GatewayException(-1, fieldName + " cannot contain lower-case letters.");
                        break;
                }
            } catch (GatewayException error) {
                // When errors are suppressed, the hook is told about the failure and the value is
                // still returned. The caller then stores the value that failed the format check.
                if (suppressValidationErrors)
                    OnValidationError(error);
                else
                    throw error;
            }

            return value;
        }

        /// <summary>
        /// Called with a validation error when validation errors are not thrown.
        /// </summary>
        public virtual long OnValidationError(GatewayException error) {
            // Returns 0 by default. ValidateField ignores the return value, so an override can
            // only observe the error, not veto or replace the value.
            return 0L;
        }

        private bool IsPrintable(string value) {
            for (int index = 0; index < value.Length; index++) {
                char character = value[index];
                // Printable here means character codes 32 through 126. Tabs, line breaks and any
                // non-ASCII character, including accented letters, fail.
                if (!(character > 31 && character < 127))
                    return false;
            }
            return true;
        }

        private bool HasNoLowerCase(string value) {
            for (int index = 0; index < value.Length; index++) {
                char character = value[index];
                // Only ASCII a–z count as lower case. Other characters pass this check and are
                // left to the alpha or alpha-numeric test that runs before it.
                if (character >= 'a' && character <= 'z')
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Provides access to the Immediate Destination Routing Number.
        /// </summary>
        public string GetBankRoutingNumber() {
            return BankRoutingNumber;
        }

        /// <summary>
        /// Sets the Immediate Destination Routing Number.
        /// </summary>
        public void SetBankRoutingNumber(string value) {
            // Trimming happens here as well, so bypassing validation still stores the value
            // without surrounding spaces.
            value = value.Trim();
            // With the bypass flag set, the value is stored without length or digit checks. The
            // builders then write it into a fixed 9-position field, or 8 positions in the batch
            // header and control records.
            if (bypassRoutingCheck)
                BankRoutingNumber = value;
            else
                BankRoutingNumber = ValidateField(value, 9, 2, "Bank Routing Number");
        }

        /// <summary>
        /// Provides access to the Immediate Origin.
        /// </summary>
        public string GetMerchantIdNumber() {
            return MerchantIdNumber;
        }

        /// <summary>
        /// Sets the Immediate Origin.
        /// </summary>
        public void SetMerchantIdNumber(string value) {
            value = value.Trim();
            // With the bypass flag set, the merchant number is stored without the 10-digit numeric
            // check. This allows values such as a leading-letter identifier.
            if (bypassMerchantCheck)
                MerchantIdNumber = value;
            else
                MerchantIdNumber = ValidateField(value, 10, 2, "Merchant Identification Number");
        }

        /// <summary>
        /// Provides access to the File Creation Date.
        /// </summary>
        public string GetFileCreationDate() {
            return FileCreationDate;
        }

        /// <summary>
        /// Sets the File Creation Date.
        /// </summary>
        public void SetFileCreationDate(string value) {
            // Six numeric digits. The order of the date parts is not checked.
            FileCreationDate = ValidateField(value, 6, 2, "File Creation Date");
        }

        /// <summary>
        /// Provides access to the File Creation Time.
        /// </summary>
        public string GetFileCreationTime() {
            return FileCreationTime;
        }

        /// <summary>
        /// Sets the File Creation Time.
        /// </summary>
        public void SetFileCreationTime(string value) {
            // Four numeric digits. Zero, zero, zero, zero is accepted, since only the format is
            // checked.
            FileCreationTime = ValidateField(value, 4, 2, "File Creation Time");
        }

        /// <summary>
        /// Provides access to the FileId modifier.
        /// </summary>
        public string GetFileIdModifier() {
            return FileIdModifier;
        }

        /// <summary>
        /// Sets the FileId modifier.
        /// </summary>
        public void SetFileIdModifier(string value) {
            // One upper-case letter or digit (format 3).
            FileIdModifier = ValidateField(value, 1, 3, "FileIdModifier");
        }

        /// <summary>
        /// Provides access to the bank name.
        /// </summary>
        public string GetBankName() {
            return BankName;
        }

        /// <summary>
        /// Sets the bank name.
        /// </summary>
        public void SetBankName(string value) {
            BankName = ValidateField(value, 23, 0, "Bank Name");
        }

        /// <summary>
        /// Provides access to the merchant name.
        /// </summary>
        public string GetMerchantName() {
            return MerchantName;
        }

        /// <summary>
        /// Sets the merchant name.
        /// </summary>
        public void SetMerchantName(string value) {
            MerchantName = ValidateField(value, 23, 0, "Merchant (Company) Name");
        }

        /// <summary>
        /// Provides access to the reference code.
        /// </summary>
        public string GetReferenceCode() {
            return ReferenceCode;
        }

        /// <summary>
        /// Sets the reference code.
        /// </summary>
        public void SetReferenceCode(string value) {
            ReferenceCode = ValidateField(value, 8, 0, "Reference Code");
        }

        /// <summary>
        /// Sets the file blocking factor, which must be 10.
        /// </summary>
        public void SetBlockingFactor(int value) {
            // Any value other than 10 throws. The builder writes the literal "10" regardless of
            // this field.
            if (value != 10)
                throw new GatewayException(-1, "Invalid Blocking Factor (Must be 10).");

            BlockingFactor = value;
        }

        /// <summary>
        /// Builds a file header record and returns it.
        /// </summary>
        /// <returns>The record.</returns>
        public string BuildFileHeaderRecord() {
            ByteBuilder record = new ByteBuilder();
            // The record type "1" and the priority code "01" are fixed. The parser rejects any
            // file header without them.
            record.Begin("1");
            record.Append("01");
            // A single space precedes the 9-digit routing number, so the routing number starts at
            // position 4. ParseFileHeaderRecord reads it from offset 4 accordingly.
            record.AppendChar(' ');
            formatter.AppendText(record, GetBankRoutingNumber(), 9);
            // The merchant number is padded with spaces to 10 positions. Padding mode 2 is passed
            // through to the formatter unchanged.
            formatter.AppendPadded(record, GetMerchantIdNumber(), 10, ' ', 2);
            formatter.AppendText(record, GetFileCreationDate(), 6);
            formatter.AppendText(record, GetFileCreationTime(), 4);
            formatter.AppendText(record, GetFileIdModifier(), 1);
            // The literal "094" is the record size, "10" the blocking factor and "1" the format
            // code. The parser checks all three at offsets 34, 37 and 39.
            record.Append("094");
            record.Append("10");
            record.AppendChar('1');
            // The three trailing text fields fill positions 40–93: 23 + 23 + 8 = 54 characters, so
            // the record ends at 94.
            formatter.AppendText(record, GetBankName(), 23);
            formatter.AppendText(record, GetMerchantName(), 23);
            formatter.AppendText(record, GetReferenceCode(), 8);
            return record.GetString();
        }

        /// <summary>
        /// Parses a File Header record.
        /// </summary>
        /// <param name="record">The record to parse.</param>
        public void ParseFileHeaderRecord(string record) {
            // Lengths from 40 to 94 are accepted. The first 40 positions hold every mandatory
            // field, and anything after them is read only as far as it exists.
            if (record.Length > 94 || record.Length < 40)
                throw new GatewayException(-1, "File Header Record invalid length.");

            // The length is captured once so that the optional-field checks below can work out how
            // much of each trailing field is present.
            var length = record.Length;

            var field = ReadField(record, 0, 1);

            if (!field.Equals("1"))
                throw new GatewayException(-1, "This is not a File Header Record (Parsed record type: " + field + ".");

            field = ReadField(record, 1, 2);

            if (!field.Equals("01"))
                throw new GatewayException(-1, "Unknown or invalid Priority Code.");

            // Position 3 is not read. It holds the space written by the builder before the routing
            // number.
            SetBankRoutingNumber(ReadField(record, 4, 9));
            SetMerchantIdNumber(ReadField(record, 13, 10));
            SetFileCreationDate(ReadField(record, 23, 6));
            SetFileCreationTime(ReadField(record, 29, 4));
            SetFileIdModifier(ReadField(record, 33, 1));

            field = ReadField(record, 34, 3);

            if (!field.Equals("094"))
                throw new GatewayException(-1, "Invalid Record Size. Expecting '094' but received '" + field + "'.");

            // Blocking factor parsing and validation happen in one call. A non-numeric field and a
            // value other than 10 raise different messages.
            SetBlockingFactor(ReadIntField(record, 37, 2, "Blocking Factor"));

            field = ReadField(record, 39, 1);

            if (!field.Equals("1"))
                throw new GatewayException(-1, "Invalid format code. Expecting '1', but received '" + field + "'.");

            var remaining = 0;

            // The bank name starts at 40. If the record stops early, only what is present is read.
            // For example, a 50-character record gives a 10-character bank name, and the merchant
            // name and reference code are left unchanged rather than cleared.
            if (length > 40) {
                remaining = length - 40;
                SetBankName(ReadField(record, 40, remaining < 23 ? remaining : 23));
            }

            // The merchant name occupies positions 63–85. For example, a 70-character record gives
            // 7 characters here.
            if (length > 63) {
                remaining = length - 63;
                SetMerchantName(ReadField(record, 63, remaining < 23 ? remaining : 23));
            }

            // The reference code occupies positions 86–93. It is capped at 8, which a 94-character
            // record fills exactly.
            if (length > 86) {
                remaining = length - 86;
                SetReferenceCode(ReadField(record, 86, remaining < 8 ? remaining : 8));
            }
        }

        /// <summary>
        /// Builds the file header record XML and returns it.
        /// </summary>
        /// <returns>The record XML.</returns>
        public string ToFileHeaderXml() {
            TextBuilder xml = new TextBuilder();
            xml.Append("<FileHeaderRecord>");
            XmlRecordWriter.WriteElement(xml, "BankRoutingNumber", GetBankRoutingNumber());
            XmlRecordWriter.WriteElement(xml, "MerchantNumber", GetMerchantIdNumber());
            XmlRecordWriter.WriteElement(xml, "FileCreationDate", GetFileCreationDate());
            // Optional elements are passed true for every field here. What that flag controls is
            // left to the writer.
            XmlRecordWriter.WriteOptionalElement(xml, "FileCreationTime", GetFileCreationTime(), true);
            XmlRecordWriter.WriteElement(xml, "FileIdModifier", GetFileIdModifier());
            XmlRecordWriter.WriteOptionalElement(xml, "BankName", GetBankName(), true);
            XmlRecordWriter.WriteOptionalElement(xml, "MerchantName", GetMerchantName(), true);
            XmlRecordWriter.WriteOptionalElement(xml, "ReferenceCode", GetReferenceCode(), true);
            xml.Append("</FileHeaderRecord>");
            return xml.GetText();
        }

        /// <summary>
        /// These limits are twelve digits, matching the 12-position amount fields in both control
        /// records.
        /// </summary>
        private static long MaxTotalDebitAmount = 999999999999L;
        private static long MaxTotalCreditAmount = 999999999999L;

        /// <summary>
        /// One formatter instance is shared by all build methods and by the format checks in
        /// ValidateField.
        /// </summary>
        private RecordFieldFormatter formatter = new RecordFieldFormatter();
        /// <summary>
        /// When set, format errors go to OnValidationError instead of being thrown, and the bad
        /// value is stored. Length errors still throw.
        /// </summary>
        private bool suppressValidationErrors = false;
        private bool bypassMerchantCheck = false;
        private bool bypassRoutingCheck = false;
        private bool strictFormat = true;
        private bool defaultFormat = true;

        internal string BankRoutingNumber = "";
        internal string MerchantIdNumber = "";
        internal string FileCreationDate = "";
        internal string FileCreationTime = "";
        internal string FileIdModifier = "";
        internal string BankName = "";
        internal string MerchantName = "";
        internal string ReferenceCode = "";
        internal int BlockingFactor = 10;

        private int serviceClass = 0;
        private int standardEntryClass = 0;
        private int batchNumber = 0;
        private string discretionaryData = "";
        private string transactionDescription = "";
        private string transactionDate = "";
        private string effectiveEntryDate = "";
        private string originatorStatusCode = "";
        private string settlementDate = "";
        private string iatIndicator = "";
        private string foreignExchangeIndicator = "";
        private int foreignExchangeReferenceIndicator = 0;
        private string foreignExchangeReference = "";
        private string destinationCountryCode = "";
        private string originatorId = "";
        private string companyDescription = "";
        private string originatingCurrencyCode = "";
        private string destinationCurrencyCode = "";
        private int transactionType = 0;
        private string recipientRoutingNumber = "";
        private string recipientAccountNumber = "";
        private long transactionAmount = 0;
        private string recipientName = "";
        private bool recurringPayment = false;
        private int addendaCount = 0;
        protected internal string TraceNumber = "";
        private string recipientId = "";
        private string detailDiscretionaryData = "";
        private string gatewayScreeningIndicator = "";
        private string secondaryScreeningIndicator = "";
        private int addendaType = 0;
        private string paymentRelatedInfo = "";
        private int addendaSequenceNumber = 0;
        protected internal string AddendaTrace = "";
        private string addendaReturnCode = "";
        private string originalAddendaTrace = "";
        private string dateOfDeath = "";
        private string originalRoutingNumber = "";
        private string iatTransactionType = "";
        private long iatPaymentAmount = 0;
        private string foreignTrace = "";
        private string individualName = "";
        private string individualSequenceNumber = "";
        private string originatorName = "";
        private string originatorStreetAddress = "";
        private string originatorSequenceNumber = "";
        private string originatorCityState = "";
        private string originatorCountryZipCode = "";
        private string originatorCitySequenceNumber = "";
        private string originatingName = "";
        private string originatingRoutingQualifier = "";
        private string originatingRouting = "";
        private string originatingCountryCode = "";
        private string originatingSequenceNumber = "";
        private string receivingName = "";
        private string receivingRoutingQualifier = "";
        private string receivingRouting = "";
        private string receivingCountryCode = "";
        private string receivingSequenceNumber = "";
        private string receiverId = "";
        private string receiverStreetAddress = "";
        private string receiverIdSequenceNumber = "";
        private string receiverCityState = "";
        private string receiverCountryZipCode = "";
        private string receiverCityStateSequenceNumber = "";

        /// <summary>
        /// Index of the next type 17 addenda to build or render. Build and XML output advance it,
        /// and parsing does not. Since there are only two slots, a third type 17 record without a
        /// reset of this index goes past the end of the arrays.
        /// </summary>
        protected internal int AddendaPaymentIndex = 0;
        /// <summary>
        /// Two slots, indexed by AddendaPaymentIndex. The indexed accessors accept only 0 or 1.
        /// </summary>
        private string[] addendaPaymentInfo = new string[] { "", "" };
        private int[] addendaSequenceNumbers = new int[2];
        private string[] addendaEntrySequenceNumbers = new string[] { "", "" };

        /// <summary>
        /// Index of the next type 18 addenda to build or render. It follows the same rules as
        /// AddendaPaymentIndex, also over two slots.
        /// </summary>
        protected internal int ForeignBankIndex = 0;
        private string[] foreignBankNames = new string[] { "", "" };
        private string[] foreignBankRoutingQualifiers = new string[] { "", "" };
        private string[] foreignBankRoutings = new string[] { "", "" };
        private string[] foreignBankCountryCodes = new string[] { "", "" };
        private int[] foreignBankSequenceNumbers = new int[2];
        private string[] foreignBankSequences = new string[] { "", "" };

        private int entryAddendaCount = 0;
        private string entryHash = "";
        private long totalDebitAmount = 0;
        private long totalCreditAmount = 0;
        private string messageAuthCode = "";

        private int batchCount = 0;
        private int blockCount = 0;

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public AchFile(object source, object owner) : base(owner) { }

        /// <summary>
        /// Gets whether the merchant identification number is stored without validation.
        /// </summary>
        public bool GetBypassMerchantCheck() {
            return bypassMerchantCheck;
        }

        /// <summary>
        /// Gets whether the bank routing number is stored without validation.
        /// </summary>
        public bool GetBypassRoutingCheck() {
            return bypassRoutingCheck;
        }

        /// <summary>
        /// Gets the strict format flag.
        /// </summary>
        public bool GetStrictFormat() {
            return strictFormat;
        }

        /// <summary>
        /// Gets the default format flag.
        /// </summary>
        public bool GetDefaultFormat() {
            return defaultFormat;
        }

        /// <summary>
        /// Sets whether the merchant identification number is stored without validation.
        /// </summary>
        public void SetBypassMerchantCheck(bool value) {
            bypassMerchantCheck = value;
        }

        /// <summary>
        /// Sets whether the bank routing number is stored without validation.
        /// </summary>
        public void SetBypassRoutingCheck(bool value) {
            bypassRoutingCheck = value;
        }

        /// <summary>
        /// Sets the strict format flag.
        /// </summary>
        public void SetStrictFormat(bool value) {
            strictFormat = value;
        }

        /// <summary>
        /// Provides access to the service class code (200, 220 or 225).
        /// </summary>
        public int GetServiceClass() {
            return serviceClass;
        }

        /// <summary>
        /// Provides access to the discretionary data in Batch header record.
        /// </summary>
        public string GetDiscretionaryData() {
            return discretionaryData;
        }

        /// <summary>
        /// Provides access to the standard entry class code.
        /// </summary>
        public int GetStandardEntryClass() {
            return standardEntryClass;
        }

        /// <summary>
        /// Provides access to the transaction Description.
        /// </summary>
        public string GetTransactionDescription() {
            return transactionDescription;
        }

        /// <summary>
        /// Provides access to the transaction Date.
        /// </summary>
        public string GetTransactionDate() {
            return transactionDate;
        }

        /// <summary>
        /// Provides access to the effective entry date.
        /// </summary>
        public string GetEffectiveEntryDate() {
            return effectiveEntryDate;
        }

        /// <summary>
        /// Provides access to the Originator Status code in the batch record.
        /// </summary>
        public string GetOriginatorStatusCode() {
            return originatorStatusCode;
        }

        ///<summary>
        /// Provides access to the batch number.
        /// </summary>
        public int GetBatchNumber() {
            return batchNumber;
        }

        ///<summary>
        /// Provides access to the settlement date.
        /// </summary>
        public string GetSettlementDate() {
            return settlementDate;
        }

        ///<summary>
        /// Provides access to the IAT indicator.
        /// </summary>
        public string GetIatIndicator() {
            return iatIndicator;
        }

        ///<summary>
        /// Provides access to the foreign exchange indicator.
        /// </summary>
        public string GetForeignExchangeIndicator() {
            return foreignExchangeIndicator;
        }

        ///<summary>
        /// Provides access to the foreign exchange reference indicator.
        /// </summary>
        public int GetForeignExchangeReferenceIndicator() {
            return foreignExchangeReferenceIndicator;
        }

        ///<summary>
        /// Provides access to the foreign exchange reference.
        /// </summary>
        public string GetForeignExchangeReference() {
            return foreignExchangeReference;
        }

        ///<summary>
        /// Provides access to the destination country code.
        /// </summary>
        public string GetDestinationCountryCode() {
            return destinationCountryCode;
        }

        ///<summary>
        /// Provides access to the originator identification.
        /// </summary>
        public string GetOriginatorId() {
            return originatorId;
        }

        ///<summary>
        /// Provides access to the company description.
        /// </summary>
        public string GetCompanyDescription() {
            return companyDescription;
        }

        ///<summary>
        /// Provides access to the originating currency code.
        /// </summary>
        public string GetOriginatingCurrencyCode() {
            return originatingCurrencyCode;
        }

        ///<summary>
        /// Provides access to the destination currency code.
        /// </summary>
        public string GetDestinationCurrencyCode() {
            return destinationCurrencyCode;
        }

        /// <summary>
        /// Sets the service class code (200, 220 or 225).
        /// </summary>
        public void SetServiceClass(int value) {
            // Only 200, 220 and 225 are kept. Any other value throws and leaves the previous
            // service class in place.
            switch (value) {
                case 200:
                case 220:
                case 225:
                    serviceClass = value;
                    break;
                default:
                    throw new GatewayException(-1, "Invalid or unsupported Service Class.");
            }
        }

        /// <summary>
        /// Sets the standard entry class (0-10).
        /// </summary>
        public void SetStandardEntryClass(int value) {
            // Only indices 0–10 can be set, although GetStandardEntryClassCode knows indices up to
            // 24. This bound and the parse loop limit of 11 must move together.
            if (value < 0 || value >= 11)
                throw new GatewayException(-1, "Invalid or unsupported Standard Entry Class.");

            standardEntryClass = value;
        }

        /// <summary>
        /// Sets the batch number.
        /// </summary>
        public void SetBatchNumber(int value) {
            // Seven digits, matching the 7-position batch number at the end of the batch header
            // and control records.
            batchNumber = ValidateIntRange(value, 9999999, "Batch Number");
        }

        /// <summary>
        /// Sets the discretionary data in Batch header record.
        /// </summary>
        public void SetDiscretionaryData(string value) {
            discretionaryData = ValidateField(value, 20, 0, "Discretionary Data");
        }

        /// <summary>
        /// Sets the transaction description.
        /// </summary>
        public void SetTransactionDescription(string value) {
            transactionDescription = ValidateField(value, 10, 0, "Transaction Description");
        }

        /// <summary>
        /// Sets the transaction date.
        /// </summary>
        public void SetTransactionDate(string value) {
            transactionDate = ValidateField(value, 6, 2, "Transaction Date");
        }

        /// <summary>
        /// Sets the effective entry date.
        /// </summary>
        public void SetEffectiveEntryDate(string value) {
            effectiveEntryDate = ValidateField(value, 6, 2, "Effective Entry Date");
        }

        /// <summary>
        /// Sets the originator status code.
        /// </summary>
        public void SetOriginatorStatusCode(string value) {
            originatorStatusCode = ValidateField(value, 1, 1, "Originator Status Code");
        }

        /// <summary>
        /// Sets the settlement date.
        /// </summary>
        public void SetSettlementDate(string value) {
            // Three numeric digits, written at positions 75–77 of the batch header.
            settlementDate = ValidateField(value, 3, 2, "Settlement Date");
        }

        /// <summary>
        /// Sets the IAT indicator.
        /// </summary>
        public void SetIatIndicator(string value) {
            iatIndicator = ValidateField(value, 16, 1, "IAT Indicator");
        }

        /// <summary>
        /// Sets the foreign exchange indicator.
        /// </summary>
        public void SetForeignExchangeIndicator(string value) {
            foreignExchangeIndicator = ValidateField(value, 2, 1, "Foreign Exchange Indicator");
        }

        /// <summary>
        /// Sets the foreign exchange reference indicator.
        /// </summary>
        public void SetForeignExchangeReferenceIndicator(int value) {
            // One digit, written with AppendNumber into a single position of the IAT batch header.
            foreignExchangeReferenceIndicator = ValidateIntRange(value, 9, "Foreign Exchange Reference Indicator");
        }

        /// <summary>
        /// Sets the foreign exchange reference.
        /// </summary>
        public void SetForeignExchangeReference(string value) {
            foreignExchangeReference = ValidateField(value, 15, 1, "Foreign Exchange Reference");
        }

        /// <summary>
        /// Sets the destination country code.
        /// </summary>
        public void SetDestinationCountryCode(string value) {
            destinationCountryCode = ValidateField(value, 2, 1, "Destination Country Code");
        }

        /// <summary>
        /// Sets the originator identification.
        /// </summary>
        public void SetOriginatorId(string value) {
            originatorId = ValidateField(value, 10, 1, "Originator Identification");
        }

        /// <summary>
        /// Sets the company entry description.
        /// </summary>
        public void SetCompanyDescription(string value) {
            companyDescription = ValidateField(value, 10, 1, "Company Entry Description");
        }

        /// <summary>
        /// Sets the originating currency code.
        /// </summary>
        public void SetOriginatingCurrencyCode(string value) {
            originatingCurrencyCode = ValidateField(value, 3, 1, "Originating Currency Code");
        }

        /// <summary>
        /// Sets the destination currency code.
        /// </summary>
        public void SetDestinationCurrencyCode(string value) {
            destinationCurrencyCode = ValidateField(value, 3, 1, "Destination Currency Code");
        }

        /// <summary>
        /// Builds a Batch Header record and returns it.
        /// </summary>
        /// <returns>The record.</returns>
        public string BuildBatchHeaderRecord() {
            ByteBuilder record = new ByteBuilder();
            string serviceClassCode;

            // The service class is turned into text here rather than formatted as a number. The
            // three accepted codes are exactly three digits, so the record layout stays fixed.
            switch (GetServiceClass()) {
                case 200:
                    serviceClassCode = "200";
                    break;
                case 220:
                    serviceClassCode = "220";
                    break;
                case 225:
                    serviceClassCode = "225";
                    break;
                default:
                    throw new GatewayException(-1, "Invalid ServiceClass specified.");
            }

            record.Begin("5");
            record.Append(serviceClassCode);

            // An IAT batch (class 10) replaces the company name, discretionary data and company
            // identification with the IAT fields. Both branches end at position 69, so the shared
            // tail below lands at the same offsets.
            if (GetStandardEntryClass() == 10) {
                // 16 + 2 + 1 + 15 + 2 + 10 = 46 positions after the record type and service class,
                // placing the class code at 50 as in the non-IAT branch.
                formatter.AppendText(record, GetIatIndicator(), 16);
                formatter.AppendText(record, GetForeignExchangeIndicator(), 2);
                formatter.AppendNumber(record, GetForeignExchangeReferenceIndicator(), 1);
                formatter.AppendText(record, GetForeignExchangeReference(), 15);
                formatter.AppendText(record, GetDestinationCountryCode(), 2); 
                formatter.AppendText(record, GetOriginatorId(), 10);
                record.Append(GetStandardEntryClassCode(GetStandardEntryClass()));
                formatter.AppendText(record, GetCompanyDescription(), 10);
                formatter.AppendText(record, GetOriginatingCurrencyCode(), 3);
                formatter.AppendText(record, GetDestinationCurrencyCode(), 3);
            }
            else {
                // Only 16 positions of the merchant name are written here, although the setter
                // allows 23. The header keeps the full name.
                formatter.AppendText(record, GetMerchantName(), 16);
                formatter.AppendText(record, GetDiscretionaryData(), 20);
                formatter.AppendPadded(record, GetMerchantIdNumber(), 10, ' ', 2);
                // The class code always falls at positions 50–52. ParseBatchHeaderRecord reads it
                // there before deciding which layout to parse.
                record.Append(GetStandardEntryClassCode(GetStandardEntryClass()));
                formatter.AppendText(record, GetTransactionDescription(), 10);
                formatter.AppendText(record, GetTransactionDate(), 6);
            }

            formatter.AppendText(record, GetEffectiveEntryDate(), 6);
            formatter.AppendText(record, GetSettlementDate(), 3);
            formatter.AppendText(record, GetOriginatorStatusCode(), 1);
            // Only 8 positions of the routing number are written here, and in the batch control
            // record, against 9 in the file header.
            formatter.AppendText(record, GetBankRoutingNumber(), 8);
            formatter.AppendNumber(record, GetBatchNumber(), 7);
            return record.GetString();
        }

        /// <summary>
        /// Parses a Batch Header record.
        /// </summary>
        /// <param name="record">The record to parse.</param>
        public void ParseBatchHeaderRecord(string record) {
            // Unlike the file header, the batch header must be exactly 94 characters. Shorter
            // records are rejected rather than partly read.
            if (!(record.Length == 94))
                throw new GatewayException(-1, "Batch Header Record invalid length.");

            var field = ReadField(record, 0, 1);

            if (!field.Equals("5"))
                throw new GatewayException(-1, "This is not a Batch Header Record (Parsed record type: " + field + ".");

            SetServiceClass(ReadIntField(record, 1, 3, "Service Class Code"));

            // The class code is read first because it decides how positions 4–68 are laid out.
            field = ReadField(record, 50, 3);

            // The IAT test compares against the code for index 10, so this branch follows any
            // change to that mapping.
            if (GetStandardEntryClassCode(10).Equals(field)) {
                SetIatIndicator(ReadField(record, 4, 16));
                SetForeignExchangeIndicator(ReadField(record, 20, 2));
                SetForeignExchangeReferenceIndicator(ReadIntField(record, 22, 1, "Foreign Exchange Reference Indicator"));
                SetForeignExchangeReference(ReadField(record, 23, 15));
                SetDestinationCountryCode(ReadField(record, 38, 2));
                SetOriginatorId(ReadField(record, 40, 10));
                // The class is set directly to 10 because the IAT branch does not scan for the
                // index.
                SetStandardEntryClass(10);
                SetCompanyDescription(ReadField(record, 53, 10));
                SetOriginatingCurrencyCode(ReadField(record, 63, 3));
                SetDestinationCurrencyCode(ReadField(record, 66, 3));
            }
            else {
                SetMerchantName(ReadField(record, 4, 16));
                SetDiscretionaryData(ReadField(record, 20, 20));
                SetMerchantIdNumber(ReadField(record, 40, 10));

                // This re-reads the same positions as the earlier read, so the value is unchanged.
                field = ReadField(record, 50, 3);

                int entryClass;
                // The scan covers indices 0–10 only, the same range SetStandardEntryClass accepts.
                // A code such as "ACK" (index 20) falls through to the error below.
                for (entryClass = 0; entryClass < 11; entryClass++) {
                    if (GetStandardEntryClassCode(entryClass).Equals(field)) {
                        SetStandardEntryClass(entryClass);
                        break;
                    }
                }

                // The loop ends at 11 only when no code matched, which is how "not found" is
                // detected.
                if (entryClass == 11)
                throw new GatewayException(-1, "Invalid or unsupported Standard Entry Class.");

                SetTransactionDescription(ReadField(record, 53, 10));
                SetTransactionDate(ReadField(record, 63, 6));
            }

            SetEffectiveEntryDate(ReadField(record, 69, 6));
            SetSettlementDate(ReadField(record, 75, 3));
            SetOriginatorStatusCode(ReadField(record, 78, 1));
            // Only 8 positions are read here, so the stored routing number becomes 8 digits after
            // a batch header is parsed.
            SetBankRoutingNumber(ReadField(record, 79, 8));
            SetBatchNumber(ReadIntField(record, 87, 7, "Batch Number"));
        }
        
        /// <summary>
        /// Builds the batch header record XML and returns it.
        /// </summary>
        /// <returns>The record XML.</returns>
        public string ToBatchHeaderXml() {
            TextBuilder xml = new TextBuilder();
            xml.Append("<BatchHeaderRecord>");
            XmlValueWriter.WriteIntElement(xml, "ServiceClass", GetServiceClass());

            // The XML output follows the same IAT branch as the fixed-width record.
            if (GetStandardEntryClass() == 10) {
                XmlRecordWriter.WriteElement(xml, "IATIndicator", GetIatIndicator());
                XmlRecordWriter.WriteElement(xml, "ForeignExchangeIndicator", GetForeignExchangeIndicator());
                XmlValueWriter.WriteIntElement(xml, "ForeignExchangeReferenceIndicator", GetForeignExchangeReferenceIndicator());
                XmlRecordWriter.WriteElement(xml, "ForeignExchangeReference", GetForeignExchangeReference());
                XmlRecordWriter.WriteElement(xml, "DestinationCountryCode", GetDestinationCountryCode());
                XmlRecordWriter.WriteElement(xml, "OriginatorID", GetOriginatorId());
                XmlRecordWriter.WriteElement(xml, "StandardEntryClass", GetStandardEntryClassCode(GetStandardEntryClass()));
                XmlRecordWriter.WriteElement(xml, "CompanyDesc", GetCompanyDescription());
                XmlRecordWriter.WriteElement(xml, "OriginatingCurrencyCode", GetOriginatingCurrencyCode());
                XmlRecordWriter.WriteElement(xml, "DestinationCurrencyCode", GetDestinationCurrencyCode());
            }
            else {
                XmlRecordWriter.WriteElement(xml, "MerchantName", GetMerchantName());
                XmlRecordWriter.WriteOptionalElement(xml, "DiscretionaryData", GetDiscretionaryData(), true);
                XmlRecordWriter.WriteElement(xml, "MerchantNumber", GetMerchantIdNumber());
                XmlRecordWriter.WriteElement(xml, "StandardEntryClass", GetStandardEntryClassCode(GetStandardEntryClass()));
                XmlRecordWriter.WriteElement(xml, "TransactionDesc", GetTransactionDescription());
                XmlRecordWriter.WriteOptionalElement(xml, "TransactionDate", GetTransactionDate(), true);
            }

            XmlRecordWriter.WriteElement(xml, "EffectiveEntryDate", GetEffectiveEntryDate());
            XmlRecordWriter.WriteOptionalElement(xml, "SettlementDate", GetSettlementDate(), true);
            XmlRecordWriter.WriteElement(xml, "OriginatorStatusCode", GetOriginatorStatusCode());
            XmlRecordWriter.WriteElement(xml, "BankRoutingNumber", GetBankRoutingNumber());
            XmlValueWriter.WriteIntElement(xml, "BatchNumber", GetBatchNumber());
            xml.Append("</BatchHeaderRecord>");
            return xml.GetText();
        }

        /// <summary>
        /// Provides access to the transaction code.
        /// </summary>
        public int GetTransactionType() {
            return transactionType;
        }

        /// <summary>
        /// Provides access to the routing number of the depository financial institution receiving this entry.
        /// </summary>
        public string GetRecipientRoutingNumber() {
            return recipientRoutingNumber;
        }

        /// <summary>
        /// Provides access to the account to be credited or debited.
        /// </summary>
        public string GetRecipientAccountNumber() {
            return recipientAccountNumber;
        }

        /// <summary>
        /// Provides access to the amount of the transaction.
        /// </summary>
        public long GetTransactionAmount() {
            return transactionAmount;
        }

        /// <summary>
        /// Provides access to the name of the recipient.
        /// </summary>
        public string GetRecipientName() {
            return recipientName;
        }

        /// <summary>
        /// Indicates this is a Recurring transfer.
        /// </summary>
        public bool IsRecurringPayment() {
            return recurringPayment;
        }

        ///<summary>
        /// Provides access to the number of addenda records included with this entry.
        /// </summary>
        public int GetAddendaCount() {
            return addendaCount;
        }

        /// <summary>
        /// Provides access to the trace number.
        /// </summary>
        public string GetTraceNumber() {
            return TraceNumber;
        }

        /// <summary>
        /// Provides access to the recipient id.
        /// </summary>
        public string GetRecipientId() {
            return recipientId;
        }

        /// <summary>
        /// Provides access to the detail discretionary data.
        /// </summary>
        public string GetDetailDiscretionaryData() {
            return detailDiscretionaryData;
        }

        /// <summary>
        /// Provides access to the gateway screening indicator.
        /// </summary>
        public string GetGatewayScreeningIndicator() {
            return gatewayScreeningIndicator;
        }

        /// <summary>
        /// Provides access to the secondary screening indicator.
        /// </summary>
        public string GetSecondaryScreeningIndicator() {
            return secondaryScreeningIndicator;
        }

        /// <summary>
        /// Sets the transaction code.
        /// </summary>
        public void SetTransactionType(int value) {
            // The transaction code is stored without a range check. BuildDetailRecord writes it
            // into 2 positions, and the COR checks only test it for class 9.
            transactionType = value;
        }

        /// <summary>
        /// Sets the routing number of the depository financial institution receiving this entry.
        /// </summary>
        public void SetRecipientRoutingNumber(string value) {
            recipientRoutingNumber = ValidateField(value, 9, 2, "Recipient Routing Number");
        }

        /// <summary>
        /// Sets the account to be credited or debited.
        /// </summary>
        public void SetRecipientAccountNumber(string value) {
            recipientAccountNumber = ValidateField(value, 17, 0, "Recipient Account Number");
        }

        /// <summary>
        /// Sets the amount of the transaction.
        /// </summary>
        public void SetTransactionAmount(long value) {
            // Ten digits, matching the 10-position amount field in the detail record. The value is
            // in minor units with no decimal point.
            transactionAmount = ValidateLongRange(value, 9999999999L, "Transaction Amount");
        }

        /// <summary>
        /// Sets the id of the recipient.
        /// </summary>
        public void SetRecipientId(string value) {
            recipientId = ValidateField(value, 15, 0, "Recipient Id");
        }

        /// <summary>
        /// Sets the recipient name.
        /// </summary>
        public void SetRecipientName(string value) {
            recipientName = ValidateField(value, 22, 0, "Recipient or Company Name");
        }

        /// <summary>
        /// Sets whether this is a Recurring transfer.
        /// </summary>
        public void SetRecurringPayment(bool value) {
            recurringPayment = value;
        }

        /// <summary>
        /// Sets the number of addenda records included with this entry.
        /// </summary>
        public void SetAddendaCount(int value) {
            // Up to 9999 to fit the 4-position count used by CTX and IAT detail records. Other
            // classes are limited to one addenda when building.
            addendaCount = ValidateIntRange(value, 9999, "Addenda Count");
        }

        /// <summary>
        /// Sets the trace number.
        /// </summary>
        public void SetTraceNumber(string value) {
            TraceNumber = ValidateField(value, 15, 2, "Trace Number");
        }

        /// <summary>
        /// Sets the detail discretionary data.
        /// </summary>
        public void SetDetailDiscretionaryData(string value) {
            detailDiscretionaryData = ValidateField(value, 2, 1, "Discretionary Data");
        }

        /// <summary>
        /// Sets the gateway screening indicator.
        /// </summary>
        public void SetGatewayScreeningIndicator(string value) {
            gatewayScreeningIndicator = ValidateField(value, 1, 1, "Gateway Screening Indicator");
        }

        /// <summary>
        /// Sets the secondary screening indicator.
        /// </summary>
        public void SetSecondaryScreeningIndicator(string value) {
            secondaryScreeningIndicator = ValidateField(value, 1, 1, "Secondary Screening Indicator");
        }

        /// <summary>
        /// Sets the account to be credited or debited, allowing up to 35 characters.
        /// </summary>
        public void SetRecipientAccountNumberExtended(string value) {
            // IAT detail records give the account number 35 positions, against 17 for other
            // classes. ParseDetailRecord uses this setter only in the IAT branch.
            recipientAccountNumber = ValidateField(value, 35, 0, "Recipient Account Number");
        }

        /// <summary>
        /// Builds a detail record and returns it.
        /// </summary>
        /// <returns>The record.</returns>
        public string BuildDetailRecord() {
            ByteBuilder record = new ByteBuilder();

            // The COR checks run before any output, so a failing rule produces no partial record.
            // Zero addenda and a nonzero amount are both rejected.
            if (GetStandardEntryClass() == 9) {
                ValidateCorTransactionType();               

            if (GetAddendaCount() == 0)
                throw new GatewayException(-1, "COR (Notification of Change) detail records must be followed by an addenda record containing the corrected data.");

            // COR records must have a transaction amount of zero.
            if (GetTransactionAmount() != 0)
                throw new GatewayException(-1, "COR detail records must have a zero dollar transaction amount.");
            }

            record.Begin("6");

            // IAT specific entry detail.
            if (GetStandardEntryClass() == 10) {
                // IAT layout: the positions after the routing number hold a 4-digit addenda count
                // and 13 blank positions. The amount then lands at 29, as in the other layouts.
                formatter.AppendNumber(record, GetTransactionType(), 2);
                formatter.AppendText(record, GetRecipientRoutingNumber(), 9);
                formatter.AppendNumber(record, GetAddendaCount(), 4);
                formatter.AppendText(record, "", 13);
                formatter.AppendAmount(record, GetTransactionAmount(), 10);
                // 35 positions of account number, then 2 blanks, bring the two screening
                // indicators to positions 76 and 77.
                formatter.AppendText(record, GetRecipientAccountNumber(), 35);
                formatter.AppendText(record, "", 2);
                formatter.AppendText(record, GetGatewayScreeningIndicator(), 1);
                formatter.AppendText(record, GetSecondaryScreeningIndicator(), 1);
                // The addenda indicator is 1 when any addenda follow, whatever their number, and
                // the parser checks it against the count.
                if (GetAddendaCount() > 0)
                    record.AppendChar('1');
                else
                    record.AppendChar('0');
                formatter.AppendText(record, GetTraceNumber(), 15);
            }
            else {
                // Common layout: the amount ends at 38 and the recipient id fills 39–53 for every
                // non-IAT class.
                formatter.AppendNumber(record, GetTransactionType(), 2);
                formatter.AppendText(record, GetRecipientRoutingNumber(), 9);
                formatter.AppendText(record, GetRecipientAccountNumber(), 17);
                formatter.AppendAmount(record, GetTransactionAmount(), 10);
                formatter.AppendText(record, GetRecipientId(), 15);

                // CTX (class 4) stores a 4-digit addenda count in front of a 16-position name,
                // where other classes have a 22-position name.
                if (GetStandardEntryClass() == 4) {
                    formatter.AppendNumber(record, GetAddendaCount(), 4);
                    formatter.AppendText(record, GetRecipientName(), 16);
                    // Two blank positions keep the discretionary data at 76–77, matching the other
                    // layouts.
                    record.Append("  ");
                    formatter.AppendText(record, GetDetailDiscretionaryData(), 2);
                    if (GetAddendaCount() > 0)
                        record.AppendChar('1');
                    else
                        record.AppendChar('0');
                    formatter.AppendText(record, GetTraceNumber(), 15);
                }
                else {
                    // Outside CTX and IAT the count occupies one digit, so values above 9 cannot
                    // be written. The check below narrows this further to 0 or 1.
                    if (GetAddendaCount() > 9)
                        throw new GatewayException(-1, "Detail Addenda Count exceeds maximum value for non-CTX records. (0-9 is the valid range).");

                    formatter.AppendText(record, GetRecipientName(), 22);

                    // WEB (class 2) uses positions 76–77 for the payment type code instead of
                    // discretionary data: "R " for recurring, "S " for single.
                    if (GetStandardEntryClass() == 2) {
                        if (IsRecurringPayment())
                            record.Append("R ");
                        else
                            record.Append("S ");
                    }
                    else
                        formatter.AppendText(record, GetDetailDiscretionaryData(), 2);

                    if (GetAddendaCount() > 1)
                        throw new GatewayException(-1, "Only one addenda record allowed for this Standard Entry Class.");

                    // The count is written directly as one digit. Since it is 0 or 1 by this
                    // point, it doubles as the addenda indicator.
                    record.AppendInt(GetAddendaCount());
                    formatter.AppendText(record, GetTraceNumber(), 15);
                }
            }
            return record.GetString();
        }

        /// <summary>
        /// Parses a detail record.
        /// </summary>
        /// <param name="record">The record to parse.</param>
        public void ParseDetailRecord(string record) {
            // Detail records must be exactly 94 characters.
            if (!(record.Length == 94))
                throw new GatewayException(-1, "Detail Record invalid length.");

            var recordType = ReadField(record, 0, 1);

            if (!recordType.Equals("6"))
                throw new GatewayException(-1, "This is not a Detail Record (Parsed record type: " + recordType + ".");

            // Parse IAT detail record.
            if (GetStandardEntryClass() == 10) {
                SetTransactionType(ReadIntField(record, 1, 2, "Detail Record Transaction Type"));
                SetRecipientRoutingNumber(ReadField(record, 3, 9));
                SetAddendaCount(ReadIntField(record, 12, 4, "Addenda Count"));
                SetTransactionAmount(ReadLongField(record, 29, 10, "Detail Record Transaction Amount"));
                // 35 positions from 39 end at 73. Positions 74–75 are the blanks the builder
                // writes.
                SetRecipientAccountNumberExtended(ReadField(record, 39, 35));
                SetGatewayScreeningIndicator(ReadField(record, 76, 1));
                SetSecondaryScreeningIndicator(ReadField(record, 77, 1));

                // Only 0 or 1 is accepted, and it must agree with the count: 0 with no addenda, 1
                // with at least one.
                var addendaIndicator = ReadIntField(record, 78, 1, "Detail Addenda Record Indicator");

                if (addendaIndicator > 1)
                    throw new GatewayException(-1, "Invalid Addenda Record Indicator.");

                if ((addendaIndicator == 0) && (GetAddendaCount() > 0))
                    throw new GatewayException(-1, "Number of Addenda Records and Addenda Record Indicator are mismatched.");

                if ((addendaIndicator == 1) && (GetAddendaCount() == 0))
                    throw new GatewayException(-1, "Number of Addenda Records and Addenda Record Indicator are mismatched.");

                SetTraceNumber(ReadField(record, 79, 15));
            }
            else {
                SetTransactionType(ReadIntField(record, 1, 2, "Detail Record Transaction Type"));
                SetRecipientRoutingNumber(ReadField(record, 3, 9));
                SetRecipientAccountNumber(ReadField(record, 12, 17));
                SetTransactionAmount(ReadLongField(record, 29, 10, "Detail Record Transaction Amount"));
                SetRecipientId(ReadField(record, 39, 15));

                if (GetStandardEntryClass() == 4) {
                    SetAddendaCount(ReadIntField(record, 54, 4, "Addenda Count"));
                    SetRecipientName(ReadField(record, 58, 16));
                    SetDetailDiscretionaryData(ReadField(record, 76, 2));

                    // The CTX addenda indicator gets the same agreement check as the IAT one.
                    var addendaIndicator = ReadIntField(record, 78, 1, "Detail Addenda Record Indicator");

                    if (addendaIndicator > 1)
                        throw new GatewayException(-1, "Invalid Addenda Record Indicator.");

                    if ((addendaIndicator == 0) && (GetAddendaCount() > 0))
                        throw new GatewayException(-1, "Number of Addenda Records and Addenda Record Indicator are mismatched.");

                    if ((addendaIndicator == 1) && (GetAddendaCount() == 0))
                        throw new GatewayException(-1, "Number of Addenda Records and Addenda Record Indicator are mismatched.");
                }
                else {
                    SetRecipientName(ReadField(record, 54, 22));
                    if (GetStandardEntryClass() == 2) {
                        // Only "R " and "S " are accepted. A WEB record with blanks or any other
                        // pair here is rejected rather than defaulted.
                        var paymentTypeCode = ReadField(record, 76, 2);
                        if (paymentTypeCode.Equals("R "))
                            SetRecurringPayment(true);
                        else if (paymentTypeCode.Equals("S "))
                            SetRecurringPayment(false);
                        else
                            throw new GatewayException(-1, "Invalid value returned for Detail Payment Type Code.");
                    }
                    else {
                        SetDetailDiscretionaryData(ReadField(record, 76, 2));
                    }

                    // For these classes the single indicator digit is taken as the addenda count
                    // itself.
                    SetAddendaCount(ReadIntField(record, 78, 1, "Detail Addenda Record Indicator"));

                    if (GetAddendaCount() > 1)
                        throw new GatewayException(-1, "Only one addenda record allowed for this Standard Entry Class.");

                    // COR detail records are checked after the count is known, because they must
                    // carry exactly one addenda.
                    if (GetStandardEntryClass() == 9) {
                        ValidateCorTransactionType();

                        if (GetAddendaCount() == 0)
                            throw new GatewayException(-1, "COR (Notification of Change) detail records should always be followed by a single addenda record containing a correction to the original transaction. No such addenda record was found.");
                    }
                }
                // The trace number is the last 15 positions, shared by every non-IAT layout.
                SetTraceNumber(ReadField(record, 79, 15));
            }
        }

        /// <summary>
        /// Builds the detail record XML.
        /// </summary>
        /// <returns>The record XML.</returns>
        public string ToDetailXml() {
            TextBuilder xml = new TextBuilder();
            // The class code goes into an attribute. An index without a code makes
            // GetStandardEntryClassCode throw before any XML is returned.
            xml.Append("<DetailRecord class=\"" + GetStandardEntryClassCode(GetStandardEntryClass()) + "\">");
            XmlValueWriter.WriteIntElement(xml, "TransactionType", GetTransactionType());
            XmlRecordWriter.WriteElement(xml, "RecipientRoutingNumber", GetRecipientRoutingNumber());
            XmlRecordWriter.WriteElement(xml, "RecipientAccountNumber", GetRecipientAccountNumber());
            XmlValueWriter.WriteLongElement(xml, "TransactionAmount", GetTransactionAmount());

            // IAT entries have no recipient id or name in the detail record, so they are left out
            // here.
            if (GetStandardEntryClass() != 10) {
                XmlRecordWriter.WriteOptionalElement(xml, "RecipientId", GetRecipientId(), true);
                XmlRecordWriter.WriteElement(xml, "RecipientName", GetRecipientName());
            }

            if (GetStandardEntryClass() == 2) {
                XmlValueWriter.WriteRawElement(xml, "RecurringTrans", IsRecurringPayment() ? "True" : "False");
            }
            else {
                if (GetStandardEntryClass() == 10) {
                    XmlValueWriter.WriteRawElement(xml, "GatewayScreeningIndicator", GetGatewayScreeningIndicator());
                    XmlValueWriter.WriteRawElement(xml, "SecondaryScreeningIndicator", GetSecondaryScreeningIndicator());
                }
                else {
                    XmlRecordWriter.WriteElement(xml, "DiscretionaryData", GetDetailDiscretionaryData());
                }
            }

            XmlValueWriter.WriteIntElement(xml, "AddendaCount", GetAddendaCount());
            XmlRecordWriter.WriteElement(xml, "TraceNumber", GetTraceNumber());
            xml.Append("</DetailRecord>");
            return xml.GetText();
        }

        /// <summary>
        /// Provides access to the addenda type.
        /// </summary>
        public int GetAddendaType() {
            return addendaType;
        }

        /// <summary>
        /// Provides access to the payment related information.
        /// </summary>
        public string GetPaymentRelatedInfo() {
            return paymentRelatedInfo;
        }

        /// <summary>
        /// Provides access to the addenda sequence number.
        /// </summary>
        public int GetAddendaSequenceNumber() {
            return addendaSequenceNumber;
        }

        /// <summary>
        /// Provides access to the addenda trace (entry detail sequence number).
        /// </summary>
        public string GetAddendaTrace() {
            return AddendaTrace;
        }

        /// <summary>
        /// Provides access to the return code for Addenda records corresponding to returned ACH payments.
        /// </summary>
        public string GetAddendaReturnCode() {
            return addendaReturnCode;
        }

        /// <summary>
        /// Provides access to the original addenda trace number.
        /// </summary>
        public string GetOriginalAddendaTrace() {
            return originalAddendaTrace;
        }

        /// <summary>
        /// Provides access to the date of death.
        /// </summary>
        public string GetDateOfDeath() {
            return dateOfDeath;
        }

        /// <summary>
        /// Provides access to the routing number used in the original entry.
        /// </summary>
        public string GetOriginalRoutingNumber() {
            return originalRoutingNumber;
        }

        /// <summary>
        /// Provides access to the transaction type code for use in IAT payments.
        /// </summary>
        public string GetIatTransactionType() {
            return iatTransactionType;
        }

        /// <summary>
        /// Provides access to the IAT addenda payment amount.
        /// </summary>
        public long GetIatPaymentAmount() {
            return iatPaymentAmount;
        }

        /// <summary>
        /// Provides access to the IAT addenda foreign trace.
        /// </summary>
        public string GetForeignTrace() {
            return foreignTrace;
        }

        /// <summary>
        /// Provides access to the IAT addenda individual name.
        /// </summary>
        public string GetIndividualName() {
            return individualName;
        }

        /// <summary>
        /// Provides access to the IAT addenda sequence number.
        /// </summary>
        public string GetIndividualSequenceNumber() {
            return individualSequenceNumber;
        }

        /// <summary>
        /// Provides access to the originator name.
        /// </summary>
        public string GetOriginatorName() {
            return originatorName;
        }

        /// <summary>
        /// Provides access to the originator street address.
        /// </summary>
        public string GetOriginatorStreetAddress() {
            return originatorStreetAddress;
        }

        /// <summary>
        /// Provides access to the IAT addenda sequence number.
        /// </summary>
        public string GetOriginatorSequenceNumber() {
            return originatorSequenceNumber;
        }

        /// <summary>
        /// Provides access to the originator city/state.
        /// </summary>
        public string GetOriginatorCityState() {
            return originatorCityState;
        }

        /// <summary>
        /// Provides access to the originator country/postal code.
        /// </summary>
        public string GetOriginatorCountryZipCode() {
            return originatorCountryZipCode;
        }

        /// <summary>
        /// Provides access to the IAT addenda sequence number.
        /// </summary>
        public string GetOriginatorCitySequenceNumber() {
            return originatorCitySequenceNumber;
        }

        /// <summary>
        /// Provides access to the originating institution name.
        /// </summary>
        public string GetOriginatingName() {
            return originatingName;
        }

        /// <summary>
        /// Provides access to the routing number qualifier.
        /// </summary>
        public string GetOriginatingRoutingQualifier() {
            return originatingRoutingQualifier;
        }

        /// <summary>
        /// Provides access to the originating DFI identification.
        /// </summary>
        public string GetOriginatingRouting() {
            return originatingRouting;
        }

        /// <summary>
        /// Provides access to the IAT originating country code.
        /// </summary>
        public string GetOriginatingCountryCode() {
            return originatingCountryCode;
        }

        /// <summary>
        /// Provides access to the IAT addenda sequence number.
        /// </summary>
        public string GetOriginatingSequenceNumber() {
            return originatingSequenceNumber;
        }

        /// <summary>
        /// Provides access to the receiving company name.
        /// </summary>
        public string GetReceivingName() {
            return receivingName;
        }

        /// <summary>
        /// Provides access to the routing number qualifier.
        /// </summary>
        public string GetReceivingRoutingQualifier() {
            return receivingRoutingQualifier;
        }

        /// <summary>
        /// Provides access to the receiving DFI identification.
        /// </summary>
        public string GetReceivingRouting() {
            return receivingRouting;
        }

        /// <summary>
        /// Provides access to the IAT receiving country code.
        /// </summary>
        public string GetReceivingCountryCode() {
            return receivingCountryCode;
        }

        /// <summary>
        /// Provides access to the IAT addenda sequence number.
        /// </summary>
        public string GetReceivingSequenceNumber() {
            return receivingSequenceNumber;
        }

        /// <summary>
        /// Provides access to the receiver company/personal identification.
        /// </summary>
        public string GetReceiverId() {
            return receiverId;
        }

        /// <summary>
        /// Provides access to the receiver street address.
        /// </summary>
        public string GetReceiverStreetAddress() {
            return receiverStreetAddress;
        }

        /// <summary>
        /// Provides access to the IAT addenda sequence number.
        /// </summary>
        public string GetReceiverIdSequenceNumber() {
            return receiverIdSequenceNumber;
        }

        /// <summary>
        /// Provides access to the receiver city/state.
        /// </summary>
        public string GetReceiverCityState() {
            return receiverCityState;
        }

        /// <summary>
        /// Provides access to the receiver country/postal code.
        /// </summary>
        public string GetReceiverCountryZipCode() {
            return receiverCountryZipCode;
        }

        /// <summary>
        /// Provides access to the IAT addenda sequence number.
        /// </summary>
        public string GetReceiverCityStateSequenceNumber() {
            return receiverCityStateSequenceNumber;
        }

        /// <summary>
        /// Provides access to the payment information at the given index (0 or 1).
        /// </summary>
        public string GetAddendaPaymentInfoAt(int index) {
            return addendaPaymentInfo[index];
        }

        /// <summary>
        /// Provides access to the addenda sequence number at the given index (0 or 1).
        /// </summary>
        public int GetAddendaSequenceNumberAt(int index) {
            return addendaSequenceNumbers[index];
        }

        /// <summary>
        /// Provides access to the IAT addenda entry sequence number at the given index (0 or 1).
        /// </summary>
        public string GetAddendaEntrySequenceNumberAt(int index) {
            return addendaEntrySequenceNumbers[index];
        }

        /// <summary>
        /// Provides access to the foreign bank name at the given index (0 or 1).
        /// </summary>
        public string GetForeignBankNameAt(int index) {
            return foreignBankNames[index];
        }

        /// <summary>
        /// Provides access to the foreign bank routing qualifier at the given index (0 or 1).
        /// </summary>
        public string GetForeignBankRoutingQualifierAt(int index) {
            return foreignBankRoutingQualifiers[index];
        }

        /// <summary>
        /// Provides access to the foreign bank routing number at the given index (0 or 1).
        /// </summary>
        public string GetForeignBankRoutingAt(int index) {
            return foreignBankRoutings[index];
        }

        /// <summary>
        /// Provides access to the foreign bank country code at the given index (0 or 1).
        /// </summary>
        public string GetForeignBankCountryCodeAt(int index) {
            return foreignBankCountryCodes[index];
        }

        /// <summary>
        /// Provides access to the foreign bank addenda sequence number at the given index (0 or 1).
        /// </summary>
        public int GetForeignBankSequenceNumberAt(int index) {
            return foreignBankSequenceNumbers[index];
        }

        /// <summary>
        /// Provides access to the foreign bank IAT addenda sequence number at the given index (0 or 1).
        /// </summary>
        public string GetForeignBankSequenceAt(int index) {
            return foreignBankSequences[index];
        }

        /// <summary>
        /// Sets the addenda type (0-99).
        /// </summary>
        public void SetAddendaType(int value) {
            // Two digits, so 0–99. Specific values choose the layout: 98 and 99 for change and
            // return addenda, 10–18 for IAT.
            if (value < 0 || value > 99)
                throw new GatewayException(-1, "Invalid Addenda Type.");

            addendaType = value;
        }

        /// <summary>
        /// Sets the payment related information.
        /// </summary>
        public void SetPaymentRelatedInfo(string value) {
            paymentRelatedInfo = ValidateField(value, 80, 0, "Payment Related Information");
        }

        /// <summary>
        /// Sets the addenda sequence number.
        /// </summary>
        public void SetAddendaSequenceNumber(int value) {
            addendaSequenceNumber = ValidateIntRange(value, 9999, "Addenda Sequence Number");
        }

        /// <summary>
        /// Sets the addenda trace (entry detail sequence number).
        /// </summary>
        public void SetAddendaTrace(string value) {
            AddendaTrace = ValidateField(value, 15, 2, "Addenda Trace (Entry Detail Sequence Number)");
        }

        /// <summary>
        /// Sets the return code for Addenda records corresponding to returned ACH payments.
        /// </summary>
        public void SetAddendaReturnCode(string value) {
            // Three upper-case letters or digits. The COR check later requires C01–C13 or C61–C69.
            addendaReturnCode = ValidateField(value, 3, 3, "Addenda Return Code");
        }

        /// <summary>
        /// Sets the original addenda trace number.
        /// </summary>
        public void SetOriginalAddendaTrace(string value) {
            originalAddendaTrace = ValidateField(value, 15, 2, "Original Addenda Trace Number");
        }

        /// <summary>
        /// Sets the date of death.
        /// </summary>
        public void SetDateOfDeath(string value) {
            dateOfDeath = ValidateField(value, 6, 2, "Addenda Date of Death");
        }

        /// <summary>
        /// Sets the routing number used in the original entry.
        /// </summary>
        public void SetOriginalRoutingNumber(string value) {
            // Eight digits, matching the 8-position original routing field in return and change
            // addenda.
            originalRoutingNumber = ValidateField(value, 8, 2, "Addenda Original Routing Number");
        }

        /// <summary>
        /// Sets the transaction type code for use in IAT payments.
        /// </summary>
        public void SetIatTransactionType(string value) {
            iatTransactionType = ValidateField(value, 3, 3, "IAT Addenda Transaction Type");
        }

        /// <summary>
        /// Sets the IAT addenda payment amount.
        /// </summary>
        public void SetIatPaymentAmount(long value) {
            // The amount itself is limited to ten digits, but BuildAddendaRecord writes it into an
            // 18-position field.
            iatPaymentAmount = ValidateLongRange(value, 9999999999L, "IAT Addenda Payment Amount");
        }

        /// <summary>
        /// Sets the IAT addenda foreign trace.
        /// </summary>
        public void SetForeignTrace(string value) {
            foreignTrace = ValidateField(value, 22, 0, "IAT Addenda Foreign Trace");
        }

        /// <summary>
        /// Sets the IAT addenda individual name.
        /// </summary>
        public void SetIndividualName(string value) {
            individualName = ValidateField(value, 35, 0, "IAT Addenda Individual Name");
        }

        /// <summary>
        /// Sets the IAT addenda sequence number.
        /// </summary>
        public void SetIndividualSequenceNumber(string value) {
            individualSequenceNumber = ValidateField(value, 7, 2, "IAT Addenda Sequence Number");
        }

        /// <summary>
        /// Sets the originator name.
        /// </summary>
        public void SetOriginatorName(string value) {
            // Format 6 is not a case in ValidateField, so only the 35-character limit applies. The
            // same holds for every setter passing 6.
            originatorName = ValidateField(value, 35, 6, "IAT Addenda Originator Name");
        }

        /// <summary>
        /// Sets the originator street address.
        /// </summary>
        public void SetOriginatorStreetAddress(string value) {
            originatorStreetAddress = ValidateField(value, 35, 0, "IAT Addenda Originator Street Address");
        }

        /// <summary>
        /// Sets the IAT addenda sequence number.
        /// </summary>
        public void SetOriginatorSequenceNumber(string value) {
            originatorSequenceNumber = ValidateField(value, 7, 2, "IAT Addenda Sequence Number");
        }

        /// <summary>
        /// Sets the originator city/state.
        /// </summary>
        public void SetOriginatorCityState(string value) {
            originatorCityState = ValidateField(value, 35, 6, "IAT Addenda Originator City/State");
        }

        /// <summary>
        /// Sets the originator country/postal code.
        /// </summary>
        public void SetOriginatorCountryZipCode(string value) {
            originatorCountryZipCode = ValidateField(value, 35, 6, "IAT Addenda Originator Country/Zip Code");
        }

        /// <summary>
        /// Sets the IAT addenda sequence number.
        /// </summary>
        public void SetOriginatorCitySequenceNumber(string value) {
            originatorCitySequenceNumber = ValidateField(value, 7, 2, "IAT Addenda Sequence Number");
        }

        /// <summary>
        /// Sets the originating institution name.
        /// </summary>
        public void SetOriginatingName(string value) {
            originatingName = ValidateField(value, 35, 6, "IAT Addenda Originating Name");
        }

        /// <summary>
        /// Sets the routing number qualifier.
        /// </summary>
        public void SetOriginatingRoutingQualifier(string value) {
            originatingRoutingQualifier = ValidateField(value, 2, 0, "IAT Addenda Originating Routing Qualifier");
        }

        /// <summary>
        /// Sets the originating DFI identification.
        /// </summary>
        public void SetOriginatingRouting(string value) {
            originatingRouting = ValidateField(value, 34, 0, "IAT Addenda Originating Routing");
        }

        /// <summary>
        /// Sets the IAT originating country code.
        /// </summary>
        public void SetOriginatingCountryCode(string value) {
            originatingCountryCode = ValidateField(value, 3, 0, "IAT Addenda Originating Country Code");
        }

        /// <summary>
        /// Sets the IAT addenda sequence number.
        /// </summary>
        public void SetOriginatingSequenceNumber(string value) {
            originatingSequenceNumber = ValidateField(value, 7, 2, "IAT Addenda Sequence Number");
        }

        /// <summary>
        /// Sets the receiving company name.
        /// </summary>
        public void SetReceivingName(string value) {
            receivingName = ValidateField(value, 35, 0, "IAT Addenda Receiving Name");
        }

        /// <summary>
        /// Sets the routing number qualifier.
        /// </summary>
        public void SetReceivingRoutingQualifier(string value) {
            receivingRoutingQualifier = ValidateField(value, 2, 0, "IAT Addenda Receiving Routing Qualifier");
        }

        /// <summary>
        /// Sets the receiving DFI identification.
        /// </summary>
        public void SetReceivingRouting(string value) {
            receivingRouting = ValidateField(value, 34, 0, "IAT Addenda Receiving Routing");
        }

        /// <summary>
        /// Sets the IAT receiving country code.
        /// </summary>
        public void SetReceivingCountryCode(string value) {
            receivingCountryCode = ValidateField(value, 3, 0, "IAT Addenda Receiving Country Code");
        }

        /// <summary>
        /// Sets the IAT addenda sequence number.
        /// </summary>
        public void SetReceivingSequenceNumber(string value) {
            receivingSequenceNumber = ValidateField(value, 7, 2, "IAT Addenda Sequence Number");
        }

        /// <summary>
        /// Sets the receiver company/personal identification.
        /// </summary>
        public void SetReceiverId(string value) {
            receiverId = ValidateField(value, 15, 6, "IAT Addenda Originator Name");
        }

        /// <summary>
        /// Sets the receiver street address.
        /// </summary>
        public void SetReceiverStreetAddress(string value) {
            receiverStreetAddress = ValidateField(value, 35, 6, "IAT Addenda Originator Street Address");
        }

        /// <summary>
        /// Sets the IAT addenda sequence number.
        /// </summary>
        public void SetReceiverIdSequenceNumber(string value) {
            receiverIdSequenceNumber = ValidateField(value, 7, 2, "IAT Addenda Sequence Number");
        }

        /// <summary>
        /// Sets the receiver city/state.
        /// </summary>
        public void SetReceiverCityState(string value) {
            receiverCityState = ValidateField(value, 35, 6, "IAT Addenda Originator City/State");
        }

        /// <summary>
        /// Sets the receiver country/postal code.
        /// </summary>
        public void SetReceiverCountryZipCode(string value) {
            receiverCountryZipCode = ValidateField(value, 35, 6, "IAT Addenda Originator Country/Zip Code");
        }

        /// <summary>
        /// Sets the IAT addenda sequence number.
        /// </summary>
        public void SetReceiverCityStateSequenceNumber(string value) {
            receiverCityStateSequenceNumber = ValidateField(value, 7, 2, "IAT Addenda Sequence Number");
        }

        /// <summary>
        /// Sets the payment information at the given index (0 or 1).
        /// </summary>
        public void SetAddendaPaymentInfoAt(int index, string value) {
            // Writes into the slot chosen by the caller. The build and XML methods read from
            // AddendaPaymentIndex, so the caller must fill the slot the index will reach.
            addendaPaymentInfo[index] = ValidateField(value, 80, 6, "IAT Addenda Originator City/State");
        }

        /// <summary>
        /// Sets the addenda sequence number at the given index (0 or 1).
        /// </summary>
        public void SetAddendaSequenceNumberAt(int index, int value) {
            addendaSequenceNumbers[index] = ValidateIntRange(value, 9999, "IAT Addenda Sequence Number");
        }

        /// <summary>
        /// Sets the IAT addenda entry sequence number at the given index (0 or 1).
        /// </summary>
        public void SetAddendaEntrySequenceNumberAt(int index, string value) {
            addendaEntrySequenceNumbers[index] = ValidateField(value, 7, 2, "IAT Addenda Entry Sequence Number");
        }

        /// <summary>
        /// Sets the foreign bank name at the given index (0 or 1).
        /// </summary>
        public void SetForeignBankNameAt(int index, string value) {
            // This is the slot-based counterpart for type 18 addenda. Index values other than 0
            // and 1 go past the two-element arrays.
            foreignBankNames[index] = ValidateField(value, 35, 6, "IAT Addenda Foreign Bank Name");
        }

        /// <summary>
        /// Sets the foreign bank routing qualifier at the given index (0 or 1).
        /// </summary>
        public void SetForeignBankRoutingQualifierAt(int index, string value) {
            foreignBankRoutingQualifiers[index] = ValidateField(value, 2, 0, "IAT Addenda Foreign Bank Routing Qualifier");
        }

        /// <summary>
        /// Sets the foreign bank routing number at the given index (0 or 1).
        /// </summary>
        public void SetForeignBankRoutingAt(int index, string value) {
            foreignBankRoutings[index] = ValidateField(value, 34, 0, "IAT Addenda Foreign Bank Routing");
        }

        /// <summary>
        /// Sets the foreign bank country code at the given index (0 or 1).
        /// </summary>
        public void SetForeignBankCountryCodeAt(int index, string value) {
            foreignBankCountryCodes[index] = ValidateField(value, 3, 0, "IAT Addenda Foreign Bank Country Code");
        }

        /// <summary>
        /// Sets the foreign bank addenda sequence number at the given index (0 or 1).
        /// </summary>
        public void SetForeignBankSequenceNumberAt(int index, int value) {
            foreignBankSequenceNumbers[index] = ValidateIntRange(value, 9999, "IAT Addenda Sequence Number");
        }

        /// <summary>
        /// Sets the foreign bank IAT addenda sequence number at the given index (0 or 1).
        /// </summary>
        public void SetForeignBankSequenceAt(int index, string value) {
            foreignBankSequences[index] = ValidateField(value, 7, 2, "IAT Addenda Sequence Number");
        }

        /// <summary>
        /// Builds an Addenda record and returns it.
        /// </summary>
        /// <returns>The record.</returns>
        public string BuildAddendaRecord() {
            ByteBuilder record;

            // For COR the addenda type must be 98 with a valid change code, checked before the
            // record is started.
            if (GetStandardEntryClass() == 9) {
                if (GetAddendaType() != 98)
                    throw new GatewayException(-1, "Addenda record type for the COR standard entry class must be 98, indicating Notification of Change.");
                if (GetStandardEntryClass() == 9)
                    ValidateChangeCode(GetAddendaReturnCode());
            }
            record = new ByteBuilder();
            record.Begin("7");

            formatter.AppendNumber(record, GetAddendaType(), 2);

            // Types 98 and 99 share one layout: return code, original trace, date of death,
            // original routing, 44 characters of information and a 15-digit trace. 3 + 15 + 6 + 8
            // + 44 + 15 = 91 after the type.
            if ((GetAddendaType() == 99) || (GetAddendaType() == 98)) {
                formatter.AppendText(record, GetAddendaReturnCode(), 3);
                formatter.AppendText(record, GetOriginalAddendaTrace(), 15);

                // This build clears the stored date of death unless the return code is R14 or R15.
                // Later reads of the date of death see the cleared value.
                if (!(GetAddendaReturnCode().Equals("R14") || GetAddendaReturnCode().Equals("R15")))
                    SetDateOfDeath("");

                formatter.AppendText(record, GetDateOfDeath(), 6);
                formatter.AppendText(record, GetOriginalRoutingNumber(), 8);
                formatter.AppendText(record, GetPaymentRelatedInfo(), 44);
                formatter.AppendText(record, GetAddendaTrace(), 15);
            }
            else {
                // Each IAT layout fills the 91 positions after the type and ends with a 7-digit
                // sequence at 87–93. Blank runs pad the gap, for example 3 + 18 + 22 + 35 + 6 = 84
                // for type 10.
                if (GetAddendaType() == 10) {
                    formatter.AppendText(record, GetIatTransactionType(), 3);
                    formatter.AppendAmount(record, GetIatPaymentAmount(), 18);
                    formatter.AppendText(record, GetForeignTrace(), 22);
                    formatter.AppendText(record, GetIndividualName(), 35);
                    formatter.AppendText(record, "", 6);
                    formatter.AppendNumericText(record, GetIndividualSequenceNumber(), 7);
                }
                else if (GetAddendaType() == 11) {
                    formatter.AppendText(record, GetOriginatorName(), 35);
                    formatter.AppendText(record, GetOriginatorStreetAddress(), 35);
                    formatter.AppendText(record, "", 14);
                    formatter.AppendNumericText(record, GetOriginatorSequenceNumber(), 7);
                }
                else if (GetAddendaType() == 12) {
                    formatter.AppendText(record, GetOriginatorCityState(), 35);
                    formatter.AppendText(record, GetOriginatorCountryZipCode(), 35);
                    formatter.AppendText(record, "", 14);
                    formatter.AppendNumericText(record, GetOriginatorCitySequenceNumber(), 7);
                }
                else if (GetAddendaType() == 13) {
                    formatter.AppendText(record, GetOriginatingName(), 35);
                    formatter.AppendText(record, GetOriginatingRoutingQualifier(), 2);
                    formatter.AppendText(record, GetOriginatingRouting(), 34);
                    formatter.AppendText(record, GetOriginatingCountryCode(), 3);
                    formatter.AppendText(record, "", 10);
                    formatter.AppendNumericText(record, GetOriginatingSequenceNumber(), 7);
                }
                else if (GetAddendaType() == 14) {
                    formatter.AppendText(record, GetReceivingName(), 35);
                    formatter.AppendText(record, GetReceivingRoutingQualifier(), 2);
                    formatter.AppendText(record, GetReceivingRouting(), 34);
                    formatter.AppendText(record, GetReceivingCountryCode(), 3);
                    formatter.AppendText(record, "", 10);
                    formatter.AppendNumericText(record, GetReceivingSequenceNumber(), 7);
                }
                else if (GetAddendaType() == 15) {
                    formatter.AppendText(record, GetReceiverId(), 15);
                    formatter.AppendText(record, GetReceiverStreetAddress(), 35);
                    formatter.AppendText(record, "", 34);
                    formatter.AppendNumericText(record, GetReceiverIdSequenceNumber(), 7);
                }
                else if (GetAddendaType() == 16) {
                    formatter.AppendText(record, GetReceiverCityState(), 35);
                    formatter.AppendText(record, GetReceiverCountryZipCode(), 35);
                    formatter.AppendText(record, "", 14);
                    formatter.AppendNumericText(record, GetReceiverCityStateSequenceNumber(), 7);
                }
                else if (GetAddendaType() == 17) {
                    // Building a type 17 record consumes the current slot and advances the index.
                    // A second build of the same record uses the next slot.
                    formatter.AppendText(record, GetAddendaPaymentInfoAt(AddendaPaymentIndex), 80);
                    formatter.AppendNumber(record, GetAddendaSequenceNumberAt(AddendaPaymentIndex), 4);
                    formatter.AppendNumericText(record, GetAddendaEntrySequenceNumberAt(AddendaPaymentIndex), 7);
                    AddendaPaymentIndex++;
                }
                else if (GetAddendaType() == 18) {
                    // Building a type 18 record also advances its index. 35 + 2 + 34 + 3 + 6 + 4 =
                    // 84 positions, then the 7-digit sequence.
                    formatter.AppendText(record, GetForeignBankNameAt(ForeignBankIndex), 35);
                    formatter.AppendText(record, GetForeignBankRoutingQualifierAt(ForeignBankIndex), 2);
                    formatter.AppendText(record, GetForeignBankRoutingAt(ForeignBankIndex), 34);
                    formatter.AppendText(record, GetForeignBankCountryCodeAt(ForeignBankIndex), 3);
                    formatter.AppendText(record, "", 6);
                    formatter.AppendNumber(record, GetForeignBankSequenceNumberAt(ForeignBankIndex), 4);
                    formatter.AppendNumericText(record, GetForeignBankSequenceAt(ForeignBankIndex), 7);
                    ForeignBankIndex++;
                }
                else {
                    // Other addenda types use 80 characters of information, a 4-digit sequence
                    // number and only 7 positions of the trace, although the trace setter allows
                    // 15.
                    formatter.AppendText(record, GetPaymentRelatedInfo(), 80);
                    formatter.AppendNumber(record, GetAddendaSequenceNumber(), 4);
                    formatter.AppendText(record, GetAddendaTrace(), 7);
                }
            }
            return record.GetString();
        }

        /// <summary>
        /// Parses an addenda record.
        /// </summary>
        /// <param name="record">The record to parse.</param>
        public void ParseAddendaRecord(string record) {
            // Addenda records must be exactly 94 characters.
            if (!(record.Length == 94))
                throw new GatewayException(-1, "Addenda Record invalid length.");

            var recordType = ReadField(record, 0, 1);

            if (!recordType.Equals("7"))
                throw new GatewayException(-1, "This is not an Addenda Record (Parsed record type: " + recordType + ".");

            SetAddendaType(ReadIntField(record, 1, 2, "Addenda Type Code"));

            // Parsing uses the same offsets as BuildAddendaRecord for each type, so changing a
            // layout means changing both.
            if ((GetAddendaType() == 99) || (GetAddendaType() == 98)) {
                SetAddendaReturnCode(ReadField(record, 3, 3));
                SetOriginalAddendaTrace(ReadField(record, 6, 15));
                // The date of death is read whatever the return code. Only building clears it for
                // codes other than R14 and R15.
                SetDateOfDeath(ReadField(record, 21, 6));
                SetOriginalRoutingNumber(ReadField(record, 27, 8));
                SetPaymentRelatedInfo(ReadField(record, 35, 44));
                SetAddendaTrace(ReadField(record, 79, 15));
            }
            else {
                if (GetAddendaType() == 10) {
                    SetIatTransactionType(ReadField(record, 3, 3));
                    SetIatPaymentAmount(ReadLongField(record, 6, 18, "Addenda Payment Amount"));
                    SetForeignTrace(ReadField(record, 24, 22));
                    SetIndividualName(ReadField(record, 46, 35));
                    // Positions 81–86 are the blanks the builder writes and are not read.
                    SetIndividualSequenceNumber(ReadField(record, 87, 7));
                }
                else if (GetAddendaType() == 11) {
                    SetOriginatorName(ReadField(record, 3, 35));
                    SetOriginatorStreetAddress(ReadField(record, 38, 35));
                    SetOriginatorSequenceNumber(ReadField(record, 87, 7));
                }
                else if (GetAddendaType() == 12) {
                    SetOriginatorCityState(ReadField(record, 3, 35));
                    SetOriginatorCountryZipCode(ReadField(record, 38, 35));
                    SetOriginatorCitySequenceNumber(ReadField(record, 87, 7));
                }
                else if (GetAddendaType() == 13) {
                    SetOriginatingName(ReadField(record, 3, 35));
                    SetOriginatingRoutingQualifier(ReadField(record, 38, 2));
                    SetOriginatingRouting(ReadField(record, 40, 34));
                    SetOriginatingCountryCode(ReadField(record, 74, 3));
                    SetOriginatingSequenceNumber(ReadField(record, 87, 7));
                }
                else if (GetAddendaType() == 14) {
                    SetReceivingName(ReadField(record, 3, 35));
                    SetReceivingRoutingQualifier(ReadField(record, 38, 2));
                    SetReceivingRouting(ReadField(record, 40, 34));
                    SetReceivingCountryCode(ReadField(record, 74, 3));
                    SetReceivingSequenceNumber(ReadField(record, 87, 7));
                }
                else if (GetAddendaType() == 15) {
                    SetReceiverId(ReadField(record, 3, 15));
                    SetReceiverStreetAddress(ReadField(record, 18, 35));
                    SetReceiverIdSequenceNumber(ReadField(record, 87, 7));
                }
                else if (GetAddendaType() == 16) {
                    SetReceiverCityState(ReadField(record, 3, 35));
                    SetReceiverCountryZipCode(ReadField(record, 38, 35));
                    SetReceiverCityStateSequenceNumber(ReadField(record, 87, 7));
                }
                else if (GetAddendaType() == 17) {
                    // Parsing writes into the current slot but does not advance
                    // AddendaPaymentIndex. Two type 17 records parsed in a row overwrite the same
                    // slot unless the caller moves the index.
                    SetAddendaPaymentInfoAt(AddendaPaymentIndex, ReadField(record, 3, 80));
                    SetAddendaSequenceNumberAt(AddendaPaymentIndex, ReadIntField(record, 83, 4, "Addenda Sequence Number"));
                    SetAddendaEntrySequenceNumberAt(AddendaPaymentIndex, ReadField(record, 87, 7));
                }
                else if (GetAddendaType() == 18) {
                    // Type 18 parsing likewise fills the current slot without advancing
                    // ForeignBankIndex.
                    SetForeignBankNameAt(ForeignBankIndex, ReadField(record, 3, 35));
                    SetForeignBankRoutingQualifierAt(ForeignBankIndex, ReadField(record, 38, 2));
                    SetForeignBankRoutingAt(ForeignBankIndex, ReadField(record, 40, 34));
                    SetForeignBankCountryCodeAt(ForeignBankIndex, ReadField(record, 74, 3));
                    SetForeignBankSequenceNumberAt(ForeignBankIndex, ReadIntField(record, 83, 4, "Addenda Sequence Number"));
                    SetForeignBankSequenceAt(ForeignBankIndex, ReadField(record, 87, 7));
                }
                else {
                    SetPaymentRelatedInfo(ReadField(record, 3, 80));
                    SetAddendaSequenceNumber(ReadIntField(record, 83, 4, "Addenda Sequence Number"));
                    // Only 7 positions of the trace are read for these types, matching what the
                    // builder writes.
                    SetAddendaTrace(ReadField(record, 87, 7));
                }
            }

            // The COR rules are checked after all fields are stored. A failing record still leaves
            // its values in this object.
            if (GetStandardEntryClass() == 9) {
                if (GetAddendaType() != 98)
                    throw new GatewayException(-1, "Addenda record type for the COR standard entry class should be 98. Record type " + GetAddendaType() + " was parsed.");

                ValidateChangeCode(GetAddendaReturnCode());
            }
        }

        /// <summary>
        /// Builds the addenda record XML.
        /// </summary>
        /// <returns>The record XML.</returns>
        public string ToAddendaXml() {
            TextBuilder xml = new TextBuilder();
            // The class code attribute comes from the batch class, not the addenda type, so
            // rendering needs a class index that has a code.
            xml.Append("<AddendaRecord class=\"" + GetStandardEntryClassCode(GetStandardEntryClass()) + "\">");
            XmlValueWriter.WriteIntElement(xml, "AddendaType", GetAddendaType());

            if ((GetAddendaType() == 99) || (GetAddendaType() == 98)) {
                XmlRecordWriter.WriteElement(xml, "ReturnCode", GetAddendaReturnCode());
                XmlRecordWriter.WriteElement(xml, "OriginalTrace", GetOriginalAddendaTrace());
                XmlRecordWriter.WriteElement(xml, "DateOfDeath", GetDateOfDeath());
                XmlRecordWriter.WriteElement(xml, "OriginalRoutingNumber", GetOriginalRoutingNumber());
                XmlRecordWriter.WriteElement(xml, "PaymentRelatedInfo", GetPaymentRelatedInfo());
                XmlRecordWriter.WriteElement(xml, "AddendaTrace", GetAddendaTrace());
            }
            else {
                if (GetAddendaType() == 10) {
                    XmlRecordWriter.WriteElement(xml, "TransactionType", GetIatTransactionType());
                    XmlValueWriter.WriteLongElement(xml, "PaymentAmount", GetIatPaymentAmount());
                    XmlRecordWriter.WriteElement(xml, "ForeignTrace", GetForeignTrace());
                    XmlRecordWriter.WriteElement(xml, "RecipientName", GetIndividualName());
                    XmlRecordWriter.WriteElement(xml, "SequenceNumber", GetIndividualSequenceNumber());
                }
                else if (GetAddendaType() == 11) {
                    XmlRecordWriter.WriteElement(xml, "OriginatorName", GetOriginatorName());
                    XmlRecordWriter.WriteElement(xml, "OriginatorStreetAddress", GetOriginatorStreetAddress());
                    XmlRecordWriter.WriteElement(xml, "SequenceNumber", GetOriginatorSequenceNumber());
                }
                else if (GetAddendaType() == 12) {
                    XmlRecordWriter.WriteElement(xml, "OriginatorCityState", GetOriginatorCityState());
                    XmlRecordWriter.WriteElement(xml, "OriginatorCountryZipCode", GetOriginatorCountryZipCode());
                    XmlRecordWriter.WriteElement(xml, "SequenceNumber", GetOriginatorCitySequenceNumber());
                }
                else if (GetAddendaType() == 13) {
                    XmlRecordWriter.WriteElement(xml, "OriginatingName", GetOriginatingName());
                    XmlRecordWriter.WriteElement(xml, "OriginatingRoutingQualifier", GetOriginatingRoutingQualifier());
                    XmlRecordWriter.WriteElement(xml, "OriginatingRouting", GetOriginatingRouting());
                    XmlRecordWriter.WriteElement(xml, "OriginatingCountryCode", GetOriginatingCountryCode());
                    XmlRecordWriter.WriteElement(xml, "SequenceNumber", GetOriginatingSequenceNumber());
                }
                else if (GetAddendaType() == 14) {
                    XmlRecordWriter.WriteElement(xml, "ReceivingName", GetReceivingName());
                    XmlRecordWriter.WriteElement(xml, "ReceivingRoutingQualifier", GetReceivingRoutingQualifier());
                    XmlRecordWriter.WriteElement(xml, "ReceivingRouting", GetReceivingRouting());
                    XmlRecordWriter.WriteElement(xml, "ReceivingCountryCode", GetReceivingCountryCode());
                    XmlRecordWriter.WriteElement(xml, "SequenceNumber", GetReceivingSequenceNumber());
                }
                else if (GetAddendaType() == 15) {
                    XmlRecordWriter.WriteElement(xml, "ReceiverID", GetReceiverId());
                    XmlRecordWriter.WriteElement(xml, "ReceiverStreetAddress", GetReceiverStreetAddress());
                    XmlRecordWriter.WriteElement(xml, "SequenceNumber", GetReceiverIdSequenceNumber());
                }
                else if (GetAddendaType() == 16) {
                    XmlRecordWriter.WriteElement(xml, "ReceiverCityState", GetReceiverCityState());
                    XmlRecordWriter.WriteElement(xml, "ReceiverCountryZipCode", GetReceiverCountryZipCode());
                    XmlRecordWriter.WriteElement(xml, "SequenceNumber", GetReceiverCityStateSequenceNumber());
                }
                else if (GetAddendaType() == 17) {
                    // Rendering a type 17 addenda advances the same index used by building.
                    // Building and then rendering the same record reads two different slots.
                    XmlRecordWriter.WriteElement(xml, "PaymentInfo", GetAddendaPaymentInfoAt(AddendaPaymentIndex));
                    XmlValueWriter.WriteIntElement(xml, "AddendaSequenceNumber", GetAddendaSequenceNumberAt(AddendaPaymentIndex));
                    XmlRecordWriter.WriteElement(xml, "SequenceNumber", GetAddendaEntrySequenceNumberAt(AddendaPaymentIndex));
                    AddendaPaymentIndex++;
                }
                else if (GetAddendaType() == 18) {
                    // Rendering a type 18 addenda advances ForeignBankIndex in the same way.
                    XmlRecordWriter.WriteElement(xml, "ForeignBankName", GetForeignBankNameAt(ForeignBankIndex));
                    XmlRecordWriter.WriteElement(xml, "ForeignBankRoutingQualifier", GetForeignBankRoutingQualifierAt(ForeignBankIndex));
                    XmlRecordWriter.WriteElement(xml, "ForeignBankRouting", GetForeignBankRoutingAt(ForeignBankIndex));
                    XmlRecordWriter.WriteElement(xml, "ForeignBankCountryCode", GetForeignBankCountryCodeAt(ForeignBankIndex));
                    XmlValueWriter.WriteIntElement(xml, "AddendaSequenceNumber", GetForeignBankSequenceNumberAt(ForeignBankIndex));
                    XmlRecordWriter.WriteElement(xml, "SequenceNumber", GetForeignBankSequenceAt(ForeignBankIndex));
                    ForeignBankIndex++;
                }
                else {
                    XmlValueWriter.WriteIntElement(xml, "SequenceNumber", GetAddendaSequenceNumber());
                    XmlRecordWriter.WriteElement(xml, "PaymentRelatedInfo", GetPaymentRelatedInfo());
                    XmlRecordWriter.WriteElement(xml, "AddendaTrace", GetAddendaTrace());
                }
            }

            xml.Append("</AddendaRecord>");
            return xml.GetText();
        }

        /// <summary>
        /// Provides access to the count of entries and addenda.
        /// </summary>
        public int GetEntryAddendaCount() {
            return entryAddendaCount;
        }

        /// <summary>
        /// Provides access to the entry hash.
        /// </summary>
        public string GetEntryHash() {
            return entryHash;
        }

        /// <summary>
        /// Provides access to the total debit amount.
        /// </summary>
        public long GetTotalDebitAmount() {
            return totalDebitAmount;
        }

        /// <summary>
        /// Provides access to the total credit amount.
        /// </summary>
        public long GetTotalCreditAmount() {
            return totalCreditAmount;
        }

        /// <summary>
        /// Provides access to the message authentication code.
        /// </summary>
        public string GetMessageAuthCode() {
            return messageAuthCode;
        }

        ///<summary>
        /// Sets the message authentication code.
        /// </summary>
        public void SetMessageAuthCode(string value) {
            messageAuthCode = ValidateField(value, 19, 0, "Message Authentication Code");
        }

        ///<summary>
        /// Sets the count of entries and addenda.
        /// </summary>
        public void SetEntryAddendaCount(int value) {
            // Eight digits fit the file control record. The batch control record writes this count
            // into only 6 positions.
            entryAddendaCount = ValidateIntRange(value, 99999999, "Entry/Addenda Count");
        }

        /// <summary>
        /// Sets the entry hash.
        /// </summary>
        public void SetEntryHash(string value) {
            // Up to ten numeric digits, kept as text and written with AppendNumericText into 10
            // positions.
            entryHash = ValidateField(value, 10, 2, "Entry Hash");
        }

        /// <summary>
        /// Sets the total debit amount.
        /// </summary>
        public void SetTotalDebitAmount(long value) {
            // Twelve digits, matching the 12-position debit total in both control records.
            totalDebitAmount = ValidateLongRange(value, 999999999999L, "Total Debit Dollar Amount in File");
        }

        /// <summary>
        /// Sets the total credit amount.
        /// </summary>
        public void SetTotalCreditAmount(long value) {
            // The limit comes from MaxTotalCreditAmount, the same twelve digits as the debit
            // total.
            totalCreditAmount = ValidateLongRange(value, MaxTotalCreditAmount, "Total Credit Dollar Amount in File");
        }

        /// <summary>
        /// Builds a batch control record and returns it.
        /// </summary>
        /// <returns>The record.</returns>
        public string BuildBatchControlRecord() {
            ByteBuilder record = new ByteBuilder();
            string serviceClassCode;

            switch (GetServiceClass()) {
                case 200:
                    serviceClassCode = "200";
                    break;
                case 220:
                    serviceClassCode = "220";
                    break;
                case 225:
                    serviceClassCode = "225";
                    break;
                default:
                    throw new GatewayException(-1, "Invalid ServiceClass specified.");
            }

            record.Begin("8");
            record.Append(serviceClassCode);
            // The entry and addenda count gets 6 positions here, against 8 in the file control
            // record.
            formatter.AppendNumber(record, GetEntryAddendaCount(), 6);
            formatter.AppendNumericText(record, GetEntryHash(), 10);
            formatter.AppendAmount(record, GetTotalDebitAmount(), 12);
            formatter.AppendAmount(record, GetTotalCreditAmount(), 12);
            // The merchant number is written with AppendText here, where the batch header uses
            // space padding with mode 2.
            formatter.AppendText(record, GetMerchantIdNumber(), 10);
            formatter.AppendText(record, GetMessageAuthCode(), 19);
            // Six blank positions (73–78) sit between the message authentication code and the
            // routing number. The parser skips them.
            record.Append("      ");
            // As in the batch header, only 8 positions of the routing number are written.
            formatter.AppendText(record, GetBankRoutingNumber(), 8);
            formatter.AppendNumber(record, GetBatchNumber(), 7);
            return record.GetString();
        }

        /// <summary>
        /// Parses a batch control record.
        /// </summary>
        /// <param name="record">The record to parse.</param>
        public void ParseBatchControlRecord(string record) {
            // Batch control records must be exactly 94 characters.
            if (!(record.Length == 94))
                throw new GatewayException(-1, "Batch Control Record invalid length.");

            var recordType = ReadField(record, 0, 1);

            if (!recordType.Equals("8"))
                throw new GatewayException(-1, "This is not a Batch Control Record (Parsed record type: " + recordType + ".");

            SetServiceClass(ReadIntField(record, 1, 3, "Service Class Code"));
            // Six digits here. The stored count is shared with the file control record, which uses
            // 8.
            SetEntryAddendaCount(ReadIntField(record, 4, 6, "Entry Count"));
            SetEntryHash(ReadField(record, 10, 10));
            SetTotalDebitAmount(ReadLongField(record, 20, 12, "Total Debit Entry Dollar Amount"));
            SetTotalCreditAmount(ReadLongField(record, 32, 12, "Total Credit Entry Dollar Amount"));
            SetMerchantIdNumber(ReadField(record, 44, 10));
            SetMessageAuthCode(ReadField(record, 54, 19));
            // Reading 8 positions replaces the stored routing number with its 8-digit form.
            SetBankRoutingNumber(ReadField(record, 79, 8));
            SetBatchNumber(ReadIntField(record, 87, 7, "Batch Number"));
        }

        /// <summary>
        /// Builds the batch control record XML.
        /// </summary>
        /// <returns>The record XML.</returns>
        public string ToBatchControlXml() {
            TextBuilder xml = new TextBuilder();
            xml.Append("<BatchControlRecord>");
            XmlValueWriter.WriteIntElement(xml, "ServiceClass", GetServiceClass());
            XmlValueWriter.WriteIntElement(xml, "EntryCount", GetEntryAddendaCount());
            // The hash is written raw rather than as a number, so any leading zeros in the stored
            // text are kept.
            XmlValueWriter.WriteRawElement(xml, "EntryHash", GetEntryHash());
            XmlValueWriter.WriteLongElement(xml, "DebitTotal", GetTotalDebitAmount());
            XmlValueWriter.WriteLongElement(xml, "CreditTotal", GetTotalCreditAmount());
            XmlRecordWriter.WriteElement(xml, "MerchantNumber", GetMerchantIdNumber());
            XmlRecordWriter.WriteOptionalElement(xml, "MessageAuthCode", GetMessageAuthCode(), true);
            XmlRecordWriter.WriteElement(xml, "BankRoutingNumber", GetBankRoutingNumber());
            XmlValueWriter.WriteIntElement(xml, "BatchNumber", GetBatchNumber());
            xml.Append("</BatchControlRecord>");
            return xml.GetText();
        }

        /// <summary>
        /// Provides access to the total number of batches in this file.
        /// </summary>
        public int GetBatchCount() {
            return batchCount;
        }

        /// <summary>
        /// Provides access to the block count of this file.
        /// </summary>
        public int GetBlockCount() {
            return blockCount;
        }

        /// <summary>
        /// Sets the total number of batches in this file.
        /// </summary>
        public void SetBatchCount(int value) {
            // Six digits, matching the 6-position batch count in the file control record.
            batchCount = ValidateIntRange(value, 999999, "Batch Count");
        }

        /// <summary>
        /// Sets the block count of this file.
        /// </summary>
        public void SetBlockCount(int value) {
            // Six digits, matching the 6-position block count.
            blockCount = ValidateIntRange(value, 999999, "Block Count");
        }

        /// <summary>
        /// Builds a file control record and returns it.
        /// </summary>
        /// <returns>The record.</returns>
        public string BuildFileControlRecord() {
            ByteBuilder record = new ByteBuilder();
            record.Begin("9");
            // 6 + 6 + 8 + 10 + 12 + 12 = 54 positions after the type, and 39 blanks complete the
            // 94.
            formatter.AppendNumber(record, GetBatchCount(), 6);
            formatter.AppendNumber(record, GetBlockCount(), 6);
            formatter.AppendNumber(record, GetEntryAddendaCount(), 8);
            formatter.AppendNumericText(record, GetEntryHash(), 10);
            formatter.AppendAmount(record, GetTotalDebitAmount(), 12);
            formatter.AppendAmount(record, GetTotalCreditAmount(), 12);
            formatter.AppendText(record, "", 39);
            return record.GetString();
        }

        /// <summary>
        /// Parses a file control record.
        /// </summary>
        /// <param name="record">The record to parse.</param>
        public void ParseFileControlRecord(string record) {
            // A full 94-character record is accepted, and so is one cut off after the credit
            // total: 55 characters is 1 + 6 + 6 + 8 + 10 + 12 + 12. One extra trailing character
            // (56) is also allowed.
            if (!(record.Length == 94 || record.Length == 55 || record.Length == 56))
                throw new GatewayException(-1, "File Control Record invalid length.");

            var recordType = ReadField(record, 0, 1);

            if (!recordType.Equals("9"))
                throw new GatewayException(-1, "This is not a File Control Record (Parsed record type: " + recordType + ".");

            SetBatchCount(ReadIntField(record, 1, 6, "Batch Count"));
            SetBlockCount(ReadIntField(record, 7, 6, "Block Count"));
            SetEntryAddendaCount(ReadIntField(record, 13, 8, "Entry Count"));
            // Positions 55 and beyond are never read, which is why the shortened lengths above are
            // accepted.
            SetEntryHash(ReadField(record, 21, 10));
            SetTotalDebitAmount(ReadLongField(record, 31, 12, "Total Debit Entry Dollar Amount"));
            SetTotalCreditAmount(ReadLongField(record, 43, 12, "Total Credit Entry Dollar Amount"));
        }

        /// <summary>
        /// Builds the file control record XML.
        /// </summary>
        /// <returns>The record XML.</returns>
        public string ToFileControlXml() {
            TextBuilder xml = new TextBuilder();
            xml.Append("<FileControlRecord>");            
            XmlValueWriter.WriteIntElement(xml, "BatchCount", GetBatchCount());
            XmlValueWriter.WriteIntElement(xml, "BlockCount", GetBlockCount());
            XmlValueWriter.WriteIntElement(xml, "EntryCount", GetEntryAddendaCount());
            // As in the batch control XML, the hash goes out as raw text.
            XmlValueWriter.WriteRawElement(xml, "EntryHash", GetEntryHash());
            XmlValueWriter.WriteLongElement(xml, "DebitTotal", GetTotalDebitAmount());
            XmlValueWriter.WriteLongElement(xml, "CreditTotal", GetTotalCreditAmount());
            xml.Append("</FileControlRecord>");
            return xml.GetText();
        }
    }
}
