/*
 * Builds postal shipping requests for labels, confirmation numbers, merchandise returns and
 * carrier pickups, sends them, and copies the replies back onto packages and stored settings. The
 * public entry points pick a route from Provider. Provider 1 uses an XML label web service, or a
 * print-job file for labels when the server setting is not a URL. Provider 2 uses a SOAP call for
 * some operations, and other values use WebTools requests whose root tag carries USERID and
 * PASSWORD attributes. Each request is assembled as text in an XmlWriter, sent, and then read back
 * from the shared XmlResponse, usually by selecting "/" and prefixing value paths with the root
 * element name. The private fields hold settings shared across calls; ResetState restores their
 * defaults and ExchangeSetting reads and writes them by setting name.
 */
using System;
using System.Runtime.InteropServices;

namespace Shipping.Tracking
{
internal sealed class PostageClient : IShipDetails
{
	// Member variables
	private bool addressServiceRequested;
	/// <summary>
	/// Written as the AutomationRate element of the label web-service request. ResetState sets it
	/// to false.
	/// </summary>
	private bool automationRate;
	/// <summary>
	/// Set to true by ResetState and changed through the AllowBadAddress setting. Only the
	/// merchandise-return request sends it, as AllowNonCleansedDestAddr.
	/// </summary>
	private bool allowBadAddress;
	/// <summary>
	/// Sent as RMABarcode in the merchandise-return request. The RMAPICFlag there stays fixed at
	/// False whatever this holds.
	/// </summary>
	private bool rmaBarcode;
	/// <summary>
	/// Sent as StandardizeAddress only by the ordinary express-label request, not the
	/// hold-for-pickup one.
	/// </summary>
	private bool standardizeAddress;
	/// <summary>
	/// Changed through the EndiciaReplyPostage setting. It has an effect only when the label-type
	/// and service checks in RequestEndiciaLabel also pass.
	/// </summary>
	private bool replyPostage;
	/// <summary>
	/// Changed through the EndiciaPrintScanBasedLabel setting. When true, the label web-service
	/// request sends an empty POZipCode instead of endiciaPoZipCode.
	/// </summary>
	private bool printScanBasedLabel;
	/// <summary>
	/// The four pickup package counts are written as Package/Count pairs by the WebTools schedule
	/// and change requests. ParsePickupResponse zeroes them and then overwrites them from the
	/// reply.
	/// </summary>
	private int expressMailCount;
	private int internationalCount;
	private int otherPackagesCount;
	private int priorityMailCount;
	/// <summary>
	/// Chooses the LabelType attribute (0 Default, 1 CertifiedMail, 2 DestinationConfirm), and a
	/// value of 1 also turns on CertifiedMail in the Services element. The EndiciaLabelType setting
	/// stores any int without a range check.
	/// </summary>
	private int labelType;
	/// <summary>
	/// Kept in the range 0 to 9 by SetPackageLocation. Each pickup route turns it into its own name
	/// form.
	/// </summary>
	private int packageLocation;
	/// <summary>
	/// Restricted by SetServiceType to 70 to 76 and 79 to 81, although ResetState assigns the field
	/// directly. It selects the express, confirmation and mail-class branches.
	/// </summary>
	private int serviceType;
	/// <summary>
	/// Pickup weight, sent unchanged. The SOAP pickup call sends it as TotalWeightOfPackagesLbs,
	/// and ParsePickupResponse replaces it with the value parsed from the reply.
	/// </summary>
	private int estimatedWeight;
	/// <summary>
	/// Supplies only the PDU fields of the merchandise-return request. ResetState resets it in
	/// place.
	/// </summary>
	private AddressInfo fromAddress = new AddressInfo();
	/// <summary>
	/// Supplies the permit-issuing post office city, state and ZIP in the merchandise-return
	/// request.
	/// </summary>
	private AddressInfo permitAddress = new AddressInfo();
	/// <summary>
	/// Filled from pickup replies and also readable and writable through the CarrierRoute setting.
	/// </summary>
	private TextBuffer carrierRoute = new TextBuffer();
	/// <summary>
	/// Express-mail account credentials. Both are sent only by RequestExpressMailLabel, and both
	/// are set from the raw setting value.
	/// </summary>
	private TextBuffer emcaAccount = new TextBuffer();
	private TextBuffer emcaPassword = new TextBuffer();
	/// <summary>
	/// Sent as FacilityID only in hold-for-pickup express requests. It is set through the
	/// FacilityId setting.
	/// </summary>
	protected internal TextBuffer facilityId = new TextBuffer();
	/// <summary>
	/// Filled from the InsuranceCost value of the merchandise-return reply.
	/// </summary>
	private TextBuffer insuranceCost = new TextBuffer();
	/// <summary>
	/// Sent as PermitNumber in the merchandise-return request.
	/// </summary>
	private TextBuffer permitNumber = new TextBuffer();
	/// <summary>
	/// Filled from the Zone value of the merchandise-return reply.
	/// </summary>
	private TextBuffer zone = new TextBuffer();
	/// <summary>
	/// Backs the POZipCode setting and is used only by the label web-service request. The WebTools
	/// requests send PostOfficeZip instead.
	/// </summary>
	private TextBuffer endiciaPoZipCode = new TextBuffer();
	/// <summary>
	/// Sent as the RMA element of the merchandise-return request.
	/// </summary>
	private TextBuffer rmaNumber = new TextBuffer();
	/// <summary>
	/// Sender phone extension, sent by the pickup requests and overwritten from the Extension
	/// element of WebTools pickup replies.
	/// </summary>
	private TextBuffer senderPhoneExt = new TextBuffer();
	/// <summary>
	/// Pickup instructions. The SOAP pickup call sends them only for location 9, and WebTools
	/// pickup replies overwrite them.
	/// </summary>
	private TextBuffer specialInstructions = new TextBuffer();

	// Constructors
	public PostageClient(object owner, object state): base(owner, state)
	{
		// ResetState sets the defaults. A ServiceException raised while doing so is swallowed, so
		// construction still succeeds and any fields set before the throw are kept.
		try
		{
			ResetState();
		}
		catch (ServiceException)
		{
		}
	}

	// Methods
	public AddressInfo GetFromAddress()
	{
		return fromAddress;
	}

	public void SetFromAddress(AddressInfo address)
	{
		fromAddress = address;
	}

	public AddressInfo GetPermitAddress()
	{
		return permitAddress;
	}

	public void SetPermitAddress(AddressInfo address)
	{
		permitAddress = address;
	}

	public bool IsAddressServiceRequested()
	{
		return addressServiceRequested;
	}

	public string GetPostnet()
	{
		// Reads "/Postnet" with an empty base path from whatever reply is currently held, so the
		// result depends on the last request sent.
		return (this.ReadValue("", "/Postnet"));
	}

	public int GetExpressMailCount()
	{
		return expressMailCount;
	}

	public int GetInternationalCount()
	{
		return internationalCount;
	}

	public int GetOtherPackagesCount()
	{
		return otherPackagesCount;
	}

	public int GetPriorityMailCount()
	{
		return priorityMailCount;
	}

	public string GetEmcaAccount()
	{
		return (emcaAccount.GetText());
	}

	public string GetEmcaPassword()
	{
		return (emcaPassword.GetText());
	}

	public string GetInsuranceCost()
	{
		return (insuranceCost.GetText());
	}

	public int GetPackageLocation()
	{
		return packageLocation;
	}

	public string GetPermitNumber()
	{
		return (permitNumber.GetText());
	}

	public string GetZone()
	{
		return (zone.GetText());
	}

	public string FetchPostnet()
	{
		// The Postnet setting reads through this method, which looks for "/GetPostnet" rather than
		// the "/Postnet" path used by GetPostnet.
		return (this.ReadValue("", "/GetPostnet"));
	}

	public bool IsRmaBarcode()
	{
		return rmaBarcode;
	}

	public string GetRmaNumber()
	{
		return rmaNumber.GetText();
	}

	public int GetServiceType()
	{
		return serviceType;
	}

	public bool IsStandardizeAddress()
	{
		return standardizeAddress;
	}

	public int GetEstimatedWeight()
	{
		return estimatedWeight;
	}

	public void SetAddressServiceRequested(bool value)
	{
		addressServiceRequested = value;
	}

	public void SetExpressMailCount(int value)
	{
		expressMailCount = value;
	}

	public void SetInternationalCount(int value)
	{
		internationalCount = value;
	}

	public void SetOtherPackagesCount(int value)
	{
		otherPackagesCount = value;
	}

	public void SetPriorityMailCount(int value)
	{
		priorityMailCount = value;
	}

	public void SetEmcaAccount(string value)
	{
		// Stored as given. ExchangeSetting passes GetRawValue here rather than GetValue.
		emcaAccount.SetText(value);
	}

	public void SetEmcaPassword(string value)
	{
		emcaPassword.SetText(value);
	}

	public void SetPackageLocation(int value)
	{
		// Package locations run from 0 to 9. Anything else throws error 432 and leaves the stored
		// location unchanged.
		if (!(value < 0 ? false : value < 10))
		{
			throw new ServiceException(432, "Invalid Package Location. Please see help files for more information.");
		}

		this.packageLocation = value;
	}

	public void SetPermitNumber(string value)
	{
		permitNumber.SetText(value);
	}

	public void SetRmaBarcode(bool value)
	{
		rmaBarcode = value;
	}

	public void SetRmaNumber(string value)
	{
		rmaNumber.SetText(value);
	}

	public void SetServiceType(int value)
	{
		// Valid values are 70 to 76 and 79 to 81. For example 75 passes, while 77, 78 and 82
		// throw.
		if (!(!(value >= 70 && value <= 81 && value != 77) ? false : !(value == 78)))
		{
			// Code 528 is also thrown by RequestPostageLabels for an empty package list, so the
			// code alone does not tell the two cases apart.
			throw new ServiceException(528, "Invalid Service Type.");
		}

		serviceType = value;
	}

	public void SetStandardizeAddress(bool value)
	{
		standardizeAddress = value;
	}

	public void SetEstimatedWeight(int value)
	{
		// Any int is accepted, including negatives, and is later written out unchanged.
		estimatedWeight = value;
	}

	/// <summary>
	/// Shared body for the delivery- and signature-confirmation label requests. requestName becomes
	/// the root element and apiName selects the WebTools API.
	/// </summary>
	private void BuildLabelRequest(string requestName, string apiName, int index)
	{
		// The request is built as raw text. The opening tag is assembled by hand so the
		// credentials become attributes of the root, the elements follow, and
		// EndElement(requestName) closes the root at the end.
		XmlWriter request = new XmlWriter();
		// Cast directly to PackageItem. The calling method fetches the same index again to read
		// the reply into this package.
		PackageItem package = (PackageItem) PackageList.GetItem(index);
		package.SetLabelImage("");
		// The label image, receipt and tracking number are all emptied before sending, so if the
		// send throws they stay empty rather than holding an earlier package's results.
		SetReceipt("");
		package.SetTrackingNumber("");
		request.Append("<");
		request.Append(requestName);
		request.Append(" USERID=\"");
		request.Append(Credentials.GetUserId());
		request.Append("\" PASSWORD=\"");
		request.Append(Credentials.GetPassword());
		request.Append("\">\r\n");
		// The third WriteElement argument is the required flag, and every WriteElement call in
		// this request passes true.
		request.WriteElement("Option", LabelOption.GetText(), true);
		request.WriteElement("ImageParameters", ImageParameters.GetText(), true);
		request.WriteElement("FromName", FromParty.GetFullName(), true);
		request.WriteElement("FromFirm", FromParty.GetCompany(), true);
		// The sender's second address line goes into FromAddress1 and the first line into
		// FromAddress2. Every WebTools request here keeps this same crossed order.
		request.WriteElement("FromAddress1", SenderAddress.GetAddress2(), true);
		request.WriteElement("FromAddress2", SenderAddress.GetAddress1(), true);
		request.WriteElement("FromCity", SenderAddress.GetCity(), true);
		request.WriteElement("FromState", SenderAddress.GetState(), true);
		request.WriteElement("FromZip5", SenderAddress.GetZip5(), true);
		request.WriteElement("FromZip4", SenderAddress.GetZip4(), true);
		request.WriteElement("ToName", ToParty.GetFullName(), true);
		request.WriteElement("ToFirm", ToParty.GetCompany(), true);
		request.WriteElement("ToAddress1", ToAddress.GetAddress2(), true);
		request.WriteElement("ToAddress2", ToAddress.GetAddress1(), true);
		request.WriteElement("ToCity", ToAddress.GetCity(), true);
		request.WriteElement("ToState", ToAddress.GetState(), true);
		request.WriteElement("ToZip5", ToAddress.GetZip5(), true);
		request.WriteElement("ToZip4", ToAddress.GetZip4(), true);
		// The package weight goes through ToOunces before it is written as an integer element.
		request.WriteIntElement("WeightInOunces", ToOunces(package.GetWeight()), true);
		// This is reached only for service types other than 70 and only for providers other than
		// 1, so 74 and 79 to 81 give an empty name. For example, 72 gives "Priority".
		request.WriteElement("ServiceType", this.GetServiceTypeName(this.serviceType), true);
		// WaiverOfSignature is always an empty element in this request, whatever the package
		// signature type.
		request.Append("<WaiverOfSignature></WaiverOfSignature>\r\n");
		// Boolean casing differs between elements: "True" here, "true" for CommercialPrice below.
		// Each element keeps the casing written here.
		request.WriteValue("SeparateReceiptPage", this.SeparateReceiptPage ? "True" : "False");
		request.WriteElement("POZipCode", PostOfficeZip.GetText(), true);
		request.WriteElement("ImageType", this.GetImageFormatName(ImageType), true);
		request.WriteElement("LabelDate", LabelDate.GetText(), true);
		request.WriteElement("CustomerRefNo", CustomerReference.GetText(), true);
		request.WriteValue("AddressServiceRequested", this.addressServiceRequested ? "True" : "False");

		// A notification with code 2 fills the sender fields and code 1 fills the recipient
		// fields. Other codes are skipped. Several matching entries each write their own elements.
		for (int i = 0; i < Notifications.Count(); ++i)
		{
			// Each entry is cast to StatusRecord2. Its detail supplies the name and its title
			// supplies the e-mail address.
			StatusRecord2 notification = (StatusRecord2) Notifications.GetItem(i);

			if (notification.GetCode() == 2)
			{
				request.WriteValue("SenderName", notification.GetDetail());
				request.WriteValue("SenderEMail", notification.GetTitle());
			}
			else
			{
				if (notification.GetCode() == 1)
				{
					request.WriteValue("RecipientName", notification.GetDetail());
					request.WriteValue("RecipientEMail", notification.GetTitle());
				}
			}
		}

		// Container comes from the package packaging type. WritePackageDimensions then appends the
		// size elements from the same package.
		request.WriteValue("Container", this.GetContainerName(package.GetPackagingType()));
		WritePackageDimensions(package, request);
		request.WriteValue("CommercialPrice", this.CommercialPrice ? "true" : "false");
		request.EndElement(requestName);
		// The reply is left in XmlResponse, which the calling method reads straight after this
		// returns.
		SendWebToolsRequest(request.GetText(), apiName);
	}

