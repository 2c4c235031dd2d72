/*
 * Builds a file of length-prefixed records for one or more bundles of checks and can upload it
 * through the FTP connection base class. BuildFile writes, in order, a file header, a cash letter
 * header, and then for each bundle a header, its credit, detail, addendum and image records and a
 * control record; a cash letter control and a file control record close the file. Records go to a
 * local file when an output name is set, or to an in-memory buffer otherwise. The header builders
 * reset the running amount and item counters, the detail and image builders add to them, and the
 * control builders read them, so records must be built in this sequence. Connect resets all
 * settings to defaults, and GetSetting reads or writes the named options.
 */
using System;
using System.Globalization;
using System.IO;

namespace PaymentGateway {

	/// <summary>
	/// Bundles are SessionState objects whose cache holds the CheckItem list; bundleIndex selects
	/// which one the per-bundle setters and settings act on.
	/// </summary>
	internal sealed class CheckFileWriter : FtpConnection {
		private bool includeAddenda;
		private IInPayComponent component;
		private bool debugTrace;
		/// <summary>
		/// Zero-based position into bundles, checked against the list by ValidateBundleIndex before
		/// every per-bundle access.
		/// </summary>
		private int bundleIndex;
		private int recordType;
		private int collectionType;
		private bool testFile;
		private bool resendIndicator;
		private bool overwrite;
		private bool overwriteRemoteFile;
		private bool asciiOutput;
		/// <summary>
		/// When false, the BOFDIndicator setting accepts only 'N', 'U' or 'Y'.
		/// </summary>
		private bool allowAllBofdIndicators;
		private char bofdIndicator;
		/// <summary>
		/// Set by CreateTempFile so that WriteFile deletes the generated local file after a
		/// successful upload.
		/// </summary>
		private bool usedTempFile;
		/// <summary>
		/// Counts image data records written across the whole file; BuildFileHeaderRecord resets it
		/// and BuildFileControlRecord uses it in the record count.
		/// </summary>
		internal int totalItemCount;
		/// <summary>
		/// Counts image data records within the current bundle; reset by the bundle header and
		/// bundle control builders.
		/// </summary>
		internal int bundleItemCount;
		private DirEntryList bundles = new DirEntryList();
		private OriginData fileHeader = new OriginData();
		private ConnectionSettings connectionSettings = new ConnectionSettings();
		private ByteBuilder conversionIndicator = new ByteBuilder();
		private ByteBuilder businessDate = new ByteBuilder();
		private ByteBuilder immediateDestinationName = new ByteBuilder();
		private ByteBuilder immediateDestination = new ByteBuilder();
		private ByteBuilder outputBuffer = new ByteBuilder();
		private ByteBuilder fileId = new ByteBuilder();
		private ByteBuilder outputFileName = new ByteBuilder();
		private ByteBuilder fileUserField = new ByteBuilder();
		private ByteBuilder settlementDate = new ByteBuilder();
		private ByteBuilder reservedField = new ByteBuilder();
		private ByteBuilder cashLetterId = new ByteBuilder();
		private ByteBuilder fileCreationDate = new ByteBuilder();
		private ByteBuilder fileCreationTime = new ByteBuilder();
		private ByteBuilder countryCode = new ByteBuilder();
		private ByteBuilder cashLetterCreationDate = new ByteBuilder();
		private ByteBuilder cashLetterCreationTime = new ByteBuilder();
		private ByteBuilder fedWorkType = new ByteBuilder();
		private ByteBuilder returnAcceptance = new ByteBuilder();
		private ByteBuilder archiveType = new ByteBuilder();
		private ByteBuilder detailAddendumRecordNumber = new ByteBuilder();
		/// <summary>
		/// Running sum of detail amounts for the file, added to in BuildDetailRecord and written by
		/// both control records at the end.
		/// </summary>
		private long fileTotalAmount = 0L;
		private long bundleTotalAmount = 0L;
		/// <summary>
		/// Null whenever records are collected in outputBuffer instead of a file; CloseFile sets it
		/// back to null.
		/// </summary>
		private LocalFileStream outputStream = null;
		internal FieldFormatter fieldFormatter = new FieldFormatter();

		/// <summary>
		/// Connect runs here to load defaults; a GatewayException from it is ignored so
		/// construction still succeeds. component stays null when the owner does not implement
		/// IInPayComponent, and status messages are then dropped.
		/// </summary>
		public CheckFileWriter(object owner, object state) : base(owner, state) {
			component = owner as IInPayComponent;
			try {
				Connect();
			} catch (GatewayException) {
			}
		}

		/// <summary>
		/// Forwards messages from the connection base class to the owning component as status
		/// events.
		/// </summary>
		public override void NotifyMessage(int code, string message) {
			if (component != null) component.FireStatus(message);
		}

		public void LogStatus(string message) {
			if (component != null) component.FireStatus(message);
		}

		public void SetFileHeader(OriginData header) {
			fileHeader = header;
		}

		public void SetOptions(ConnectionSettings settings) {
			connectionSettings = settings;
		}

		/// <summary>
		/// Returns null instead of throwing when bundleIndex no longer points at an existing
		/// bundle.
		/// </summary>
		public DirEntryList GetCurrentBundleChecks() {
			try {
				CheckCurrentBundle();
			} catch (GatewayException) {
				return null;
			}
			return GetCurrentBundle().cache;
		}

		public OriginData GetFileHeader() {
			return fileHeader;
		}

		public ConnectionSettings GetReusePiSslSessionInDi() {
			return connectionSettings;
		}

		/// <summary>
		/// Returns 0 for a valid index and throws otherwise, so callers use it only as a guard.
		/// </summary>
		private int ValidateBundleIndex(int index) {
			if (index < 0 || index >= bundles.P()) throw new GatewayException(-1, "Invalid bundle index.");
			return 0;
		}

