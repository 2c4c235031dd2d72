using System;

namespace Shipping.Tracking
{

/// <summary>
/// Extends BaseClient, which supplies bds, bdh, bdd, bdn, base.r, base.I, base.Q, base.C and the
/// reply helpers (DY, DP, n, k, p, azb) that the methods below read and call.
/// </summary>
internal class ShipmentBuilder : BaseClient {

	protected internal bool IsBlockVisibility;
	protected internal bool IsCodRecipientResidential;
	protected internal bool MaskAccountNumber;
	/// <summary>
	/// The setters further down reject out-of-range values for ClearanceBrokerageType, DropoffType,
	/// RateType and the package location type with ServiceException 528. Assigning these protected
	/// internal fields directly skips that check.
	/// </summary>
	protected internal int ClearanceBrokerageType;
	protected internal int DropoffType;
	/// <summary>
	/// The four label settings are private and reach the request only through
	/// WriteLabelSpecification, which can rewrite labelStockType when it does not suit the image
	/// type. ResolveRequestValue exposes format, orientation and stock type; labelImageType is read
	/// through GetLabelImageType.
	/// </summary>
	private int labelFormatType;
	private int labelImageType;
	private int labelOrientationType;
	private int labelStockType;
	protected internal int RateType;
	/// <summary>
	/// Bit set of shipping document kinds: 1, 2, 4 and 64 are tested in
	/// WriteShippingDocumentSpecification, so a value of 67 (1 + 2 + 64) asks for three documents.
	/// </summary>
	protected internal int ShippingDocumentTypes;
	/// <summary>
	/// Defaults to 7, which ToStockTypeName turns into PAPER_LETTER; both the constructor and
	/// ResetShipment set this default.
	/// </summary>
	private int shippingDocumentStockType;
	private int shippingDocumentImageType;
	/// <summary>
	/// Bit set read by WriteEtdDetail, where bits 1, 2, 4, 128 and 1024 each add one
	/// RequestedDocumentCopies element.
	/// </summary>
	protected internal int RequestedDocumentCopies;
	protected internal int ShippersLoadAndCount;
	protected internal int CollectionType;
	protected internal int PackagingType;
	protected internal int ControlledExportType;
	protected internal int CarrierCodeIndex;
	protected internal int FedExPackageLocationType;
	protected internal int CountryRelationship;
	/// <summary>
	/// Both start at 1 and 0 after ResetShipment. The starting position goes through
	/// ToStartingPosition, so any value outside 0 to 3 is printed as BOTTOM_LEFT.
	/// </summary>
	protected internal int AddressLabelCopies;
	protected internal int AddressLabelStartingPosition;
	/// <summary>
	/// When true, SaveShippingDocuments keeps document images in ShippingDocumentData and
	/// ShippingDocumentNames instead of writing them to files.
	/// </summary>
	protected internal bool StoreShippingDocumentsData;
	protected internal bool PackingListEnclosed;
	protected internal bool HasDocuments;
	protected internal bool UseAccountAddress;
	/// <summary>
	/// When set, ParseCompletedPackage fills one PackageRate per package in PackageRateDetails, and
	/// EnsurePackageRateDetails sizes that list to the package count.
	/// </summary>
	protected internal bool IncludeAllRates;
	protected internal TextBuffer SenderTinType = new TextBuffer();
	protected internal TextBuffer SenderTinNumber = new TextBuffer();
	protected internal TextBuffer RecipientTinType = new TextBuffer();
	protected internal TextBuffer RecipientTinNumber = new TextBuffer();
	/// <summary>
	/// Kept as text. WriteEventNotificationDetail compares its m() value with 19 to pick the
	/// notification layout, and GetApiVersionUrl appends it to the namespace text. The constructor
	/// sets it to 15 and ResetShipment leaves it unchanged.
	/// </summary>
	protected internal TextBuffer ApiVersion = new TextBuffer();
	public TextBuffer CustomerTransactionId = new TextBuffer();
	/// <summary>
	/// Reused as scratch space: ParseCompletedPackage and GetShipmentRatingAggregate both call O()
	/// on it and refill it, so it holds whatever the last of them produced.
	/// </summary>
	public TextBuffer RatingAggregate = new TextBuffer();
	protected internal TextBuffer BookingNumber = new TextBuffer();
	/// <summary>
	/// smartPostData, manifestData, reportData and documentData receive file text from the close
	/// and reprint replies, chosen by CloseRequestDetails.C(), through SetSmartPostTrackingNumbers,
	/// SetFileName, SetReportData and SetDocumentData.
	/// </summary>
	private TextBuffer smartPostData = new TextBuffer();
	/// <summary>
	/// Filled by ParseCodReturnPackage from the matching associated return shipment, and read back
	/// through GetCloseDocumentUrl and the CODTrackingNumber property.
	/// </summary>
	private TextBuffer codTrackingNumber = new TextBuffer();
	protected internal TextBuffer ShipmentReference = new TextBuffer();
	protected internal TextBuffer SecondaryReference = new TextBuffer();
	/// <summary>
	/// Optional COD recipient values. If both name and company are blank when WriteCodDetail runs,
	/// it copies recipient contact and shipper address values into these fields, and the copies
	/// stay until ResetShipment clears them.
	/// </summary>
	protected internal TextBuffer CodRecipientAddress1 = new TextBuffer();
	protected internal TextBuffer CodRecipientAddress2 = new TextBuffer();
	protected internal TextBuffer CodRecipientCity = new TextBuffer();
	protected internal TextBuffer CodRecipientCompany = new TextBuffer();
	protected internal TextBuffer CodRecipientCountryCode = new TextBuffer();
	protected internal TextBuffer CodRecipientName = new TextBuffer();
	protected internal TextBuffer CodRecipientPhone = new TextBuffer();
	protected internal TextBuffer CodRecipientState = new TextBuffer();
	protected internal TextBuffer CodRecipientZipCode = new TextBuffer();
	protected internal TextBuffer CodAmount = new TextBuffer();
	private TextBuffer deliveryDay = new TextBuffer();
	private TextBuffer deliveryDate = new TextBuffer();
	protected internal TextBuffer DeliveryInstructions = new TextBuffer();
	private TextBuffer reportData = new TextBuffer();
	protected internal TextBuffer HoldAtLocationPhone = new TextBuffer();
	protected internal TextBuffer InsuranceAmount = new TextBuffer();
	protected internal TextBuffer EntryNumber = new TextBuffer();
	protected internal TextBuffer ForeignTradeZoneCode = new TextBuffer();
	protected internal TextBuffer LicenseNumber = new TextBuffer();
	protected internal TextBuffer LicenseExpirationDate = new TextBuffer();
	protected internal TextBuffer LoadAndCount = new TextBuffer();
	private TextBuffer manifestData = new TextBuffer();
	private TextBuffer masterFormId = new TextBuffer();
	private TextBuffer masterTrackingIdType = new TextBuffer();
	private TextBuffer masterTrackingNumber = new TextBuffer();
	private TextBuffer documentData = new TextBuffer();
	protected internal TextBuffer RmaNumber = new TextBuffer();
	protected internal TextBuffer RmaReason = new TextBuffer();
	protected internal TextBuffer SmartPostTrackingNumbers = new TextBuffer();
	protected internal TextBuffer TotalCustomsValue = new TextBuffer();
	/// <summary>
	/// Set by SendDeleteOneShipment before the request is built; the delete-all path uses
	/// masterTrackingNumber instead.
	/// </summary>
	private TextBuffer deleteTrackingNumber = new TextBuffer();
	private TextBuffer transitTime = new TextBuffer();
	protected internal TextBuffer CspOriginLocationId = new TextBuffer();
	protected internal TextBuffer CspProductPlatform = new TextBuffer();
	protected internal TextBuffer DocTabContent = new TextBuffer();
	protected internal TextBuffer CustomContent = new TextBuffer();
	protected internal TextBuffer MerchantPhoneNumber = new TextBuffer();
	protected internal TextBuffer EmailLabelExpirationDate = new TextBuffer();
	/// <summary>
	/// Shared scratch buffer for GetShipmentReplyPathWithSuffix and GetApiVersionUrl; each call
	/// overwrites what the previous one left there.
	/// </summary>
	private TextBuffer pathBuffer = new TextBuffer();
	/// <summary>
	/// Base file names for output: shippingDocumentFile feeds SaveShippingDocuments, and
	/// packageDocumentFile feeds SavePackageDocuments, which does nothing while it is blank.
	/// </summary>
	private TextBuffer shippingDocumentFile = new TextBuffer();
	private TextBuffer packageDocumentFile = new TextBuffer();
	protected internal TextBuffer InvoiceSpecialInstructions = new TextBuffer();
	protected internal TextBuffer AdmissibilityPackageType = new TextBuffer();
	protected internal TextBuffer B13AFilingOption = new TextBuffer();
	protected internal TextBuffer ExportCompliance = new TextBuffer();
	protected internal TextBuffer PermitNumber = new TextBuffer();
	protected internal TextBuffer RegulatoryControlType = new TextBuffer();
	protected internal TextBuffer AccessTime = new TextBuffer();
	protected internal TextBuffer CompanyCloseTime = new TextBuffer();
	protected internal TextBuffer CutoffTime = new TextBuffer();
	protected internal TextBuffer PickupLocation = new TextBuffer();
	protected internal TextBuffer SpecialInstructions = new TextBuffer();
	/// <summary>
	/// Filled together by SaveShippingDocuments in store mode: both receive one F() call per
	/// document part, in the same order, so a name and its image share an index.
	/// </summary>
	protected internal HashStore ShippingDocumentNames = new HashStore();
	protected internal HashStore ShippingDocumentData = new HashStore();
	/// <summary>
	/// Per-package dangerous goods values, read at the package index in WriteDangerousGoodsDetail.
	/// Their sizes and entries are set through the matching Count and Aggregate names in
	/// ResolveRequestValue.
	/// </summary>
	protected internal HashStore DangerousGoodsOfferors = new HashStore();
	protected internal HashStore DangerousGoodsPackagingAggregates = new HashStore();
	protected internal HashStore DangerousGoodsContainersAggregates = new HashStore();
	protected internal HashStore DangerousGoodsSignatories = new HashStore();
	protected internal HashStore DangerousGoodsAdditionalHandlings = new HashStore();
	protected internal HashStore DangerousGoodsRadioactivityDetails = new HashStore();
	protected internal HashStore DangerousGoodsIsrContacts = new HashStore();
	/// <summary>
	/// ParseCompletedPackage gives each package one slot here, holding the list net charge or N/A.
	/// </summary>
	protected internal HashStore ListTotalNetCharges = new HashStore();
	protected internal ContactAddress BrokerContact = new ContactAddress();
	protected internal AddressInfo BrokerAddress = new AddressInfo();
	protected internal CloseData CloseRequestDetails = new CloseData();
	protected internal AddressInfo HoldAtLocationAddress = new AddressInfo();
	protected internal ContactAddress HoldAtLocationContact = new ContactAddress();
	/// <summary>
	/// RecipientContact is paired with ShipperAddress in several blocks (payor type 0, pickup
	/// location, COD recipient fallback), while PayorContact is paired with RecipientAddress for
	/// payor type 1.
	/// </summary>
	protected internal ContactAddress RecipientContact = new ContactAddress();
	protected internal AddressInfo ShipperAddress = new AddressInfo();
	protected internal ContactAddress ShipperContact = new ContactAddress();
	protected internal AddressInfo OriginAddress = new AddressInfo();
	protected internal PayorData PayorAccount = new PayorData();
	protected internal ContactAddress PayorContact = new ContactAddress();
	protected internal AddressInfo RecipientAddress = new AddressInfo();
	protected internal ContactAddress LabelOriginContact = new ContactAddress();
	protected internal AddressInfo LabelOriginAddress = new AddressInfo();
	protected internal CustomsValue CustomsValueDetail = new CustomsValue();
	protected internal ResultStatus FreightGuaranteeDetail = new ResultStatus();
	protected internal BatchState NaftaCertificateDetail = new BatchState();
	/// <summary>
	/// DocumentReference entries: SendUploadDocuments uploads all of them, and
	/// WriteDocumentReferences lists only those whose t() is true.
	/// </summary>
	protected internal ItemList DocumentList = new ItemList();
	/// <summary>
	/// StatusRecord2 entries. The first one also supplies the address and message for the pending
	/// shipment email and the PersonalMessage.
	/// </summary>
	protected internal ItemList EventNotifications = new ItemList();
	/// <summary>
	/// PackageRate objects indexed like bds, read by the PackageRateDetails.* names in
	/// ResolveRequestValue.
	/// </summary>
	protected internal ItemList PackageRateDetails = new ItemList();