	/// <summary>
	/// PIC-only variant: sends just the ZIPs, service and reference data and returns no label
	/// image. Only the receipt is cleared beforehand.
	/// </summary>
	private void BuildPicRequest(string requestName, string apiName)
	{
		// Unlike BuildLabelRequest, no package is looked up and no tracking number is cleared
		// before sending.
		XmlWriter request = new XmlWriter();
		SetReceipt("");
		request.Append("<");
		request.Append(requestName);
		request.Append(" USERID=\"");
		request.Append(Credentials.GetUserId());
		request.Append("\" PASSWORD=\"");
		request.Append(Credentials.GetPassword());
		request.Append("\">\r\n");
		request.WriteElement("FromZip5", SenderAddress.GetZip5(), true);
		request.WriteElement("ToZip5", ToAddress.GetZip5(), true);
		// Only the service name, ZIPs and reference fields are sent. Weight, full addresses and
		// image settings are not written.
		request.WriteElement("ServiceType", this.GetServiceTypeName(GetServiceType()), true);
		request.Append("<WaiverOfSignature></WaiverOfSignature>\r\n");
		request.WriteElement("POZipCode", PostOfficeZip.GetText(), true);
		request.WriteElement("LabelDate", LabelDate.GetText(), true);
		request.WriteElement("CustomerRefNo", CustomerReference.GetText(), true);

		// Notifications follow the same rule as BuildLabelRequest: code 2 fills the sender fields,
		// code 1 the recipient fields, and other codes are skipped.
		for (int i = 0; i < Notifications.Count(); ++i)
		{
			StatusRecord2 notification = (StatusRecord2) Notifications.GetItem(i);

			if (notification.GetCode() == 2)
			{
				request.WriteValue("SenderName", notification.GetDetail());
				request.WriteValue("SenderEMail", notification.GetTitle());
			}
			else
			{
				if (notification.GetCode() == 1)
				{
					request.WriteValue("RecipientName", notification.GetDetail());
					request.WriteValue("RecipientEMail", notification.GetTitle());
				}
			}
		}

		request.EndElement(requestName);
		SendWebToolsRequest(request.GetText(), apiName);
	}

	private void RequestDeliveryConfirmation(int index)
	{
		// Test mode switches to the certify API names. The live request and response elements are
		// otherwise read the same way.
		if (this.IsTestMode())
		{
			this.BuildLabelRequest("DelivConfirmCertifyV4.0Request", "DelivConfirmCertifyV4", index);
		}
		else
		{
			this.BuildLabelRequest("DeliveryConfirmationV4.0Request", "DeliveryConfirmationV4", index);
		}

		// Holds the "/RootName" prefix for the reply's value paths.
		TextBuffer root = new TextBuffer();
		PackageItem package = (PackageItem) PackageList.GetItem(index);
		// The root element name is taken from the response itself, so the same value paths work
		// for both the certify and the live element names.
		this.XmlResponse.SelectPath("/");
		root.AppendChar('/');
		root.Append(this.XmlResponse.GetElementName());
		// The receipt, tracking number and label are all read under the same root prefix. The
		// receipt goes to shared state and the other two go to the package.
		this.SetReceipt(this.ReadValue(root.GetText(), "/DeliveryConfirmationReceipt"));
		package.SetTrackingNumber(this.ReadValue(root.GetText(), "/DeliveryConfirmationNumber"));
		string label = this.ReadValue(root.GetText(), "/DeliveryConfirmationLabel");
		package.SetLabelImage(label);
		// The label image is written to the package label file at once. The receipt file is
		// written afterwards by RequestWebToolsLabel.
		WriteFile(package.GetLabelFile(), package.LabelImageData);
	}

	private void RequestDeliveryConfirmationPic()
	{
		if (this.IsTestMode())
		{
			this.BuildPicRequest("DeliveryConfirmPICCertifyV3.0Request", "DeliveryConfirmPICCertifyV3");
		}
		else
		{
			this.BuildPicRequest("DeliveryConfirmationPICV3.0Request", "DeliveryConfirmationPICV3");
		}

		// The PIC reply is read only for its confirmation number, so no receipt or label is taken
		// here.
		TextBuffer root = new TextBuffer();
		// PIC requests always act on the first package.
		PackageItem package = (PackageItem) PackageList.GetItem(0);
		this.XmlResponse.SelectPath("/");
		root.AppendChar('/');
		root.Append(this.XmlResponse.GetElementName());
		package.SetTrackingNumber(this.ReadValue(root.GetText(), "/DeliveryConfirmationNumber"));
	}

	private void RequestSignatureConfirmation(int index)
	{
		// Same structure as delivery confirmation, differing only in the request, API and reply
		// element names.
		if (this.IsTestMode())
		{
			this.BuildLabelRequest("SigConfirmCertifyV4.0Request", "SignatureConfirmationCertifyV4", index);
		}
		else
		{
			this.BuildLabelRequest("SignatureConfirmationV4.0Request", "SignatureConfirmationV4", index);
		}

		TextBuffer root = new TextBuffer();
		PackageItem package = (PackageItem) PackageList.GetItem(index);
		this.XmlResponse.SelectPath("/");
		root.AppendChar('/');
		root.Append(this.XmlResponse.GetElementName());
		this.SetReceipt(this.ReadValue(root.GetText(), "/SignatureConfirmationReceipt"));
		package.SetTrackingNumber(this.ReadValue(root.GetText(), "/SignatureConfirmationNumber"));
		string label = this.ReadValue(root.GetText(), "/SignatureConfirmationLabel");
		package.SetLabelImage(label);
		WriteFile(package.GetLabelFile(), package.LabelImageData);
	}

	private void RequestSignatureConfirmationPic()
	{
		if (this.IsTestMode())
		{
			this.BuildPicRequest("SignatureConfirmPICCertifyV3.0Request", "SignatureConfirmPICCertifyV3");
		}
		else
		{
			this.BuildPicRequest("SignatureConfirmationPICV3.0Request", "SignatureConfirmationPICV3");
		}

		TextBuffer root = new TextBuffer();
		PackageItem package = (PackageItem) PackageList.GetItem(0);
		this.XmlResponse.SelectPath("/");
		root.AppendChar('/');
		root.Append(this.XmlResponse.GetElementName());
		package.SetTrackingNumber(this.ReadValue(root.GetText(), "/SignatureConfirmationNumber"));
	}