		private int CheckCurrentBundle() {
			return ValidateBundleIndex(bundleIndex);
		}

		/// <summary>
		/// Validates before casting, so an out-of-range bundleIndex surfaces as a GatewayException
		/// and not as a list access failure.
		/// </summary>
		private SessionState GetCurrentBundle() {
			CheckCurrentBundle();
			return (SessionState)bundles.K(bundleIndex);
		}

		/// <summary>
		/// Counts below one throw. A smaller count is passed to bundles.H; a larger one appends a
		/// new SessionState for each missing position, so growing from 1 to 3 adds two empty
		/// bundles. bundleIndex is not changed here; if it now lies past the end, the next
		/// per-bundle call throws.
		/// </summary>
		public int SetBundleCount(int count) {
			if (count <= 0) throw new GatewayException(-1, "You must have at least one bundle within the Cash Letter.");
			if (count == bundles.P()) return 0;
			if (count < bundles.P()) {
				bundles.H(count);
				return 0;
			}
			for (int index = bundles.P(); index < count; index++) {
				bundles.g(new SessionState());
			}
			return 0;
		}

		public int SetBundleIndex(int index) {
			ValidateBundleIndex(index);
			bundleIndex = index;
			return 0;
		}

		public int CurrentBundleIndex() {
			return bundleIndex;
		}

		public int BundleCount() {
			return bundles.P();
		}

		public int SetBusinessDate(string value) {
			return businessDate.F(value);
		}

		/// <summary>
		/// The cycle code is kept in the bundle's errorValues builder and is written both to the
		/// bundle header and to each image data record of that bundle.
		/// </summary>
		public int SetBundleCycleCode(string value) {
			CheckCurrentBundle();
			GetCurrentBundle().errorValues.F(value);
			return 0;
		}

		public int SetImmediateDestinationName(string value) {
			return immediateDestinationName.F(value);
		}

		public int SetImmediateDestination(string value) {
			return immediateDestination.F(value);
		}

		public int SetOutputFileName(string value) {
			return outputFileName.F(value);
		}

		/// <summary>
		/// The routing number is kept in the bundle's sessionValues builder and is written as a
		/// 9-character field of the bundle header.
		/// </summary>
		public int SetBundleRoutingNumber(string value) {
			CheckCurrentBundle();
			GetCurrentBundle().sessionValues.F(value);
			return 0;
		}

		public int SetSettlementDate(string value) {
			return settlementDate.F(value);
		}

		public int SetRecordType(int value) {
			recordType = value;
			return 0;
		}

		public int SetConversionIndicator(string value) {
			return conversionIndicator.F(value);
		}

		/// <summary>
		/// Only 1, 2, 3 and 20 are accepted. BuildFile treats 20 as a file with no check detail
		/// records.
		/// </summary>
		public int SetCollectionType(int value) {
			switch (value) {
			case 1:
			case 2:
			case 3:
			case 20:
				collectionType = value;
				return 0;
			default:
				throw new GatewayException(-1, "Invalid value for CollectionType.");
			}
		}

		public int SetCashLetterId(string value) {
			return cashLetterId.F(value);
		}

		public string GetBusinessDate() {
			return businessDate.L();
		}

		/// <summary>
		/// Returns an empty string instead of throwing when the current bundle index is invalid;
		/// GetBundleRoutingNumber follows the same rule.
		/// </summary>
		public string GetBundleCycleCode() {
			try {
				CheckCurrentBundle();
			} catch (GatewayException) {
				return "";
			}
			return GetCurrentBundle().errorValues.L();
		}

		public string GetBundleRoutingNumber() {
			try {
				CheckCurrentBundle();
			} catch (GatewayException) {
				return "";
			}
			return GetCurrentBundle().sessionValues.L();
		}

		public string GetImmediateDestinationName() {
			return immediateDestinationName.L();
		}

		public string GetImmediateDestination() {
			return immediateDestination.L();
		}

		public string GetOutputFileName() {
			return outputFileName.L();
		}

		public string GetSettlementDate() {
			return settlementDate.L();
		}

		public int GetRecordType() {
			return recordType;
		}

		public string GetConversionIndicator() {
			return conversionIndicator.L();
		}

		public int GetCollectionType() {
			return collectionType;
		}

		public string GetCashLetterId() {
			return cashLetterId.L();
		}

		public string GetImmediateOriginName() {
			return fileHeader.w();
		}

		public string GetImmediateOrigin() {
			return fileHeader.F();
		}

		public string GetSourceIdentifier() {
			return fileHeader.e();
		}

		public string GetSourceReference() {
			return fileHeader.x();
		}

		public byte[] GetOutputBytes() {
			return outputBuffer.D();
		}

		/// <summary>
		/// Restores every option to its default and replaces the header, bundle list and connection
		/// settings with fresh objects, leaving one empty bundle selected. Any bundles or checks
		/// set earlier are discarded.
		/// </summary>
		public void Connect() {
			base.Connect();
			fileHeader = new OriginData();
			bundles = new DirEntryList();
			connectionSettings = new ConnectionSettings();
			bundles.Clear();
			SetBundleCount(1);
			bundleIndex = 0;
			countryCode.F("US");
			testFile = false;
			resendIndicator = false;
			fileId.F("0");
			returnAcceptance.F("0");
			archiveType.F(" ");
			fileHeader.c();
			fileTotalAmount = 0L;
			totalItemCount = 0;
			bundleItemCount = 0;
			overwrite = true;
			overwriteRemoteFile = true;
			recordType = 0;
			collectionType = 0;
			conversionIndicator.F();
			businessDate.F();
			immediateDestinationName.F();
			immediateDestination.F();
			outputBuffer.F();
			outputFileName.F();
			settlementDate.F();
			cashLetterId.F();
			fileCreationDate.F();
			fileCreationTime.F();
			cashLetterCreationDate.F();
			cashLetterCreationTime.F();
			fedWorkType.F();
			reservedField.F();
			detailAddendumRecordNumber.F();
			asciiOutput = false;
			debugTrace = false;
			allowAllBofdIndicators = false;
			bofdIndicator = 'Y';
			includeAddenda = true;
		}