	/// <summary>
	/// Sets only a few defaults. Values such as CarrierCodeIndex 1, MaskAccountNumber true and the
	/// 0.00 amounts come from ResetShipment, so a new instance differs from a reset one until
	/// ResetShipment has run.
	/// </summary>
	public ShipmentBuilder(object owner, object context) : base(owner, context) {
		AddressLabelCopies = 1;
		shippingDocumentStockType = 7;
		shippingDocumentImageType = 0;
		StoreShippingDocumentsData = false;
		ApiVersion.Y("15");
	}
	/// <summary>
	/// Maps a short customer reference key to the text sent as CustomerReferenceType, testing the
	/// ten codes in order through the p comparison. For example PO gives P_O_NUMBER and RMA gives
	/// RMA_ASSOCIATION; a key that matches none of them yields an empty string, which is handed
	/// back to WriteCustomerReferences unchanged.
	/// </summary>
	public string ToReferenceTypeName(string code) {
		TextBuffer buffer = new TextBuffer();
		string result = "";
		buffer.Y(code);
		if (((ValueComparer) this).p(buffer.i(), "BL") == 0) {
			result = "BILL_OF_LADING";
		} else if (((ValueComparer) this).p(buffer.i(), "CR") == 0) {
			result = "CUSTOMER_REFERENCE";
		} else if (((ValueComparer) this).p(buffer.i(), "DN") == 0) {
			result = "DEPARTMENT_NUMBER";
		} else if (((ValueComparer) this).p(buffer.i(), "EPC") == 0) {
			result = "ELECTRONIC_PRODUCT_CODE";
		} else if (((ValueComparer) this).p(buffer.i(), "IR") == 0) {
			result = "INTRACOUNTRY_REGULATORY_REFERENCE";
		} else if (((ValueComparer) this).p(buffer.i(), "IN") == 0) {
			result = "INVOICE_NUMBER";
		} else if (((ValueComparer) this).p(buffer.i(), "PO") == 0) {
			result = "P_O_NUMBER";
		} else if (((ValueComparer) this).p(buffer.i(), "RMA") == 0) {
			result = "RMA_ASSOCIATION";
		} else if (((ValueComparer) this).p(buffer.i(), "SI") == 0) {
			result = "SHIPMENT_INTEGRITY";
		} else if (((ValueComparer) this).p(buffer.i(), "SN") == 0) {
			result = "STORE_NUMBER";
		}
		return result;
	}
	/// <summary>
	/// Maps 0, 1 and 2 to the three tracking id types named below. Any other value, such as -1 or
	/// 3, falls back to EXPRESS, the same as 0. Both delete requests use this for TrackingIdType.
	/// </summary>
	private string ToTrackingIdType(int value) {
		string result = "EXPRESS";
		switch (value) {
		case 0:
			result = "EXPRESS";
			break;
		case 1:
			result = "GROUND";
			break;
		case 2:
			result = "USPS";
			break;
		default:
			result = "EXPRESS";
			break;
		}
		return result;
	}
	/// <summary>
	/// Turns a stock index from 1 to 13 into its name. Both 7 and any value outside 1 to 13,
	/// including 0, give PAPER_LETTER. Only shipping document formats use this; label stock names
	/// go through tF instead.
	/// </summary>
	private string ToStockTypeName(int value) {
		string result = "PAPER_LETTER";
		switch (value) {
		case 1:
			result = "OP_900_LG";
			break;
		case 2:
			result = "OP_900_LG_B";
			break;
		case 3:
			result = "OP_900_LL";
			break;
		case 4:
			result = "OP_900_LL_B";
			break;
		case 5:
			result = "OP_950";
			break;
		case 6:
			result = "PAPER_4X6";
			break;
		case 7:
			result = "PAPER_LETTER";
			break;
		case 8:
			result = "STOCK_4X6";
			break;
		case 9:
			result = "STOCK_4X6.75_LEADING_DOC_TAB";
			break;
		case 10:
			result = "STOCK_4X6.75_TRAILING_DOC_TAB";
			break;
		case 11:
			result = "STOCK_4X8";
			break;
		case 12:
			result = "STOCK_4X9_LEADING_DOC_TAB";
			break;
		case 13:
			result = "STOCK_4X9_TRAILING_DOC_TAB";
			break;
		default:
			result = "PAPER_LETTER";
			break;
		}
		return result;
	}
	/// <summary>
	/// 0 to 3 map to BOTTOM_LEFT, BOTTOM_RIGHT, TOP_LEFT and TOP_RIGHT; anything else, for example
	/// 4, gives BOTTOM_LEFT, the same as 0.
	/// </summary>
	private string ToStartingPosition(int value) {
		string result = "";
		switch (value) {
		case 0:
			result = "BOTTOM_LEFT";
			break;
		case 1:
			result = "BOTTOM_RIGHT";
			break;
		case 2:
			result = "TOP_LEFT";
			break;
		case 3:
			result = "TOP_RIGHT";
			break;
		default:
			result = "BOTTOM_LEFT";
			break;
		}
		return result;
	}
	/// <summary>
	/// Exposes bds, the list whose entries this class casts to PackageItem and indexes by package
	/// number.
	/// </summary>
	public ItemList GetPackageList() {
		return bds;
	}
	public ItemList GetEventNotifications() {
		return EventNotifications;
	}
	public ItemList GetCustomsValueDetail() {
		return DocumentList;
	}
	/// <summary>
	/// Accessors for the address and contact objects. The setters store the given object in place
	/// of the current one, and ResetShipment later resets whatever object is stored at that point.
	/// </summary>
	public ContactAddress GetBrokerContact() {
		return BrokerContact;
	}
	public virtual void SetBrokerContact(ContactAddress value) {
		BrokerContact = value;
	}
	public AddressInfo GetBrokerAddress() {
		return BrokerAddress;
	}
	public virtual void SetBrokerAddress(AddressInfo value) {
		BrokerAddress = value;
	}
	public ContactAddress GetShipperContact() {
		return ShipperContact;
	}
	public virtual void SetSubmitter(ContactAddress value) {
		ShipperContact = value;
	}
	public ContactAddress GetRecipientContact() {
		return RecipientContact;
	}
	public virtual void SetRecipientContact(ContactAddress value) {
		RecipientContact = value;
	}
	public ContactAddress GetPayorContact() {
		return PayorContact;
	}
	public virtual void SetPayorContact(ContactAddress value) {
		PayorContact = value;
	}
	public ContactAddress GetLabelOriginContact() {
		return LabelOriginContact;
	}
	public virtual void SetLabelOriginContact(ContactAddress value) {
		LabelOriginContact = value;
	}
	public AddressInfo GetLabelOriginAddressPlaceholder() {
		return OriginAddress;
	}
	public virtual void SetLabelOriginAddressPlaceholder(AddressInfo value) {
		OriginAddress = value;
	}
	public AddressInfo GetShipperAddress() {
		return ShipperAddress;
	}
	public virtual void SetShipperAddress(AddressInfo value) {
		ShipperAddress = value;
	}
	public AddressInfo GetRecipientAddress() {
		return RecipientAddress;
	}
	public virtual void SetRecipientAddress(AddressInfo value) {
		RecipientAddress = value;
	}
	public AddressInfo GetHoldAtLocationAddress() {
		return LabelOriginAddress;
	}
	public virtual void SetLabelOriginAddress(AddressInfo value) {
		LabelOriginAddress = value;
	}
	public PayorData GetPayorAccount() {
		return PayorAccount;
	}
	public virtual void SetPayorAccount(PayorData value) {
		PayorAccount = value;
	}
	public AddressInfo GetHoldAtLocationAddressAlt() {
		return HoldAtLocationAddress;
	}
	public virtual void SetHoldAtLocationAddress(AddressInfo value) {
		HoldAtLocationAddress = value;
	}
	public ContactAddress GetHoldAtLocationContact() {
		return HoldAtLocationContact;
	}
	public virtual void SetHoldAtLocationContact(ContactAddress value) {
		HoldAtLocationContact = value;
	}
	public CloseData GetCloseRequestDetails() {
		return CloseRequestDetails;
	}
	public virtual void SetCloseRequestDetails(CloseData value) {
		CloseRequestDetails = value;
	}
	public CustomsValue GetCustomsValueData() {
		return CustomsValueDetail;
	}
	public virtual void SetShipmentInfo(CustomsValue value) {
		CustomsValueDetail = value;
	}
	public ResultStatus GetFreightGuaranteeDetail() {
		return FreightGuaranteeDetail;
	}
	public virtual void SetFreightGuaranteeDetail(ResultStatus value) {
		FreightGuaranteeDetail = value;
	}
	public string GetAdmissibilityPackageType() {
		return AdmissibilityPackageType.i();
	}
	public string GetB13AFilingOption() {
		return B13AFilingOption.i();
	}
	public string GetCustomerTransactionId() {
		return CustomerTransactionId.i();
	}
	public bool IsBlockVisible() {
		return IsBlockVisibility;
	}
	public string GetBookingNumber() {
		return BookingNumber.i();
	}
	public int GetClearanceBrokerageType() {
		return ClearanceBrokerageType;
	}
	public int GetCarrierCodeIndex() {
		return CarrierCodeIndex;
	}
	public string GetShipmentReference() {
		return ShipmentReference.i();
	}
	public string GetSecondaryReference() {
		return SecondaryReference.i();
	}
	public string GetCompanyCloseTime() {
		return CompanyCloseTime.i();
	}
	public bool IsMaskedAccount() {
		return HasDocuments;
	}
	public string GetDeliveryInstructions() {
		return DeliveryInstructions.i();
	}
	public int GetDropoffType() {
		return DropoffType;
	}
	public string GetExportCompliance() {
		return ExportCompliance.i();
	}
	/// <summary>
	/// The hold-at-location getters and setters delegate field by field to HoldAtLocationAddress
	/// and HoldAtLocationContact, so they act on whatever objects SetHoldAtLocationAddress and
	/// SetHoldAtLocationContact last stored.
	/// </summary>
	public string GetHoldAtLocationAddress1() {
		return HoldAtLocationAddress.X();
	}
	public string GetHoldAtLocationAddress2() {
		return HoldAtLocationAddress.Q();
	}
	public int GetHoldAtLocationAddressType() {
		return HoldAtLocationAddress.m();
	}
	public string GetHoldAtLocationCity() {
		return HoldAtLocationAddress.C();
	}
	public string GetHoldAtLocationCountryCode() {
		return HoldAtLocationAddress.Y();
	}
	public string GetHoldAtLocationPhone() {
		return HoldAtLocationPhone.i();
	}
	public string GetHoldAtLocationState() {
		return HoldAtLocationAddress.F();
	}
	public string GetHoldAtLocationZipCode() {
		return HoldAtLocationAddress.H();
	}
	public string GetHoldAtLocationCompany() {
		return HoldAtLocationContact.company();
	}
	public string GetHoldAtLocationEmail() {
		return HoldAtLocationContact.email2();
	}
	public string GetHoldAtLocationFirstName() {
		return HoldAtLocationContact.firstName2();
	}
	public string GetHoldAtLocationLastName() {
		return HoldAtLocationContact.lastName2();
	}
	public string GetHoldAtLocationTitle() {
		return HoldAtLocationContact.title2();
	}
	public string GetHoldAtLocationSuffix() {
		return HoldAtLocationContact.suffix();
	}
	public string GetHoldAtLocationMiddleName() {
		return HoldAtLocationContact.middleName();
	}
	/// <summary>
	/// Byte views, through u(), of the buffers that the close and reprint methods fill with report,
	/// manifest and document file text.
	/// </summary>
	public byte[] GetReportData() {
		return reportData.u();
	}
	public string GetInsuranceAmount() {
		return InsuranceAmount.i();
	}
	public int GetControlledExportType() {
		return ControlledExportType;
	}
	public string GetEntryNumber() {
		return EntryNumber.i();
	}
	public string GetForeignTradeZoneCode() {
		return ForeignTradeZoneCode.i();
	}
	public string GetLicenseExpirationDate() {
		return LicenseExpirationDate.i();
	}
	public int GetLabelImageType() {
		return labelImageType;
	}
	public int GetLoadAndCount() {
		return LoadAndCount.m();
	}
	public string GetPickupLocation() {
		return PickupLocation.i();
	}
	public byte[] GetManifestData() {
		return manifestData.u();
	}
	public byte[] GetDocumentData() {
		return documentData.u();
	}
	public int GetFedExPackageLocationType() {
		return FedExPackageLocationType;
	}
	public string GetPermitNumber() {
		return PermitNumber.i();
	}
	public int GetRateType() {
		return RateType;
	}
	public string GetRegulatoryControlType() {
		return RegulatoryControlType.i();
	}
	public string GetCustomerTransactionIdText() {
		return RmaNumber.i();
	}
	public string GetRmaReason() {
		return RmaReason.i();
	}
	public string GetEmailLabelExpirationDate() {
		return EmailLabelExpirationDate.i();
	}
	public string GetMerchantPhoneNumber() {
		return MerchantPhoneNumber.i();
	}
	public string GetSenderTinType() {
		return SenderTinType.i();
	}
	public string GetSenderTinNumber() {
		return SenderTinNumber.i();
	}
	public int GetPackagingType() {
		return PackagingType;
	}
	public string GetTotalCustomsValue() {
		return TotalCustomsValue.i();
	}
	public int GetRequestedDocumentCopies() {
		return RequestedDocumentCopies;
	}
	public string GetCspOriginLocationId() {
		return CspOriginLocationId.i();
	}
	public string GetCspProductPlatform() {
		return CspProductPlatform.i();
	}
	public string GetDocTabContent() {
		return DocTabContent.i();
	}
	public string GetCustomContent() {
		return CustomContent.i();
	}
	public void SetAdmissibilityPackageType(string value) {
		AdmissibilityPackageType.Y(value);
	}
	public void SetB13AFilingOption(string value) {
		B13AFilingOption.Y(value);
	}
	public void SetBookingNumber(string value) {
		BookingNumber.Y(value);
	}
	/// <summary>
	/// Accepts 0 to 4. A negative value or 5 and above throws ServiceException 528 and keeps the
	/// previous value.
	/// </summary>
	public void SetClearanceBrokerageType(int value) {
		if (value < 0 || value >= 5) {
			throw new ServiceException(528, "Clearance Brokerage type is invalid.");
		}
		ClearanceBrokerageType = value;
	}
	public void SetCarrierCodeIndex(int value) {
		CarrierCodeIndex = value;
	}
	public void SetCustomerTransactionId(string value) {
		CustomerTransactionId.Y(value);
	}
	public void SetSecondaryReference(string value) {
		SecondaryReference.Y(value);
	}
	public void SetShipmentReference(string value) {
		ShipmentReference.Y(value);
		ShipmentReference.T();
	}
	public void SetSmartPostTrackingNumbers(string value) {
		smartPostData.Y(value);
		smartPostData.T();
	}
	public void SetCodTrackingNumber(string value) {
		codTrackingNumber.Y(value);
	}
	public void SetCompanyCloseTime(string value) {
		CompanyCloseTime.Y(value);
	}
	public void SetDeliveryInstructions(string value) {
		DeliveryInstructions.Y(value);
	}
	/// <summary>
	/// Same 0 to 4 range and error 528 as SetClearanceBrokerageType.
	/// </summary>
	public void SetDropoffType(int value) {
		if (value < 0 || value >= 5) {
			throw new ServiceException(528, "Dropoff type is invalid.");
		}
		DropoffType = value;
	}
	public void SetExportCompliance(string value) {
		ExportCompliance.Y(value);
	}
	public void SetHoldAtLocationAddress1(string value) {
		HoldAtLocationAddress.t(value);
	}
	public void SetHoldAtLocationAddress2(string value) {
		HoldAtLocationAddress.O(value);
	}
	public void SetHoldAtLocationAddressType(int value) {
		HoldAtLocationAddress.p(value);
	}
	public void SetHoldAtLocationZipCode(string value) {
		HoldAtLocationAddress.H(value);
	}
	public void SetHoldAtLocationCity(string value) {
		HoldAtLocationAddress.u(value);
	}
	public void SetHoldAtLocationPhone(string value) {
		HoldAtLocationPhone.Y(value);
	}
	public void SetHoldAtLocationCountryCode(string value) {
		HoldAtLocationAddress.i(value);
	}
	public void SetHoldAtLocationState(string value) {
		HoldAtLocationAddress.w(value);
	}
	public void SetHoldAtLocationCompany(string value) {
		HoldAtLocationContact.company(value);
	}
	public void SetHoldAtLocationEmail(string value) {
		HoldAtLocationContact.email2(value);
	}
	public void SetHoldAtLocationFirstName(string value) {
		HoldAtLocationContact.firstName2(value);
	}
	public void SetHoldAtLocationLastName(string value) {
		HoldAtLocationContact.lastName2(value);
	}
	public void SetHoldAtLocationTitle(string value) {
		HoldAtLocationContact.title2(value);
	}
	public void SetHoldAtLocationSuffix(string value) {
		HoldAtLocationContact.suffix(value);
	}
	public void SetHoldAtLocationMiddleName(string value) {
		HoldAtLocationContact.middleName(value);
	}
	public void SetReportData(string value) {
		reportData.Y(value);
		reportData.T();
	}
	public void SetInsuranceAmount(string value) {
		InsuranceAmount.Y(value);
	}
	public void SetControlledExportType(int value) {
		ControlledExportType = value;
	}
	public void SetEntryNumber(string value) {
		EntryNumber.Y(value);
	}
	public void SetForeignTradeZoneCode(string value) {
		ForeignTradeZoneCode.Y(value);
	}
	public void SetLicenseExpirationDate(string value) {
		LicenseExpirationDate.Y(value);
	}
	public void SetPackagingOption(int value) {
		labelImageType = value;
	}
	public void SetLoadAndCount(int value) {
		LoadAndCount.O();
		LoadAndCount.D(value);
	}
	public void SetPickupLocation(string value) {
		PickupLocation.Y(value);
	}
	/// <summary>
	/// Stores the text in manifestData, the buffer GetManifestData reads; the close and reprint
	/// methods pass manifest file content through here.
	/// </summary>
	public void SetFileName(string value) {
		manifestData.Y(value);
		manifestData.T();
	}
	public void SetMasterFormId(string value) {
		masterFormId.Y(value);
	}
	public void SetMasterTrackingNumber(string value) {
		masterTrackingNumber.Y(value);
	}
	public void SetMasterTrackingIdType(string value) {
		masterTrackingIdType.Y(value);
	}
	public void SetDocumentData(string value) {
		documentData.Y(value);
		documentData.T();
	}
	/// <summary>
	/// Accepts 0 to 3; 4 or a negative value throws 528. WriteTransactionDetail sends the value as
	/// PackageLocation through th.
	/// </summary>
	public void SetFedExPackageLocationType(int value) {
		if (value < 0 || value >= 4) {
			throw new ServiceException(528, "FedEx package location type is invalid.");
		}
		FedExPackageLocationType = value;
	}
	public void SetPermitNumber(string value) {
		PermitNumber.Y(value);
	}
	/// <summary>
	/// Accepts 0, 1 or 2. The RateType name in ResolveRequestValue goes through here, so an invalid
	/// value raises 528 there as well.
	/// </summary>
	public void SetRateType(int value) {
		if (value < 0 || value >= 3) {
			throw new ServiceException(528, "Rate Type is invalid.");
		}
		RateType = value;
	}
	public void SetRegulatoryControlType(string value) {
		RegulatoryControlType.Y(value);
	}
	public void SetEmailLabelExpirationDate(string value) {
		EmailLabelExpirationDate.Y(value);
	}
	public void SetSenderTinType(string value) {
		SenderTinType.Y(value);
	}
	public void SetSenderTinNumber(string value) {
		SenderTinNumber.Y(value);
	}
	public void SetDeleteTrackingNumber(string value) {
		deleteTrackingNumber.Y(value);
	}
	public void SetCspOriginLocationId(string value) {
		CspOriginLocationId.Y(value);
	}
	public void SetCspProductPlatform(string value) {
		CspProductPlatform.Y(value);
	}
	public void SetDocTabContent(string value) {
		DocTabContent.Y(value);
	}
	public void SetCustomContent(string value) {
		CustomContent.Y(value);
	}
	public void SetRequestedDocumentCopies(int value) {
		RequestedDocumentCopies = value;
	}
	public void SetTotalCustomsValue(string value) {
		TotalCustomsValue.Y(value);
	}
	/// <summary>
	/// Writes a Contact element. WriteContactElement takes the element name so the NAFTA signature
	/// block can reuse the same layout.
	/// </summary>
	protected internal void WriteContact(XmlWriter writer, ContactAddress contact) {
		WriteContactElement(writer, contact, "Contact");
	}
	/// <summary>
	/// Emits name, company, phone and email in that order. PhoneNumber comes from suffix(), the
	/// member this class uses for phone numbers in its other contact blocks as well.
	/// </summary>
	protected internal void WriteContactElement(XmlWriter writer, ContactAddress contact, string elementName) {
		writer.i(elementName);
		writer.v("PersonName", contact.FormatFullName());
		writer.v("CompanyName", contact.company());
		writer.v("PhoneNumber", contact.suffix());
		writer.v("EMailAddress", contact.email2());
		writer.t(elementName);
	}
	/// <summary>
	/// Writes COD details either for one package or for the whole shipment. With packageIndex at
	/// least 0 and isFreight true, package flag bit 32 decides, and the package's own amount and
	/// collection type are used. With packageIndex negative, isFreight false and the ayj bit set in
	/// bdh, the shipment-level CodAmount and CollectionType are used. Any other combination returns
	/// without writing.
	/// </summary>
	protected internal void WriteCodDetail(XmlWriter writer, int packageIndex) {
		bool hasPackage = packageIndex >= 0;
		// isFreight is true only for PackagingType 15, 16 or 29. For example 16 fails the first
		// inequality, so the negation is true; 2 passes both inequalities and is not 29, so the
		// result is false.
		bool isFreight = !(PackagingType != 15 && PackagingType != 16) || PackagingType == 29;
		bool packageCod = false;
		if (hasPackage && isFreight) {
			PackageItem package = (PackageItem) bds.S(packageIndex);
			packageCod = (package.cK() & 32L) != 0L;
			if (packageCod) {
				writer.c("<SpecialServiceTypes>COD</SpecialServiceTypes>\r\n");
				writer.c("<CodDetail>\r\n");
				// The amount block is written only when the amount passes both the Y check and a
				// nonzero i(..., 2). A zero amount therefore leaves out CodCollectionAmount, while
				// CollectionType is still written.
				if (((ValueComparer) this).Y(package.w()) > 0 && i(package.w(), 2) != 0d) {
					writer.c("<CodCollectionAmount>\r\n");
					writer.v("Currency", R());
					writer.X("Amount", package.w(), true);
					writer.c("</CodCollectionAmount>\r\n");
				}
				writer.v("CollectionType", E(package.u()));
			}
		} else if (!hasPackage && !isFreight && (bdh & SpecialServiceFlags.ayj) != 0L) {
			writer.c("<SpecialServiceTypes>COD</SpecialServiceTypes>\r\n");
			writer.c("<CodDetail>\r\n");
			if (((ValueComparer) this).Y(CodAmount.i()) > 0 && i(CodAmount.i(), 2) != 0d) {
				writer.c("<CodCollectionAmount>\r\n");
				writer.v("Currency", R());
				writer.v("Amount", CodAmount.i());
				writer.c("</CodCollectionAmount>\r\n");
			}
			writer.v("CollectionType", E(CollectionType));
		} else {
			return;
		}
		// The recipient block follows for either COD source and also carries the closing CodDetail
		// tag, so the opening tag comes from the branches above and the closing tag from here.
		if ((bdh & SpecialServiceFlags.ayj) != 0L || packageCod) {
			writer.c("<CodRecipient>\r\n<Contact>\r\n");
			// Fallback when neither a COD recipient name nor a company was given: recipient
			// contact data and the shipper address are copied into the CodRecipient fields.
			// Because these are fields, the copy persists for later packages of the same shipment.
			if (CodRecipientName.e() == 0 && CodRecipientCompany.e() == 0) {
				CodRecipientName.Y(RecipientContact.FormatFullName());
				CodRecipientCompany.Y(RecipientContact.company());
				CodRecipientPhone.Y(RecipientContact.suffix());
				CodRecipientAddress1.Y(ShipperAddress.X());
				CodRecipientAddress2.Y(ShipperAddress.Q());
				CodRecipientCity.Y(ShipperAddress.C());
				CodRecipientState.Y(ShipperAddress.F());
				CodRecipientCountryCode.Y(ShipperAddress.Y());
				CodRecipientZipCode.Y(ShipperAddress.H());
				IsCodRecipientResidential = ShipperAddress.t();
			}
			writer.v("PersonName", CodRecipientName.i());
			writer.v("CompanyName", CodRecipientCompany.i());
			writer.v("PhoneNumber", CodRecipientPhone.i());
			writer.c("</Contact>\r\n<Address>\r\n");
			writer.v("StreetLines", CodRecipientAddress1.i());
			writer.v("StreetLines", CodRecipientAddress2.i());
			writer.v("City", CodRecipientCity.i());
			writer.v("StateOrProvinceCode", CodRecipientState.i());
			writer.v("PostalCode", CodRecipientZipCode.i());
			writer.v("CountryCode", CodRecipientCountryCode.i());
			writer.v("Residential", IsCodRecipientResidential ? "true" : "false");
			writer.c("</Address>\r\n</CodRecipient>\r\n");
			writer.v("ReferenceIndicator", rU(bdg));
			writer.c("</CodDetail>\r\n");
		}
	}
	/// <summary>
	/// Written only when the ayt bit is set in bdh. The location's contact and address go inside
	/// LocationContactAndAddress through WriteContact and q.
	/// </summary>
	protected internal void WriteHoldAtLocationDetail(XmlWriter writer) {
		if ((bdh & SpecialServiceFlags.ayt) != 0L) {
			writer.c("<HoldAtLocationDetail>\r\n");
			writer.X("PhoneNumber", HoldAtLocationPhone.i(), true);
			writer.c("<LocationContactAndAddress>\r\n");
			WriteContact(writer, HoldAtLocationContact);
			q(writer, HoldAtLocationAddress, "Address");
			writer.c("</LocationContactAndAddress>\r\n");
			writer.c("</HoldAtLocationDetail>\r\n");
		}
	}
	/// <summary>
	/// Passes includeSender as true, which makes the write test at the top of WritePayorDetail
	/// succeed for any payor.
	/// </summary>
	protected internal void WritePayor(PayorData payor, XmlWriter writer) {
		WritePayorDetail(payor, writer, true);
	}
	/// <summary>
	/// Emits the Payor block, with the payor.m() value choosing the source of contact and address.
	/// For 3 the block appears only when the account number passes the Y check; 0 uses the
	/// recipient contact with the shipper address; 1 uses PayorContact with RecipientAddress; any
	/// other value uses the payor's own stored name, phone and address.
	/// </summary>
	protected internal void WritePayorDetail(PayorData payor, XmlWriter writer, bool includeSender) {
		// write is false only when includeSender is false, m() is 1 and the account number's Y
		// result is 0. For example, includeSender false with m() at 2 still writes.
		bool write = !(!includeSender && payor.m() == 1) || ((ValueComparer) this).Y(payor.X()) != 0;
		if (!write) {
			return;
		}
		if (payor.m() == 3) {
			if (((ValueComparer) this).Y(payor.X()) > 0) {
				writer.c("<Payor>\r\n");
				writer.c("<ResponsibleParty>\r\n");
				writer.v("AccountNumber", payor.X());
				writer.c("<Contact>\r\n");
				writer.v("PersonName", payor.A());
				writer.v("PhoneNumber", payor.b());
				writer.c("</Contact>\r\n");
				writer.c("<Address>");
				writer.v("StreetLines", payor.Y());
				writer.v("StreetLines", payor.F());
				writer.v("City", payor.H());
				writer.v("StateOrProvinceCode", payor.G());
				writer.v("PostalCode", payor.C());
				writer.v("CountryCode", payor.Q());
				writer.c("</Address>");
				writer.c("</ResponsibleParty>\r\n");
				writer.c("</Payor>\r\n");
			}
		} else {
			writer.c("<Payor>\r\n");
			writer.c("<ResponsibleParty>\r\n");
			if (payor.m() == 0) {
				// With m() at 0 and no account number, the number from bdr.S() is stored in the
				// payor through v() before it is written, so the PayorData object keeps it
				// afterwards.
				if (((ValueComparer) this).Y(payor.X()) <= 0) {
					payor.v(bdr.S());
				}
				writer.v("AccountNumber", payor.X());
				writer.c("<Contact>\r\n");
				writer.v("PersonName", RecipientContact.FormatFullName());
				writer.v("PhoneNumber", RecipientContact.suffix());
				writer.c("</Contact>\r\n");
				writer.c("<Address>");
				writer.v("StreetLines", ShipperAddress.X());
				writer.v("StreetLines", ShipperAddress.Q());
				writer.v("City", ShipperAddress.C());
				writer.v("StateOrProvinceCode", ShipperAddress.F());
				writer.v("PostalCode", ShipperAddress.H());
				writer.v("CountryCode", ShipperAddress.Y());
				writer.c("</Address>");
			} else {
				writer.X("AccountNumber", payor.X(), true);
				if (payor.m() == 1) {
					writer.c("<Contact>\r\n");
					writer.v("PersonName", PayorContact.FormatFullName());
					writer.v("PhoneNumber", PayorContact.suffix());
					writer.c("</Contact>\r\n");
					writer.c("<Address>");
					writer.v("StreetLines", RecipientAddress.X());
					writer.v("StreetLines", RecipientAddress.Q());
					writer.v("City", RecipientAddress.C());
					writer.v("StateOrProvinceCode", RecipientAddress.F());
					writer.v("PostalCode", RecipientAddress.H());
					writer.v("CountryCode", RecipientAddress.Y());
					writer.c("</Address>");
				} else {
					writer.c("<Contact>\r\n");
					writer.v("PersonName", payor.A());
					writer.v("PhoneNumber", payor.b());
					writer.c("</Contact>\r\n");
					writer.c("<Address>");
					writer.v("StreetLines", payor.Y());
					writer.v("StreetLines", payor.F());
					writer.v("City", payor.H());
					writer.v("StateOrProvinceCode", payor.G());
					writer.v("PostalCode", payor.C());
					writer.v("CountryCode", payor.Q());
					writer.c("</Address>");
				}
			}
			writer.c("</ResponsibleParty>\r\n");
			writer.c("</Payor>\r\n");
		}
	}
	/// <summary>
	/// Writes the header of a pickup request: the transaction id (the fixed text test pickup when
	/// CustomerTransactionId.e() is 0), version disp 5.0.0, origin details, the
	/// WriteAdditionalDetails hook, then package count, total weight, carrier and remarks.
	/// </summary>
	protected internal void WriteTransactionDetail(XmlWriter writer) {
		writer.i("TransactionDetail");
		writer.v("CustomerTransactionId", CustomerTransactionId.e() > 0 ? GetCustomerTransactionId() : "test pickup");
		writer.t("TransactionDetail");
		writer.i("Version");
		writer.v("ServiceId", "disp");
		writer.v("Major", "5");
		writer.v("Intermediate", "0");
		writer.v("Minor", "0");
		writer.t("Version");
		writer.i("OriginDetail");
		writer.X("UseAccountAddress", UseAccountAddress ? "true" : "false", true);
		// PickupLocation is emitted only when UseAccountAddress is false, and it reuses
		// RecipientContact and ShipperAddress as contact and address.
		if (!UseAccountAddress) {
			writer.i("PickupLocation");
			WriteContact(writer, RecipientContact);
			q(writer, ShipperAddress, "Address");
			writer.t("PickupLocation");
		}
		writer.X("PackageLocation", th(FedExPackageLocationType), true);
		n(writer, "ReadyTimestamp", false);
		writer.X("CompanyCloseTime", CompanyCloseTime.i(), true);
		writer.t("OriginDetail");
		// Hook between OriginDetail and PackageCount, where a subclass can add elements in that
		// position.
		WriteAdditionalDetails(writer);
		// PackageCount is the current size of bds and the weight value comes from bdn, so both
		// reflect the state at the moment of the call.
		writer.m("PackageCount", bds.p(), true);
		writer.i("TotalWeight");
		writer.X("Units", ee(), true);
		writer.X("Value", bdn.i(), true);
		writer.t("TotalWeight");
		writer.X("CarrierCode", Y(CarrierCodeIndex), true);
		writer.v("OversizePackageCount", "");
		writer.v("Remarks", SpecialInstructions.i());
		writer.v("CommodityDescription", "");
		writer.v("CountryRelationship", to(CountryRelationship));
	}
	/// <summary>
	/// Empty here; nothing is added unless a subclass overrides it.
	/// </summary>
	protected internal virtual void WriteAdditionalDetails(XmlWriter writer) {
	}
	/// <summary>
	/// Writes notification settings only when the ayo bit is set in bdh. An entry whose GetMessage
	/// fails the Y-equals-0 test has that message inserted unchanged; any other entry gets a block
	/// built from its code, title, four event bits and flags.
	/// </summary>
	protected internal void WriteEventNotificationDetail(XmlWriter writer) {
		if ((bdh & SpecialServiceFlags.ayo) == 0L) {
			return;
		}
		writer.c("<EventNotificationDetail>\r\n");
		for (int index = 0; index < EventNotifications.p(); index++) {
			StatusRecord2 notification = (StatusRecord2) EventNotifications.S(index);
			if (((ValueComparer) this).Y(notification.GetMessage()) == 0) {
				// PersonalMessage comes from the first entry and is written only while handling
				// index 0, and only when that entry has no prebuilt message.
				if (index == 0) {
					StatusRecord2 first = (StatusRecord2) EventNotifications.S(0);
					writer.v("PersonalMessage", first.GetPostfix());
				}
				TextBuffer version = new TextBuffer();
				version.Y(ApiVersion.i());
				int versionNumber = version.m();
				// The layout depends on ApiVersion: a value of 19 or higher uses
				// EventNotifications with Events and EmailDetail, lower values use Recipients with
				// one NotificationEventsRequested per event. ApiVersion starts as 15.
				if (versionNumber >= 19) {
					writer.i("EventNotifications");
					writer.v("Role", tj(notification.GetCode()));
					// Each of the four event bits gets its own Events element; a clear bit passes
					// an empty string in place of the event name.
					writer.v("Events", notification.HasBit0() ? "ON_SHIPMENT" : "");
					writer.v("Events", notification.HasBit1() ? "ON_EXCEPTION" : "");
					writer.v("Events", notification.HasBit2() ? "ON_DELIVERY" : "");
					writer.v("Events", notification.HasBit3() ? "ON_TENDER" : "");
					writer.i("NotificationDetail");
					writer.v("NotificationType", "EMAIL");
					writer.i("EmailDetail");
					writer.v("EmailAddress", notification.GetTitle());
					writer.t("EmailDetail");
					writer.c("<Localization>\r\n<LanguageCode>EN</LanguageCode>\r\n</Localization>\r\n");
					writer.t("NotificationDetail");
					writer.i("FormatSpecification");
					// Flag 32 in GetFlags selects HTML, anything else TEXT; the older layout below
					// uses the same test.
					writer.v("Type", (notification.GetFlags() & 32) != 0 ? "HTML" : "TEXT");
					writer.t("FormatSpecification");
					writer.t("EventNotifications");
				} else {
					writer.c("<Recipients>\r\n");
					writer.v("EventNotificationRecipient", tj(notification.GetCode()));
					writer.X("EMailAddress", notification.GetTitle(), true);
					writer.i("NotificationEventsRequested");
					writer.v("NotificationEventType", notification.HasBit0() ? "ON_SHIPMENT" : "");
					writer.t("NotificationEventsRequested");
					writer.i("NotificationEventsRequested");
					writer.v("NotificationEventType", notification.HasBit1() ? "ON_EXCEPTION" : "");
					writer.t("NotificationEventsRequested");
					writer.i("NotificationEventsRequested");
					writer.v("NotificationEventType", notification.HasBit2() ? "ON_DELIVERY" : "");
					writer.t("NotificationEventsRequested");
					writer.i("NotificationEventsRequested");
					writer.v("NotificationEventType", notification.HasBit3() ? "ON_TENDER" : "");
					writer.t("NotificationEventsRequested");
					writer.v("Format", (notification.GetFlags() & 32) != 0 ? "HTML" : "TEXT");
					writer.c("<Localization>\r\n<Language>EN</Language>\r\n</Localization>\r\n");
					writer.c("</Recipients>\r\n");
				}
			} else {
				writer.c(notification.GetMessage());
			}
		}
		writer.c("</EventNotificationDetail>\r\n");
	}
	/// <summary>
	/// Writes return details when bdh has the mm bit or the shipment is pending. Pending takes
	/// precedence: ReturnType becomes PENDING and ReturnEMailDetail with MerchantPhoneNumber is
	/// added; otherwise ReturnType is PRINT_RETURN_LABEL.
	/// </summary>
	protected internal void WriteReturnShipmentDetail(XmlWriter writer) {
		if ((bdh & SpecialServiceFlags.mm) == 0L && !IsPendingShipment()) {
			return;
		}
		string returnType = IsPendingShipment() ? "PENDING" : "PRINT_RETURN_LABEL";
		writer.c("<ReturnShipmentDetail>\r\n");
		writer.X("ReturnType", returnType, true);
		// The Rma block is keyed on RmaNumber.e() but carries only the reason text.
		if (RmaNumber.e() > 0) {
			writer.c("<Rma>\r\n");
			writer.v("Reason", GetRmaReason());
			writer.c("</Rma>\r\n");
		}
		if (IsPendingShipment()) {
			writer.c("<ReturnEMailDetail>\r\n");
			writer.X("MerchantPhoneNumber", MerchantPhoneNumber.i(), true);
			writer.c("</ReturnEMailDetail>\r\n");
		}
		writer.c("</ReturnShipmentDetail>\r\n");
	}
	/// <summary>
	/// Written only with the ayr bit; Type comes from tr on the stored code and Date from the
	/// stored text.
	/// </summary>
	protected internal void WriteFreightGuaranteeDetail(XmlWriter writer) {
		if ((bdh & SpecialServiceFlags.ayr) != 0L) {
			writer.c("<FreightGuaranteeDetail>\r\n");
			writer.v("Type", tr(FreightGuaranteeDetail.GetCode()));
			writer.v("Date", FreightGuaranteeDetail.GetText());
			writer.c("</FreightGuaranteeDetail>\r\n");
		}
	}
	/// <summary>
	/// Pending shipments ask for an emailed label. Address and message come from the first
	/// EventNotifications entry's GetTitle and GetPostfix; with no entries both stay empty strings.
	/// </summary>
	protected internal void WritePendingShipmentDetail(XmlWriter writer) {
		if (!IsPendingShipment()) {
			return;
		}
		string emailAddress = "";
		string message = "";
		// Only the first entry is used here, even when several notifications are stored.
		if (EventNotifications.p() > 0) {
			StatusRecord2 notification = (StatusRecord2) EventNotifications.S(0);
			emailAddress = notification.GetTitle();
			message = notification.GetPostfix();
		}
		writer.c("<PendingShipmentDetail>\r\n");
		writer.c("<Type>EMAIL</Type>\r\n");
		writer.X("ExpirationDate", EmailLabelExpirationDate.i(), true);
		writer.c("<EmailLabelDetail>");
		writer.X("NotificationEMailAddress", emailAddress, true);
		writer.v("NotificationMessage", message);
		writer.c("</EmailLabelDetail>");
		writer.c("</PendingShipmentDetail>\r\n");
	}
	/// <summary>
	/// Writes dangerous goods data for one package. Accessibility is left out when PackagingType is
	/// 15. The five Options lines follow the package's own flags, and the per-package stores are
	/// read at packageIndex, the same index used for bds.
	/// </summary>
	protected internal void WriteDangerousGoodsDetail(XmlWriter writer, int packageIndex) {
		PackageItem package = (PackageItem) bds.S(packageIndex);
		writer.c("<DangerousGoodsDetail>\r\n");
		if (PackagingType != 15) {
			writer.v("Accessibility", package.i() ? "ACCESSIBLE" : "INACCESSIBLE");
		}
		writer.v("Options", package.Yc() ? "HAZARDOUS_MATERIALS" : "");
		writer.v("Options", package.YN() ? "LITHIUM_BATTERY_EXCEPTION" : "");
		writer.v("Options", package.Yg() ? "ORM_D" : "");
		writer.v("Options", package.Yo() ? "REPORTABLE_QUANTITIES" : "");
		writer.v("Options", package.YE() ? "SMALL_QUANTITY_EXCEPTION" : "");
		// The containers aggregate is inserted as text only when Y at packageIndex reports more
		// than 0.
		if (DangerousGoodsContainersAggregates.Y(packageIndex) > 0) {
			writer.c(DangerousGoodsContainersAggregates.w(packageIndex));
			writer.c("\r\n");
		}
		writer.S(false);
		writer.v("Packaging", DangerousGoodsPackagingAggregates.w(packageIndex));
		writer.v("Signatory", DangerousGoodsSignatories.w(packageIndex));
		writer.S(true);
		// The emergency contact number is the recipient contact's suffix() value, the same member
		// used for phone numbers elsewhere in this class.
		writer.v("EmergencyContactNumber", RecipientContact.suffix());
		writer.v("Offeror", DangerousGoodsOfferors.w(packageIndex));
		writer.S(false);
		writer.v("InfectiousSubstanceResponsibleContact", DangerousGoodsIsrContacts.w(packageIndex));
		writer.S(true);
		writer.v("AdditionalHandling", DangerousGoodsAdditionalHandlings.w(packageIndex));
		writer.S(false);
		writer.v("RadioactivityDetail", DangerousGoodsRadioactivityDetails.w(packageIndex));
		writer.S(true);
		writer.c("</DangerousGoodsDetail>\r\n");
	}
	/// <summary>
	/// Writes LabelSpecification for one package. A blank label origin first falls back to the
	/// shipper address, and, if the label origin contact is blank too, to the recipient contact;
	/// these assignments replace the stored LabelOriginAddress and LabelOriginContact for later
	/// calls.
	/// </summary>
	protected internal void WriteLabelSpecification(XmlWriter writer, int packageIndex) {
		// originSet is false only when address line, city and state all give Y of 0, the country
		// compares equal to US and the postal code's Y is 0. Any filled field, or a country other
		// than US, keeps the given origin.
		bool originSet = !(((ValueComparer) this).Y(LabelOriginAddress.X()) == 0 && ((ValueComparer) this).Y(LabelOriginAddress.C()) == 0 && ((ValueComparer) this).Y(LabelOriginAddress.F()) == 0 && ((ValueComparer) this).p(LabelOriginAddress.Y(), "US") == 0) || ((ValueComparer) this).Y(LabelOriginAddress.H()) != 0;
		if (!originSet) {
			LabelOriginAddress = ShipperAddress;
			// The same kind of test for the contact: company, first name, suffix() and email all
			// blank means fall back to RecipientContact.
			bool contactSet = !(((ValueComparer) this).Y(LabelOriginContact.company()) == 0 && ((ValueComparer) this).Y(LabelOriginContact.firstName2()) == 0 && ((ValueComparer) this).Y(LabelOriginContact.suffix()) == 0) || ((ValueComparer) this).Y(LabelOriginContact.email2()) != 0;
			if (!contactSet) {
				LabelOriginContact = RecipientContact;
			}
		}
		writer.c("<LabelSpecification>\r\n");
		writer.v("LabelFormatType", tY(labelFormatType));
		writer.v("ImageType", tP(labelImageType));
		string stockType = tF(labelStockType);
		// thermal covers image types 2, 3 and 4. For these, a stock name that X does not match
		// against the STOCK_ prefix is replaced by stock type 2. For image types 0 and 1, a name
		// not matching PAPER_ is replaced by stock type 0. Because labelStockType is assigned, the
		// change sticks for later packages.
		bool thermal = labelImageType == 2 || labelImageType == 3 || labelImageType == 4;
		if (thermal) {
			if (X(stockType, "STOCK_", ((ValueComparer) this).Y("STOCK_")) != 0) {
				labelStockType = 2;
				stockType = tF(labelStockType);
			}
			writer.v("LabelStockType", stockType);
		} else if (base.Q.e() > 0) {
			writer.v("LabelStockType", "PAPER_4X6");
		} else if (labelImageType == 0 || labelImageType == 1) {
			if (X(stockType, "PAPER_", ((ValueComparer) this).Y("PAPER_")) != 0) {
				labelStockType = 0;
				stockType = tF(labelStockType);
			}
			writer.v("LabelStockType", stockType);
		}
		writer.v("LabelPrintingOrientation", tU(labelOrientationType));
		// PrintedLabelOrigin is left out when the mm bit is set in bdh.
		if ((bdh & SpecialServiceFlags.mm) == 0L) {
			writer.c("<PrintedLabelOrigin>\r\n");
			WriteContact(writer, LabelOriginContact);
			q(writer, LabelOriginAddress, "Address");
			writer.c("</PrintedLabelOrigin>\r\n");
		}
		writer.c("<CustomerSpecifiedDetail>\r\n");
		// DocTabContent is inserted as raw text only for thermal image types.
		if (thermal) {
			writer.c(GetDocTabContent());
		}
		// CustomContent requires labelFormatType 0 and labelStockType 4 or 5; otherwise
		// ServiceException 528 is thrown after the earlier parts of LabelSpecification were
		// already passed to the writer.
		if (CustomContent.e() > 0) {
			if (labelFormatType != 0) {
				throw new ServiceException(528, "The label format type must be COMMON2D when using CustomeContent configuration.");
			}
			if (!(labelStockType == 4 || labelStockType == 5)) {
				throw new ServiceException(528, "The label stock type must be 'Stock 4x8' or 'Stock 4x9 Leading Doc Tab' when using CustomeContent configuration.");
			}
			writer.c(GetCustomContent());
		}
		if (MaskAccountNumber) {
			writer.c("<MaskedData>SHIPPER_ACCOUNT_NUMBER</MaskedData>\r\n");
		}
		// Package flag bit 256 adds an alcohol regulatory label carrying the package's co()
		// options.
		PackageItem package = (PackageItem) bds.S(packageIndex);
		if ((package.cK() & 256L) != 0L) {
			writer.i("RegulatoryLabels");
			writer.v("Type", "ALCOHOL_SHIPMENT_LABEL");
			writer.v("GeneralOptions", package.co());
			writer.t("RegulatoryLabels");
		}
		writer.c("</CustomerSpecifiedDetail>\r\n");
		writer.c("</LabelSpecification>\r\n");
	}
	/// <summary>
	/// Runs only with the U bit in bdh. Type names are written in bit order 1, 2, 4, 64, but detail
	/// blocks follow in order 1, 2, 64 and then 4. For example, ShippingDocumentTypes 6 writes
	/// COMMERCIAL_INVOICE and NAFTA_CERTIFICATE_OF_ORIGIN, then CommercialInvoiceDetail, then the
	/// NAFTA block.
	/// </summary>
	protected internal void WriteShippingDocumentSpecification(XmlWriter writer) {
		bool skip = (bdh & SpecialServiceFlags.U) == 0L;
		if (skip) return;
		writer.i("ShippingDocumentSpecification");
		if ((ShippingDocumentTypes & 1) != 0) {
			writer.v("ShippingDocumentTypes", "CERTIFICATE_OF_ORIGIN");
		}
		if ((ShippingDocumentTypes & 2) != 0) {
			writer.v("ShippingDocumentTypes", "COMMERCIAL_INVOICE");
		}
		if ((ShippingDocumentTypes & 4) != 0) {
			writer.v("ShippingDocumentTypes", "NAFTA_CERTIFICATE_OF_ORIGIN");
		}
		if ((ShippingDocumentTypes & 64) != 0) {
			writer.v("ShippingDocumentTypes", "FREIGHT_ADDRESS_LABEL");
		}
		if ((ShippingDocumentTypes & 1) != 0) {
			writer.i("CertificateOfOrigin");
			writer.i("DocumentFormat");
			// All three document formats share shippingDocumentImageType and
			// shippingDocumentStockType.
			writer.v("ImageType", tP(shippingDocumentImageType));
			writer.v("StockType", ToStockTypeName(shippingDocumentStockType));
			writer.t("DocumentFormat");
			writer.t("CertificateOfOrigin");
		}
		if ((ShippingDocumentTypes & 2) != 0) {
			writer.i("CommercialInvoiceDetail");
			writer.i("Format");
			writer.v("ImageType", tP(shippingDocumentImageType));
			writer.v("StockType", ToStockTypeName(shippingDocumentStockType));
			writer.t("Format");
			writer.t("CommercialInvoiceDetail");
		}
		if ((ShippingDocumentTypes & 64) != 0) {
			writer.i("FreightAddressLabelDetail");
			writer.i("Format");
			writer.v("ImageType", tP(shippingDocumentImageType));
			writer.v("StockType", ToStockTypeName(shippingDocumentStockType));
			writer.t("Format");
			// Copies and StartingPosition apply only to the freight address label.
			writer.S("Copies", AddressLabelCopies);
			writer.v("StartingPosition", ToStartingPosition(AddressLabelStartingPosition));
			writer.t("FreightAddressLabelDetail");
		}
		if ((ShippingDocumentTypes & 4) != 0) {
			WriteNaftaCertificateDetail(writer);
		}
		writer.t("ShippingDocumentSpecification");
	}
	/// <summary>
	/// Uses fixed image type 0 and stock 7 (PAPER_LETTER) rather than the configured document
	/// format. SignatureContact is added only when the formatted name from GetItems passes Y above
	/// 0.
	/// </summary>
	private void WriteNaftaCertificateDetail(XmlWriter writer) {
		writer.i("NaftaCertificateOfOriginDetail");
		writer.i("Format");
		writer.v("ImageType", tP(0));
		writer.v("StockType", ToStockTypeName(7));
		writer.t("Format");
		writer.i("BlanketPeriod");
		writer.v("Begins", NaftaCertificateDetail.GetHeader());
		writer.v("Ends", NaftaCertificateDetail.GetFooter());
		writer.t("BlanketPeriod");
		writer.v("ImporterSpecification", tK(NaftaCertificateDetail.GetCursor()));
		if (((ValueComparer) this).Y(NaftaCertificateDetail.GetItems().FormatFullName()) > 0) {
			WriteContactElement(writer, NaftaCertificateDetail.GetItems(), "SignatureContact");
		}
		writer.t("NaftaCertificateOfOriginDetail");
	}
	/// <summary>
	/// Writes the close timestamp as the stored date, a literal T, then the stored time or
	/// 17:00:00. A blank date is replaced by today's local date in yyyy-MM-dd form and saved into
	/// CloseRequestDetails, so later close or reprint calls reuse it.
	/// </summary>
	private void WriteCloseTimestamp(XmlWriter writer, string elementName) {
		if (((ValueComparer) this).Y(CloseRequestDetails.v()) == 0) {
			CloseRequestDetails.A(DateTime.Now.ToString("yyyy-MM-dd"));
		}
		writer.i(elementName);
		writer.c(CloseRequestDetails.v());
		writer.c("T");
		if (((ValueComparer) this).Y(CloseRequestDetails.G()) != 0) {
			writer.c(CloseRequestDetails.G());
		} else {
			writer.c("17:00:00");
		}
		writer.t(elementName);
	}
	/// <summary>
	/// Needs the W bit. LicenseNumber is shared with WriteInternationalTrafficInArms, which is
	/// gated on the mR bit instead.
	/// </summary>
	protected internal void WriteInternationalControlledExport(XmlWriter writer) {
		if ((bdh & SpecialServiceFlags.W) != 0L) {
			writer.b("InternationalControlledExportDetail", true);
			writer.v("Type", v(ControlledExportType));
			writer.v("ForeignTradeZoneCode", ForeignTradeZoneCode.i());
			writer.v("EntryNumber", EntryNumber.i());
			writer.v("LicenseOrPermitNumber", LicenseNumber.i());
			writer.v("LicenseOrPermitExpirationDate", LicenseExpirationDate.i());
			writer.t("InternationalControlledExportDetail");
		}
	}
	protected internal void WriteInternationalTrafficInArms(XmlWriter writer) {
		if ((bdh & SpecialServiceFlags.mR) != 0L) {
			writer.b("InternationalTrafficInArmsRegulationsDetail", true);
			writer.v("LicenseOrExemptionNumber", LicenseNumber.i());
			writer.t("InternationalTrafficInArmsRegulationsDetail");
		}
	}
	/// <summary>
	/// Writes one RequestedPackageLineItems block for bds entry packageIndex: sequence number and
	/// insured value when present, then weight, dimensions, description, customer references and
	/// special services.
	/// </summary>
	protected internal void WriteRequestedPackageLineItem(XmlWriter writer, int packageIndex) {
		PackageItem package = (PackageItem) bds.S(packageIndex);
		writer.b("RequestedPackageLineItems", true);
		// SequenceNumber is one-based and only sent for multi-package shipments; package 0 of 3
		// becomes 1.
		if (bds.p() > 1) {
			writer.S("SequenceNumber", packageIndex + 1);
		}
		// InsuredValue appears only when the package's Yw() value passes both the Y check and a
		// nonzero i(..., 2), using the shipment currency from R().
		if (((ValueComparer) this).Y(package.Yw()) != 0 && i(package.Yw(), 2) != 0d) {
			writer.b("InsuredValue", true);
			writer.v("Currency", R());
			writer.v("Amount", package.Yw());
			writer.t("InsuredValue");
		}
		writer.b("Weight", true);
		writer.v("Units", ee());
		// A single-package shipment whose weight is blank or equal to 0.0 takes its weight from
		// el() and stores it on the package through st.
		if (bds.p() == 1 && (((ValueComparer) this).Y(package.cw()) == 0 || ((ValueComparer) this).p(package.cw(), "0.0") == 0)) {
			package.st(el());
		}
		writer.X("Value", package.cw(), true);
		writer.t("Weight");
		// Dimensions are written only when Yu() is 31.
		if (package.Yu() == 31) {
			WriteDimensions(writer, packageIndex);
		}
		if (((ValueComparer) this).Y(package.YT()) > 0) {
			writer.v("ItemDescription", package.YT());
		}
		if (((ValueComparer) this).Y(package.Yi()) > 0) {
			WriteCustomerReferences(writer, packageIndex);
		}
		// services starts from the package's stored flags. Bit 4 is added when bdh has the ayn bit
		// and there is exactly one package, and bit 128 when cs() is nonzero; both additions are
		// saved back with MV, so the package keeps them.
		long services = package.cK();
		if ((bdh & SpecialServiceFlags.ayn) != 0L && bds.p() == 1) {
			services |= 4L;
			package.MV(services);
		}
		if (package.cs() != 0) {
			services |= 128L;
			package.MV(services);
		}
		// Bit meanings below: 2 dangerous goods, 256 alcohol, 4 dry ice, 16 non-standard
		// container, 128 signature option, 32 COD. Type elements come first, then the detail
		// blocks; flags 34 give DANGEROUS_GOODS, then WriteCodDetail, then
		// WriteDangerousGoodsDetail. The block also opens with services 0 when bdh has the ayj
		// bit.
		if (services != 0L || (bdh & SpecialServiceFlags.ayj) != 0L) {
			writer.b("SpecialServicesRequested", true);
			if ((services & 2L) != 0L) {
				// DANGEROUS_GOODS is suppressed for PackagingType 29 unless the package's Yg() is
				// true; the detail block further down applies the same rule.
				if (!(PackagingType == 29 && !package.Yg())) {
					writer.c("<SpecialServiceTypes>DANGEROUS_GOODS</SpecialServiceTypes>\r\n");
				}
			}
			if ((services & 256L) != 0L) {
				writer.c("<SpecialServiceTypes>ALCOHOL</SpecialServiceTypes>\r\n");
			}
			if ((services & 4L) != 0L) {
				writer.c("<SpecialServiceTypes>DRY_ICE</SpecialServiceTypes>\r\n");
			}
			if ((services & 16L) != 0L) {
				writer.c("<SpecialServiceTypes>NON_STANDARD_CONTAINER</SpecialServiceTypes>\r\n");
			}
			if ((services & 128L) != 0L) {
				writer.c("<SpecialServiceTypes>SIGNATURE_OPTION</SpecialServiceTypes>\r\n");
			}
			if ((services & 32L) != 0L) {
				WriteCodDetail(writer, packageIndex);
			}
			if ((package.cK() & 2L) != 0L) {
				if (!(PackagingType == 29 && !package.Yg())) {
					WriteDangerousGoodsDetail(writer, packageIndex);
				}
			}
			if ((package.cK() & 4L) != 0L) {
				d(writer, packageIndex);
			}
			if ((services & 256L) != 0L) {
				writer.i("AlcoholDetail");
				writer.v("RecipientType", package.cg());
				writer.t("AlcoholDetail");
			}
			if ((services & 128L) != 0L) {
				writer.b("SignatureOptionDetail", true);
				writer.v("OptionType", rc(package.cs()));
				writer.t("SignatureOptionDetail");
			}
			writer.t("SpecialServicesRequested");
		}
		writer.t("RequestedPackageLineItems");
	}
	/// <summary>
	/// Dimensions are written when any of length, width or height is above 0; units come from
	/// base.Z().
	/// </summary>
	protected internal void WriteDimensions(XmlWriter writer, int packageIndex) {
		PackageItem package = (PackageItem) bds.S(packageIndex);
		bool hasDimensions = !(package.Yp() <= 0 && package.ca() <= 0 && package.YK() <= 0);
		if (hasDimensions) {
			writer.c("<Dimensions>\r\n");
			writer.S("Length", package.Yp());
			writer.S("Width", package.ca());
			writer.S("Height", package.YK());
			// Units come from the base class, not from the package, so all packages share one
			// dimension unit.
			writer.v("Units", base.Z());
			writer.c("</Dimensions>\r\n");
		}
	}
	/// <summary>
	/// Writes a single Broker inside Brokers from BrokerContact and BrokerAddress; Residential
	/// comes from BrokerAddress.t().
	/// </summary>
	protected internal void WriteBrokers(XmlWriter writer) {
		writer.b("Brokers", true);
		writer.b("Broker", true);
		writer.b("Contact", true);
		writer.v("PersonName", BrokerContact.FormatFullName());
		writer.v("CompanyName", BrokerContact.company());
		writer.v("PhoneNumber", BrokerContact.suffix());
		writer.v("EMailAddress", BrokerContact.email2());
		writer.t("Contact");
		writer.b("Address", true);
		writer.v("StreetLines", BrokerAddress.X());
		writer.v("StreetLines", BrokerAddress.Q());
		writer.v("City", BrokerAddress.C());
		writer.v("StateOrProvinceCode", BrokerAddress.F());
		writer.v("PostalCode", BrokerAddress.H());
		writer.v("CountryCode", BrokerAddress.Y());
		writer.v("Residential", BrokerAddress.t() ? "true" : "false");
		writer.t("Address");
		writer.t("Broker");
		writer.t("Brokers");
	}
	/// <summary>
	/// Adds TotalCustomsValue and the two CustomsValueDetail amounts from C() and A(), each
	/// included only when it passes the Y and nonzero i(..., 2) checks. The int results of
	/// i(amount) are summed, then C(total, amount) puts the sum back into amount for output.
	/// Currency comes from R().
	/// </summary>
	protected internal void WriteCustomsValue(XmlWriter writer) {
		TextBuffer amount = new TextBuffer();
		writer.b("CustomsValue", true);
		writer.v("Currency", R());
		amount.Y(GetTotalCustomsValue());
		int total = i(amount);
		if (((ValueComparer) this).Y(CustomsValueDetail.C()) > 0 && i(CustomsValueDetail.C(), 2) != 0d) {
			amount.Y(CustomsValueDetail.C());
			total += i(amount);
		}
		if (((ValueComparer) this).Y(CustomsValueDetail.A()) > 0 && i(CustomsValueDetail.A(), 2) != 0d) {
			amount.Y(CustomsValueDetail.A());
			total += i(amount);
		}
		C(total, amount);
		writer.X("Amount", amount.i(), true);
		writer.t("CustomsValue");
	}
	/// <summary>
	/// Only for PackagingType 23 or 24. ShippersLoadAndCount here is the m() value of the
	/// LoadAndCount buffer, not the ShippersLoadAndCount field.
	/// </summary>
	protected internal void WriteExpressFreightDetail(XmlWriter writer) {
		if (GetPackagingType() == 23 || GetPackagingType() == 24) {
			writer.c("<ExpressFreightDetail>\r\n");
			writer.m("ShippersLoadAndCount", GetLoadAndCount(), true);
			writer.v("BookingConfirmationNumber", GetBookingNumber());
			writer.c("</ExpressFreightDetail>\r\n");
		}
	}
	/// <summary>
	/// Parses up to three key:value pairs, separated by semicolons, from the package's Yi() text
	/// after NormalizeReferences has tidied it, and writes one CustomerReferences element per pair
	/// with the key mapped by ToReferenceTypeName.
	/// </summary>
	protected internal void WriteCustomerReferences(XmlWriter writer, int packageIndex) {
		TextBuffer normalized = new TextBuffer();
		TextBuffer work = new TextBuffer();
		TextBuffer key = new TextBuffer();
		TextBuffer value = new TextBuffer();
		PackageItem package = (PackageItem) bds.S(packageIndex);
		string references = package.Yi();
		normalized.Y(references);
		NormalizeReferences(normalized);
		references = normalized.i();
		work.Y(references);
		int first = 0;
		// second and third are one past the separators found by R, and a -1 from R turns into 0,
		// which the branches for entries 2 and 3 treat as absent. For PO:123; IN:77, second is 7
		// and third 0, so two references are written.
		int second = work.R(";", first) + 1;
		int third = work.R(";", second) + 1;
		for (int entry = 1; entry <= 3; entry++) {
			work.Y(references);
			int end;
			int colon;
			if (entry == 1) {
				end = work.R(";", first);
				// An entry without a terminating semicolon runs to the end of the text, as
				// measured by Y.
				if (end < 0) end = ((ValueComparer) this).Y(references);
				colon = work.R(":", first);
				// An entry without a colon ends all output, including any later entries.
				if (colon < 0) return;
				work.k(first, colon);
				key.Y(work.i());
				work.Y(references);
				work.k(colon + 1, end);
				value.Y(work.i());
			} else if (entry == 2 && second > 0) {
				end = work.R(";", second);
				if (end < 0) end = ((ValueComparer) this).Y(references);
				colon = work.R(":", second);
				if (colon < 0) return;
				work.k(second, colon);
				key.Y(work.i());
				work.Y(references);
				work.k(colon + 1, end);
				value.Y(work.i());
			} else if (entry == 3 && third > 0) {
				end = work.R(";", third);
				if (end < 0) end = ((ValueComparer) this).Y(references);
				colon = work.R(":", third);
				if (colon < 0) return;
				work.k(third, colon);
				key.Y(work.i());
				work.Y(references);
				work.k(colon + 1, end);
				value.Y(work.i());
			} else {
				return;
			}
			// Key and value go through Q and then tD for tab and for semicolon before being
			// written.
			key.Q();
			key.tD('\t');
			key.tD(';');
			value.Q();
			value.tD('\t');
			value.tD(';');
			writer.c("<CustomerReferences>\r\n");
			writer.X("CustomerReferenceType", ToReferenceTypeName(key.i()), true);
			writer.X("Value", value.i(), true);
			writer.c("</CustomerReferences>\r\n");
		}
	}
	/// <summary>
	/// Rewrites the text around each colon and semicolon: the parts before and after go through Q
	/// and tD('\t'), then are joined with a bare colon or with a semicolon plus one space. Each
	/// search resumes just past the separator it inserted, at head.e() plus 1 for the colon and
	/// plus 2 for the two-character separator.
	/// </summary>
	private void NormalizeReferences(TextBuffer references) {
		TextBuffer head = new TextBuffer();
		TextBuffer tail = new TextBuffer();
		references.Q();
		references.tD('\t');
		references.tD(';');
		int start = 0;
		int position = references.J(':', start);
		while (position >= 0) {
			head.Y(references.i());
			tail.Y(references.i());
			head.k(0, position);
			tail.m(position + 1);
			head.Q();
			head.tD('\t');
			tail.Q();
			tail.tD('\t');
			references.Y(head.i());
			references.c(":");
			references.c(tail.i());
			position = references.J(':', head.e() + 1);
		}
		start = 0;
		position = references.J(';', start);
		while (position >= 0) {
			head.Y(references.i());
			tail.Y(references.i());
			head.k(0, position);
			tail.m(position + 1);
			head.Q();
			head.tD('\t');
			tail.Q();
			tail.tD('\t');
			references.Y(head.i());
			references.c("; ");
			references.c(tail.i());
			position = references.J(';', head.e() + 2);
		}
	}
	/// <summary>
	/// With bdd set, reply paths sit under /Envelope/Body/, otherwise at the root; all the
	/// *ReplyPath helpers and GetShipmentReplyRoot follow this rule.
	/// </summary>
	private string GetCreatePickupReplyPath() {
		return bdd ? "/Envelope/Body/CreatePickupReply/" : "/CreatePickupReply/";
	}
	private string GetCancelPickupReplyPath() {
		return bdd ? "/Envelope/Body/CancelPickupReply/" : "/CancelPickupReply/";
	}
	private string GetPickupAvailabilityReplyPath() {
		return bdd ? "/Envelope/Body/PickupAvailabilityReply/" : "/PickupAvailabilityReply/";
	}
	/// <summary>
	/// Handles a create pickup reply: DY gets the fault path and DP the reply path, a nonempty
	/// Message goes to jN, the location is stored in PickupLocation for a later SendCancelPickup,
	/// and the confirmation number is returned through the ref parameter.
	/// </summary>
	protected internal void ParsePickupReply(ref string confirmationNumber) {
		DY(bdd ? "/Envelope/Body/Fault/" : "/soapenv:Fault/");
		DP(GetCreatePickupReplyPath());
		string message = n(GetCreatePickupReplyPath(), "Message");
		if (((ValueComparer) this).Y(message) > 0) {
			jN(message);
		}
		PickupLocation.Y(n(GetCreatePickupReplyPath(), "Location"));
		confirmationNumber = n(GetCreatePickupReplyPath(), "PickupConfirmationNumber");
	}
	/// <summary>
	/// Writes or stores each shipment document from the reply. OUTBOUND_LABEL entries are skipped,
	/// since ParseCompletedPackage takes the label from them. In store mode images and names go
	/// into the two HashStores; otherwise each part is saved as a file named from
	/// shippingDocumentFile.
	/// </summary>
	private void SaveShippingDocuments() {
		TextBuffer baseName = new TextBuffer();
		TextBuffer extension = new TextBuffer();
		TextBuffer sequence = new TextBuffer();
		TextBuffer documentType = new TextBuffer();
		TextBuffer image = new TextBuffer();
		TextBuffer fileName = new TextBuffer();
		TextBuffer documentPath = new TextBuffer();
		if (StoreShippingDocumentsData) {
			ShippingDocumentData.E();
			ShippingDocumentNames.E();
		}
		baseName.Y(shippingDocumentFile.i());
		// The extension is split off at the position tc reports for the dot, so docs.pdf gives
		// base docs and extension .pdf; with no dot (-1) the whole name stays as base and the
		// extension is empty.
		int dot = baseName.tc(".");
		if (dot != -1) {
			extension.Y(baseName.i().Substring(dot));
			baseName.tU(dot);
		}
		int documentCount = p(GetShipmentReplyPathWithSuffix("CompletedShipmentDetail/"), "ShipmentDocuments");
		// Returns when the reply lists no ShipmentDocuments at all.
		if (documentCount == 0) return;
		for (int index = 0; index < documentCount; index++) {
			documentType.Y(k(GetShipmentReplyPathWithSuffix("CompletedShipmentDetail/ShipmentDocuments[%i]/Type"), index));
			if (((ValueComparer) this).p(documentType.i(), "OUTBOUND_LABEL") == 0) {
				continue;
			}
			// documentPath uses index + 1, while the k and z lookups take the zero-based index.
			documentPath.Y(SpecialServiceFlags.O(GetShipmentReplyPathWithSuffix("CompletedShipmentDetail/ShipmentDocuments[%i]/"), new int[] { index + 1 }));
			int partCount = p(documentPath.i(), "Parts");
			if (partCount == 0) continue;
			for (int part = 0; part < partCount; part++) {
				// A sequence number is read only for documents split into more than one part.
				if (partCount > 1) {
					sequence.Y(z(GetShipmentReplyPathWithSuffix("CompletedShipmentDetail/ShipmentDocuments[%i]/Parts[%i]/DocumentPartSequenceNumber"), index, part));
				}
				image.Y(z(GetShipmentReplyPathWithSuffix("CompletedShipmentDetail/ShipmentDocuments[%i]/Parts[%i]/Image"), index, part));
				// In store mode the name is the document type followed by the sequence, with no
				// separator and no extension.
				if (StoreShippingDocumentsData) {
					TextBuffer name = new TextBuffer();
					ShippingDocumentData.F(image.i());
					name.c(documentType.i());
					if (sequence.e() > 0) {
						name.c(sequence.i());
					}
					ShippingDocumentNames.F(name.i());
				} else {
					image.T();
					// The file name is base, underscore, document type, sequence if any, then
					// extension; a single-part COMMERCIAL_INVOICE with docs.pdf becomes
					// docs_COMMERCIAL_INVOICE.pdf.
					fileName.Y(baseName.i());
					if (sequence.e() > 0) {
						fileName.c("_");
						fileName.c(documentType.i());
						fileName.c(sequence.i());
					} else {
						fileName.c("_");
						fileName.c(documentType.i());
					}
					fileName.c(extension.i());
					d(fileName.i(), image);
				}
			}
		}
	}
	/// <summary>
	/// Saves every PackageDocuments entry of the completed package as files, and does nothing while
	/// packageDocumentFile is blank. sa splits the configured name into stem and extension.
	/// </summary>
	private void SavePackageDocuments() {
		TextBuffer fileBase = new TextBuffer();
		TextBuffer fileStem = new TextBuffer();
		TextBuffer fileExtension = new TextBuffer();
		TextBuffer documentPath = new TextBuffer();
		TextBuffer image = new TextBuffer();
		TextBuffer detailsPath = new TextBuffer();
		TextBuffer documentType = new TextBuffer();
		TextBuffer copies = new TextBuffer();
		TextBuffer fileName = new TextBuffer();
		if (packageDocumentFile.e() == 0) return;
		detailsPath.Y(GetShipmentReplyPathWithSuffix("CompletedShipmentDetail/CompletedPackageDetails"));
		documentPath.Y(detailsPath.i());
		documentPath.c("/PackageDocuments[%i]");
		fileBase.Y(packageDocumentFile.i());
		sa(fileBase, fileStem, fileExtension);
		int documentCount = p(detailsPath.i(), "PackageDocuments");
		for (int index = 0; index < documentCount; index++) {
			documentPath.Y(detailsPath.i());
			documentPath.c("/PackageDocuments[%i]/Type");
			documentType.Y(k(documentPath.i(), index));
			documentPath.Y(detailsPath.i());
			documentPath.c("/PackageDocuments[%i]/CopiesToPrint");
			copies.Y(k(documentPath.i(), index));
			fileBase.Y(fileStem.i());
			if (documentType.e() > 0) {
				fileBase.c("_");
				fileBase.c(documentType.i());
			}
			// CopiesToPrint sets how many numbered files are written, defaulting to 1 when blank.
			// Stem pkg, extension .png, type X and 2 copies give pkg_X1.png and pkg_X2.png.
			int copyCount = copies.e() > 0 ? copies.m() : 1;
			documentPath.Y(detailsPath.i());
			documentPath.c("/PackageDocuments[%i]/");
			c(documentPath.i(), index, image);
			for (int copy = 1; copy <= copyCount; copy++) {
				fileName.Y(fileBase.i());
				fileName.D(copy);
				fileName.c(fileExtension.i());
				l(image.i(), fileName.i());
			}
		}
	}
	/// <summary>
	/// Only when IncludeAllRates is set: adds new PackageRate entries until PackageRateDetails has
	/// one per bds entry, or passes the package count to i() when it holds more. Three packages and
	/// one entry lead to two additions.
	/// </summary>
	protected internal void EnsurePackageRateDetails() {
		if (!IncludeAllRates) return;
		int packageCount = bds.p();
		if (PackageRateDetails.p() > packageCount) {
			PackageRateDetails.i(packageCount);
		} else {
			while (PackageRateDetails.p() < packageCount) {
				PackageRateDetails.Add(new PackageRate());
			}
		}
	}
	/// <summary>
	/// Reads the reply for one package: checks weight, handles faults, copies tracking number,
	/// signature option, rating aggregate and charges onto the package, records the list net
	/// charge, full rate details when asked, master tracking id and tracking ids, then handles the
	/// label and finally the shipping and package documents.
	/// </summary>
	protected internal void ParseCompletedPackage(int packageIndex) {
		PackageItem package = (PackageItem) bds.S(packageIndex);
		// In a multi-package shipment each package needs a weight other than blank or 0.0, or
		// ServiceException 528 is thrown. A single package is exempt, matching
		// WriteRequestedPackageLineItem, which fills its weight from el().
		bool weightGiven = bds.p() <= 1 || ((ValueComparer) this).Y(package.cw()) != 0 && ((ValueComparer) this).p(package.cw(), "0.0") != 0;
		if (!weightGiven) {
			throw new ServiceException(528, "Package weight missing. In a MPS request, package weight is required to be provided for each package contained in this shipment.");
		}
		DY(bdd ? "/Envelope/Body/Fault/" : "/soapenv:Fault/");
		DP(GetShipmentReplyRoot());
		package.MZ(GetShipmentReplyValue("CompletedShipmentDetail/CompletedPackageDetails/TrackingIds/TrackingNumber"));
		package.Mh(rt(GetShipmentReplyValue("CompletedShipmentDetail/CompletedPackageDetails/SignatureOption")));
		RatingAggregate.O();
		// Missing rating data is tolerated: a ServiceException from R is caught and the aggregate
		// stays as O() left it.
		try {
			((SpecialServiceFlags) this).R(GetShipmentReplyPathWithSuffix("CompletedShipmentDetail/CompletedPackageDetails/PackageRating"), RatingAggregate);
		} catch (ServiceException) {
		}
		package.Mw(RatingAggregate.i());
		package.t(GetShipmentReplyValue("CompletedShipmentDetail/CompletedPackageDetails/PackageRating/PackageRateDetails/BaseCharge/Amount"));
		// Each charge tries the package-level value first, then the shipment-level total, then
		// N/A; net charge, surcharges and discounts follow the same three steps.
		if (((ValueComparer) this).Y(package.Y()) == 0) {
			package.t(GetShipmentReplyValue("CompletedShipmentDetail/ShipmentRating/ShipmentRateDetails/TotalBaseCharge/Amount"));
			if (((ValueComparer) this).Y(package.Y()) == 0) {
				package.t("N/A");
			}
		}
		package.Mf(GetShipmentReplyValue("CompletedShipmentDetail/CompletedPackageDetails/PackageRating/PackageRateDetails/NetCharge/Amount"));
		if (((ValueComparer) this).Y(package.YX()) == 0) {
			package.Mf(GetShipmentReplyValue("CompletedShipmentDetail/ShipmentRating/ShipmentRateDetails/TotalNetCharge/Amount"));
			if (((ValueComparer) this).Y(package.YX()) == 0) {
				package.Mf("N/A");
			}
		}
		package.MC(GetShipmentReplyValue("CompletedShipmentDetail/CompletedPackageDetails/PackageRating/PackageRateDetails/TotalSurcharges/Amount"));
		if (((ValueComparer) this).Y(package.cR()) == 0) {
			package.MC(GetShipmentReplyValue("CompletedShipmentDetail/ShipmentRating/ShipmentRateDetails/TotalSurcharges/Amount"));
			if (((ValueComparer) this).Y(package.cR()) == 0) {
				package.MC("N/A");
			}
		}
		package.MA(GetShipmentReplyValue("CompletedShipmentDetail/CompletedPackageDetails/PackageRating/PackageRateDetails/TotalFreightDiscounts/Amount"));
		if (((ValueComparer) this).Y(package.cd()) == 0) {
			package.MA(GetShipmentReplyValue("CompletedShipmentDetail/ShipmentRating/ShipmentRateDetails/TotalFreightDiscounts/Amount"));
			if (((ValueComparer) this).Y(package.cd()) == 0) {
				package.MA("N/A");
			}
		}
		string listNetCharge = "";
		string rateTypeName;
		int rateIndex = 1;
		TextBuffer ratePath = new TextBuffer();
		// Searches PackageRateDetails[1], [2] and so on for the entry whose RateType passes d
		// against PAYOR_LIST_PACKAGE and takes its net charge; the loop ends when azb.Yg rejects
		// the indexed path. If nothing is found, the second loop repeats the search over
		// ShipmentRateDetails and takes TotalNetCharge.
		while (((ValueComparer) this).Y(listNetCharge) == 0) {
			ratePath.O();
			ratePath.c(GetShipmentReplyRoot());
			ratePath.c("CompletedShipmentDetail/CompletedPackageDetails/PackageRating/PackageRateDetails[");
			ratePath.D(rateIndex);
			ratePath.c("]");
			if (!azb.Yg(ratePath.i())) break;
			rateTypeName = n(ratePath.i(), "/RateType");
			if (d(rateTypeName, "PAYOR_LIST_PACKAGE") == 0) {
				listNetCharge = n(ratePath.i(), "/NetCharge/Amount");
				break;
			}
			rateIndex++;
		}
		rateIndex = 1;
		while (((ValueComparer) this).Y(listNetCharge) == 0) {
			ratePath.O();
			ratePath.c(GetShipmentReplyRoot());
			ratePath.c("CompletedShipmentDetail/ShipmentRating/ShipmentRateDetails[");
			ratePath.D(rateIndex);
			ratePath.c("]");
			if (!azb.Yg(ratePath.i())) break;
			rateTypeName = n(ratePath.i(), "/RateType");
			if (d(rateTypeName, "PAYOR_LIST_PACKAGE") == 0) {
				listNetCharge = n(ratePath.i(), "/TotalNetCharge/Amount");
				break;
			}
			rateIndex++;
		}
		// ListTotalNetCharges is sized to the package count by A before slot packageIndex is set,
		// so each package has its own entry, holding N/A when no list charge was found.
		ListTotalNetCharges.A(bds.p());
		ListTotalNetCharges.p(packageIndex, ((ValueComparer) this).Y(listNetCharge) == 0 ? "N/A" : listNetCharge);
		if (IncludeAllRates) {
			PackageRate rate = (PackageRate) PackageRateDetails.S(packageIndex);
			int rateCount = 0;
			int baseLength = 0;
			bool shipmentLevel = false;
			TextBuffer detailPath = new TextBuffer();
			// Counts rate detail entries by probing [1], [2] and so on until azb.Yg fails,
			// preferring package-level details and falling back to shipment-level ones, which sets
			// shipmentLevel. Three present entries give rateCount 3.
			rateIndex = 1;
			detailPath.Y(GetShipmentReplyRoot());
			detailPath.c("CompletedShipmentDetail/CompletedPackageDetails/PackageRating/PackageRateDetails");
			if (azb.Yg(detailPath.i())) {
				baseLength = detailPath.e();
				detailPath.c("[1]");
				while (azb.Yg(detailPath.i())) {
					rateCount++;
					rateIndex++;
					detailPath.tU(baseLength);
					detailPath.c("[");
					detailPath.D(rateIndex);
					detailPath.c("]");
				}
			} else {
				detailPath.Y(GetShipmentReplyRoot());
				detailPath.c("CompletedShipmentDetail/ShipmentRating/ShipmentRateDetails");
				if (azb.Yg(detailPath.i())) {
					shipmentLevel = true;
					baseLength = detailPath.e();
					detailPath.c("[1]");
					while (azb.Yg(detailPath.i())) {
						rateCount++;
						rateIndex++;
						detailPath.tU(baseLength);
						detailPath.c("[");
						detailPath.D(rateIndex);
						detailPath.c("]");
					}
				}
			}
			// rate.v(detail) is set before each entry's fields are read and reset to 0 afterwards,
			// the same value the PackageRateDetails.Index name reads and writes. With no entries
			// found, a single placeholder entry with N/A charges and an empty rate type is
			// created.
			if (rateCount > 0) {
				rate.w(rateCount);
				detailPath.Y(GetShipmentReplyRoot());
				detailPath.c(shipmentLevel ? "CompletedShipmentDetail/ShipmentRating/ShipmentRateDetails" : "CompletedShipmentDetail/CompletedPackageDetails/PackageRating/PackageRateDetails");
				baseLength = detailPath.e();
				for (int detail = 0; detail < rateCount; detail++) {
					rate.v(detail);
					detailPath.tU(baseLength);
					detailPath.c("[");
					detailPath.D(detail + 1);
					detailPath.c("]/");
					rate.C(n(detailPath.i(), "RateType"));
					rate.p(n(detailPath.i(), shipmentLevel ? "TotalBaseCharge/Amount" : "BaseCharge/Amount"));
					rate.t(n(detailPath.i(), shipmentLevel ? "TotalNetCharge/Amount" : "NetCharge/Amount"));
					rate.Q(n(detailPath.i(), "TotalSurcharges/Amount"));
					rate.d(n(detailPath.i(), "TotalFreightDiscounts/Amount"));
					if (((ValueComparer) this).Y(rate.X()) == 0) {
						rate.p("N/A");
					}
					if (((ValueComparer) this).Y(rate.E()) == 0) {
						rate.t("N/A");
					}
					if (((ValueComparer) this).Y(rate.p()) == 0) {
						rate.d("N/A");
					}
					if (((ValueComparer) this).Y(rate.k()) == 0) {
						rate.Q("N/A");
					}
				}
				rate.v(0);
			} else {
				rate.w(1);
				rate.v(0);
				rate.p("N/A");
				rate.t("N/A");
				rate.d("N/A");
				rate.Q("N/A");
				rate.C("");
			}
		}
		// Master tracking data is read from the reply only while no master tracking number is
		// stored, so later packages of a multi-package shipment keep the first one.
		if (((ValueComparer) this).Y(GetMasterTrackingNumber()) == 0) {
			SetMasterTrackingNumber(GetShipmentReplyValue("CompletedShipmentDetail/MasterTrackingId/TrackingNumber"));
			SetMasterFormId(GetShipmentReplyValue("CompletedShipmentDetail/MasterTrackingId/FormId"));
			SetMasterTrackingIdType(GetShipmentReplyValue("CompletedShipmentDetail/MasterTrackingId/TrackingIdType"));
		}
		// When base.Q.e() is nonzero, every TrackingIds entry is appended as type=number, comma
		// separated, to the tracking numbers buffer; nothing here clears that buffer, so it
		// accumulates across packages until ResetShipment.
		if (base.Q.e() > 0) {
			int trackingIdCount = p(GetShipmentReplyPathWithSuffix("CompletedShipmentDetail/CompletedPackageDetails/"), "TrackingIds");
			for (int trackingIndex = 0; trackingIndex < trackingIdCount; trackingIndex++) {
				if (SmartPostTrackingNumbers.e() > 0) {
					SmartPostTrackingNumbers.c(",");
				}
				SmartPostTrackingNumbers.c(k(GetShipmentReplyPathWithSuffix("CompletedShipmentDetail/CompletedPackageDetails/TrackingIds[%i]/TrackingIdType"), trackingIndex));
				SmartPostTrackingNumbers.c("=");
				SmartPostTrackingNumbers.c(k(GetShipmentReplyPathWithSuffix("CompletedShipmentDetail/CompletedPackageDetails/TrackingIds[%i]/TrackingNumber"), trackingIndex));
			}
		}
		package.Mg(GetShipmentReplyValue("CompletedShipmentDetail/CompletedPackageDetails/Label/Parts/Image"));
		// If the package label image is empty, ShipmentDocuments entries are scanned for
		// OUTBOUND_LABEL and that entry's image is used instead.
		if (package.bkl.e() == 0) {
			int documentCount = p(GetShipmentReplyPathWithSuffix("CompletedShipmentDetail"), "ShipmentDocuments");
			for (int documentIndex = 0; documentIndex <= documentCount; documentIndex++) {
				string documentType = k(GetShipmentReplyPathWithSuffix("CompletedShipmentDetail/ShipmentDocuments[%i]/Type"), documentIndex);
				if (((ValueComparer) this).p(documentType, "OUTBOUND_LABEL") == 0) {
					package.Mg(k(GetShipmentReplyPathWithSuffix("CompletedShipmentDetail/ShipmentDocuments[%i]/Parts/Image"), documentIndex));
				}
			}
		}
		// With still no label and text present in base.C, ServiceException 527 carries that text.
		if (package.bkl.e() == 0 && base.C.e() > 0) {
			throw new ServiceException(527, base.C.i());
		}
		// After the label is passed to d with package.cT(), SaveShippingDocuments and then
		// SavePackageDocuments run.
		d(package.cT(), package.bkl);
		SaveShippingDocuments();
		SavePackageDocuments();
	}
	/// <summary>
	/// Requires the U bit and a nonzero RequestedDocumentCopies. Bits 1, 2, 4, 1024 and 128 are
	/// written in that order; 1026 gives COMMERCIAL_INVOICE then PRO_FORMA_INVOICE, after which
	/// WriteDocumentReferences adds the flagged uploaded documents.
	/// </summary>
	protected internal void WriteEtdDetail(XmlWriter writer) {
		if ((bdh & SpecialServiceFlags.U) == 0L) return;
		if (RequestedDocumentCopies == 0) return;
		writer.i("EtdDetail");
		if ((RequestedDocumentCopies & 1) != 0) {
			writer.c("<RequestedDocumentCopies>CERTIFICATE_OF_ORIGIN</RequestedDocumentCopies>");
		}
		if ((RequestedDocumentCopies & 2) != 0) {
			writer.c("<RequestedDocumentCopies>COMMERCIAL_INVOICE</RequestedDocumentCopies>");
		}
		if ((RequestedDocumentCopies & 4) != 0) {
			writer.c("<RequestedDocumentCopies>NAFTA_CERTIFICATE_OF_ORIGIN</RequestedDocumentCopies>");
		}
		if ((RequestedDocumentCopies & 1024) != 0) {
			writer.c("<RequestedDocumentCopies>PRO_FORMA_INVOICE</RequestedDocumentCopies>");
		}
		if ((RequestedDocumentCopies & 128) != 0) {
			writer.c("<RequestedDocumentCopies>GENERAL_AGENCY_AGREEMENT</RequestedDocumentCopies>");
		}
		WriteDocumentReferences(writer);
		writer.t("EtdDetail");
	}
	/// <summary>
	/// Only DocumentList entries whose t() is true are referenced, each with line number, customer
	/// reference and document type mapped by n().
	/// </summary>
	private void WriteDocumentReferences(XmlWriter writer) {
		for (int index = 0; index < DocumentList.p(); index++) {
			DocumentReference document = (DocumentReference) DocumentList.S(index);
			if (document.t()) {
				writer.c("<DocumentReferences>\r\n");
				writer.S("LineNumber", document.v());
				writer.v("CustomerReference", document.p());
				writer.v("DocumentType", n(document.w()));
				writer.c("</DocumentReferences>\r\n");
			}
		}
	}
	/// <summary>
	/// The aza bit in bdh marks a pending shipment; it switches the reply root, forces pending
	/// return details and enables PendingShipmentDetail.
	/// </summary>
	protected internal bool IsPendingShipment() {
		return (bdh & SpecialServiceFlags.aza) != 0L;
	}
	protected internal string GetUploadDocumentsReplyPath() {
		if (bdd) {
			return "/Envelope/Body/UploadDocumentsReply/";
		} else {
			return "/UploadDocumentsReply/";
		}
	}
	private string GetVersionCaptureReplyPath() {
		return bdd ? "/Envelope/Body/VersionCaptureReply/" : "/VersionCaptureReply/";
	}
	private string GetGroundCloseReplyPath() {
		return bdd ? "/Envelope/Body/GroundCloseReply/" : "/GroundCloseReply/";
	}
	private string GetCloseWithDocumentsReplyPath() {
		return bdd ? "/Envelope/Body/CloseWithDocumentsReply/" : "/CloseWithDocumentsReply/";
	}
	private string GetSmartPostCloseReplyPath() {
		return bdd ? "/Envelope/Body/SmartPostCloseReply/" : "/SmartPostCloseReply/";
	}
	private string GetReprintReplyPath() {
		return bdd ? "/Envelope/Body/GroundCloseReportsReprintReply/" : "/GroundCloseReportsReprintReply/";
	}
	private string GetShipmentReplyPath() {
		return bdd ? "/Envelope/Body/ShipmentReply/" : "/ShipmentReply/";
	}
	/// <summary>
	/// Pending shipments read CreatePendingShipmentReply, all others ProcessShipmentReply. Every
	/// shipment reply lookup depends on this, so the aza bit has to be the same when parsing as
	/// when the request was built.
	/// </summary>
	private string GetShipmentReplyRoot() {
		if (bdd) {
			return IsPendingShipment() ? "/Envelope/Body/CreatePendingShipmentReply/" : "/Envelope/Body/ProcessShipmentReply/";
		} else {
			return IsPendingShipment() ? "/CreatePendingShipmentReply/" : "/ProcessShipmentReply/";
		}
	}
	/// <summary>
	/// Looks up path under the current shipment reply root through n.
	/// </summary>
	private string GetShipmentReplyValue(string path) {
		return n(GetShipmentReplyRoot(), path);
	}
	protected internal string GetShipmentReplyPathWithSuffix(string suffix) {
		pathBuffer.Y(GetShipmentReplyRoot());
		pathBuffer.c(suffix);
		return pathBuffer.i();
	}
	/// <summary>
	/// Builds the ship namespace text with ApiVersion appended, in the shared pathBuffer.
	/// </summary>
	protected internal string GetApiVersionUrl() {
		pathBuffer.Y("http://fedex.com/ws/ship/v");
		pathBuffer.c(ApiVersion.i());
		return pathBuffer.i();
	}
	/// <summary>
	/// Restores per-shipment defaults after the base reset. Several values are not blank
	/// afterwards: CarrierCodeIndex 1, MaskAccountNumber true, InsuranceAmount and
	/// TotalCustomsValue 0.00, load and count 1, shipping document stock 7,
	/// AdmissibilityPackageType PKG and B13AFilingOption NOT_REQUIRED. ApiVersion and PackagingType
	/// are not touched.
	/// </summary>
	public override void ResetShipment() {
		base.ResetShipment();
		CarrierCodeIndex = 1;
		CustomerTransactionId.O();
		CompanyCloseTime.O();
		MaskAccountNumber = true;
		base.r.O();
		base.I.O();
		DropoffType = 0;
		RateType = 0;
		AddressLabelCopies = 1;
		AddressLabelStartingPosition = 0;
		InsuranceAmount.Y("0.00");
		PickupLocation.O();
		FedExPackageLocationType = 0;
		CountryRelationship = 0;
		CspOriginLocationId.O();
		CspProductPlatform.O();
		DocTabContent.O();
		SpecialInstructions.O();
		ShipperAddress.p();
		RecipientAddress.p();
		RecipientContact.Reset();
		PayorContact.Reset();
		PayorAccount.t();
		LabelOriginAddress.p();
		LabelOriginContact.Reset();
		// Goes through SetLoadAndCount so the buffer is rebuilt from the integer 1 rather than
		// assigned as text.
		SetLoadAndCount(1);
		BookingNumber.O();
		DeliveryInstructions.O();
		IsBlockVisibility = false;
		UseAccountAddress = false;
		HoldAtLocationAddress.p();
		HoldAtLocationPhone.O();
		HoldAtLocationContact.Reset();
		labelStockType = 0;
		labelOrientationType = 0;
		labelImageType = 0;
		labelFormatType = 0;
		EventNotifications.Clear();
		deleteTrackingNumber.O();
		masterTrackingNumber.O();
		masterTrackingIdType.O();
		masterFormId.O();
		SmartPostTrackingNumbers.O();
		CloseRequestDetails.t();
		codTrackingNumber.O();
		SetFileName("");
		SetDocumentData("");
		SetSmartPostTrackingNumbers("");
		SetReportData("");
		ShippersLoadAndCount = 0;
		ShippingDocumentTypes = 0;
		shippingDocumentStockType = 7;
		shippingDocumentImageType = 0;
		RequestedDocumentCopies = 0;
		shippingDocumentFile.O();
		packageDocumentFile.O();
		InvoiceSpecialInstructions.O();
		CodRecipientCompany.O();
		CodRecipientName.O();
		CodRecipientPhone.O();
		CodRecipientAddress1.O();
		CodRecipientAddress2.O();
		CodRecipientCity.O();
		CodRecipientState.O();
		CodRecipientZipCode.O();
		CodRecipientCountryCode.O();
		IsCodRecipientResidential = false;
		ClearanceBrokerageType = 0;
		BrokerContact.Reset();
		BrokerAddress.p();
		CustomsValueDetail.ml();
		ControlledExportType = 0;
		EntryNumber.O();
		ForeignTradeZoneCode.O();
		LicenseNumber.O();
		LicenseExpirationDate.O();
		TotalCustomsValue.Y("0.00");
		ExportCompliance.O();
		PermitNumber.O();
		RegulatoryControlType.O();
		AdmissibilityPackageType.Y("PKG");
		B13AFilingOption.Y("NOT_REQUIRED");
		HasDocuments = false;
		SenderTinType.O();
		SenderTinNumber.O();
		RecipientTinType.O();
		RecipientTinNumber.O();
		ShippingDocumentNames.E();
		ShippingDocumentData.E();
		DangerousGoodsOfferors.E();
		DangerousGoodsPackagingAggregates.E();
		DangerousGoodsContainersAggregates.E();
		DangerousGoodsSignatories.E();
		DangerousGoodsAdditionalHandlings.E();
		DangerousGoodsRadioactivityDetails.E();
		DangerousGoodsIsrContacts.E();
		IncludeAllRates = false;
		PackageRateDetails.Clear();
		ListTotalNetCharges.E();
	}
	public string GetCloseDocumentUrl() {
		return codTrackingNumber.i();
	}
	/// <summary>
	/// Returns the reply's DeliveryDay. When that is empty and TransitTime is present, i derives a
	/// value into deliveryDay from base.r and the transit time.
	/// </summary>
	public string GetDeliveryDay() {
		deliveryDay.Y(GetShipmentReplyValue("CompletedShipmentDetail/OperationalDetail/DeliveryDay"));
		transitTime.Y(GetShipmentReplyValue("CompletedShipmentDetail/OperationalDetail/TransitTime"));
		if (deliveryDay.e() == 0 && transitTime.e() > 0) {
			i(deliveryDay, base.r, transitTime);
		}
		return deliveryDay.i();
	}
	/// <summary>
	/// Same pattern as GetDeliveryDay, with O deriving the date from base.r and the transit time.
	/// </summary>
	public string GetDeliveryDate() {
		deliveryDate.Y(GetShipmentReplyValue("CompletedShipmentDetail/OperationalDetail/DeliveryDate"));
		transitTime.Y(GetShipmentReplyValue("CompletedShipmentDetail/OperationalDetail/TransitTime"));
		if (deliveryDate.e() == 0 && transitTime.e() > 0) {
			O(deliveryDate, base.r, transitTime);
		}
		return deliveryDate.i();
	}
	public string GetMasterFormId() {
		return GetShipmentReplyValue("CompletedShipmentDetail/MasterTrackingId/FormId");
	}
	public string GetMasterTrackingNumber() {
		return masterTrackingNumber.i();
	}
	public string GetSmartPostTrackingNumbers() {
		return masterTrackingIdType.i();
	}
	/// <summary>
	/// Rebuilds RatingAggregate from ShipmentRating on each call, ignoring a ServiceException from
	/// R; this also replaces any package aggregate left in the buffer.
	/// </summary>
	public string GetShipmentRatingAggregate() {
		RatingAggregate.O();
		try {
			((SpecialServiceFlags) this).R(GetShipmentReplyPathWithSuffix("CompletedShipmentDetail/ShipmentRating"), RatingAggregate);
		} catch (ServiceException) {
		}
		return RatingAggregate.i();
	}
	public string GetShipmentNetCharge() {
		return GetShipmentReplyValue("CompletedShipmentDetail/ShipmentRating/ShipmentRateDetails/TotalNetCharge/Amount");
	}
	/// <summary>
	/// The reverse of GetDeliveryDate: when the reply has no transit time but has a delivery date,
	/// P derives the transit time from base.r and that date.
	/// </summary>
	public string GetTransitTime() {
		transitTime.Y(GetShipmentReplyValue("CompletedShipmentDetail/OperationalDetail/TransitTime"));
		deliveryDate.Y(GetShipmentReplyValue("CompletedShipmentDetail/OperationalDetail/DeliveryDate"));
		if (transitTime.e() == 0 && deliveryDate.e() > 0) {
			P(transitTime, base.r, deliveryDate);
		}
		return transitTime.i();
	}
	/// <summary>
	/// Common fault handling after the delete requests: DY gets the fault path, DP gets the
	/// ShipmentReply path when azb.Yg accepts it and / otherwise, then jI runs.
	/// </summary>
	public void ProcessFaultReply() {
		DY(bdd ? "/Envelope/Body/Fault/" : "/soapenv:Fault/");
		if (azb.Yg(GetShipmentReplyPath())) {
			DP(GetShipmentReplyPath());
		} else {
			DP("/");
		}
		jI();
	}
	/// <summary>
	/// Reads the COD return label for one package when the shipment ayj bit or package bit 32 is
	/// set. For PackagingType 15, 16 or 29 the label comes from the package's CodReturnDetail;
	/// otherwise AssociatedShipments is searched for a COD return type, whose tracking number and
	/// label image are stored in codTrackingNumber and ShipmentReference.
	/// </summary>
	public void ParseCodReturnPackage(int packageIndex) {
		PackageItem package = (PackageItem) bds.S(packageIndex);
		bool noCod = (bdh & SpecialServiceFlags.ayj) == 0L && (package.cK() & 32L) == 0L;
		if (noCod) {
			return;
		}
		int shipmentIndex = 0;
		if (PackagingType == 15 || PackagingType == 16 || PackagingType == 29) {
			package.Q(t(GetShipmentReplyPathWithSuffix("CompletedShipmentDetail/CompletedPackageDetails/CodReturnDetail/Label/Parts/Image")));
			d(package.p(), package.bkg);
		} else {
			int shipmentCount = p(GetShipmentReplyPathWithSuffix("CompletedShipmentDetail"), "AssociatedShipments");
			for (int index = 0; index < shipmentCount; index++) {
				// The loop stops at the first matching type. If none matches, shipmentIndex is
				// left at the last examined entry, or 0 when there are no associated shipments.
				shipmentIndex = q(GetShipmentReplyPathWithSuffix("CompletedShipmentDetail"), "AssociatedShipments", index + 1) - 1;
				string shipmentType = k(GetShipmentReplyPathWithSuffix("CompletedShipmentDetail/[%i]/Type"), shipmentIndex);
				bool isOther = ((ValueComparer) this).p(shipmentType, "COD_RETURN") != 0 && ((ValueComparer) this).p(shipmentType, "COD_AND_DELIVERY_ON_INVOICE_ACCEPTANCE_RETURN") != 0;
				if (!isOther) break;
			}
			SetCodTrackingNumber(k(GetShipmentReplyPathWithSuffix("CompletedShipmentDetail/[%i]/TrackingId/TrackingNumber"), shipmentIndex));
			SetShipmentReference(k(GetShipmentReplyPathWithSuffix("CompletedShipmentDetail/[%i]/Label/Parts/Image"), shipmentIndex));
			// The stored label is then passed to d together with the SecondaryReference text.
			d(SecondaryReference.i(), ShipmentReference);
		}
	}
	/// <summary>
	/// Deletes a single package: stores the number in deleteTrackingNumber and sends
	/// DELETE_ONE_PACKAGE with a fixed version 15 header, independent of ApiVersion, then checks
	/// the reply through ProcessFaultReply.
	/// </summary>
	public void SendDeleteOneShipment(string trackingNumber, int trackingIdType) {
		XmlWriter writer = new XmlWriter();
		SetDeleteTrackingNumber(trackingNumber);
		R(writer, "DeleteShipmentRequest", "http://fedex.com/ws/ship/v15");
		ri(writer);
		writer.c("<TransactionDetail>\r\n");
		writer.v("CustomerTransactionId", "test delete shipment");
		writer.c("</TransactionDetail>\r\n");
		writer.c("<Version><ServiceId>ship</ServiceId><Major>15</Major><Intermediate>0</Intermediate><Minor>0</Minor></Version>");
		n(writer, "ShipTimestamp", false);
		writer.c("<TrackingId>\r\n");
		writer.v("TrackingIdType", ToTrackingIdType(trackingIdType));
		writer.v("TrackingNumber", deleteTrackingNumber.i());
		writer.c("</TrackingId>\r\n");
		writer.v("DeletionControl", "DELETE_ONE_PACKAGE");
		i(writer, "DeleteShipmentRequest");
		DE(writer.i());
		ProcessFaultReply();
	}
	/// <summary>
	/// Same request as SendDeleteOneShipment but with DELETE_ALL_PACKAGES. The number is stored as
	/// masterTrackingNumber, replacing any value left from a previous shipment.
	/// </summary>
	public void SendDeleteAllShipments(string trackingNumber, int trackingIdType) {
		XmlWriter writer = new XmlWriter();
		SetMasterTrackingNumber(trackingNumber);
		R(writer, "DeleteShipmentRequest", "http://fedex.com/ws/ship/v15");
		ri(writer);
		writer.c("<TransactionDetail>\r\n");
		writer.v("CustomerTransactionId", "test delete shipment");
		writer.c("</TransactionDetail>\r\n");
		writer.c("<Version><ServiceId>ship</ServiceId><Major>15</Major><Intermediate>0</Intermediate><Minor>0</Minor></Version>");
		n(writer, "ShipTimestamp", false);
		writer.c("<TrackingId>\r\n");
		writer.v("TrackingIdType", ToTrackingIdType(trackingIdType));
		writer.v("TrackingNumber", masterTrackingNumber.i());
		writer.c("</TrackingId>\r\n");
		writer.v("DeletionControl", "DELETE_ALL_PACKAGES");
		i(writer, "DeleteShipmentRequest");
		DE(writer.i());
		ProcessFaultReply();
	}
	/// <summary>
	/// Requests a ground close report reprint for the date, tracking number and report type held in
	/// CloseRequestDetails.
	/// </summary>
	public void SendReprintDocuments() {
		XmlWriter writer = new XmlWriter();
		string requestName = "GroundCloseReportsReprintRequest";
		R(writer, requestName, "http://fedex.com/ws/close/v2");
		ri(writer);
		writer.c("<TransactionDetail>\r\n");
		writer.v("CustomerTransactionId", "test reprint documents operation");
		writer.c("</TransactionDetail>\r\n");
		writer.c("<Version>\r\n");
		writer.c("<ServiceId>clos</ServiceId>\r\n");
		writer.c("<Major>2</Major>\r\n");
		writer.c("<Intermediate>1</Intermediate>\r\n");
		writer.c("<Minor>0</Minor>\r\n");
		writer.c("</Version>\r\n");
		writer.v("ReportDate", CloseRequestDetails.v());
		writer.v("TrackingNumber", CloseRequestDetails.p());
		writer.v("CloseReportType", u(CloseRequestDetails.C(), false));
		i(writer, requestName);
		DE(writer.i());
		DY(bdd ? "/Envelope/Body/Fault/" : "/soapenv:Fault/");
		if (azb.Yg(GetReprintReplyPath())) {
			DP(GetReprintReplyPath());
		} else {
			DP("/");
		}
		jI();
		string filePath = "Manifests/File";
		// The file text goes to the buffer chosen by C(): 0 or 1 manifestData, 2 smartPostData, 3
		// reportData, 4 documentData, each followed by d with the w() value. Any other C() value
		// stores nothing.
		if (CloseRequestDetails.C() == 0 || CloseRequestDetails.C() == 1) {
			SetFileName(n(GetReprintReplyPath(), filePath));
			d(CloseRequestDetails.w(), manifestData);
		} else if (CloseRequestDetails.C() == 2) {
			SetSmartPostTrackingNumbers(n(GetReprintReplyPath(), filePath));
			d(CloseRequestDetails.w(), smartPostData);
		} else if (CloseRequestDetails.C() == 3) {
			SetReportData(n(GetReprintReplyPath(), filePath));
			d(CloseRequestDetails.w(), reportData);
		} else if (CloseRequestDetails.C() == 4) {
			SetDocumentData(n(GetReprintReplyPath(), filePath));
			d(CloseRequestDetails.w(), documentData);
		}
	}
	/// <summary>
	/// Only a C() of 0 sends GroundCloseRequest; any other close type is handed to
	/// SendCloseWithDocuments.
	/// </summary>
	public void SendGroundClose() {
		if (CloseRequestDetails.C() == 0) {
			XmlWriter writer = new XmlWriter();
			string requestName = "GroundCloseRequest";
			R(writer, requestName, "http://fedex.com/ws/close/v2");
			ri(writer);
			writer.c("<TransactionDetail>\r\n");
			writer.v("CustomerTransactionId", "Close Ground shipments");
			writer.c("</TransactionDetail>\r\n");
			writer.c("<Version>\r\n");
			writer.c("<ServiceId>clos</ServiceId>\r\n");
			writer.c("<Major>2</Major>\r\n");
			writer.c("<Intermediate>1</Intermediate>\r\n");
			writer.c("<Minor>0</Minor>\r\n");
			writer.c("</Version>");
			// The close time is the stored date and time, or today and 17:00:00 by the defaults in
			// WriteCloseTimestamp.
			WriteCloseTimestamp(writer, "TimeUpToWhichShipmentsAreToBeClosed");
			i(writer, requestName);
			DE(writer.i());
			DY(bdd ? "/Envelope/Body/Fault/" : "/soapenv:Fault/");
			if (azb.Yg(GetGroundCloseReplyPath())) {
				DP(GetGroundCloseReplyPath());
			} else {
				DP("/");
			}
			jI();
			string filePath = "Manifest/File";
			if (CloseRequestDetails.C() == 0 || CloseRequestDetails.C() == 1) {
				SetFileName(n(GetGroundCloseReplyPath(), filePath));
				d(CloseRequestDetails.w(), manifestData);
			} else if (CloseRequestDetails.C() == 2) {
				SetSmartPostTrackingNumbers(n(GetGroundCloseReplyPath(), filePath));
				d(CloseRequestDetails.w(), smartPostData);
			} else if (CloseRequestDetails.C() == 3) {
				SetReportData(n(GetGroundCloseReplyPath(), filePath));
				d(CloseRequestDetails.w(), reportData);
			} else if (CloseRequestDetails.C() == 4) {
				SetDocumentData(n(GetGroundCloseReplyPath(), filePath));
				d(CloseRequestDetails.w(), documentData);
			}
		} else {
			SendCloseWithDocuments();
		}
	}
	/// <summary>
	/// Sends a CLOSE action with ReprintCloseDate and the document type from u(C(), true), then
	/// routes Documents/Parts/Image/ into the same buffers as the reprint path, chosen by C().
	/// </summary>
	public void SendCloseWithDocuments() {
		XmlWriter writer = new XmlWriter();
		string requestName = "CloseWithDocumentsRequest";
		R(writer, requestName, "http://fedex.com/ws/close/v5");
		ri(writer);
		writer.c("<TransactionDetail>\r\n");
		writer.v("CustomerTransactionId", "CloseWithDocumentsRequest");
		writer.c("</TransactionDetail>\r\n");
		writer.c("<Version>\r\n");
		writer.c("<ServiceId>clos</ServiceId>\r\n");
		writer.c("<Major>5</Major>\r\n");
		writer.c("<Intermediate>0</Intermediate>\r\n");
		writer.c("<Minor>0</Minor>\r\n");
		writer.c("</Version>");
		writer.v("ActionType", "CLOSE");
		WriteCloseTimestamp(writer, "ReprintCloseDate");
		writer.i("CloseDocumentSpecification");
		writer.v("CloseDocumentTypes", u(CloseRequestDetails.C(), true));
		writer.t("CloseDocumentSpecification");
		i(writer, requestName);
		DE(writer.i());
		DY(bdd ? "/Envelope/Body/Fault/" : "/soapenv:Fault/");
		if (azb.Yg(GetCloseWithDocumentsReplyPath())) {
			DP(GetCloseWithDocumentsReplyPath());
		} else {
			DP("/");
		}
		jI();
		string filePath = "Documents/Parts/Image/";
		if (CloseRequestDetails.C() == 0 || CloseRequestDetails.C() == 1) {
			SetFileName(n(GetCloseWithDocumentsReplyPath(), filePath));
			d(CloseRequestDetails.w(), manifestData);
		} else if (CloseRequestDetails.C() == 2) {
			SetSmartPostTrackingNumbers(n(GetCloseWithDocumentsReplyPath(), filePath));
			d(CloseRequestDetails.w(), smartPostData);
		} else if (CloseRequestDetails.C() == 3) {
			SetReportData(n(GetCloseWithDocumentsReplyPath(), filePath));
			d(CloseRequestDetails.w(), reportData);
		} else if (CloseRequestDetails.C() == 4) {
			SetDocumentData(n(GetCloseWithDocumentsReplyPath(), filePath));
			d(CloseRequestDetails.w(), documentData);
		}
	}
	/// <summary>
	/// Closes shipments for hub base.Q with manifest id bdm and a fixed US destination. Reading the
	/// matching close name in ResolveRequestValue triggers it.
	/// </summary>
	public void SendSmartPostClose() {
		XmlWriter writer = new XmlWriter();
		string requestName = "SmartPostCloseRequest";
		R(writer, requestName, "http://fedex.com/ws/close/v2");
		ri(writer);
		writer.c("<TransactionDetail>\r\n");
		writer.v("CustomerTransactionId", "Smart_Post_close_Basic_POS");
		writer.c("</TransactionDetail>\r\n");
		writer.c("<Version>\r\n");
		writer.c("<ServiceId>clos</ServiceId>\r\n");
		writer.c("<Major>2</Major>\r\n");
		writer.c("<Intermediate>0</Intermediate>\r\n");
		writer.c("<Minor>0</Minor>\r\n");
		writer.c("</Version>");
		writer.X("HubId", base.Q.i(), true);
		writer.v("CustomerManifestId", bdm.i());
		writer.v("DestinationCountryCode", "US");
		// The PickUpCarrier code depends only on whether CarrierCodeIndex is 2.
		if (CarrierCodeIndex == 2) {
			writer.v("PickUpCarrier", "FDXG");
		} else {
			writer.v("PickUpCarrier", "FXSP");
		}
		i(writer, requestName);
		DE(writer.i());
		DY(bdd ? "/Envelope/Body/Fault/" : "/soapenv:Fault/");
		if (azb.Yg(GetSmartPostCloseReplyPath())) {
			DP(GetSmartPostCloseReplyPath());
		} else {
			DP("/");
		}
		jI();
	}
	/// <summary>
	/// Sends CspOriginLocationId and CspProductPlatform. DP is called only when the reply path is
	/// found, and a nonempty base.C afterwards raises ServiceException 527.
	/// </summary>
	public void SendVersionCapture() {
		XmlWriter writer = new XmlWriter();
		R(writer, "VersionCaptureRequest", "http://fedex.com/ws/registration/v2");
		ri(writer);
		writer.c("<TransactionDetail>\r\n");
		writer.v("CustomerTransactionId", "Version Capture Request");
		writer.c("</TransactionDetail>\r\n");
		writer.c("<Version>\r\n<ServiceId>fcas</ServiceId>\r\n<Major>2</Major>\r\n<Intermediate>1</Intermediate>\r\n<Minor>0</Minor>\r\n</Version>\r\n");
		writer.X("OriginLocationId", CspOriginLocationId.i(), true);
		writer.X("VendorProductPlatform", CspProductPlatform.i(), true);
		i(writer, "VersionCaptureRequest");
		DE(writer.i());
		DY(bdd ? "/Envelope/Body/Fault/" : "/soapenv:Fault/");
		if (azb.Yg(GetVersionCaptureReplyPath())) {
			DP(GetVersionCaptureReplyPath());
		}
		if (base.C.e() > 0) {
			throw new ServiceException(527, base.C.i());
		}
	}
	/// <summary>
	/// Uploads every DocumentList entry and returns early when the list is empty. Origin and
	/// destination country codes come from ShipperAddress and RecipientAddress.
	/// </summary>
	public void SendUploadDocuments() {
		if (DocumentList.p() == 0) return;
		XmlWriter writer = new XmlWriter();
		R(writer, "UploadDocumentsRequest", "http://fedex.com/ws/uploaddocument/v1");
		ri(writer);
		writer.c("<TransactionDetail>\r\n");
		writer.v("CustomerTransactionId", CustomerTransactionId.e() > 0 ? GetCustomerTransactionId() : "test ship");
		writer.c("</TransactionDetail>\r\n");
		writer.c("<Version>\r\n<ServiceId>cdus</ServiceId>\r\n<Major>1</Major>\r\n<Intermediate>2</Intermediate>\r\n<Minor>0</Minor>\r\n</Version>\r\n");
		writer.v("OriginCountryCode", ShipperAddress.Y());
		writer.v("DestinationCountryCode", RecipientAddress.Y());
		for (int index = 0; index < DocumentList.p(); index++) {
			DocumentReference document = (DocumentReference) DocumentList.S(index);
			TextBuffer content = new TextBuffer();
			writer.c("<Documents>\r\n");
			// LineNumber is included only when v() is above 0.
			if (document.v() > 0) {
				writer.S("LineNumber", document.v());
			}
			writer.v("CustomerReference", document.p());
			writer.v("DocumentType", n(document.w()));
			writer.v("FileName", document.l());
			// When G() passes the Y check, its content is read by v into a buffer and passed as
			// bytes to T; otherwise the C() text is sent as DocumentContent.
			if (((ValueComparer) this).Y(document.G()) != 0) {
				v(document.G(), content);
				writer.c("<DocumentContent>");
				writer.T(content.u(), content.e());
				writer.c("</DocumentContent>");
			} else {
				writer.v("DocumentContent", document.C());
			}
			writer.c("</Documents>\r\n");
		}
		i(writer, "UploadDocumentsRequest");
		DE(writer.i());
		DY(bdd ? "/Envelope/Body/Fault/" : "/soapenv:Fault/");
		DP(GetUploadDocumentsReplyPath());
		ParseUploadDocumentsReply(GetUploadDocumentsReplyPath());
	}
	/// <summary>
	/// Checks each DocumentStatuses entry: any Success value other than ERROR or FAILURE counts as
	/// success. Failures are collected with file name and Q() text, and one ServiceException 531
	/// listing all of them is thrown after every status has been read.
	/// </summary>
	private void ParseUploadDocumentsReply(string replyPath) {
		int statusCount = p(replyPath, "DocumentStatuses");
		bool failed = false;
		TextBuffer errors = new TextBuffer();
		for (int index = 0; index < statusCount; index++) {
			DocumentReference status = new DocumentReference();
			int position = q(replyPath, "DocumentStatuses", index + 1) - 1;
			string success = D(replyPath, position, "/Success");
			if (((ValueComparer) this).p(success, "ERROR") != 0 && ((ValueComparer) this).p(success, "FAILURE") != 0) {
				status.p(true);
			} else {
				status.p(false);
			}
			status.b(D(replyPath, position, "/FileName"));
			status.S(w(D(replyPath, position, "/StatusInfo")));
			status.w(D(replyPath, position, "/Message"));
			if (!status.d()) {
				failed = true;
				errors.c("The file ");
				errors.c(status.l());
				errors.c(" was not uploaded successfully. ");
				errors.c(status.Q());
				errors.c("\r\n\r\n");
			}
		}
		if (failed) {
			throw new ServiceException(531, errors.i());
		}
	}
	/// <summary>
	/// Cancels using the given confirmation number, the stored date base.r and PickupLocation,
	/// which ParsePickupReply fills; returns the reply Message text.
	/// </summary>
	public string SendCancelPickup(string confirmationNumber, string reason) {
		XmlWriter writer = new XmlWriter();
		R(writer, "CancelPickupRequest", "http://fedex.com/ws/pickup/v5");
		ri(writer);
		writer.i("TransactionDetail");
		writer.v("CustomerTransactionId", CustomerTransactionId.e() > 0 ? GetCustomerTransactionId() : "test ship");
		writer.t("TransactionDetail");
		writer.i("Version");
		writer.v("ServiceId", "disp");
		writer.v("Major", "5");
		writer.v("Intermediate", "0");
		writer.v("Minor", "0");
		writer.t("Version");
		writer.X("CarrierCode", Y(CarrierCodeIndex), true);
		writer.X("PickupConfirmationNumber", confirmationNumber, true);
		writer.X("ScheduledDate", base.r.i(), true);
		writer.X("Location", PickupLocation.i(), true);
		writer.v("Remarks", SpecialInstructions.i());
		writer.v("Reason", reason);
		writer.v("ContactName", RecipientContact.FormatFullName());
		writer.v("PhoneNumber", RecipientContact.suffix());
		i(writer, "CancelPickupRequest");
		DE(writer.i());
		DY(bdd ? "/Envelope/Body/Fault/" : "/soapenv:Fault/");
		DP(GetCancelPickupReplyPath());
		string message = n(GetCancelPickupReplyPath(), "Message");
		return message;
	}
	/// <summary>
	/// Checks pickup availability for ShipperAddress. Dimensions come from the first package only,
	/// and Weight is included only when bdn.e() is nonzero.
	/// </summary>
	public void SendPickupAvailability() {
		XmlWriter writer = new XmlWriter();
		R(writer, "PickupAvailabilityRequest", "http://fedex.com/ws/pickup/v5");
		ri(writer);
		writer.i("TransactionDetail");
		writer.v("CustomerTransactionId", CustomerTransactionId.e() > 0 ? GetCustomerTransactionId() : "test disp");
		writer.t("TransactionDetail");
		writer.i("Version");
		writer.v("ServiceId", "disp");
		writer.v("Major", "5");
		writer.v("Intermediate", "0");
		writer.v("Minor", "0");
		writer.t("Version");
		q(writer, ShipperAddress, "PickupAddress");
		string today = DateTime.Now.ToString("yyyy-MM-dd");
		// SAME_DAY is requested when base.r is blank or w(today) passes, and base.r is then set to
		// today's date; otherwise FUTURE_DAY with the stored date.
		if (base.r.e() == 0 || base.r.w(today)) {
			writer.v("PickupRequestType", "SAME_DAY");
			base.r.Y(today);
		} else {
			writer.v("PickupRequestType", "FUTURE_DAY");
		}
		writer.v("DispatchDate", base.r.i());
		writer.v("PackageReadyTime", base.I.i());
		writer.v("CustomerCloseTime", CompanyCloseTime.i());
		writer.v("Carriers", Y(CarrierCodeIndex));
		writer.c("<ShipmentAttributes>\r\n");
		if (bds.p() > 0) {
			PackageItem package = (PackageItem) bds.S(0);
			writer.c("<Dimensions>\r\n");
			writer.S("Length", package.Yp());
			writer.S("Width", package.ca());
			writer.S("Height", package.YK());
			writer.v("Units", base.Z());
			writer.c("</Dimensions>\r\n");
		}
		if (bdn.e() > 0) {
			writer.c("<Weight>\r\n");
			writer.X("Units", ee(), true);
			writer.X("Value", bdn.i(), true);
			writer.c("</Weight>\r\n");
		}
		writer.c("</ShipmentAttributes>\r\n");
		i(writer, "PickupAvailabilityRequest");
		DE(writer.i());
		DY(bdd ? "/Envelope/Body/Fault/" : "/soapenv:Fault/");
		DP(GetPickupAvailabilityReplyPath());
		base.r.Y(n(GetPickupAvailabilityReplyPath(), "RequestTimestamp"));
		base.I.Y(base.r.i());
		base.r.k(0, base.r.Z('T'));
		base.I.m(base.I.Z('T'));
		CarrierCodeIndex = F(t(GetPickupAvailabilityReplyPath() + "Options/Carrier"));
		CutoffTime.Y(n(GetPickupAvailabilityReplyPath(), "Options/CutOffTime"));
		AccessTime.Y(n(GetPickupAvailabilityReplyPath(), "Options/AccessTime"));
	}
	/// <summary>
	/// Property dispatcher keyed by name through request.w. When request.v() is true the current
	/// value is returned as text; otherwise the new value from p(), A(), O(), k() or b() is applied
	/// and an empty string is returned. Names not listed here go to the base class.
	/// </summary>
	protected internal override string ResolveRequestValue(RequestContext request) {
		int count;
		int index;
		int rateIndex;
		PackageRate rate;
		if (request.w("Overwrite")) {
			if (request.v()) return azd ? "True" : "False";
			azd = request.O();
		} else if (request.w("ShipTime")) {
			if (request.v()) return X();
			rn(request.p());
		} else if (request.w("BookingNumber")) {
			if (request.v()) return GetBookingNumber();
			SetBookingNumber(request.p());
		} else if (request.w("DeliveryInstructions")) {
			if (request.v()) return GetDeliveryInstructions();
			SetDeliveryInstructions(request.p());
		} else if (request.w("BlockVisibility")) {
			if (request.v()) return IsBlockVisibility ? "True" : "False";
			IsBlockVisibility = request.O();
		} else if (request.w("DryIceCount")) {
			if (request.v()) return bdj.i();
			bdj.Y(request.p());
		} else if (request.w("DryIceWeight")) {
			if (request.v()) return ef();
			rx(request.p());
		} else if (request.w("ShipmentRatingAggregate")) {
			// Read-only names such as ShipmentRatingAggregate, DeliveryDay, CutoffTime and
			// AccessTime ignore writes.
			if (request.v()) return GetShipmentRatingAggregate();
		} else if (request.w("PackageRatingAggregate")) {
			// Reads the aggregate stored on the package at index b() in bds.
			if (request.v()) return ((PackageItem) bds.S(request.b())).Yh();
		} else if (request.w("MaskAccountNumber")) {
			if (request.v()) return MaskAccountNumber ? "True" : "False";
			MaskAccountNumber = request.O();
		} else if (request.w("LabelFormatType")) {
			if (request.v()) return "" + labelFormatType;
			labelFormatType = request.k();
		} else if (request.w("LabelOrientationType")) {
			if (request.v()) return "" + labelOrientationType;
			labelOrientationType = request.k();
		} else if (request.w("LabelStockType")) {
			if (request.v()) return "" + labelStockType;
			labelStockType = request.k();
		} else if (request.w("DeliveryDay")) {
			if (request.v()) return GetDeliveryDay();
		} else if (request.w("SmartPostTrackingNumbers")) {
			if (request.v()) return SmartPostTrackingNumbers.i();
		} else if (request.w("CustomerTransactionId")) {
			if (request.v()) return GetCustomerTransactionId();
			SetCustomerTransactionId(request.A());
		} else if (request.w("CSPOriginLocationId")) {
			if (request.v()) return GetCspOriginLocationId();
			SetCspOriginLocationId(request.A());
		} else if (request.w("CSPProductPlatform")) {
			if (request.v()) return GetCspProductPlatform();
			SetCspProductPlatform(request.A());
		} else if (request.w("DocTabContent")) {
			if (request.v()) return GetDocTabContent();
			SetDocTabContent(request.A());
		} else if (request.w("CustomContent")) {
			if (request.v()) return GetCustomContent();
			SetCustomContent(request.A());
		} else if (request.w("CODTrackingNumber")) {
			if (request.v()) return GetCloseDocumentUrl();
		} else if (request.w("PackageCount")) {
			if (request.v()) return "" + bds.p();
			// Writing PackageCount adds new PackageItem entries until bds reaches the count, so
			// going from 1 to 3 adds two; a smaller count is passed to bds.i.
			count = request.k();
			if (count > bds.p()) {
				while (count != bds.p()) {
					bds.Add(new PackageItem());
				}
			} else if (count < bds.p()) {
				bds.i(count);
			}
		} else if (request.w("ShippingDocumentTypes")) {
			if (request.v()) return "" + ShippingDocumentTypes;
			ShippingDocumentTypes = request.k();
		} else if (request.w("ShippingDocumentStockType")) {
			if (request.v()) return "" + shippingDocumentStockType;
			shippingDocumentStockType = request.k();
		} else if (request.w("ShippingDocumentImageType")) {
			if (request.v()) return "" + shippingDocumentImageType;
			shippingDocumentImageType = request.k();
		} else if (request.w("ShippingDocumentFile")) {
			if (request.v()) return shippingDocumentFile.i();
			shippingDocumentFile.Y(request.A());
		} else if (request.w("StoreShippingDocumentsData")) {
			if (request.v()) return "" + StoreShippingDocumentsData;
			StoreShippingDocumentsData = request.O();
		} else if (request.w("ShippingDocumentsCount")) {
			if (request.v()) return "" + ShippingDocumentNames.t();
		} else if (request.w("ShippingDocumentsName")) {
			// Indexed reads return an empty string for indexes outside the store's t() count.
			index = request.b();
			if (!(index >= 0 && index < ShippingDocumentNames.t())) return "";
			if (request.v()) return ShippingDocumentNames.w(index);
		} else if (request.w("ShippingDocumentsData")) {
			index = request.b();
			if (!(index >= 0 && index < ShippingDocumentData.t())) return "";
			if (request.v()) return ShippingDocumentData.w(index);
		} else if (request.w("PackageDocumentFile")) {
			if (request.v()) return packageDocumentFile.i();
			packageDocumentFile.Y(request.A());
		} else if (request.w("InvoiceSpecialInstructions")) {
			if (request.v()) return InvoiceSpecialInstructions.i();
			InvoiceSpecialInstructions.Y(request.A());
		} else if (request.w("PackingListEnclosed")) {
			if (request.v()) return ValueComparer.g(PackingListEnclosed);
			PackingListEnclosed = request.O();
		} else if (request.w("ShippersLoadAndCount")) {
			if (request.v()) return ValueComparer.O(ShippersLoadAndCount);
			ShippersLoadAndCount = request.k();
		} else if (request.w("CODRecipientAddress1")) {
			if (request.v()) return CodRecipientAddress1.i();
			CodRecipientAddress1.Y(request.p());
		} else if (request.w("CODRecipientAddress2")) {
			if (request.v()) return CodRecipientAddress2.i();
			CodRecipientAddress2.Y(request.p());
		} else if (request.w("CODRecipientCity")) {
			if (request.v()) return CodRecipientCity.i();
			CodRecipientCity.Y(request.p());
		} else if (request.w("CODRecipientCompany")) {
			if (request.v()) return CodRecipientCompany.i();
			CodRecipientCompany.Y(request.p());
		} else if (request.w("CODRecipientCountryCode")) {
			if (request.v()) return CodRecipientCountryCode.i();
			CodRecipientCountryCode.Y(request.p());
		} else if (request.w("CODRecipientName")) {
			if (request.v()) return CodRecipientName.i();
			CodRecipientName.Y(request.p());
		} else if (request.w("CODRecipientPhone")) {
			if (request.v()) return CodRecipientPhone.i();
			CodRecipientPhone.Y(request.p());
		} else if (request.w("CODRecipientState")) {
			if (request.v()) return CodRecipientState.i();
			CodRecipientState.Y(request.p());
		} else if (request.w("CODRecipientZipCode")) {
			if (request.v()) return CodRecipientZipCode.i();
			CodRecipientZipCode.Y(request.p());
		} else if (request.w("CODRecipientResidential")) {
			if (request.v()) return IsCodRecipientResidential ? "True" : "False";
			IsCodRecipientResidential = request.O();
		} else if (request.w("EmailLabelExpirationDate")) {
			if (request.v()) return GetEmailLabelExpirationDate();
			SetEmailLabelExpirationDate(request.A());
		} else if (request.w("SenderTinType")) {
			if (request.v()) return GetSenderTinType();
			SetSenderTinType(request.p());
		} else if (request.w("SenderTinNumber")) {
			if (request.v()) return GetSenderTinNumber();
			SetSenderTinNumber(request.p());
		} else if (request.w("RecipientTinType")) {
			if (request.v()) return RecipientTinType.i();
			RecipientTinType.Y(request.p());
		} else if (request.w("RecipientTinNumber")) {
			if (request.v()) return RecipientTinNumber.i();
			RecipientTinNumber.Y(request.p());
		} else if (request.w("LoadAndCount")) {
			if (request.v()) return LoadAndCount.i();
			LoadAndCount.Y(request.p());
		} else if (request.w("AdmissibilityPackageType")) {
			if (request.v()) return GetAdmissibilityPackageType();
			SetAdmissibilityPackageType(request.p());
		} else if (request.w("RegulatoryControlType")) {
			if (request.v()) return GetRegulatoryControlType();
			SetRegulatoryControlType(request.p());
		} else if (request.w("Documents")) {
			if (request.v()) return HasDocuments ? "True" : "False";
			HasDocuments = request.O();
		} else if (request.w("ExportCompliance")) {
			if (request.v()) return GetExportCompliance();
			SetExportCompliance(request.p());
		} else if (request.w("B13AFiling")) {
			if (request.v()) return GetB13AFilingOption();
			SetB13AFilingOption(request.p());
		} else if (request.w("PermitNumber")) {
			if (request.v()) return GetPermitNumber();
			SetPermitNumber(request.p());
		} else if (request.w("CurrencyCode")) {
			if (request.v()) return R();
			rK(request.p());
		} else if (request.w("UseAccountAddress")) {
			if (request.v()) return "" + UseAccountAddress;
			UseAccountAddress = request.O();
		} else if (request.w("CutoffTime")) {
			if (request.v()) return CutoffTime.i();
		} else if (request.w("AccessTime")) {
			if (request.v()) return AccessTime.i();
		} else if (request.w("SpecialInstructions") || request.w("PickupCourierRemarks")) {
			if (request.v()) return SpecialInstructions.i();
			SpecialInstructions.Y(request.A());
		} else if (request.w("PayorPhone")) {
			if (request.v()) return PayorAccount.b();
			PayorAccount.R(request.p());
		} else if (request.w("AddressLabelCopies")) {
			if (request.v()) return "" + AddressLabelCopies;
			AddressLabelCopies = request.k();
		} else if (request.w("AddressLabelStartingPosition")) {
			if (request.v()) return "" + AddressLabelStartingPosition;
			AddressLabelStartingPosition = request.k();
		} else if (request.w("CIPONumber")) {
			if (request.v()) return "" + CustomsValueDetail.R();
			CustomsValueDetail.d(request.p());
		} else if (request.w("CIReferenceNumber")) {
			if (request.v()) return CustomsValueDetail.Q();
			CustomsValueDetail.H(request.p());
		} else if (request.w("DangerousGoodsOfferorCount")) {
			if (request.v()) return "" + DangerousGoodsOfferors.t();
			DangerousGoodsOfferors.A(request.k());
		} else if (request.w("DangerousGoodsOfferor")) {
			index = request.b();
			if (!(index >= 0 && !(index > DangerousGoodsOfferors.t()))) return "";
			if (request.v()) return DangerousGoodsOfferors.w(index);
			DangerousGoodsOfferors.p(index, request.p());
		} else if (request.w("DangerousGoodsPackagingAggregateCount")) {
			if (request.v()) return "" + DangerousGoodsPackagingAggregates.t();
			DangerousGoodsPackagingAggregates.A(request.k());
		} else if (request.w("DangerousGoodsPackagingAggregate")) {
			index = request.b();
			if (!(index >= 0 && !(index > DangerousGoodsPackagingAggregates.t()))) return "";
			if (request.v()) return DangerousGoodsPackagingAggregates.w(index);
			DangerousGoodsPackagingAggregates.p(index, request.p());
		} else if (request.w("DangerousGoodsAdditionalHandlingCount")) {
			if (request.v()) return "" + DangerousGoodsAdditionalHandlings.t();
			DangerousGoodsAdditionalHandlings.A(request.k());
		} else if (request.w("DangerousGoodsAdditionalHandling")) {
			index = request.b();
			if (!(index >= 0 && !(index > DangerousGoodsAdditionalHandlings.t()))) return "";
			if (request.v()) return DangerousGoodsAdditionalHandlings.w(index);
			DangerousGoodsAdditionalHandlings.p(index, request.p());
		} else if (request.w("DangerousGoodsContainersAggregateCount")) {
			if (request.v()) return "" + DangerousGoodsContainersAggregates.t();
			DangerousGoodsContainersAggregates.A(request.k());
		} else if (request.w("DangerousGoodsContainersAggregate")) {
			index = request.b();
			if (!(index >= 0 && !(index > DangerousGoodsContainersAggregates.t()))) return "";
			if (request.v()) return DangerousGoodsContainersAggregates.w(index);
			DangerousGoodsContainersAggregates.p(index, request.p());
		} else if (request.w("DangerousGoodsSignatoryAggregateCount")) {
			if (request.v()) return "" + DangerousGoodsSignatories.t();
			DangerousGoodsSignatories.A(request.k());
		} else if (request.w("DangerousGoodsSignatoryAggregate")) {
			index = request.b();
			if (!(index >= 0 && !(index > DangerousGoodsSignatories.t()))) return "";
			if (request.v()) return DangerousGoodsSignatories.w(index);
			DangerousGoodsSignatories.p(index, request.p());
		} else if (request.w("DangerousGoodsRadioactivityDetailAggregateCount")) {
			if (request.v()) return "" + DangerousGoodsRadioactivityDetails.t();
			DangerousGoodsRadioactivityDetails.A(request.k());
		} else if (request.w("DangerousGoodsRadioactivityDetailAggregate")) {
			index = request.b();
			if (!(index >= 0 && !(index > DangerousGoodsRadioactivityDetails.t()))) return "";
			if (request.v()) return DangerousGoodsRadioactivityDetails.w(index);
			DangerousGoodsRadioactivityDetails.p(index, request.p());
		} else if (request.w("DangerousGoodsISRContactAggregateCount")) {
			if (request.v()) return "" + DangerousGoodsIsrContacts.t();
			DangerousGoodsIsrContacts.A(request.k());
		} else if (request.w("DangerousGoodsISRContactAggregate")) {
			index = request.b();
			if (!(index >= 0 && !(index > DangerousGoodsIsrContacts.t()))) return "";
			if (request.v()) return DangerousGoodsIsrContacts.w(index);
			DangerousGoodsIsrContacts.p(index, request.p());
		} else if (request.w("RateType")) {
			if (request.v()) return "" + GetRateType();
			// Goes through SetRateType, so values outside 0 to 2 throw 528.
			SetRateType(request.k());
			return "";
		} else if (request.w("IncludeAllRates")) {
			if (request.v()) return "" + IncludeAllRates;
			IncludeAllRates = request.O();
			return "";
		} else if (request.w("PackageRateDetails.Count")) {
			// The PackageRateDetails.* names take the package index from b() and return an empty
			// string when it is outside the list; only Index can be written.
			rateIndex = request.b();
			if (!(rateIndex >= 0 && rateIndex < PackageRateDetails.p())) return "";
			rate = (PackageRate) PackageRateDetails.S(rateIndex);
			if (request.v()) return "" + rate.A();
			return "";
		} else if (request.w("PackageRateDetails.Index")) {
			rateIndex = request.b();
			if (!(rateIndex >= 0 && rateIndex < PackageRateDetails.p())) return "";
			rate = (PackageRate) PackageRateDetails.S(rateIndex);
			if (request.v()) return "" + rate.v();
			rate.v(request.k());
			return "";
		} else if (request.w("PackageRateDetails.BaseCharge")) {
			rateIndex = request.b();
			if (!(rateIndex >= 0 && rateIndex < PackageRateDetails.p())) return "";
			rate = (PackageRate) PackageRateDetails.S(rateIndex);
			if (request.v()) return rate.X();
			return "";
		} else if (request.w("PackageRateDetails.NetCharge")) {
			rateIndex = request.b();
			if (!(rateIndex >= 0 && rateIndex < PackageRateDetails.p())) return "";
			rate = (PackageRate) PackageRateDetails.S(rateIndex);
			if (request.v()) return rate.E();
			return "";
		} else if (request.w("PackageRateDetails.TotalSurcharges")) {
			rateIndex = request.b();
			if (!(rateIndex >= 0 && rateIndex < PackageRateDetails.p())) return "";
			rate = (PackageRate) PackageRateDetails.S(rateIndex);
			if (request.v()) return rate.k();
			return "";
		} else if (request.w("PackageRateDetails.TotalDiscount")) {
			rateIndex = request.b();
			if (!(rateIndex >= 0 && rateIndex < PackageRateDetails.p())) return "";
			rate = (PackageRate) PackageRateDetails.S(rateIndex);
			if (request.v()) return rate.p();
			return "";
		} else if (request.w("PackageRateDetails.RateType")) {
			rateIndex = request.b();
			if (!(rateIndex >= 0 && rateIndex < PackageRateDetails.p())) return "";
			rate = (PackageRate) PackageRateDetails.S(rateIndex);
			if (request.v()) return "" + rate.S();
			return "";
		} else if (request.w("ListTotalNetCharge")) {
			// Reads the per-package list net charge that ParseCompletedPackage stored.
			index = request.b();
			if (request.v()) return ListTotalNetCharges.w(index);
			return "";
		} else if (request.w("CloseSmartPostShipments")) {
			// Reading this name sends the close request; writing it does nothing.
			if (request.v()) {
				SendSmartPostClose();
			}
			return "";
		} else if (request.w("APIVersion")) {
			if (request.v()) return ApiVersion.i();
			// A new APIVersion changes the notification layout and GetApiVersionUrl, but not the
			// delete requests, which send version 15 on their own.
			ApiVersion.Y(request.p());
			return "";
		} else {
			return base.ResolveRequestValue(request);
		}
		return "";
	}
}
}