	private void RequestExpressMailLabel(int index)
	{
		// The express label request is built inline rather than through BuildLabelRequest, because
		// its element set and order change with hold-for-pickup.
		XmlWriter request = new XmlWriter();
		PackageItem package = (PackageItem) PackageList.GetItem(index);
		// Holds the request root name, and after sending it is reused to hold the reply's
		// "/RootName" prefix.
		TextBuffer requestName = new TextBuffer();
		string apiName = "";

		// Hold-for-pickup and test mode together choose one of four request and API names.
		if (this.IsHoldForPickup())
		{
			if (this.IsTestMode())
			{
				requestName.SetText("HoldForPickupExpressCertifyRequest");
				apiName = "HoldForPickupExpressCertify";
			}
			else
			{
				requestName.SetText("HoldForPickupExpressRequest");
				apiName = "HoldForPickupExpress";
			}
		}
		else
		{
			if (this.IsTestMode())
			{
				requestName.SetText("ExpressMailLabelCertifyRequest");
				apiName = "ExpressMailLabelCertify";
			}
			else
			{
				requestName.SetText("ExpressMailLabelRequest");
				apiName = "ExpressMailLabel";
			}
		}

		package.SetLabelImage("");
		// The label image, receipt and tracking number are emptied before sending, as in
		// BuildLabelRequest.
		SetReceipt("");
		package.SetTrackingNumber("");
		request.Append("<");
		request.Append(requestName.GetText());
		request.Append(" USERID=\"");
		request.Append(Credentials.GetUserId());
		request.Append("\" PASSWORD=\"");
		request.Append(Credentials.GetPassword());
		request.Append("\">\r\n");
		request.WriteElement("Option", LabelOption.GetText(), true);
		// Revision is always sent as "2".
		request.WriteValue("Revision", "2");
		// The express-only account fields are sent for both the ordinary and the hold-for-pickup
		// variants.
		request.WriteElement("EMCAAccount", emcaAccount.GetText(), true);
		request.WriteElement("EMCAPassword", emcaPassword.GetText(), true);
		request.WriteElement("ImageParameters", ImageParameters.GetText(), true);
		// First and last names are sent separately here, whereas the confirmation requests send
		// the full name.
		request.WriteElement("FromFirstName", FromParty.GetFirstName(), true);
		request.WriteElement("FromLastName", FromParty.GetLastName(), true);
		request.WriteElement("FromFirm", FromParty.GetCompany(), true);
		request.WriteElement("FromAddress1", SenderAddress.GetAddress2(), true);
		request.WriteElement("FromAddress2", SenderAddress.GetAddress1(), true);
		request.WriteElement("FromCity", SenderAddress.GetCity(), true);
		request.WriteElement("FromState", SenderAddress.GetState(), true);
		request.WriteElement("FromZip5", SenderAddress.GetZip5(), true);
		request.WriteElement("FromZip4", SenderAddress.GetZip4(), true);
		request.WriteElement("FromPhone", FromParty.GetPhone(), true);

		// Hold-for-pickup waives both contact preferences, sends FacilityID and ToContactMessaging
		// instead of ToPhone, and places POZipCode here rather than after SeparateReceiptPage.
		if (this.IsHoldForPickup())
		{
			request.WriteValue("FromContactPreference", "WAIVED");
			request.WriteElement("FromContactMessaging", "", true);
			request.WriteElement("POZipCode", PostOfficeZip.GetText(), true);
		}

		request.WriteElement("ToFirstName", ToParty.GetFirstName(), true);
		request.WriteElement("ToLastName", ToParty.GetLastName(), true);
		request.WriteElement("ToFirm", ToParty.GetCompany(), true);
		request.WriteElement("ToAddress1", ToAddress.GetAddress2(), true);
		request.WriteElement("ToAddress2", ToAddress.GetAddress1(), true);
		request.WriteElement("ToCity", ToAddress.GetCity(), true);
		request.WriteElement("ToState", ToAddress.GetState(), true);
		request.WriteElement("ToZip5", ToAddress.GetZip5(), true);
		request.WriteElement("ToZip4", ToAddress.GetZip4(), true);

		if (!this.IsHoldForPickup())
		{
			request.WriteElement("ToPhone", ToParty.GetPhone(), true);
		}
		else
		{
			request.WriteValue("ToContactPreference", "WAIVED");
			request.WriteElement("ToContactMessaging", "", true);
			request.WriteValue("FacilityID", facilityId.GetText());
		}

		// The package weight is converted with ToOunces, as in BuildLabelRequest.
		request.WriteIntElement("WeightInOunces", ToOunces(package.GetWeight()), true);

		// The Sunday/holiday, standardize, signature-waiver and no-weekend flags are sent only for
		// ordinary express labels, never for hold-for-pickup.
		if (!this.IsHoldForPickup())
		{
			request.WriteValue("SundayHolidayDelivery", IsSundayHolidayDelivery() ? "TRUE" : "FALSE");
			request.WriteValue("StandardizeAddress", standardizeAddress ? "TRUE" : "FALSE");
			// Signature type 4 is sent as a signature waiver.
			request.WriteValue("WaiverOfSignature", package.GetSignatureType() == 4 ? "TRUE" : "FALSE");
			request.WriteValue("NoWeekend", IsNoWeekendDelivery() ? "TRUE" : "FALSE");
		}

		// Unlike BuildLabelRequest, this reads IsSeparateReceiptPage() rather than the
		// SeparateReceiptPage property.
		request.WriteValue("SeparateReceiptPage", IsSeparateReceiptPage() ? "True" : "False");

		if (!this.IsHoldForPickup())
		{
			request.WriteElement("POZipCode", PostOfficeZip.GetText(), true);
		}

		// ImageType is written as a plain value from GetLabelImageType(), not from the ImageType
		// property used by the other WebTools requests.
		request.WriteValue("ImageType", GetImageFormatName(GetLabelImageType()));
		request.WriteElement("LabelDate", LabelDate.GetText(), true);
		request.WriteElement("CustomerRefNo", CustomerReference.GetText(), true);

		for (int i = 0; i < Notifications.Count(); ++i)
		{
			StatusRecord2 notification = (StatusRecord2) Notifications.GetItem(i);

			if (notification.GetCode() == 2)
			{
				request.WriteValue("SenderName", notification.GetDetail());
				request.WriteValue("SenderEMail", notification.GetTitle());
			}
			else
			{
				if (notification.GetCode() == 1)
				{
					request.WriteValue("RecipientName", notification.GetDetail());
					request.WriteValue("RecipientEMail", notification.GetTitle());
				}
			}
		}

		request.WriteValue("Container", this.GetContainerName(package.GetPackagingType()));
		// The size name comes from the package size code. Code 1 also makes the dimension elements
		// below required.
		request.WriteElement("Size", this.GetSizeName(package.GetSize()), true);
		// Width, Length and Height are marked required only when the size code is 1.
		request.WriteElement("Width", package.GetWidth(), package.GetSize() == 1);
		request.WriteElement("Length", package.GetLength(), package.GetSize() == 1);
		request.WriteElement("Height", package.GetHeight(), package.GetSize() == 1);
		// Holds either the caller's girth text or, when that is empty, the computed girth.
		TextBuffer girth = new TextBuffer();
		girth.SetText(package.GetGirth());

		// A girth entered by the caller is used as it is. It is sent as required only for size 1
		// with packaging type 27.
		if (girth.Length() > 0)
		{
			request.WriteBufferElement("Girth", girth, (package.GetSize() == 1 ? package.GetPackagingType() == 27 : false));
		}
		else
		{
			// Without an entered girth, it is computed as twice the width plus twice the height.
			// For example, width 10 and height 6 give a girth of 32.
			double computedGirth = 2 * this.ParseDimension(package.GetWidth()) + 2 * this.ParseDimension(package.GetHeight());
			// Clearing first leaves only the computed number in the buffer before it is written.
			girth.Clear();
			girth.AppendDouble(computedGirth);
			request.WriteBufferElement("Girth", girth, (package.GetSize() == 1 ? package.GetPackagingType() == 27 : false));
		}

		// The root is closed with the same name used to open it, so the hold-for-pickup and test
		// variants stay matched.
		request.EndElement(requestName.GetText());
		SendWebToolsRequest(request.GetText(), apiName);
		// The reply root name is read back as in the confirmation requests, so certify and live
		// replies share the same value paths.
		this.XmlResponse.SelectPath("/");
		requestName.SetText("/");
		requestName.Append(this.XmlResponse.GetElementName());
		string label = "";

		// Hold-for-pickup responses use EMHFP element names in place of EM.
		if (!this.IsHoldForPickup())
		{
			SetReceipt(this.ReadValue(requestName.GetText(), "/EMReceipt"));
			package.SetTrackingNumber(this.ReadValue(requestName.GetText(), "/EMConfirmationNumber"));
			label = this.ReadValue(requestName.GetText(), "/EMLabel");
		}
		else
		{
			SetReceipt(this.ReadValue(requestName.GetText(), "/EMHFPReceipt"));
			package.SetTrackingNumber(this.ReadValue(requestName.GetText(), "/EMHFPConfirmationNumber"));
			label = this.ReadValue(requestName.GetText(), "/EMHFPLabel");
		}

		package.SetLabelImage(label);
		WriteFile(package.GetLabelFile(), package.LabelImageData);
	}

	/// <summary>
	/// Builds a merchandise-return label for the first package only, whatever index the caller is
	/// processing.
	/// </summary>
	public void RequestMerchandiseReturnLabel()
	{
		// Uses package 0 even when called from RequestWebToolsLabel for another index.
		XmlWriter request = new XmlWriter();
		PackageItem package = (PackageItem) PackageList.GetItem(0);
		TextBuffer requestName = new TextBuffer();
		string apiName = "";

		if (this.IsTestMode())
		{
			requestName.SetText("EMRSV4.0CertifyRequest");
			apiName = "MerchReturnCertifyV4";
		}
		else
		{
			requestName.SetText("EMRSV4.0Request");
			apiName = "MerchandiseReturnV4";
		}

		package.SetLabelImage("");
		SetReceipt("");
		package.SetTrackingNumber("");
		request.Append("<");
		request.Append(requestName.GetText());
		request.Append(" USERID=\"");
		request.Append(Credentials.GetUserId());
		request.Append("\" PASSWORD=\"");
		request.Append(Credentials.GetPassword());
		request.Append("\">\r\n");
		// Option is fixed to "LEFTWINDOW". The LabelOption setting is not used by this request.
		request.WriteElement("Option", "LEFTWINDOW", true);
		request.WriteElement("CustomerName", FromParty.GetFullName(), true);
		// The customer address lines are sent in their natural order, unlike the crossed order of
		// the other WebTools requests.
		request.WriteElement("CustomerAddress1", SenderAddress.GetAddress1(), true);
		request.WriteElement("CustomerAddress2", SenderAddress.GetAddress2(), true);
		request.WriteElement("CustomerCity", SenderAddress.GetCity(), true);
		request.WriteElement("CustomerState", SenderAddress.GetState(), true);
		request.WriteElement("CustomerZip5", SenderAddress.GetZip5(), true);
		request.WriteElement("CustomerZip4", SenderAddress.GetZip4(), true);

		// RetailerName falls back to the recipient's company when the recipient has no full name.
		if (this.GetLength(ToParty.GetFullName()) > 0)
		{
			request.WriteElement("RetailerName", ToParty.GetFullName(), true);
		}
		else
		{
			request.WriteElement("RetailerName", ToParty.GetCompany(), true);
		}

		// Only the recipient's first address line is sent, as RetailerAddress.
		request.WriteElement("RetailerAddress", ToAddress.GetAddress1(), true);
		request.WriteElement("PermitNumber", permitNumber.GetText(), true);
		request.WriteElement("PermitIssuingPOCity", permitAddress.GetCity(), true);
		request.WriteElement("PermitIssuingPOState", permitAddress.GetState(), true);
		// The permit ZIP is the full ZIP text from GetZipCode, not the split Zip5.
		request.WriteElement("PermitIssuingPOZip5", permitAddress.GetZipCode(), true);
		// The PDU fields come from fromAddress, which is separate from the SenderAddress used for
		// the customer fields.
		request.WriteElement("PDUPOBox", fromAddress.GetAddress1(), true);
		request.WriteElement("PDUCity", fromAddress.GetCity(), true);
		request.WriteElement("PDUState", fromAddress.GetState(), true);
		request.WriteElement("PDUZip5", fromAddress.GetZip5(), true);
		request.WriteElement("PDUZip4", fromAddress.GetZip4(), true);
		request.WriteElement("ServiceType", this.GetServiceTypeName(GetServiceType()), true);
		request.WriteValue("DeliveryConfirmation", IsDeliveryConfirmation() ? "True" : "False");
		request.WriteElement("InsuranceValue", package.GetInsuredValue(), true);
		// Both weight elements come from the same package weight, through ToPounds and ToOunces.
		request.WriteIntElement("WeightInPounds", ToPounds(package.GetWeight()), true);
		request.WriteIntElement("WeightInOunces", ToOunces(package.GetWeight()), true);
		request.WriteElement("RMA", rmaNumber.GetText(), true);
		// RMAPICFlag is always sent as False.
		request.WriteElement("RMAPICFlag", "False", true);
		// Written from the ImageType property as a required element.
		request.WriteElement("ImageType", GetImageFormatName(ImageType), true);

		for (int i = 0; i < Notifications.Count(); ++i)
		{
			StatusRecord2 notification = (StatusRecord2) Notifications.GetItem(i);

			if (notification.GetCode() == 2)
			{
				request.WriteValue("SenderName", notification.GetDetail());
				request.WriteValue("SenderEMail", notification.GetTitle());
			}
			else
			{
				if (notification.GetCode() == 1)
				{
					request.WriteValue("RecipientName", notification.GetDetail());
					request.WriteValue("RecipientEMail", notification.GetTitle());
				}
			}
		}

		request.WriteValue("RMABarcode", rmaBarcode ? "True" : "False");
		request.WriteValue("AllowNonCleansedDestAddr", allowBadAddress ? "True" : "False");
		request.EndElement(requestName.GetText());
		SendWebToolsRequest(request.GetText(), apiName);
		this.XmlResponse.SelectPath("/");
		requestName.SetText("/");
		requestName.Append(this.XmlResponse.GetElementName());
		package.SetTrackingNumber(this.ReadValue(requestName.GetText(), "/DeliveryConfirmationNumber"));
		// Zone and InsuranceCost are read from the empty base path rather than under the response
		// root.
		zone.SetText(this.ReadValue("", "/Zone"));
		insuranceCost.SetText(this.ReadValue("", "/InsuranceCost"));
		// The label is read under the reply root, while Zone and InsuranceCost above were read
		// from the empty base path.
		string label = this.ReadValue(requestName.GetText(), "/MerchandiseReturnLabel");
		package.SetLabelImage(label);
		WriteFile(package.GetLabelFile(), package.LabelImageData);
	}

	/// <summary>
	/// Sends one label per package. Provider 1 splits between the web service and the print file.
	/// Every other provider value goes to WebTools here, including 2.
	/// </summary>
	public void ProcessPackageLabels()
	{
		// Packages are handled in list order. An exception from any route stops the loop, and
		// packages already processed keep their results.
		for (int index = 0; index < PackageList.Count(); ++index)
		{
			// Provider is read again for each package.
			if (this.Provider == 1)
			{
				// A server value whose first four characters are "http", ignoring case, means the
				// web service. Any other non-empty value is treated as the print-file path, and an
				// empty value throws error 152.
				if (CompareNoCase(Credentials.GetServer(), "http", 4) == 0)
				{
					RequestEndiciaLabel(index);
				}
				else
				{
					if (this.GetLength(Credentials.GetServer()) > 0)
					{
						// The print-job file is written to the server path itself.
						WriteDazzleFile(index);
					}
					else
					{
						throw new ServiceException(152, "Invalid server.");
					}
				}
			}
			else
			{
				RequestWebToolsLabel(index);
			}
		}
	}

	/// <summary>
	/// Handles only the first package. Throws error 528 when the list is empty.
	/// </summary>
	public void RequestPostageLabels()
	{
		// An empty list throws before any provider check, so no request is sent and no file is
		// written.
		if (!(this.PackageList.Count() >= 1))
		{
			throw new ServiceException(528, "Package missing.");
		}

		// Provider 2 goes to the SOAP label call, provider 1 to the web service or the print file,
		// and everything else to WebTools.
		if (this.Provider == 2)
		{
			// Only package 0 is labelled through the SOAP call. The rest of the list is not
			// touched.
			this.RequestStampsLabel(0);
		}
		else
		{
			if (this.Provider == 1)
			{
				if (CompareNoCase(Credentials.GetServer(), "http", 4) == 0)
				{
					RequestEndiciaLabel(0);
				}
				else
				{
					if (this.GetLength(Credentials.GetServer()) > 0)
					{
						WriteDazzleFile(0);
					}
					else
					{
						throw new ServiceException(152, "Invalid server.");
					}
				}
			}
			else
			{
				RequestWebToolsLabel(0);
			}
		}
	}