		/// <summary>
		/// The output target is opened first, and the finally block closes it even when a record
		/// fails. Each bundle's checks are split into credit and debit index lists, and credit i is
		/// written just before debit i. With 2 credits and 3 debits the order is C0 D0 C1 D1 D2,
		/// which is why there may not be more credits than debits.
		/// </summary>
		public int BuildFile() {
			if (debugTrace) LogStatus("do_BuildFile.");
			OpenFile();
			try {
			BuildFileHeaderRecord();
			BuildCashLetterHeaderRecord();
			for (int bundle = 0; bundle < bundles.P(); bundle++) {
				SessionState current = (SessionState)bundles.K(bundle);
				BuildBundleHeaderRecord(bundle);
				// A bundle with no check list gets an empty one, so the control builders can loop
				// over cache without a null check.
				if (current.cache == null) current.cache = new DirEntryList();
				if (GetCollectionType() != 20) {
					if (current.cache.P() == 0) throw new GatewayException(-1, "The CollectionType indicates check detail records are contained in the file, but no Checks are present.");
					// Every referenced front and back image file is checked for existence before
					// any detail record of this bundle is written.
					CheckImageFiles(bundle);
					StringList credits = new StringList();
					StringList debits = new StringList();
					for (int index = 0; index < current.cache.P(); index++) {
						CheckItem check = (CheckItem)current.cache.K(index);
						if (check == null) throw new GatewayException(-1, "Check at index " + index + " is null.");
						if (check.tU()) {
							credits.A(index);
						} else {
							debits.A(index);
						}
					}
					if (credits.P() > debits.P()) throw new GatewayException(-1, "The number of Credit records cannot exceed the number of Check records.");
					for (int index = 0; index < debits.P(); index++) {
						if (index < credits.P()) {
							CheckItem credit = (CheckItem)current.cache.K(credits.B(index));
							if (credit == null) throw new GatewayException(-1, "Check at index " + index + " is null.");
							BuildCreditRecord(credit);
						}
						CheckItem check = (CheckItem)current.cache.K(debits.B(index));
						if (check == null) throw new GatewayException(-1, "Check at index " + index + " is null.");
						BuildDetailRecord(check);
						// For each debit check, the addendum is optional, and front (side 0) and
						// back (side 1) image records follow. Each image builder may write nothing
						// when the image has no data.
						if (includeAddenda) {
							BuildAddendaARecord(check);
						}
						BuildImageViewDetailRecord(check, 0);
						BuildImageViewDataRecord(check, 0, current.errorValues.L());
						BuildImageViewDetailRecord(check, 1);
						BuildImageViewDataRecord(check, 1, current.errorValues.L());
					}
				} else if (current.cache.P() > 0) {
					FireError(-1, "The CollectionType indicates check detail records should not be contained in the file. The Checks in the collection were ignored.");
				}
				BuildBundleControlRecord(bundle);
			}
			BuildCashLetterControlRecord();
			BuildFileControlRecord();
			} finally {
				CloseFile();
			}
			return 0;
		}

		/// <summary>
		/// When any of the three tests on outputFileName holds, the name is replaced by the u()
		/// value of a LocalFile.P result, overwrite is forced on so OpenFile cannot refuse the
		/// name, and usedTempFile is set.
		/// </summary>
		private int CreateTempFile() {
			if (debugTrace) LogStatus("CreateTempFile.");
			usedTempFile = false;
			if (outputFileName.v() == 0 || outputFileName.w("\\") || outputFileName.w("/")) {
				overwrite = true;
				usedTempFile = true;
				LocalFile tempFile = LocalFile.P(outputFileName.L());
				outputFileName.F(tempFile.u());
			}
			return 0;
		}

		/// <summary>
		/// The file is built locally before the connection is used, so a build error stops the
		/// upload before it starts. The upload is refused with code 8 when ListHasEntries reports a
		/// match and OverwriteRemoteFile is false. The temporary file is deleted and the output
		/// name cleared only on the success path; the finally block always marks the connection as
		/// closed.
		/// </summary>
		public int WriteFile() {
			try {
				CreateTempFile();
				SetUserName(connectionSettings.GetUserName());
				SetPassword(connectionSettings.GetPassword());
				SetUrl(connectionSettings.GetHost());
				CN(connectionSettings.GetPort());
				base.aJ(connectionSettings.GetTimeout());
				BuildFile();
				SetConnected(true);
				EnsureConnected();
				SetTransferType(2);
				SetDirectory(GetOutputFileName());
				SetRemoteFile(connectionSettings.GetRemotePath());
				SetRemoteDirectory(connectionSettings.GetProxy());
				if (ListHasEntries() && !overwriteRemoteFile) {
					throw new GatewayException(8, "File \"" + GetRemoteFile() + "\" exists on the server, and OverwriteRemoteFile is set to false.");
				}
				UploadFile();
				Disconnect();
				SetConnected(false);
				if (usedTempFile) DeleteTempFile(GetOutputFileName());
				SetOutputFileName("");
				return 0;
			} finally {
				SetConnected(false);
			}
		}

		/// <summary>
		/// A missing file counts as deleted and returns true; otherwise the result of the file's
		/// H() is returned.
		/// </summary>
		private bool DeleteTempFile(string fileName) {
			LocalFile file = new LocalFile(fileName);
			if (file.q()) return file.H();
			return true;
		}

		/// <summary>
		/// Resets the file-wide counters and amount, so a second BuildFile call starts its totals
		/// from zero. testFile selects 'T' or 'P' and resendIndicator selects 'Y' or 'N'. Missing
		/// creation dates and times are filled from the current clock by AppendDateField and
		/// AppendTime.
		/// </summary>
		private int BuildFileHeaderRecord() {
			if (debugTrace) LogStatus("BuildFileHeaderRecord");
			ByteBuilder record = new ByteBuilder();
			totalItemCount = 0;
			bundleItemCount = 0;
			fileTotalAmount = 0L;
			record.F("01");
			record.j("03");
			record.B(testFile ? 'T' : 'P');
			AppendField(record, GetImmediateDestination(), 9, ' ', 1);
			AppendField(record, GetImmediateOrigin(), 9, ' ', 1);
			AppendDateField(record, fileCreationDate);
			AppendTime(record, fileCreationTime);
			record.B(resendIndicator ? 'Y' : 'N');
			AppendField(record, GetImmediateDestinationName(), 18, ' ', 1);
			AppendField(record, GetImmediateOriginName(), 18, ' ', 1);
			AppendField(record, fileId.L(), 1, ' ', 1);
			AppendField(record, countryCode.L(), 2, ' ', 1);
			AppendField(record, fileUserField.L(), 4, ' ', 1);
			record.B(' ');
			WriteRecord(record);
			return 0;
		}

		private int BuildCashLetterHeaderRecord() {
			if (debugTrace) LogStatus("BuildCashLetterHeaderRecord.");
			ByteBuilder record = new ByteBuilder();
			record.F("10");
			AppendNumber(record, GetCollectionType(), 2);
			AppendField(record, GetImmediateDestination(), 9, ' ', 1);
			AppendField(record, GetImmediateOrigin(), 9, ' ', 1);
			AppendDate(record, GetBusinessDate());
			AppendDateField(record, cashLetterCreationDate);
			AppendTime(record, cashLetterCreationTime);
			// RecordType 1, 2 and 3 map to 'E', 'I' and 'F'; every other value, including the
			// default 0, writes 'N'.
			switch (GetRecordType()) {
			case 1:
				record.B('E');
				break;
			case 2:
				record.B('I');
				break;
			case 3:
				record.B('F');
				break;
			default:
				record.B('N');
				break;
			}
			AppendField(record, GetConversionIndicator(), 1, ' ', 1);
			AppendField(record, GetCashLetterId(), 8, ' ', 1);
			AppendField(record, GetSourceIdentifier(), 14, ' ', 1);
			AppendField(record, GetSourceReference(), 10, ' ', 1);
			AppendField(record, fedWorkType.L(), 1, ' ', 1);
			record.j("  ");
			record.B(' ');
			WriteRecord(record);
			return 0;
		}

		/// <summary>
		/// Clears the bundle amount and item counters before this bundle's detail and image records
		/// add to them.
		/// </summary>
		private int BuildBundleHeaderRecord(int bundle) {
			if (debugTrace) LogStatus("BuildBundleHeaderRecord.");
			ByteBuilder record = new ByteBuilder();
			bundleItemCount = 0;
			bundleTotalAmount = 0L;
			SessionState current = (SessionState)bundles.K(bundle);
			if (current == null) throw new GatewayException(508, "Error indexing bundles when building bundle header record.");
			record.F("20");
			AppendNumber(record, GetCollectionType(), 2);
			AppendField(record, GetImmediateDestination(), 9, ' ', 1);
			AppendField(record, GetImmediateOrigin(), 9, ' ', 1);
			AppendDate(record, GetBusinessDate());
			AppendDateField(record, current.requestValues);
			// The bundle ID field falls back in order: an explicit BundleId; the cash letter ID
			// when there is exactly one bundle; otherwise the zero-based bundle index. With three
			// bundles and no BundleId, bundle 2 writes 2 in a 10-wide field.
			if (current.responseValues.v() > 0) {
				AppendField(record, current.responseValues.L(), 10, ' ', 1);
			} else if (bundle == 0 && bundles.P() == 1) {
				AppendField(record, GetCashLetterId(), 10, ' ', 1);
			} else {
				AppendNumericField(record, bundle, 10, ' ', 1);
			}
			// The 4-digit sequence number is the zero-based index, so the first bundle writes
			// 0000.
			AppendNumber(record, bundle, 4);
			AppendField(record, current.errorValues.L(), 2, ' ', 1);
			AppendField(record, current.sessionValues.L(), 9, ' ', 1);
			AppendField(record, fileUserField.L(), 5, ' ', 1);
			AppendField(record, reservedField.L(), 12, ' ', 1);
			WriteRecord(record);
			return 0;
		}

		/// <summary>
		/// Uses the same check fields as the detail record, followed by fixed trailing characters.
		/// It does not add to the file or bundle amounts, so credits are left out of the control
		/// totals.
		/// </summary>
		private int BuildCreditRecord(CheckItem check) {
			if (debugTrace) LogStatus("BuildCreditRecord.");
			ByteBuilder record = new ByteBuilder();
			record.F("61");
			AppendField(record, check.tx(), 15, ' ', 2);
			AppendField(record, check.tO(), 1, ' ', 1);
			AppendField(record, check.tw(), 9, ' ', 1);
			AppendField(record, check.tK(), 20, ' ', 2);
			AppendField(record, check.x(), 10, '0', 2);
			AppendField(record, check.tE(), 15, ' ', 1);
			AppendField(record, GetConversionIndicator(), 1, ' ', 1);
			record.B(' ');
			record.B('3');
			record.B(' ');
			record.B(' ');
			record.h(3, ' ');
			WriteRecord(record);
			return 0;
		}