	private void RequestWebToolsLabel(int index)
	{
		// The package is fetched before dispatch. The postage read from /Postage at the end goes
		// onto this package, even when the merchandise-return branch labelled package 0.
		PackageItem package = (PackageItem) PackageList.GetItem(index);

		// The merchandise-return flag takes priority over the service type. Express (70) comes
		// next. After that, delivery confirmation or signature type 4 chooses delivery over
		// signature confirmation.
		if ((this.ServiceFlags & IShipPostageOptions.MerchandiseReturnFlag) != 0L)
		{
			RequestMerchandiseReturnLabel();
		}
		else
		{
			if (this.serviceType == 70)
			{
				// Express (70) is checked before the confirmation flags, so an express package
				// never goes to the confirmation requests.
				RequestExpressMailLabel(index);
			}
			else
			{
				if (this.IsDeliveryConfirmation() || package.GetSignatureType() == 4)
				{
					RequestDeliveryConfirmation(index);
				}
				else
				{
					this.RequestSignatureConfirmation(index);
				}
			}
		}

		// The receipt file is written only when the response carried receipt data.
		if (ReceiptData.Length() > 0)
		{
			// ReceiptData holds what the chosen request stored through SetReceipt. Each branch
			// empties it before sending, so a stale receipt is not rewritten.
			WriteFile(this.GetReceiptFile(), ReceiptData);
		}

		package.SetPostage(this.ReadValue("", "/Postage"));
	}

	/// <summary>
	/// Builds and sends a label request to the Endicia-style web service, then saves the label
	/// image or its pages and copies the tracking number, postage, transaction ID, postmark date
	/// and balance back.
	/// </summary>
	private void RequestEndiciaLabel(int index)
	{
		XmlWriter request = new XmlWriter();
		// The writer's output format comes from the XmlFormat setting, as in the print-file and
		// XML pickup requests.
		request.SetFormat(this.XmlFormat);
		PackageItem package = (PackageItem) PackageList.GetItem(index);
		// SetText starts the request text fresh with the root tag. Its attributes are then
		// appended one by one up to the closing ">".
		request.SetText("<LabelRequest Test=\"");
		request.Append(this.IsTestMode() ? "YES" : "NO");
		request.Append("\" LabelType=\"");

		// Label types other than 0, 1 and 2 leave the LabelType attribute empty.
		switch (this.labelType)
		{
			case 0:
				request.Append("Default");
				break;
			case 1:
				request.Append("CertifiedMail");
				break;
			case 2:
				request.Append("DestinationConfirm");
				break;
		}

		request.Append("\" LabelSize=\"");
		request.Append(this.GetLabelSizeName(LabelSize));
		request.Append("\" ImageFormat=\"");
		request.Append(this.GetImageFormatName(ImageType));

		// ImageResolution is omitted entirely when it is 0 or less.
		if (ImageResolution > 0)
		{
			request.Append("\" ImageResolution=\"");
			request.Append(this.GetResolutionName(ImageResolution));
		}

		request.Append("\" ImageRotation=\"");
		request.Append(this.GetRotationName(this.ImageRotation));
		request.Append("\">\r\n");
		// RequesterID is written from its buffer, while AccountID and PassPhrase come from the
		// credentials.
		request.WriteBuffer("RequesterID", this.RequesterId);
		request.WriteValue("AccountID", this.Credentials.GetAccountId());
		request.WriteValue("PassPhrase", this.Credentials.GetPassword());
		// An explicit MailClass overrides the one derived from the service type.
		request.WriteValue("MailClass", MailClass.Length() == 0 ? this.GetServiceTypeName(this.serviceType) : MailClass.GetText());
		// The mail options are written right after MailClass, and their content comes from
		// WriteMailOptions.
		this.WriteMailOptions(request);
		// WeightOz is written as a number from ToOunces of the package weight.
		request.WriteNumber("WeightOz", this.ToOunces(package.GetWeight()));
		this.WritePackageShape(request, package);
		// The three dimension texts are copied into buffers so their lengths can be tested before
		// deciding whether to write MailpieceDimensions.
		TextBuffer length = new TextBuffer();
		TextBuffer width = new TextBuffer();
		TextBuffer height = new TextBuffer();
		length.SetText(package.GetLength());
		width.SetText(package.GetWidth());
		height.SetText(package.GetHeight());

		// MailpieceDimensions is written when any one of the three dimensions is present. The
		// empty ones are still written inside it.
		if ((length.Length() > 0 ? true : width.Length() > 0) || height.Length() > 0)
		{
			request.Append("<MailpieceDimensions>\r\n");
			request.WriteBuffer("Length", length);
			request.WriteBuffer("Width", width);
			request.WriteBuffer("Height", height);
			request.Append("</MailpieceDimensions>\r\n");
		}

		request.WriteValue("AutomationRate", automationRate ? "TRUE" : "FALSE");
		request.WriteValue("Machinable", this.Machinable ? "TRUE" : "FALSE");

		// Service types 81 and 79 send SortType and EntryFacility as required elements. Other
		// types send them as plain values.
		if ((this.serviceType == 81 ? true : this.serviceType == 79))
		{
			request.WriteElement("SortType", this.GetSortTypeName(this.SortType), true);
			request.WriteElement("EntryFacility", this.GetEntryFacilityName(this.EntryFacility), true);
		}
		else
		{
			request.WriteValue("SortType", this.GetSortTypeName(this.SortType));
			request.WriteValue("EntryFacility", this.GetEntryFacilityName(this.EntryFacility));
		}

		// The three express options are written only for service type 70.
		if (this.serviceType == 70)
		{
			request.WriteValue("SignatureWaiver", package.GetSignatureType() == 4 ? "TRUE" : "FALSE");
			request.WriteValue("NoWeekendDelivery", IsNoWeekendDelivery() ? "TRUE" : "FALSE");
			request.WriteValue("SundayHolidayDelivery", IsSundayHolidayDelivery() ? "TRUE" : "FALSE");
		}

		// With AutoInsure on, an insured value present and no insurance type chosen, InsuranceType
		// is set to 2. The change stays on this object for later requests.
		if ((this.AutoInsure ? this.GetLength(package.GetInsuredValue()) > 0 : false) && this.InsuranceType == 0)
		{
			this.InsuranceType = 2;
		}

		// A consolidator label always sends IncludePostage as FALSE, whatever IncludePostage is
		// set to.
		request.WriteValue("IncludePostage", this.PrintConsolidatorLabel ? "FALSE" : this.IncludePostage ? "TRUE" : "FALSE");
		// When the consolidator flag is off, PrintConsolidatorLabel is written with an empty value
		// rather than FALSE.
		request.WriteValue("PrintConsolidatorLabel", this.PrintConsolidatorLabel ? "TRUE" : "");

		if (this.GetLength(this.HazMatDescription.GetText()) > 0)
		{
			// The hazardous-material block is written only when a description is present. Its
			// phone is written even if empty.
			request.StartElement("HazardousMaterial");
			request.WriteValue("HazMatDescription", this.HazMatDescription.GetText());
			request.WriteValue("HazMatPhone", this.HazMatPhone.GetText());
			request.EndElement("HazardousMaterial");
		}

		// ReplyPostage is sent only for label types 0 and 2, only for express (70) or return
		// receipt, and only when the reply-postage setting is on.
		if ((this.labelType == 0 ? true : this.labelType == 2))
		{
			if ((this.serviceType == 70 ? true : this.IsReturnReceipt()) && replyPostage)
			{
				request.WriteValue("ReplyPostage", "TRUE");
			}
		}

		request.WriteValue("Stealth", this.Stealth ? "TRUE" : "FALSE");
		// Services is built by hand as one self-closing element whose attributes are added
		// conditionally.
		request.Append("<Services");

		if (this.labelType == 1)
		{
			request.Append(" CertifiedMail=\"ON\"");
		}

		request.Append(" InsuredMail=\"");
		// InsuredMail reads InsuranceType after the auto-insure step above. That step must stay
		// before this line for its change to reach this request.
		request.Append(GetInsuranceName(InsuranceType));
		request.Append("\"");

		if (this.GetLength(package.GetCodAmount()) > 0)
		{
			// COD is turned on whenever the package has a COD amount, and the amount itself is
			// written below.
			request.Append(" COD=\"ON\"");
		}

		// Signature-related attributes are added inside the same Services tag before it is closed.
		WriteSignatureServices(request, package.GetSignatureType());
		request.Append("/>\r\n");
		request.WriteValue("CODAmount", package.GetCodAmount());
		request.WriteValue("InsuredValue", package.GetInsuredValue());
		// The package's current tracking number is sent with the request. It is replaced
		// afterwards only if the reply carries TrackingNumber or PIC.
		request.WriteValue("TrackingNumber", package.GetTrackingNumber());
		// BarcodeFormat, Value and BpodClientDunsNumber are always written empty.
		request.WriteValue("BarcodeFormat", "");
		request.WriteValue("CostCenterAlphaNumeric", this.CostCenter.GetText());
		request.WriteValue("Value", "");
		request.WriteValue("Description", package.GetDescription());
		WriteCustomsItems(request, package.GetCustomsItems());
		request.WriteElement("PartnerCustomerID", CustomerReference.GetText(), true);
		// PartnerTransactionID is sent from TransactionId, which the reply overwrites at the end
		// of this method.
		request.WriteElement("PartnerTransactionID", this.TransactionId.GetText(), true);
		request.WriteValue("BpodClientDunsNumber", "");
		request.WriteValue("RubberStamp1", RubberStamp1.GetText());
		request.WriteValue("RubberStamp2", RubberStamp2.GetText());
		request.WriteValue("RubberStamp3", RubberStamp3.GetText());

		// A scan-based label sends an empty POZipCode. Otherwise the stored POZipCode setting is
		// used.
		if (this.printScanBasedLabel)
		{
			request.WriteElement("POZipCode", "", true);
			request.WriteValue("PrintScanBasedPaymentLabel", "true");
		}
		else
		{
			request.WriteElement("POZipCode", endiciaPoZipCode.GetText(), true);
		}

		// The sender and recipient address lines are sent in natural order here, not crossed as in
		// the WebTools requests.
		request.WriteValue("FromName", FromParty.GetFullName());
		request.WriteValue("FromCompany", FromParty.GetCompany());
		request.WriteValue("ReturnAddress1", SenderAddress.GetAddress1());
		request.WriteValue("ReturnAddress2", SenderAddress.GetAddress2());
		request.WriteValue("FromCity", SenderAddress.GetCity());
		request.WriteValue("FromState", SenderAddress.GetState());
		request.WriteValue("FromPostalCode", SenderAddress.GetZip5());
		request.WriteValue("FromZIP4", SenderAddress.GetZip4());
		// Countries are sent as codes from GetCountryCode.
		request.WriteValue("FromCountry", this.GetCountryCode(SenderAddress.GetCountry()));
		request.WriteValue("FromPhone", FromParty.GetPhone());
		request.WriteValue("FromEMail", FromParty.GetEmail());
		request.WriteValue("ToName", ToParty.GetFullName());
		request.WriteValue("ToCompany", ToParty.GetCompany());
		request.WriteValue("ToAddress1", ToAddress.GetAddress1());
		request.WriteValue("ToAddress2", ToAddress.GetAddress2());
		request.WriteValue("ToCity", ToAddress.GetCity());
		request.WriteValue("ToState", ToAddress.GetState());
		request.WriteValue("ToPostalCode", ToAddress.GetZip5());
		request.WriteValue("ToZIP4", ToAddress.GetZip4());
		request.WriteValue("ToDeliveryPoint", "");
		request.WriteValue("ToCountry", this.GetCountryCode(ToAddress.GetCountry()));
		request.WriteValue("ToPhone", ToParty.GetPhone());
		request.WriteValue("ToEMail", ToParty.GetEmail());
		// The remaining options are appended after the addresses, just before the root is closed.
		WriteTrailingOptions(request);
		request.Append("</LabelRequest>");
		// Sends the text under the form field "labelRequestXML" to "GetPostageLabelXML", passing
		// the /Status and /ErrorMessage reply paths with it.
		this.SendEndiciaRequest("labelRequestXML", request.GetText(), "GetPostageLabelXML", false, "/Status", "/ErrorMessage");

		// A single Base64LabelImage is saved to the label file. Otherwise each child of Label is
		// decoded and saved as its own page file.
		if (XmlResponse.HasElement("/LabelRequestResponse/Base64LabelImage"))
		{
			XmlResponse.SelectPath("/LabelRequestResponse/Base64LabelImage");
			package.SetLabelImage(XmlResponse.GetText());
			WriteFile(package.GetLabelFile(), package.LabelImageData);
		}
		else
		{
			if (XmlResponse.HasElement("/LabelRequestResponse/Label"))
			{
				XmlResponse.SelectPath("/LabelRequestResponse/Label");

				// Pages are numbered from 1 because the "[n]" selector is 1-based. The child count
				// is read on each pass, after SelectPath("..") has returned to Label.
				for (int page = 1; page <= XmlResponse.GetChildCount(); ++page)
				{
					// Fresh buffers are made for each page, so the extension from one page cannot
					// carry over to the next.
					TextBuffer pagePath = new TextBuffer();
					TextBuffer pageImage = new TextBuffer();
					TextBuffer fileName = new TextBuffer();
					TextBuffer extension = new TextBuffer();
					TextBuffer pageFile = new TextBuffer();
					pagePath.SetText("[");
					pagePath.AppendInt(page);
					pagePath.Append("]");
					XmlResponse.SelectPath(pagePath.GetText());
					pageImage.SetText(XmlResponse.GetText());
					// Each page is decoded from Base64 here before writing, whereas the
					// single-image branch passes the reply text to SetLabelImage.
					pageImage.DecodeBase64();
					fileName.SetText(package.GetLabelFile());
					// Page files get ".pageN" before the extension. For example, "label.png" page
					// 2 becomes "label.page2.png", and "label" with no dot becomes "label.page2".
					int dot = fileName.LastIndexOf(".");

					if (dot != -1)
					{
						// The substring starts at the dot, so the extension keeps it. For example,
						// "label.png" gives ".png".
						extension.SetText(fileName.GetText().Substring(dot));
						fileName.Truncate(dot);
					}

					pageFile.SetText(fileName.GetText());
					pageFile.Append(".page");
					pageFile.AppendInt(page);
					pageFile.Append(extension.GetText());
					WriteFile(pageFile.GetText(), pageImage);
					// Moves back to the Label element so the next "[n]" path resolves among its
					// children.
					XmlResponse.SelectPath("..");
				}
			}
		}

		// TrackingNumber is preferred. PIC is used only when TrackingNumber is absent, and with
		// neither present the tracking number stays unchanged.
		if (XmlResponse.HasElement("/LabelRequestResponse/TrackingNumber"))
		{
			package.SetTrackingNumber(this.ReadValue("/LabelRequestResponse", "/TrackingNumber"));
		}
		else
		{
			if (XmlResponse.HasElement("/LabelRequestResponse/PIC"))
			{
				package.SetTrackingNumber(this.ReadValue("/LabelRequestResponse", "/PIC"));
			}
		}

		package.SetPostage(this.ReadValue("/LabelRequestResponse", "/FinalPostage"));
		// TransactionId is replaced by the reply value, so the next request sends the returned ID
		// as PartnerTransactionID.
		TransactionId.SetText(this.ReadValue("/LabelRequestResponse", "/TransactionID"));
		// LabelDate takes the reply's PostmarkDate, and later WebTools requests send that value as
		// LabelDate.
		LabelDate.SetText(this.ReadValue("/LabelRequestResponse", "/PostmarkDate"));
		PostageBalance.SetText(this.ReadValue("/LabelRequestResponse", "/PostageBalance"));
	}

	/// <summary>
	/// Writes a print-job XML file to the path held in the server setting, for a desktop program to
	/// pick up. No network call is made.
	/// </summary>
	private void WriteDazzleFile(int index)
	{
		XmlWriter request = new XmlWriter();
		request.SetFormat(this.XmlFormat);
		PackageItem package = (PackageItem) PackageList.GetItem(index);
		// The root tag and its fixed attributes are written by hand, with Test following
		// IsTestMode.
		request.SetText("<DAZzle ");
		request.Append("Prompt=\"NO\" AbortOnError=\"NO\" Test=\"");
		request.Append(this.IsTestMode() ? "YES" : "NO");
		request.Append("\" Start=\"PRINTING\" OutputFile=\"");
		TextBuffer outputFile = new TextBuffer();
		// Callers reach this only when the server setting is not empty and does not start with
		// "http", so it is read here as a file path.
		outputFile.SetText(this.Credentials.GetServer());
		// The output file name is the server path up to ".xml" followed by ".out.xml". For
		// example, "C:\jobs\ship.xml" gives "C:\jobs\ship.out.xml".
		outputFile.Slice(0, outputFile.IndexOf(".xml"));
		outputFile.Append(".out.xml");
		request.Append(outputFile.GetText());
		// Only one Package, always with ID 1, is written per job file, so each call covers a
		// single package.
		request.Append("\" SkipUnverified=\"NO\" AutoClose=\"YES\" AutoPrintCustomsForms=\"YES\">\r\n<Package ID=\"1\">\r\n");

		// Service types not listed here write no MailClass element.
		if (MailClass.Length() == 0)
		{
			// An explicit MailClass replaces the service-type mapping, as in the label web-service
			// request.
			switch (this.serviceType)
			{
				case 0:
					request.WriteValue("MailClass", "NONE");
					break;
				case 71:
					request.WriteValue("MailClass", "FIRST");
					break;
				case 72:
					request.WriteValue("MailClass", "PRIORITY");
					break;
				case 73:
					request.WriteValue("MailClass", "PARCELPOST");
					break;
				case 75:
					request.WriteValue("MailClass", "MEDIAMAIL");
					break;
				case 76:
					request.WriteValue("MailClass", "LIBRARYMAIL");
					break;
				case 70:
					request.WriteValue("MailClass", "EXPRESS");
					break;
			}
		}
		else
		{
			request.WriteValue("MailClass", MailClass.GetText());
		}

		this.WriteMailOptions(request);

		switch (package.GetPackagingType())
		{
			case 1:
				request.WriteValue("PackageType", "POSTCARD");
				break;
			case 2:
				request.WriteValue("PackageType", "ENVELOPE");
				break;
			case 3:
				request.WriteValue("PackageType", "FLAT");
				break;
			case 4:
				request.WriteValue("PackageType", "FLATRATEENVELOPE");
				break;
			case 18:
				request.WriteValue("PackageType", "FLATRATEBOX");
				break;
			case 21:
				request.WriteValue("PackageType", "FLATRATELARGEBOX");
				break;
			case 26:
				request.WriteValue("PackageType", "RECTPARCEL");
				break;
			case 27:
				request.WriteValue("PackageType", "NONRECTPARCEL");
				break;
		}

		// Weight is written as the package holds it, without the ToOunces conversion used by the
		// other requests.
		request.WriteValue("WeightOz", package.GetWeight());
		// Dimensions are written as the package holds them, with height sent as Depth.
		request.WriteValue("Width", package.GetWidth());
		request.WriteValue("Length", package.GetLength());
		request.WriteValue("Depth", package.GetHeight());
		// The print file takes the inverse flag, so Machinable true is written as NonMachinable
		// FALSE.
		request.WriteValue("NonMachinable", this.Machinable ? "FALSE" : "TRUE");
		// OversizeRate is TRUE only for size code 2.
		request.WriteValue("OversizeRate", package.GetSize() == 2 ? "TRUE" : "FALSE");
		request.WriteValue("Stealth", this.Stealth ? "TRUE" : "FALSE");
		request.WriteValue("SignatureWaiver", package.GetSignatureType() == 4 ? "TRUE" : "FALSE");

		if (this.serviceType == 70)
		{
			// The express-only options are written just for service type 70.
			request.WriteValue("ExpressMailPremiumService", this.IsPremiumService() ? "TRUE" : "FALSE");
			request.WriteValue("NoHolidayDelivery", IsSundayHolidayDelivery() ? "TRUE" : "FALSE");
			request.WriteValue("NoWeekendDelivery", IsNoWeekendDelivery() ? "TRUE" : "FALSE");
		}

		// The Services tag is built with string concatenation. Each attribute is ON or OFF except
		// InsuredMail, which takes the insurance name.
		request.Append("<Services RegisteredMail=\"" + (IsRegisteredMail() ? "ON" : "OFF"));
		request.Append("\" InsuredMail=\"" + GetInsuranceName(InsuranceType));
		request.Append("\" CertifiedMail=\"" + (this.labelType == 1 ? "ON" : "OFF"));
		request.Append("\" RestrictedDelivery=\"" + (IsRestrictedDelivery() ? "ON" : "OFF"));
		request.Append("\" CertificateOfMailing=\"" + (IsCertificateOfMailing() ? "ON" : "OFF"));
		request.Append("\" ReturnReceipt=\"" + (this.IsReturnReceipt() ? "ON" : "OFF"));
		// Signature confirmation is ON for every signature type except 4.
		request.Append("\" SignatureConfirmation=\"" + (package.GetSignatureType() == 4 ? "OFF" : "ON"));
		request.Append("\" COD=\"" + (IsCod() ? "ON" : "OFF"));
		request.Append("\" />\r\n");
		request.WriteValue("CostCenterAlphaNumeric", this.CostCenter.GetText());
		request.WriteValue("Value", "");
		request.WriteValue("Description", package.GetDescription());
		WriteCustomsItems(request, package.GetCustomsItems());
		// Only the recipient details are filled. Every rubber stamp and return-address line below
		// is sent empty.
		request.WriteValue("ToName", ToParty.GetFullName());
		request.WriteValue("ToTitle", "");
		request.WriteValue("ToCompany", ToParty.GetCompany());
		request.WriteValue("ToAddress1", ToAddress.GetAddress1());
		request.WriteValue("ToAddress2", ToAddress.GetAddress2());
		request.WriteValue("ToCity", ToAddress.GetCity());
		request.WriteValue("ToState", ToAddress.GetState());
		request.WriteValue("ToPostalCode", ToAddress.GetZip5());
		request.WriteValue("ToZIP4", ToAddress.GetZip4());
		request.WriteValue("ToCountry", this.GetCountryCode(ToAddress.GetCountry()));
		request.WriteValue("ToDeliveryPoint", "");
		request.WriteValue("ToCarrierRoute", "");
		request.WriteValue("ToReturnCode", "");
		request.WriteValue("ToEMail", ToParty.GetEmail());
		request.WriteValue("ToPhone", ToParty.GetPhone());
		request.WriteValue("RubberStamp1", "");
		request.WriteValue("RubberStamp2", "");
		request.WriteValue("RubberStamp3", "");
		request.WriteValue("ReturnAddress1", "");
		request.WriteValue("ReturnAddress2", "");
		request.WriteValue("ReturnAddress3", "");
		request.WriteValue("ReturnAddress4", "");
		request.WriteValue("ReturnAddress5", "");
		request.WriteValue("ReturnAddress6", "");
		request.Append("</Package>\r\n</DAZzle>");
		// The job file is written to the server path itself, the same path from which OutputFile
		// was derived.
		WriteFile(this.Credentials.GetServer(), request);
	}

	public string RequestConfirmationNumber()
	{
		string result = "";
		// Signature type 4 asks for a delivery-confirmation number. Every other signature type
		// asks for a signature-confirmation number.
		PackageItem package = (PackageItem) PackageList.GetItem(0);

		if (package.GetSignatureType() == 4)
		{
			this.RequestDeliveryConfirmationPic();
		}
		else
		{
			this.RequestSignatureConfirmationPic();
		}

		// The number is read back from package 0, where the PIC method stored it.
		result = package.GetTrackingNumber();
		return result;
	}

	/// <summary>
	/// Provider 1 uses the XML pickup service. Every other provider uses WebTools.
	/// </summary>
	public string CancelCarrierPickup(string confirmationNumber)
	{
		// Provider 1 returns early. Every other provider builds the WebTools cancel request below.
		string status = "";

		if (this.Provider == 1)
		{
			return this.CancelCarrierPickupXml(confirmationNumber);
		}

		// The root element name is the API name with "Request" appended, which gives
		// "CarrierPickupCancelRequest".
		string apiName = "CarrierPickupCancel";
		XmlWriter request = new XmlWriter();
		TextBuffer requestName = new TextBuffer();
		requestName.Append(apiName);
		requestName.Append("Request");
		request.Append("<");
		request.Append(requestName.GetText());
		request.Append(" USERID=\"");
		request.Append(Credentials.GetUserId());
		request.Append("\" PASSWORD=\"");
		request.Append(Credentials.GetPassword());
		request.Append("\">");
		request.WriteElement("FirmName", FromParty.GetCompany(), true);
		// The sender's Address2 goes out as SuiteOrApt and Address1 as Address2.
		request.WriteElement("SuiteOrApt", SenderAddress.GetAddress2(), true);
		request.WriteElement("Address2", SenderAddress.GetAddress1(), true);
		// Urbanization is always sent empty.
		request.WriteElement("Urbanization", "", true);
		request.WriteElement("City", SenderAddress.GetCity(), true);
		request.WriteElement("State", SenderAddress.GetState(), true);
		request.WriteElement("ZIP5", SenderAddress.GetZip5(), true);
		request.WriteElement("ZIP4", SenderAddress.GetZip4(), true);
		request.WriteElement("ConfirmationNumber", confirmationNumber, true);
		request.EndElement(requestName.GetText());
		SendWebToolsRequest(request.GetText(), apiName);
		// The pickup response is parsed before Status is read, so the sender fields on this object
		// reflect the response.
		ParsePickupResponse();
		this.XmlResponse.SelectPath("/");
		requestName.SetText("/");
		requestName.Append(this.XmlResponse.GetElementName());
		// Status is read with an empty base path rather than under the root element name.
		status = this.ReadValue("", "/Status");
		return status;
	}