		/// <summary>
		/// The amount field is zero-padded to 10 characters. The addendum count is written as 01 or
		/// 00 to match includeAddenda, so it agrees with whether BuildFile writes an addendum. The
		/// amount, converted by M, is added to both the file and bundle totals after the record is
		/// written.
		/// </summary>
		private int BuildDetailRecord(CheckItem check) {
			if (debugTrace) LogStatus("BuildDetailRecord.");
			ByteBuilder record = new ByteBuilder();
			record.F("25");
			AppendField(record, check.tx(), 15, ' ', 2);
			AppendField(record, check.tO(), 1, ' ', 1);
			AppendField(record, check.tw(), 9, ' ', 1);
			AppendField(record, check.tK(), 20, ' ', 2);
			AppendField(record, check.x(), 10, '0', 2);
			AppendField(record, check.tE(), 15, ' ', 1);
			AppendField(record, GetConversionIndicator(), 1, ' ', 1);
			AppendField(record, returnAcceptance.L(), 1, ' ', 1);
			record.B('1');
			record.B(bofdIndicator);
			AppendNumber(record, includeAddenda ? 1 : 0, 2);
			record.B('0');
			AppendField(record, archiveType.L(), 1, ' ', 1);
			WriteRecord(record);
			fileTotalAmount += M(check.x());
			bundleTotalAmount += M(check.x());
			return 0;
		}

		private int BuildAddendaARecord(CheckItem check) {
			if (debugTrace) LogStatus("BuildAddendaARecord.");
			ByteBuilder record = new ByteBuilder();
			record.F("26");
			// Only the first character of DetailAddendumRecordNumber is used; '0' is written when
			// it is empty.
			record.B(detailAddendumRecordNumber.v() > 0 ? detailAddendumRecordNumber.L(0) : '0');
			AppendField(record, check.R(), 9, ' ', 1);
			AppendDate(record, GetBusinessDate());
			AppendField(record, check.tE(), 15, ' ', 1);
			AppendField(record, check.s(), 18, ' ', 2);
			AppendField(record, check.F(), 5, ' ', 1);
			AppendField(record, check.tN(), 15, ' ', 1);
			record.B(check.ts() ? 'Y' : 'N');
			AppendField(record, check.B(), 1, ' ', 1);
			AppendField(record, check.I(), 1, ' ', 1);
			record.B(' ');
			record.j("   ");
			WriteRecord(record);
			return 0;
		}

		/// <summary>
		/// Side 0 takes the front date, size and file name and side 1 the back ones. A stored size
		/// of zero is replaced by the image file's size, and if that is also zero (no file or an
		/// empty file) no record is written.
		/// </summary>
		private int BuildImageViewDetailRecord(CheckItem check, int side) {
			if (debugTrace) LogStatus("BuildImageViewDetailRecord.");
			ByteBuilder record = new ByteBuilder();
			string imageDate;
			int imageSize;
			string imageFile;
			if (side == 0) {
				imageDate = check.y();
				imageSize = check.ta();
				imageFile = check.L();
			} else {
				imageDate = check.K();
				imageSize = check.th();
				imageFile = check.c();
			}
			if (imageSize == 0) imageSize = GetImageFileSize(imageFile);
			if (imageSize == 0) return 0;
			string creator = check.tG();
			// An empty image creator falls back to the immediate origin routing value.
			if (B(creator) == 0) creator = GetImmediateOrigin();
			record.F("50");
			record.B('1');
			AppendField(record, creator, 9, ' ', 1);
			AppendDate(record, imageDate);
			AppendNumber(record, check.tc(), 2);
			AppendNumber(record, check.tt(), 2);
			AppendNumber(record, imageSize, 7);
			AppendNumber(record, side, 1);
			record.j("00");
			record.B('0');
			record.j("  ");
			record.h(5, ' ');
			record.h(7, '0');
			record.h(7, '0');
			// Writes '0' when the check's tF() is true and '1' otherwise.
			record.B(check.tF() ? '0' : '1');
			record.h(8, ' ');
			record.h(15, ' ');
			WriteRecord(record);
			return 0;
		}

		/// <summary>
		/// No record is written when there is neither a size nor a file name. With a file name but
		/// no stored size, the image is read from disk, and the bytes read supply both the length
		/// and the data. The counters rise only when a record is actually written, so the control
		/// totals count images and not checks.
		/// </summary>
		private int BuildImageViewDataRecord(CheckItem check, int side, string cycleCode) {
			if (debugTrace) LogStatus("BuildImageViewDataRecord");
			ByteBuilder record = new ByteBuilder();
			string imageKey;
			int imageSize;
			byte[] imageData;
			string imageFile;
			if (side == 0) {
				imageSize = check.ta();
				imageFile = check.L();
				imageData = check.P();
				imageKey = check.tL();
			} else {
				imageSize = check.th();
				imageFile = check.c();
				imageData = check.O();
				imageKey = check.w();
			}
			if (imageSize == 0 && B(imageFile) == 0) return 0;
			if (imageSize == 0) {
				ByteBuilder fileData = new ByteBuilder();
				LoadImageFile(fileData, imageFile);
				imageSize = fileData.v();
				imageData = fileData.D();
			}
			totalItemCount++;
			bundleItemCount++;
			record.F("52");
			AppendField(record, GetImmediateOrigin(), 9, ' ', 1);
			AppendDate(record, GetBusinessDate());
			AppendField(record, cycleCode, 2, ' ', 1);
			AppendField(record, check.tE(), 15, ' ', 1);
			record.h(16, ' ');
			record.h(16, ' ');
			record.h(16, ' ');
			record.B('0');
			record.h(4, ' ');
			record.h(4, ' ');
			record.h(4, ' ');
			record.h(4, ' ');
			// The image key is written as a 4-digit length followed by the key itself; an
			// 11-character key writes 0011 and then the key.
			AppendNumber(record, B(imageKey), 4);
			record.j(imageKey);
			record.h(5, '0');
			AppendNumber(record, imageSize, 7);
			// The image bytes are appended after the fixed fields, and the length prefix covers
			// both parts.
			WriteRecord(record, imageData, imageSize);
			return 0;
		}