	public string CancelCarrierPickupXml(string confirmationNumber)
	{
		string status = "";
		XmlWriter request = new XmlWriter();
		request.SetFormat(this.XmlFormat);
		// The XML declaration is written first, then the root, unlike in the WebTools requests.
		request.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n");
		request.Append("<CarrierPickupCancel>\r\n");
		// AccountID is filled from GetAccountId in this request.
		request.WriteElement("AccountID", Credentials.GetAccountId(), true);
		request.WriteElement("PassPhrase", Credentials.GetPassword(), true);
		// Test follows UseTestServer here, not IsTestMode.
		request.WriteValue("Test", this.UseTestServer ? "Y" : "N");
		request.WriteElement("CompanyName", FromParty.GetCompany(), true);
		request.WriteElement("SuiteOrApt", SenderAddress.GetAddress2(), true);
		request.WriteElement("Address", SenderAddress.GetAddress1(), true);
		request.WriteElement("City", SenderAddress.GetCity(), true);
		request.WriteElement("State", SenderAddress.GetState(), true);
		request.WriteElement("ZIP5", SenderAddress.GetZip5(), true);
		request.WriteElement("ZIP4", SenderAddress.GetZip4(), true);
		request.WriteElement("ConfirmationNumber", confirmationNumber, true);
		request.Append("</CarrierPickupCancel>\r\n");
		// The error number and description paths under /Response/Error are passed with the
		// request.
		this.SendEndiciaRequest("XMLInput", request.GetText(), "CarrierPickupCancel", true, "/Response/Error/Number", "/Response/Error/Description");
		this.XmlResponse.SelectPath("/");
		// Status comes from /Response/Status. Nothing else in the reply is copied back.
		status = this.ReadValue("", "/Response/Status");
		return status;
	}

	/// <summary>
	/// Provider 1 uses the XML pickup service. Every other provider uses WebTools.
	/// </summary>
	public string ChangeCarrierPickup(string confirmationNumber)
	{
		string status = "";

		if (this.Provider == 1)
		{
			return this.ChangeCarrierPickupXml(confirmationNumber);
		}

		string apiName = "CarrierPickupChange";
		XmlWriter request = new XmlWriter();
		TextBuffer requestName = new TextBuffer();
		requestName.Append(apiName);
		requestName.Append("Request");
		request.Append("<");
		request.Append(requestName.GetText());
		request.Append(" USERID=\"");
		request.Append(Credentials.GetUserId());
		request.Append("\" PASSWORD=\"");
		request.Append(Credentials.GetPassword());
		request.Append("\">");
		request.WriteElement("FirstName", FromParty.GetFirstName(), true);
		request.WriteElement("LastName", FromParty.GetLastName(), true);
		request.WriteElement("FirmName", FromParty.GetCompany(), true);
		request.WriteElement("SuiteOrApt", SenderAddress.GetAddress2(), true);
		request.WriteElement("Address2", SenderAddress.GetAddress1(), true);
		request.WriteElement("Urbanization", "", true);
		request.WriteElement("City", SenderAddress.GetCity(), true);
		request.WriteElement("State", SenderAddress.GetState(), true);
		request.WriteElement("ZIP5", SenderAddress.GetZip5(), true);
		request.WriteElement("ZIP4", SenderAddress.GetZip4(), true);
		request.WriteElement("Phone", FromParty.GetPhone(), true);
		// Extension is sent as a required element even when it is empty.
		request.WriteElement("Extension", senderPhoneExt.GetText(), true);
		// Each service type is always sent, with a count of zero when none were set.
		request.Append("<Package><ServiceType>ExpressMail</ServiceType><Count>");
		request.AppendInt(expressMailCount);
		request.Append("</Count></Package>");
		request.Append("<Package><ServiceType>International</ServiceType><Count>");
		request.AppendInt(internationalCount);
		request.Append("</Count></Package>");
		request.Append("<Package><ServiceType>OtherPackages</ServiceType><Count>");
		request.AppendInt(otherPackagesCount);
		request.Append("</Count></Package>");
		request.Append("<Package><ServiceType>PriorityMail</ServiceType><Count>");
		request.AppendInt(priorityMailCount);
		request.Append("</Count></Package>");
		request.WriteIntElement("EstimatedWeight", estimatedWeight, true);
		// Provider 1 has already returned above, so the long location names apply here. For
		// example, 1 gives "Front Door".
		request.WriteElement("PackageLocation", this.GetPackageLocationName(packageLocation), true);
		request.WriteElement("SpecialInstructions", specialInstructions.GetText(), true);
		request.WriteElement("ConfirmationNumber", confirmationNumber, true);
		request.EndElement(requestName.GetText());
		SendWebToolsRequest(request.GetText(), apiName);
		// Parsing the reply overwrites the sender, instructions, weight, location and counts on
		// this object.
		ParsePickupResponse();
		this.XmlResponse.SelectPath("/");
		requestName.SetText("/");
		requestName.Append(this.XmlResponse.GetElementName());
		status = this.ReadValue("", "/Status");
		return status;
	}

	public string ChangeCarrierPickupXml(string confirmationNumber)
	{
		string status = "";
		XmlWriter request = new XmlWriter();
		request.SetFormat(this.XmlFormat);
		request.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n");
		request.Append("<CarrierPickupChange>\r\n");
		// AccountID is filled from GetUserId in this request.
		request.WriteElement("AccountID", Credentials.GetUserId(), true);
		request.WriteElement("PassPhrase", Credentials.GetPassword(), true);
		request.WriteValue("Test", this.UseTestServer ? "Y" : "N");
		request.WriteElement("FirstName", FromParty.GetFirstName(), true);
		request.WriteElement("LastName", FromParty.GetLastName(), true);
		request.WriteElement("CompanyName", FromParty.GetCompany(), true);
		request.WriteElement("SuiteOrApt", SenderAddress.GetAddress2(), true);
		request.WriteElement("Address", SenderAddress.GetAddress1(), true);
		request.WriteElement("City", SenderAddress.GetCity(), true);
		request.WriteElement("State", SenderAddress.GetState(), true);
		request.WriteElement("ZIP5", SenderAddress.GetZip5(), true);
		request.WriteElement("ZIP4", SenderAddress.GetZip4(), true);
		request.WriteElement("Phone", FromParty.GetPhone(), true);
		request.WriteElement("Extension", senderPhoneExt.GetText(), true);
		// When reached through ChangeCarrierPickup, Provider is 1, so the two-letter codes apply.
		// For example, 1 gives "fd".
		request.WriteElement("PackageLocation", this.GetPackageLocationName(packageLocation), true);
		// SpecialInstructions is written as a plain value, not as a required element.
		request.WriteValue("SpecialInstructions", specialInstructions.GetText());
		request.WriteElement("ConfirmationNumber", confirmationNumber, true);
		request.Append("</CarrierPickupChange>\r\n");
		this.SendEndiciaRequest("XMLInput", request.GetText(), "CarrierPickupChange", true, "/Response/Error/Number", "/Response/Error/Description");
		this.XmlResponse.SelectPath("/");
		// CarrierRoute and LabelDate are overwritten from the reply before Status is returned.
		carrierRoute.SetText(this.ReadValue("", "/Response/CarrierRoute"));
		LabelDate.SetText(this.ReadValue("", "/Response/Date"));
		status = this.ReadValue("", "/Response/Status");
		return status;
	}

	public void CheckCarrierPickupAvailability()
	{
		string apiName = "CarrierPickupAvailability";
		XmlWriter request = new XmlWriter();
		TextBuffer requestName = new TextBuffer();
		requestName.Append(apiName);
		requestName.Append("Request");
		request.Append("<");
		request.Append(requestName.GetText());
		request.Append(" USERID=\"");
		request.Append(Credentials.GetUserId());
		request.Append("\" PASSWORD=\"");
		request.Append(Credentials.GetPassword());
		request.Append("\">");
		request.WriteElement("FirmName", FromParty.GetCompany(), true);
		request.WriteElement("SuiteOrApt", SenderAddress.GetAddress2(), true);
		request.WriteElement("Address2", SenderAddress.GetAddress1(), true);
		request.WriteElement("Urbanization", "", true);
		request.WriteElement("City", SenderAddress.GetCity(), true);
		request.WriteElement("State", SenderAddress.GetState(), true);
		request.WriteElement("ZIP5", SenderAddress.GetZip5(), true);
		request.WriteElement("ZIP4", SenderAddress.GetZip4(), true);
		request.EndElement(requestName.GetText());
		SendWebToolsRequest(request.GetText(), apiName);
		// Nothing is returned. The availability reply is copied into the sender, pickup and count
		// fields by ParsePickupResponse.
		ParsePickupResponse();
	}

	public void InquireCarrierPickup(string confirmationNumber)
	{
		string apiName = "CarrierPickupInquiry";
		XmlWriter request = new XmlWriter();
		TextBuffer requestName = new TextBuffer();
		requestName.Append(apiName);
		requestName.Append("Request");
		request.Append("<");
		request.Append(requestName.GetText());
		request.Append(" USERID=\"");
		request.Append(Credentials.GetUserId());
		request.Append("\" PASSWORD=\"");
		request.Append(Credentials.GetPassword());
		request.Append("\">");
		request.WriteElement("FirmName", FromParty.GetCompany(), true);
		request.WriteElement("SuiteOrApt", SenderAddress.GetAddress2(), true);
		request.WriteElement("Address2", SenderAddress.GetAddress1(), true);
		request.WriteElement("Urbanization", "", true);
		request.WriteElement("City", SenderAddress.GetCity(), true);
		request.WriteElement("State", SenderAddress.GetState(), true);
		request.WriteElement("ZIP5", SenderAddress.GetZip5(), true);
		request.WriteElement("ZIP4", SenderAddress.GetZip4(), true);
		request.WriteElement("ConfirmationNumber", confirmationNumber, true);
		request.EndElement(requestName.GetText());
		SendWebToolsRequest(request.GetText(), apiName);
		// The inquiry reply is copied into this object's fields, and the caller reads them
		// afterwards.
		ParsePickupResponse();
	}

	/// <summary>
	/// Provider 1 uses the XML pickup service, provider 2 uses SOAP, and the rest fall through to
	/// WebTools.
	/// </summary>
	public string SchedulePickup()
	{
		// Providers 1 and 2 return before the WebTools request is built.
		string confirmationNumber = "";

		if (this.Provider == 1)
		{
			return this.RequestCarrierPickupXml();
		}
		else
		{
			if (this.Provider == 2)
			{
				return this.RequestCarrierPickupSoap();
			}
		}

		string apiName = "CarrierPickupSchedule";
		XmlWriter request = new XmlWriter();
		TextBuffer requestName = new TextBuffer();
		requestName.Append(apiName);
		requestName.Append("Request");
		request.Append("<");
		request.Append(requestName.GetText());
		request.Append(" USERID=\"");
		request.Append(Credentials.GetUserId());
		request.Append("\" PASSWORD=\"");
		request.Append(Credentials.GetPassword());
		request.Append("\">");
		request.WriteElement("FirstName", FromParty.GetFirstName(), true);
		request.WriteElement("LastName", FromParty.GetLastName(), true);
		request.WriteElement("FirmName", FromParty.GetCompany(), true);
		request.WriteElement("SuiteOrApt", SenderAddress.GetAddress2(), true);
		request.WriteElement("Address2", SenderAddress.GetAddress1(), true);
		request.WriteElement("Urbanization", "", true);
		request.WriteElement("City", SenderAddress.GetCity(), true);
		request.WriteElement("State", SenderAddress.GetState(), true);
		request.WriteElement("ZIP5", SenderAddress.GetZip5(), true);
		request.WriteElement("ZIP4", SenderAddress.GetZip4(), true);
		request.WriteElement("Phone", FromParty.GetPhone(), true);
		request.WriteElement("Extension", senderPhoneExt.GetText(), true);
		// Counts are sent for all four service types, including those that are zero.
		request.Append("<Package><ServiceType>ExpressMail</ServiceType><Count>");
		request.AppendInt(expressMailCount);
		request.Append("</Count></Package>");
		request.Append("<Package><ServiceType>International</ServiceType><Count>");
		request.AppendInt(internationalCount);
		request.Append("</Count></Package>");
		request.Append("<Package><ServiceType>OtherPackages</ServiceType><Count>");
		request.AppendInt(otherPackagesCount);
		request.Append("</Count></Package>");
		request.Append("<Package><ServiceType>PriorityMail</ServiceType><Count>");
		request.AppendInt(priorityMailCount);
		request.Append("</Count></Package>");
		request.WriteIntElement("EstimatedWeight", estimatedWeight, true);
		// The long location names apply, since provider 1 has already returned above.
		request.WriteElement("PackageLocation", this.GetPackageLocationName(packageLocation), true);
		request.WriteElement("SpecialInstructions", specialInstructions.GetText(), true);
		request.EndElement(requestName.GetText());
		SendWebToolsRequest(request.GetText(), apiName);
		ParsePickupResponse();
		this.XmlResponse.SelectPath("/");
		requestName.SetText("/");
		requestName.Append(this.XmlResponse.GetElementName());
		// Unlike in the cancel and change requests, the confirmation number is read under the
		// reply's root element name.
		confirmationNumber = this.ReadValue(requestName.GetText(), "/ConfirmationNumber");
		return confirmationNumber;
	}