		/// <summary>
		/// The check count includes only non-credit items. The bundle amount is written twice in
		/// 12-digit fields, followed by the number of images written. The counters are cleared
		/// afterwards so the next bundle starts from zero.
		/// </summary>
		private int BuildBundleControlRecord(int bundle) {
			if (debugTrace) LogStatus("BuildBundleControlRecord");
			ByteBuilder record = new ByteBuilder();
			SessionState current = (SessionState)bundles.K(bundle);
			if (current == null) throw new GatewayException(508, "Error indexing bundles when building bundle control record.");
			// This only reports an error and does not stop the build.
			if (GetRecordType() == 0 && bundleItemCount > 0) FireError(-1, "RecordType indicates no check images are to be present in the file, but one or more images were encountered in the Checks collection.");
			int checkCount = 0;
			for (int index = 0; index < current.cache.P(); index++) {
				CheckItem check = (CheckItem)current.cache.K(index);
				if (!check.tU()) checkCount++;
			}
			record.F("70");
			AppendNumber(record, checkCount, 4);
			fieldFormatter.j(record, bundleTotalAmount, 12);
			fieldFormatter.j(record, bundleTotalAmount, 12);
			AppendNumber(record, bundleItemCount, 5);
			record.h(20, ' ');
			record.h(25, ' ');
			WriteRecord(record);
			bundleItemCount = 0;
			bundleTotalAmount = 0L;
			return 0;
		}

		/// <summary>
		/// Counts debit checks across all bundles again instead of keeping a running count, and
		/// writes these fields in order: the bundle count (6 digits), the check count (8), the file
		/// amount (14), the image count (9), the origin name and the settlement date.
		/// </summary>
		private int BuildCashLetterControlRecord() {
			if (debugTrace) LogStatus("BuildCashLetterControlRecord.");
			ByteBuilder record = new ByteBuilder();
			int checkCount = 0;
			for (int bundle = 0; bundle < bundles.P(); bundle++) {
				SessionState current = (SessionState)bundles.K(bundle);
				for (int index = 0; index < current.cache.P(); index++) {
					CheckItem check = (CheckItem)current.cache.K(index);
					if (!check.tU()) checkCount++;
				}
			}
			record.F("90");
			AppendNumber(record, bundles.P(), 6);
			AppendNumber(record, checkCount, 8);
			fieldFormatter.j(record, fileTotalAmount, 14);
			AppendNumber(record, totalItemCount, 9);
			AppendField(record, GetImmediateOriginName(), 18, ' ', 1);
			AppendDate(record, GetSettlementDate());
			record.h(15, ' ');
			WriteRecord(record);
			return 0;
		}

		/// <summary>
		/// The record count is 4 fixed records, plus 2 per bundle for its header and control, plus
		/// 2 per debit with addenda or 1 without, plus 1 per credit, plus 2 per image written. One
		/// bundle with 2 debits and addenda, 1 credit and 4 images gives 4 + 2 + 4 + 1 + 8 = 19.
		/// </summary>
		private int BuildFileControlRecord() {
			if (debugTrace) LogStatus("BuildFileControlRecord.");
			ByteBuilder record = new ByteBuilder();
			int checkCount = 0;
			int recordCount = 4;
			recordCount += 2 * bundles.P();
			for (int bundle = 0; bundle < bundles.P(); bundle++) {
				SessionState current = (SessionState)bundles.K(bundle);
				for (int index = 0; index < current.cache.P(); index++) {
					CheckItem check = (CheckItem)current.cache.K(index);
					if (!check.tU()) {
						if (includeAddenda) {
							recordCount += 2;
						} else {
							recordCount++;
						}
						checkCount++;
					} else {
						recordCount++;
					}
				}
			}
			recordCount += 2 * totalItemCount;
			record.F("99");
			record.j("000001");
			AppendNumber(record, recordCount, 8);
			AppendNumber(record, checkCount, 8);
			fieldFormatter.j(record, fileTotalAmount, 16);
			AppendField(record, GetSourceIdentifier(), 14, ' ', 1);
			AppendField(record, GetSourceReference(), 10, ' ', 1);
			record.h(16, ' ');
			WriteRecord(record);
			return 0;
		}

		/// <summary>
		/// An empty output name leaves outputStream null, so WriteRecord sends records to
		/// outputBuffer. Code 8 means the file exists and overwriting is disabled, code 3 means it
		/// could not be created, and code 4 means it exists but could not be opened.
		/// </summary>
		private int OpenFile() {
			if (debugTrace) LogStatus("OpenFile.");
			if (B(GetOutputFileName()) == 0) return 0;
			LocalFile file = new LocalFile(GetOutputFileName());
			if (!overwrite && file.q()) {
				throw new GatewayException(8, "File \"" + GetOutputFileName() + "\" exists and Overwrite is set to false.");
			}
			if (!file.q()) {
				try {
					file.O();
				} catch (IOException) {
					throw new GatewayException(3, "Cannot create file \"" + GetOutputFileName() + "\".");
				}
			}
			try {
				outputStream = new LocalFileStream(file);
			} catch (IOException) {
				if (file.q()) {
					throw new GatewayException(4, "Cannot open file \"" + GetOutputFileName() + "\".");
				}
				throw new GatewayException(3, "Cannot create file \"" + GetOutputFileName() + "\".");
			}
			return 0;
		}