	public string RequestCarrierPickupXml()
	{
		string confirmationNumber = "";
		XmlWriter request = new XmlWriter();
		request.SetFormat(this.XmlFormat);
		request.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n");
		request.Append("<CarrierPickupRequest>\r\n");
		request.WriteElement("AccountID", Credentials.GetUserId(), true);
		request.WriteElement("PassPhrase", Credentials.GetPassword(), true);
		request.WriteValue("Test", this.UseTestServer ? "Y" : "N");
		request.WriteElement("FirstName", FromParty.GetFirstName(), true);
		request.WriteElement("LastName", FromParty.GetLastName(), true);
		request.WriteElement("CompanyName", FromParty.GetCompany(), true);
		request.WriteElement("SuiteOrApt", SenderAddress.GetAddress2(), true);
		request.WriteElement("Address", SenderAddress.GetAddress1(), true);
		request.WriteElement("City", SenderAddress.GetCity(), true);
		request.WriteElement("State", SenderAddress.GetState(), true);
		request.WriteElement("ZIP5", SenderAddress.GetZip5(), true);
		request.WriteElement("ZIP4", SenderAddress.GetZip4(), true);
		request.WriteElement("Phone", FromParty.GetPhone(), true);
		request.WriteElement("Extension", senderPhoneExt.GetText(), true);
		// When reached through SchedulePickup, Provider is 1, so the two-letter location codes are
		// sent.
		request.WriteElement("PackageLocation", this.GetPackageLocationName(packageLocation), true);
		request.WriteValue("SpecialInstructions", specialInstructions.GetText());
		request.Append("</CarrierPickupRequest>\r\n");
		this.SendEndiciaRequest("XMLInput", request.GetText(), "CarrierPickupRequest", true, "/Response/Error/Number", "/Response/Error/Description");
		this.XmlResponse.SelectPath("/");
		// CarrierRoute and LabelDate are overwritten from the reply before the confirmation number
		// is returned.
		carrierRoute.SetText(this.ReadValue("", "/Response/CarrierRoute"));
		LabelDate.SetText(this.ReadValue("", "/Response/Date"));
		confirmationNumber = this.ReadValue("", "/Response/ConfirmationNumber");
		return confirmationNumber;
	}

	public string RequestCarrierPickupSoap()
	{
		string confirmationNumber = "";
		// Only the body elements are written here, with no root, credentials or declaration. The
		// text and its length are passed to SendSoapRequest.
		XmlWriter request = new XmlWriter();
		string responsePath = "/Envelope/Body/CarrierPickupResponse";
		request.WriteElement("FirstName", FromParty.GetFirstName(), true);
		request.WriteElement("LastName", FromParty.GetLastName(), true);
		// A false flag marks the optional elements, such as Company, ZIP4 and PhoneExt.
		request.WriteElement("Company", FromParty.GetCompany(), false);
		request.WriteElement("Address", SenderAddress.GetAddress1(), true);
		request.WriteElement("City", SenderAddress.GetCity(), true);
		request.WriteElement("State", SenderAddress.GetState(), true);
		request.WriteElement("ZIP", SenderAddress.GetZip5(), true);
		request.WriteElement("ZIP4", SenderAddress.GetZip4(), false);
		request.WriteElement("PhoneNumber", FromParty.GetPhone(), true);
		request.WriteElement("PhoneExt", senderPhoneExt.GetText(), false);
		// The piece count is always sent as "1".
		request.WriteElement("NumberOfPriorityMailPieces", "1", false);
		request.WriteIntElement("TotalWeightOfPackagesLbs", estimatedWeight, true);
		// Uses the SOAP location names, so location 0 gives an empty required element.
		request.WriteElement("PackageLocation", this.GetSoapPackageLocationName(packageLocation), true);

		// SpecialInstruction is sent only when the location is 9, Other.
		if (packageLocation == 9)
		{
			request.WriteElement("SpecialInstruction", specialInstructions.GetText(), true);
		}

		this.SendSoapRequest("CarrierPickup", request.GetText(), request.Length());

		// When the expected response element is missing, an empty confirmation number is returned
		// and LabelDate keeps its old value.
		if (this.XmlResponse.HasElement(responsePath))
		{
			this.XmlResponse.SelectPath(responsePath);
			LabelDate.SetText(this.ReadValue(responsePath, "/PickupDate"));
			confirmationNumber = this.ReadValue(responsePath, "/ConfirmationNumber");
		}

		return confirmationNumber;
	}

	/// <summary>
	/// Restores the defaults: service type 72, Machinable true, bad addresses allowed, provider 0,
	/// and all counts and texts cleared.
	/// </summary>
	public override void ResetState()
	{
		// The base reset runs first, so the defaults set below take effect over anything the base
		// leaves.
		base.ResetState();
		standardizeAddress = false;
		rmaBarcode = false;
		addressServiceRequested = false;
		// Machinable is reset to true, so the print-job file writes NonMachinable FALSE until it
		// is changed.
		Machinable = true;
		allowBadAddress = true;
		automationRate = false;
		carrierRoute.Clear();
		priorityMailCount = 0;
		otherPackagesCount = 0;
		internationalCount = 0;
		expressMailCount = 0;
		facilityId.Clear();
		labelType = 0;
		insuranceCost.Clear();
		LabelOption.Clear();
		LabelSize = 0;
		ImageResolution = 0;
		ImageRotation = 0;
		packageLocation = 0;
		permitAddress.Reset();
		permitNumber.Clear();
		zone.Clear();
		fromAddress.Reset();
		// Provider 0 sends every label and pickup request through WebTools.
		Provider = 0;
		endiciaPoZipCode.Clear();
		rmaNumber.Clear();
		estimatedWeight = 0;
		// Clearing ServiceFlags also clears the merchandise-return flag, so after a reset
		// RequestWebToolsLabel chooses by service type.
		ServiceFlags = 0L;
		senderPhoneExt.Clear();
		// 72 maps to "Priority" for every provider.
		serviceType = 72;
		specialInstructions.Clear();
		replyPostage = false;
		printScanBasedLabel = false;
	}

	public override void Release()
	{
		// Delegates entirely to the base class.
		base.Release();
	}

	/// <summary>
	/// Copies the sender, pickup details and per-service package counts from the last pickup
	/// response back into this object. It overwrites whatever the caller had set.
	/// </summary>
	private void ParsePickupResponse()
	{
		TextBuffer root = new TextBuffer();
		TextBuffer value = new TextBuffer();
		// A separate parser handles the Package run, so the shared XmlResponse keeps its own
		// selection.
		XmlParser parser = new XmlParser(null, new object());
		this.XmlResponse.SelectPath("/");
		root.Append("/");
		root.Append(this.XmlResponse.GetElementName());
		FromParty.SetFirstName(this.ReadValue(root.GetText(), "/FirstName"));
		FromParty.SetLastName(this.ReadValue(root.GetText(), "/LastName"));
		// FirmName from the reply becomes the sender company.
		FromParty.SetCompany(this.ReadValue(root.GetText(), "/FirmName"));
		SenderAddress.SetAddress2(this.ReadValue(root.GetText(), "/SuiteOrApt"));
		// This reverses the swap used when sending, where Address1 goes out as SuiteOrApt and
		// Address2 as Address2, so the stored address comes back the same way round.
		SenderAddress.SetAddress1(this.ReadValue(root.GetText(), "/Address2"));
		SenderAddress.SetCity(this.ReadValue(root.GetText(), "/City"));
		SenderAddress.SetState(this.ReadValue(root.GetText(), "/State"));
		// value is used first for the joined ZIP code and later for the weight text.
		value.SetText(this.ReadValue(root.GetText(), "/ZIP5"));
		string zip4 = this.ReadValue(root.GetText(), "/ZIP4");

		// The ZIP+4 suffix is joined only when present. For example, "12345" and "6789" give
		// "12345-6789", and an empty ZIP4 leaves "12345".
		if (this.GetLength(zip4) > 0)
		{
			value.Append("-");
			value.Append(zip4);
		}

		SenderAddress.SetZipCode(value.GetText());
		FromParty.SetPhone(this.ReadValue(root.GetText(), "/Phone"));
		senderPhoneExt.SetText(this.ReadValue(root.GetText(), "/Extension"));
		specialInstructions.SetText(this.ReadValue(root.GetText(), "/SpecialInstructions"));
		carrierRoute.SetText(this.ReadValue(root.GetText(), "/CarrierRoute"));
		// LabelDate takes the pickup Date from the reply.
		LabelDate.SetText(this.ReadValue(root.GetText(), "/Date"));
		value.SetText(this.ReadValue(root.GetText(), "/EstimatedWeight"));
		// The weight text is converted with ToInt before it is stored.
		estimatedWeight = value.ToInt();
		// ParsePackageLocation only returns 0 to 9, so SetPackageLocation cannot throw here. Names
		// it does not recognise become 0.
		this.SetPackageLocation(this.ParsePackageLocation(this.ReadValue(root.GetText(), "/PackageLocation")));
		// All four counts are zeroed before parsing. A service type missing from the response then
		// reads as 0, and an early return below still leaves them at 0.
		SetExpressMailCount(0);
		this.SetPriorityMailCount(0);
		SetOtherPackagesCount(0);
		SetInternationalCount(0);
		TextBuffer packages = new TextBuffer();
		// The sliced run of Package elements has no single root. Wrapping it in <Packages> gives
		// the parser one document element to select and count children under.
		packages.Append("<Packages>");
		TextBuffer response = new TextBuffer();
		// Package counts are taken from the raw reply text rather than from XmlResponse.
		response.Assign(this.RawResponse);
		// The first opening tag and the last closing tag bound the slice, so every Package element
		// between them is kept.
		int start = response.IndexOf("<Package>");
		int end = response.LastIndexOf("</Package>");

		// With no Package element in the raw response, the counts stay at zero and no parsing is
		// done.
		if (start == -1 ? true : end == -1)
		{
			return;
		}

		// 10 is the length of "</Package>", so the slice keeps the last closing tag. For example,
		// a first "<Package>" at 40 and a last "</Package>" at 200 keep offsets 40 to 210.
		response.Slice(start, end + 10);
		packages.Append(response.GetText());
		packages.Append("</Packages>");
		// The parser is reset and set to build a DOM, so SelectPath and GetChildCount work on the
		// parsed text.
		parser.Reset();
		parser.SetBuildDom(true);
		parser.Parse(packages.GetText());
		parser.SelectPath("/Packages");
		TextBuffer path = new TextBuffer();
		TextBuffer serviceName = new TextBuffer();
		// Number of Package children under the added Packages root.
		int count = parser.GetChildCount();

		// Entries are visited in order, so if a service name appears twice the later Count wins.
		for (int i = 0; i < count; ++i)
		{
			// Child selectors are 1-based, hence i + 1. For example, the first child is
			// "/Packages/[1]/ServiceType".
			path.SetText("/Packages/[");
			path.AppendInt(i + 1);
			path.Append("]/ServiceType");
			parser.SelectPath(path.GetText());
			serviceName.SetText(parser.GetText());
			path.SetText("/Packages/[");
			path.AppendInt(i + 1);
			path.Append("]/Count");
			// Count is selected before the name is compared, so parser.GetText() in the branches
			// below returns the count.
			parser.SelectPath(path.GetText());

			if (serviceName.EqualsIgnoreCase("ExpressMail"))
			{
				// int.Parse throws on an empty or non-numeric Count, which aborts the rest of the
				// parse.
				SetExpressMailCount(int.Parse(parser.GetText()));
			}
			else
			{
				if (serviceName.EqualsIgnoreCase("PriorityMail"))
				{
					SetPriorityMailCount(int.Parse(parser.GetText()));
				}
				else
				{
					if (serviceName.EqualsIgnoreCase("International"))
					{
						SetInternationalCount(int.Parse(parser.GetText()));
					}
					else
					{
						// Service names are matched ignoring case. Unknown names are skipped and
						// leave their counts unchanged.
						if (serviceName.EqualsIgnoreCase("OtherPackages"))
						{
							SetOtherPackagesCount(int.Parse(parser.GetText()));
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Provider 1 gets the short names. For other providers, 70, 79, 80 and 81 map to an empty
	/// string, and 73 depends on UseStandardPost.
	/// </summary>
	private string GetServiceTypeName(int value)
	{
		// Value 74 and any unknown value fall through to the default and give an empty string.
		switch (value)
		{
			case 70:
				return this.Provider == 1 ? "Express" : "";
			case 72:
				return "Priority";
			case 71:
				return this.Provider == 1 ? "First" : "First Class";
			case 73:
				// For example, a provider other than 1 with UseStandardPost true gives "Standard
				// Post", and with it false gives "Parcel Post".
				return this.Provider == 1 ? "StandardPost" : (this.UseStandardPost ? "Standard Post" : "Parcel Post");
			case 75:
				return this.Provider == 1 ? "MediaMail" : "Media Mail";
			case 76:
				return this.Provider == 1 ? "LibraryMail" : "Library Mail";
			case 79:
				return this.Provider == 1 ? "ParcelSelect" : "";
			case 80:
				return this.Provider == 1 ? "CriticalMail" : "";
			case 81:
				return this.Provider == 1 ? "StandardMail" : "";
			default:
				return "";
		}
	}

	/// <summary>
	/// Provider 1 gets two-letter codes and other providers get the long names. 0 and unknown
	/// values give an empty string.
	/// </summary>
	private string GetPackageLocationName(int value)
	{
		switch (value)
		{
			case 0:
				return "";
			case 1:
				return this.Provider == 1 ? "fd" : "Front Door";
			case 2:
				return this.Provider == 1 ? "bd" : "Back Door";
			case 3:
				return this.Provider == 1 ? "sd" : "Side Door";
			case 4:
				return this.Provider == 1 ? "kd" : "Knock on Door/Ring Bell";
			case 5:
				return this.Provider == 1 ? "mr" : "Mail Room";
			case 6:
				return this.Provider == 1 ? "of" : "Office";
			case 7:
				return this.Provider == 1 ? "rc" : "Reception";
			case 8:
				return this.Provider == 1 ? "im" : "In/At Mailbox";
			case 9:
				return this.Provider == 1 ? "ot" : "Other";
			default:
				return "";
		}
	}

	/// <summary>
	/// Maps locations 1 to 9 to the SOAP pickup names. 0 and any other value give an empty string,
	/// which the SOAP request still writes as a required element.
	/// </summary>
	private string GetSoapPackageLocationName(int value)
	{
		switch (value)
		{
			case 0:
				return "";
			case 1:
				return "FrontDoor";
			case 2:
				return "BackDoor";
			case 3:
				return "SideDoor";
			case 4:
				return "KnockOnDoorOrRingBell";
			case 5:
				return "MailRoom";
			case 6:
				return "Office";
			case 7:
				return "Reception";
			case 8:
				return "InOrAtMailbox";
			case 9:
				return "Other";
			default:
				return "";
		}
	}

	/// <summary>
	/// Matches the long WebTools names ignoring case. The short two-letter Endicia codes and any
	/// unknown text all map to 0.
	/// </summary>
	private int ParsePackageLocation(string value)
	{
		// The checks run in order and the first case-insensitive match wins. For example, "mail
		// room" gives 5.
		if (CompareNoCase(value, "Front Door") == 0)
		{
			return 1;
		}
		else
		{
			if (CompareNoCase(value, "Back Door") == 0)
			{
				return 2;
			}
			else
			{
				if (CompareNoCase(value, "Side Door") == 0)
				{
					return 3;
				}
				else
				{
					if (CompareNoCase(value, "Knock on Door/Ring Bell") == 0)
					{
						return 4;
					}
					else
					{
						if (CompareNoCase(value, "Mail Room") == 0)
						{
							return 5;
						}
						else
						{
							if (CompareNoCase(value, "Office") == 0)
							{
								return 6;
							}
							else
							{
								if (CompareNoCase(value, "Reception") == 0)
								{
									return 7;
								}
								else
								{
									if (CompareNoCase(value, "In/At Mailbox") == 0)
									{
										return 8;
									}
									else
									{
										if (CompareNoCase(value, "Other") == 0)
										{
											return 9;
										}
										else
										{
											return 0;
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

	private void RequestStampsLabel(int index)
	{
		XmlWriter request = new XmlWriter();
		TextBuffer serviceCode = new TextBuffer();
		TextBuffer weight = new TextBuffer();
		PackageItem package = (PackageItem) PackageList.GetItem(index);

		// A transaction ID is created only when none exists, so repeat calls reuse the same ID
		// until it is cleared.
		if (this.IntegratorTransactionId.Length() <= 0)
		{
			// CreateTransactionId fills the buffer passed to it.
			this.CreateTransactionId(this.IntegratorTransactionId);
		}

		// The service code comes from the stored service type. The weight is taken as the package
		// holds it, without conversion.
		serviceCode.Append(this.GetStampsServiceCode(serviceType));
		weight.Append(package.GetWeight());
		request.WriteValue("IntegratorTxID", this.IntegratorTransactionId.GetText());
		request.StartElement("Rate");
		// Rate uses the full ZIP code texts, while the From and To blocks send Zip5 and Zip4
		// separately.
		request.WriteElement("FromZIPCode", SenderAddress.GetZipCode(), false);
		request.WriteElement("ToZIPCode", ToAddress.GetZipCode(), false);
		// WriteRate receives LabelDate, the package, service code, weight, Machinable and the
		// mapped label size, and writes the rate body.
		WriteRate(request, LabelDate, package, serviceCode, weight, Machinable, this.GetStampsLabelSize(LabelSize));
		// The built-in add-ons come first in a fixed order, followed by the caller's AddOnCodes
		// list.
		request.StartElement("AddOns");

		// Insurance add-on is added only when an insured value is present.
		if (this.GetLength(package.GetInsuredValue()) != 0)
		{
			// The insurance add-on code follows InsuranceType. Unlike the label web service, there
			// is no auto-insure step here.
			WriteAddOn(request, this.GetStampsInsuranceCode(InsuranceType));
		}

		if (IsCod())
		{
			WriteAddOn(request, "US-A-COD");
		}

		if (IsRegisteredMail())
		{
			WriteAddOn(request, "US-A-REG");
		}

		if (IsRestrictedDelivery())
		{
			WriteAddOn(request, "US-A-RD");
		}

		if (IsReturnReceipt())
		{
			WriteAddOn(request, "US-A-RR");
		}

		if (IsDeliveryConfirmation())
		{
			WriteAddOn(request, "US-A-DC");
		}

		if (IsSundayHolidayDelivery())
		{
			WriteAddOn(request, "US-A-ESH");
		}

		if (IsNoWeekendDelivery())
		{
			WriteAddOn(request, "US-A-NDW");
		}

		WriteAddOnList(request, this.AddOnCodes);
		request.EndElement("AddOns");
		request.EndElement("Rate");
		request.StartElement("From");
		request.WriteElement("FirstName", FromParty.GetFirstName(), true);
		request.WriteElement("MiddleName", FromParty.GetMiddleName(), false);
		request.WriteElement("LastName", FromParty.GetLastName(), true);
		request.WriteElement("Company", FromParty.GetCompany(), false);
		// Address lines are sent in natural order. In both the From and To blocks, only the names
		// and Address1 are required.
		request.WriteElement("Address1", SenderAddress.GetAddress1(), true);
		request.WriteElement("Address2", SenderAddress.GetAddress2(), false);
		request.WriteElement("City", SenderAddress.GetCity(), false);
		request.WriteElement("State", SenderAddress.GetState(), false);
		request.WriteElement("ZIPCode", SenderAddress.GetZip5(), false);
		request.WriteElement("ZIPCodeAddOn", SenderAddress.GetZip4(), false);
		request.WriteElement("PhoneNumber", FromParty.GetPhone(), false);
		request.EndElement("From");
		request.StartElement("To");
		request.WriteElement("FirstName", ToParty.GetFirstName(), true);
		request.WriteElement("MiddleName", ToParty.GetMiddleName(), false);
		request.WriteElement("LastName", ToParty.GetLastName(), true);
		request.WriteElement("Company", ToParty.GetCompany(), false);
		request.WriteElement("Address1", ToAddress.GetAddress1(), true);
		request.WriteElement("Address2", ToAddress.GetAddress2(), false);
		request.WriteElement("City", ToAddress.GetCity(), false);
		request.WriteElement("State", ToAddress.GetState(), false);
		request.WriteElement("ZIPCode", ToAddress.GetZip5(), false);
		request.WriteElement("ZIPCodeAddOn", ToAddress.GetZip4(), false);
		request.WriteElement("PhoneNumber", ToParty.GetPhone(), false);
		// CleanseHash and OverrideHash are sent from stored buffers in the To block.
		request.WriteElement("CleanseHash", CleanseHash.GetText(), false);
		request.WriteElement("OverrideHash", OverrideHash.GetText(), false);
		request.EndElement("To");
		request.WriteElement("CustomerID", GetCustomerId(), false);

		if (this.IsTestMode())
		{
			// Test mode adds SampleOnly "true". Otherwise the element is omitted.
			request.WriteValue("SampleOnly", "true");
		}

		request.WriteElement("ImageType", this.GetStampsImageType(ImageType), false);

		// Only the first notification's address is sent. Its code is not checked.
		if (Notifications.Count() > 0)
		{
			// The first notification's title is sent as the e-mail address.
			StatusRecord2 notification = (StatusRecord2) Notifications.GetItem(0);
			request.StartElement("ShipmentNotification");
			request.WriteValue("Email", notification.GetTitle());
			request.EndElement("ShipmentNotification");
		}

		request.WriteElement("rotationDegrees", this.GetRotationName(ImageRotation), false);

		// Image data is requested back only for image types other than 0.
		if (ImageType != 0)
		{
			request.WriteValue("ReturnImageData", "true");
		}

		// The body text and its length go to CreateIndicium, and ParseIndiciumResponse then reads
		// the reply.
		SendSoapRequest("CreateIndicium", request.GetText(), request.Length());
		ParseIndiciumResponse();
	}

	/// <summary>
	/// Settings handled here read or write fields of this class. Any other name goes to the base
	/// class. Setting a value returns an empty string.
	/// </summary>
	protected internal override string ExchangeSetting(RequestContext setting)
	{
		// Names are checked one by one in this order. A matched get returns at once, while a
		// matched set falls through to the empty string at the end.
		if (setting.IsName("EMCAAccount"))
		{
			if (setting.IsGet())
			{
				return this.GetEmcaAccount();
			}

			// The EMCA account and password take the raw value. Most of the other settings use
			// GetValue.
			SetEmcaAccount(setting.GetRawValue());
		}
		else
		{
			if (setting.IsName("EMCAPassword"))
			{
				if (setting.IsGet())
				{
					return GetEmcaPassword();
				}

				SetEmcaPassword(setting.GetRawValue());
			}
			else
			{
				// Postnet can only be read. Setting it is ignored and returns an empty string.
				if (setting.IsName("Postnet"))
				{
					if (setting.IsGet())
					{
						return this.FetchPostnet();
					}
				}
				else
				{
					if (setting.IsName("AllowBadAddress"))
					{
						if (setting.IsGet())
						{
							// Booleans are returned as "True" or "False".
							return this.allowBadAddress ? "True" : "False";
						}

						allowBadAddress = setting.GetBool();
					}
					else
					{
						if (setting.IsName("CarrierRoute"))
						{
							if (setting.IsGet())
							{
								return this.carrierRoute.GetText();
							}

							// Plain text settings use GetValue, while the EMCA fields and
							// POZipCode use GetRawValue.
							carrierRoute.SetText(setting.GetValue());
						}
						else
						{
							if (setting.IsName("SpecialInstructions"))
							{
								if (setting.IsGet())
								{
									return this.specialInstructions.GetText();
								}

								specialInstructions.SetText(setting.GetValue());
							}
							else
							{
								if (setting.IsName("SenderPhoneExt"))
								{
									if (setting.IsGet())
									{
										return this.senderPhoneExt.GetText();
									}

									senderPhoneExt.SetText(setting.GetValue());
								}
								else
								{
									if (setting.IsName("EndiciaLabelType"))
									{
										if (setting.IsGet())
										{
											// The label type is returned as decimal text. For
											// example, 2 gives "2".
											return "" + this.labelType;
										}

										// Any int is stored. Values other than 0, 1 and 2 leave
										// LabelType empty in the label request.
										labelType = setting.GetInt();
									}
									else
									{
										if (setting.IsName("FacilityId"))
										{
											if (setting.IsGet())
											{
												return this.facilityId.GetText();
											}

											facilityId.SetText(setting.GetValue());
										}
										else
										{
											if (setting.IsName("EndiciaReplyPostage"))
											{
												if (setting.IsGet())
												{
													return this.replyPostage ? "True" : "False";
												}

												replyPostage = setting.GetBool();
											}
											else
											{
												if (setting.IsName("EndiciaPrintScanBasedLabel"))
												{
													if (setting.IsGet())
													{
														return this.printScanBasedLabel ? "True" : "False";
													}

													printScanBasedLabel = setting.GetBool();
												}
												else
												{
													if (setting.IsName("POZipCode"))
													{
														if (setting.IsGet())
														{
															return this.endiciaPoZipCode.GetText();
														}

														// This sets endiciaPoZipCode, which only the label
														// web-service request uses.
														endiciaPoZipCode.SetText(setting.GetRawValue());
													}
													else
													{
														return base.ExchangeSetting(setting);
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
		}

		return "";
	}
}
}