		/// <summary>
		/// Empty image names are allowed here and only named files must exist. Error messages leave
		/// out the bundle number for bundle 0.
		/// </summary>
		private int CheckImageFiles(int bundle) {
			if (debugTrace) LogStatus("CheckImageFiles.");
			SessionState current = (SessionState)bundles.K(bundle);
			if (current == null) throw new GatewayException(508, "Error indexing bundles when building bundle header record.");
			for (int index = 0; index < current.cache.P(); index++) {
				CheckItem check = (CheckItem)current.cache.K(index);
				string frontImage = check.L();
				string backImage = check.c();
				if (frontImage.Length > 0 && !new LocalFile(frontImage).q()) {
					if (bundle == 0) throw new GatewayException(4, "FrontImageFilename specified at index " + index + " does not exist.");
					throw new GatewayException(4, "FrontImageFilename specified at index " + index + " in bundle " + bundle + " does not exist.");
				}
				if (backImage.Length > 0 && !new LocalFile(backImage).q()) {
					if (bundle == 0) throw new GatewayException(4, "BackImageFilename specified at index " + index + " does not exist.");
					throw new GatewayException(4, "BackImageFilename specified at index " + index + " in bundle " + bundle + " does not exist.");
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns 0 for a missing file, which makes BuildImageViewDetailRecord skip the image. The
		/// file's c() value is narrowed to int.
		/// </summary>
		private int GetImageFileSize(string fileName) {
			if (debugTrace) LogStatus("GetImageFileSize.");
			LocalFile file = new LocalFile(fileName);
			if (!file.q()) return 0;
			return (int)file.c();
		}

		/// <summary>
		/// Any failure while opening or reading is reported as GatewayException code 4 naming the
		/// file.
		/// </summary>
		private int LoadImageFile(ByteBuilder target, string fileName) {
			if (debugTrace) LogStatus("LoadImageFile.");
			try {
				LocalFile file = new LocalFile(fileName);
				LocalFileReader reader = new LocalFileReader(file);
				byte[] data = new byte[(int)file.c()];
				reader.ab(data);
				reader.h();
				target.n(data);
			} catch (Exception) {
				throw new GatewayException(4, "Internal error opening image file \"" + fileName + "\".");
			}
			return 0;
		}

		/// <summary>
		/// IOException on close is ignored, so closing never hides an exception thrown earlier in
		/// BuildFile.
		/// </summary>
		private int CloseFile() {
			if (debugTrace) LogStatus("CloseFile.");
			try {
				if (outputStream == null) return 0;
				outputStream.h();
				outputStream = null;
			} catch (IOException) {
			}
			return 0;
		}

		private int WriteRecord(ByteBuilder record) {
			return WriteRecord(record, null, 0);
		}

		/// <summary>
		/// Each record starts with a 4-byte length, most significant byte first, covering the
		/// record plus any image bytes; a total of 300 writes the bytes 0, 0, 1, 44. Unless
		/// asciiOutput is set, each character goes through ByteBuilder.z, and any character
		/// converted to 0 is written as 255. Image bytes are copied unchanged after the record
		/// fields.
		/// </summary>
		private int WriteRecord(ByteBuilder record, byte[] imageData, int imageLength) {
			if (debugTrace) LogStatus("WriteRecord.");
			ByteBuilder output = new ByteBuilder();
			int length = record.v() + imageLength;
			output.D((byte)(255 & length >> 24));
			output.D((byte)(255 & length >> 16));
			output.D((byte)(255 & length >> 8));
			output.D((byte)(255 & length));
			if (asciiOutput) {
				output.g(record.L(), record.v());
			} else {
				for (int index = 0; index < record.v(); index++) {
					byte value = ByteBuilder.z(record.L(index));
					if (value == 0) {
						output.D((byte)255);
					} else {
						output.D(value);
					}
				}
			}
			if (imageLength > 0) {
				output.w(imageData, imageLength);
			}
			// The choice of target follows OpenFile: no output name means the buffer, otherwise
			// the open stream. Write failures are reported as code 6.
			if (B(GetOutputFileName()) == 0) {
				outputBuffer.H(output.D());
			} else {
				try {
					outputStream.aa(output.D());
				} catch (IOException) {
					throw new GatewayException(6, "Cannot write to file \"" + GetOutputFileName() + "\".");
				}
			}
			return 0;
		}

		private int AppendDateField(ByteBuilder record, ByteBuilder value) {
			return AppendDate(record, value.L());
		}

		/// <summary>
		/// Only a value whose B() result is 8 is written as given; any other value is replaced by
		/// today's local date in yyyyMMdd form.
		/// </summary>
		private int AppendDate(ByteBuilder record, string value) {
			if (debugTrace) LogStatus("AppendDate.");
			if (B(value) == 8) return record.j(value);
			record.j(DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
			return 0;
		}

		/// <summary>
		/// A value with a v() of 4 or more is written as its first 4 characters; otherwise the
		/// current local time is written as HHmm.
		/// </summary>
		private int AppendTime(ByteBuilder record, ByteBuilder value) {
			if (debugTrace) LogStatus("AppendTime.");
			if (value.v() >= 4) return record.g(value.L(), 4);
			record.g(DateTime.Now.ToString("HHmm"), 4);
			return 0;
		}

		internal int AppendNumber(ByteBuilder record, int value, int width) {
			return fieldFormatter.G(record, value, width);
		}

		internal int AppendField(ByteBuilder record, string value, int width, char padding, int alignment) {
			return fieldFormatter.W(record, value, width, padding, alignment);
		}

		internal int AppendNumericField(ByteBuilder record, int value, int width, char padding, int alignment) {
			return fieldFormatter.P(record, value, width, padding, alignment);
		}

		/// <summary>
		/// For each recognised name, a false setting.H() returns the current value as a string;
		/// otherwise the value is taken from the setting and an empty string is returned. Names
		/// that match none of the cases go to the base class.
		/// </summary>
		protected internal override string GetSetting(RequestReader setting) {
			if (setting.M("IncludeAddenda")) {
				if (!setting.H()) return includeAddenda ? "True" : "False";
				includeAddenda = setting.s();
				return "";
			}
			if (setting.M("ASCIIOutput")) {
				if (!setting.H()) return asciiOutput ? "True" : "False";
				asciiOutput = setting.s();
				return "";
			}
			if (setting.M("BundleCount")) {
				if (!setting.H()) return "" + BundleCount();
				SetBundleCount(setting.e());
				return "";
			}
			if (setting.M("BundleIndex")) {
				if (!setting.H()) return "" + CurrentBundleIndex();
				SetBundleIndex(setting.e());
				return "";
			}
			if (setting.M("Overwrite")) {
				if (!setting.H()) return overwrite ? "True" : "False";
				overwrite = setting.s();
				return "";
			}
			if (setting.M("OverwriteRemoteFile")) {
				if (!setting.H()) return overwriteRemoteFile ? "True" : "False";
				overwriteRemoteFile = setting.s();
				return "";
			}
			if (setting.M("ArchiveType")) {
				if (!setting.H()) return archiveType.L();
				archiveType.F(setting.u());
				return "";
			}
			if (setting.M("ResendIndicator")) {
				if (!setting.H()) return resendIndicator ? "True" : "False";
				resendIndicator = setting.s();
				return "";
			}
			if (setting.M("TestFile")) {
				if (!setting.H()) return testFile ? "True" : "False";
				testFile = setting.s();
				return "";
			}
			if (setting.M("FileCreationDate")) {
				if (!setting.H()) return fileCreationDate.L();
				fileCreationDate.F(setting.u());
				return "";
			}
			if (setting.M("FileCreationTime")) {
				if (!setting.H()) return fileCreationTime.L();
				fileCreationTime.F(setting.u());
				return "";
			}
			if (setting.M("CashLetterCreationDate")) {
				if (!setting.H()) return cashLetterCreationDate.L();
				cashLetterCreationDate.F(setting.u());
				return "";
			}
			if (setting.M("CashLetterCreationTime")) {
				if (!setting.H()) return cashLetterCreationTime.L();
				cashLetterCreationTime.F(setting.u());
				return "";
			}
			if (setting.M("FedWorkType")) {
				if (!setting.H()) return fedWorkType.L();
				fedWorkType.F(setting.u());
				return "";
			}
			// BundleCreationDate and BundleId apply to the current bundle and throw when
			// bundleIndex is invalid.
			if (setting.M("BundleCreationDate")) {
				if (!setting.H()) return GetCurrentBundle().requestValues.L();
				GetCurrentBundle().requestValues.F(setting.u());
				return "";
			}
			if (setting.M("FileId")) {
				if (!setting.H()) return fileId.L();
				fileId.F(setting.u());
				return "";
			}
			if (setting.M("FileUserField")) {
				if (!setting.H()) return fileUserField.L();
				fileUserField.F(setting.u());
				return "";
			}
			if (setting.M("ReservedField")) {
				if (!setting.H()) return reservedField.L();
				reservedField.F(setting.u());
				return "";
			}
			if (setting.M("CountryCode")) {
				if (!setting.H()) return countryCode.L();
				countryCode.F(setting.u());
				return "";
			}
			if (setting.M("BundleId")) {
				if (!setting.H()) return GetCurrentBundle().responseValues.L();
				GetCurrentBundle().responseValues.F(setting.u());
				return "";
			}
			if (setting.M("ReturnAcceptance")) {
				if (!setting.H()) return returnAcceptance.L();
				returnAcceptance.F(setting.u());
				return "";
			}
			if (setting.M("DebugTrace")) {
				if (!setting.H()) return debugTrace ? "True" : "False";
				debugTrace = setting.s();
				return "";
			}
			if (setting.M("AllowAllBOFDIndicators")) {
				if (!setting.H()) return allowAllBofdIndicators ? "True" : "False";
				allowAllBofdIndicators = setting.s();
				return "";
			}
			// Only the first character of the value is used. Set AllowAllBOFDIndicators first to
			// store any character other than 'N', 'U' or 'Y'.
			if (setting.M("BOFDIndicator")) {
				if (!setting.H()) return "" + bofdIndicator;
				if (allowAllBofdIndicators) {
					bofdIndicator = setting.u()[0];
				} else {
					switch (setting.u()[0]) {
					case 'N':
					case 'U':
					case 'Y':
						bofdIndicator = setting.u()[0];
						break;
					default:
						throw new GatewayException(-1, "Invalid BOFDIndicator.");
					}
				}
				return "";
			}
			if (setting.M("DetailAddendumRecordNumber")) {
				if (!setting.H()) return detailAddendumRecordNumber.L();
				detailAddendumRecordNumber.F(setting.u());
				return "";
			}
			// The check index comes from setting.N() and must lie within the current bundle's
			// check list. Marking a check as a credit moves it from the debit records to the
			// credit records in BuildFile and removes it from every check count.
			if (setting.M("CheckIsCredit")) {
				SessionState current = (SessionState)bundles.K(bundleIndex);
				int count = current.cache.P();
				if (!(setting.N() >= 0 && setting.N() < count)) {
					throw new GatewayException(-1, "Check at index " + setting.N() + " is null.");
				}
				CheckItem check = (CheckItem)current.cache.K(setting.N());
				if (!setting.H()) return check.tU() ? "True" : "False";
				check.Pm(setting.s());
				return "";
			}
			return base.GetSetting(setting);
		}
	}
}
