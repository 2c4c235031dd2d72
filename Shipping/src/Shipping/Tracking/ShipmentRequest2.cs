/*
 * Builds request documents for shipment, void and pickup calls, sends them, and copies values from
 * the replies into the buffers, flags and package items held on this object. Request writers such
 * as WritePackages, WriteShipmentCharge and WriteLabelSpecification each add one fragment to an
 * XmlWriter, and they are driven from WriteRequestHeader, which derived classes supply.
 * SendShipmentRequest sends that document; when bna is false it then runs a second accept exchange
 * that uses the digest from the first reply. Most writers switch element names on bna, while bnc
 * and bnd select service-specific fragments. Callers set state through the setters or
 * ReadElementText, call Initialize to restore defaults, and read the results back after a send.
 */
using System;

namespace Shipping.Tracking {
	/// <summary>Common class for the UPS control.</summary>
	internal class ShipmentRequest2 : ApiClientBase {
		protected internal TextBuffer AccountAddress3 = new TextBuffer();
		protected internal TextBuffer AccountTotalNetCharge = new TextBuffer();
		protected internal TextBuffer CertifyDirectory = new TextBuffer();
		protected internal TextBuffer HighValueReport = new TextBuffer();
		protected internal TextBuffer HighValueReportFileName = new TextBuffer();
		/// <summary>
		/// Filled from the reply after each send, and set from the argument at the start of
		/// VoidPackage and VoidShipment. SendShipmentRequest puts it into the CertifyDirectory file
		/// names, so it has to be extracted before those names are built.
		/// </summary>
		protected internal TextBuffer ShipmentIdentificationNumber = new TextBuffer();
		protected internal TextBuffer MiCostCenter = new TextBuffer();
		protected internal TextBuffer MiPackageId = new TextBuffer();
		protected internal TextBuffer ReadyTime = new TextBuffer();
		protected internal TextBuffer PickupFloor = new TextBuffer();
		protected internal TextBuffer CloseTime = new TextBuffer();
		protected internal TextBuffer PickupRequestNumber = new TextBuffer();
		protected internal TextBuffer PickupRoom = new TextBuffer();
		/// <summary>
		/// Rewritten for each package in ParsePackageResults when bnd has SpecialServiceFlags.mm
		/// set, so after the loop it holds what the last package put there.
		/// </summary>
		protected internal TextBuffer ShippingReceiptImage = new TextBuffer();
		protected internal TextBuffer RecipientAddress3 = new TextBuffer();
		protected internal TextBuffer SenderAddress3 = new TextBuffer();
		protected internal TextBuffer PickupDate = new TextBuffer();
		/// <summary>
		/// These four keep the raw confirm and accept exchanges of the two-step send. Only the
		/// branch of SendShipmentRequest where bna is false fills them, and ReadElementText exposes
		/// them read-only.
		/// </summary>
		protected internal TextBuffer ShipmentAcceptRequest = new TextBuffer();
		protected internal TextBuffer ShipmentAcceptResponse = new TextBuffer();
		protected internal TextBuffer ShipmentConfirmRequest = new TextBuffer();
		protected internal TextBuffer ShipmentConfirmResponse = new TextBuffer();
		protected internal TextBuffer ShipmentDigest = new TextBuffer();
		/// <summary>
		/// ParsePackageResults uses this for label file paths only when CertifyDirectory has no
		/// content by e(). Initialize does not reset it.
		/// </summary>
		protected internal TextBuffer ShippingLabelHtmlDirectory = new TextBuffer();
		protected internal TextBuffer TransportationCharges = new TextBuffer();
		protected internal TextBuffer TotalCharges = new TextBuffer();
		protected internal TextBuffer ServiceOptionsCharges = new TextBuffer();
		protected internal TextBuffer PendingStatus = new TextBuffer();
		protected internal TextBuffer VoidStatusDescription = new TextBuffer(); // VoidCodeDescription
		protected internal TextBuffer VerbalConfirmationName = new TextBuffer(); // VerbalConfirmationName
		protected internal TextBuffer VerbalConfirmationPhone = new TextBuffer(); // VerbalConfirmationPhone
		protected internal TextBuffer FrsPaymentDescription = new TextBuffer(); // FRSPaymentDescription
		protected internal TextBuffer FrsPaymentAccountNumber = new TextBuffer(); // FRSPaymentAccountNumber
		protected internal TextBuffer FrsPaymentPostalCode = new TextBuffer(); // FRSPaymentPostalCode
		protected internal TextBuffer FrsPaymentCountryCode = new TextBuffer(); // FRSPaymentCountryCode
		protected internal TextBuffer InvoiceLineTotal = new TextBuffer();
		protected internal TextBuffer ClientVersion = new TextBuffer();
		protected internal TextBuffer SubVersion = new TextBuffer(); // SubVersion
		/// <summary>
		/// ParsePackageResults clears this and refills it with one USPSPICNumber value per package,
		/// in package order, so index n read through ReadElementText belongs to package n.
		/// </summary>
		protected internal HashStore LabelPaths = new HashStore();
		protected internal ContactAddress ShipFromAddress = new ContactAddress();
		protected internal ContactAddress ShipToAddress = new ContactAddress();
		protected internal ContactAddress ReturnAddress = new ContactAddress();
		protected internal PayorData BillingInfo = new PayorData();
		/// <summary>
		/// Summed by WriteInvoiceLineTotal when no invoice total was set.
		/// </summary>
		protected internal ItemList ShipmentItems = new ItemList();
		/// <summary>
		/// Paired by index with the packages in WritePackages and sized through the
		/// FRSCommodityCount setting.
		/// </summary>
		protected internal ItemList CommodityList = new ItemList(); // Commodities
		/// <summary>
		/// WriteNotifications and CreatePickup cast every entry to StatusRecord2, so an entry of
		/// any other type makes the cast throw InvalidCastException.
		/// </summary>
		protected internal ItemList NotificationList = new ItemList();
		/// <summary>
		/// Adds BarCodeIndicator, but only to the first ReferenceNumber that WriteReferenceNumbers
		/// writes for a package.
		/// </summary>
		public bool BarCodeReference;
		/// <summary>
		/// Chooses the SurePost SubClassification: MA when true and IR when false. Initialize sets
		/// it to true.
		/// </summary>
		public bool Machineable;
		/// <summary>
		/// Only takes effect when bna is false. Because Initialize sets it to true, that branch
		/// swaps label height and width by default.
		/// </summary>
		public bool ReverseLabelSize;
		/// <summary>
		/// Together with ReturnServiceFirstAttempt, ReturnServiceThirdAttempt and
		/// ElectronicReturnLabel, this flag drives return handling. Any one of them adds package
		/// descriptions and suppresses the whole LabelSpecification, and WriteReturnService picks
		/// its code from the first flag set in a fixed order.
		/// </summary>
		public bool ReturnPrintAndMail;
		public bool ReturnServiceFirstAttempt;
		public bool ReturnServiceThirdAttempt;
		public bool ElectronicReturnLabel;
		public bool ReturnsFlexibleAccess;
		public bool PendingFlag;
		/// <summary>
		/// Read only when bna is true; it then pairs CommodityList entries with packages.
		/// </summary>
		public bool ReturnFreightPrices;
		/// <summary>
		/// Gates the per-package DeliveryConfirmation element. It does not affect the
		/// shipment-level element or ShipperReleaseIndicator.
		/// </summary>
		public bool RequestDeliveryConfirmation;
		/// <summary>
		/// Used only when bnd has SpecialServiceFlags.mE set, for the label Instruction element.
		/// </summary>
		public int ExchangeForwardCode;
		public int IrregularIndicator;
		/// <summary>
		/// Kept in the range 0 to 4 by SetLabelFormat. A value of 0 writes an HTTPUserAgent entry
		/// and, when bna is false, a GIF image format. Any other value writes a label stock size
		/// instead.
		/// </summary>
		public int LabelFormat;
		/// <summary>
		/// Only 0 and 1 map to a stock size in WriteLabelSpecification; any other value writes no
		/// LabelStockSize.
		/// </summary>
		public int LabelSize;
		public int ContainerType;
		public int PaymentMethod;
		/// <summary>
		/// GetValidationMode gives nonvalidate for 1 and validate for every other value.
		/// </summary>
		public int RequestOption;
		public int UspsEndorsement;
		public int FrsPaymentType;
		/// <summary>
		/// Zero leaves out the shipment-level DeliveryConfirmation element. The value is set
		/// through the ShipmentSignatureType setting.
		/// </summary>
		public int DeliveryConfirmationType;
		public ShipmentRequest2(object o, object ae) : base(o, ae) {
		}
		#region Properties
		/// <summary>The notification list.</summary>
		public ItemList GetNotificationList() {
			return NotificationList;
		}
		/// <summary>The ship-from address.</summary>
		public ContactAddress GetShipFromAddress() {
			return ShipFromAddress;
		}
		public void SetShipFromAddress(ContactAddress o) {
			ShipFromAddress = o;
		}
		/// <summary>The ship-to address.</summary>
		public ContactAddress GetShipToAddress() {
			return ShipToAddress;
		}
		/// <summary>The ship-to address.</summary>
		public void SetShipToAddress(ContactAddress o) {
			ShipToAddress = o;
		}
		/// <summary>The return address.</summary>
		public ContactAddress GetReturnAddress() {
			return ReturnAddress;
		}
		/// <summary>The return address.</summary>
		public void SetReturnAddress(ContactAddress o) {
			ReturnAddress = o;
		}
		/// <summary>The billing information.</summary>
		public PayorData GetBillingInfo() {
			return BillingInfo;
		}
		/// <summary>The billing information.</summary>
		public void SetBillingInfo(PayorData o) {
			BillingInfo = o;
		}
		/// <summary>Have UPS use a barcode for the customer reference instead of plain text.</summary>
		public bool IsBarCodeReference() {
			return BarCodeReference;
		}
		/// <summary>The high value report.</summary>
		public string GetHighValueReport() {
			return HighValueReport.i();
		}
		/// <summary>File name where to save the highvalue report.</summary>
		public string GetHighValueReportFileName() {
			return HighValueReportFileName.i();
		}
		/// <summary>Specifies the image format of the label to be displayed in your browser.</summary>
		public int GetLabelFormat() {
			return LabelFormat;
		}
		/// <summary>The container type used by the PickupCreationRequest.</summary>
		public int GetContainerType() {
			return ContainerType;
		}
		/// <summary>The pickup time used by the default PickupCreationRequest.</summary>
		public string GetReadyTime() {
			return ReadyTime.i();
		}
		/// <summary>The closing time used by the default PickupCreationRequest.</summary>
		public string GetCloseTime() {
			return CloseTime.i();
		}
		/// <summary>The payment method used by the PickupCreationRequest.</summary>
		public int GetPaymentMethod() {
			return PaymentMethod;
		}
		/// <summary>The e-mail address of the return contact.</summary>
		public string GetShipperEmail() {
			// Reads the e-mail of ReturnAddress, not ShipFromAddress. WriteLabelDelivery uses it
			// as the recipient of the electronic return label.
			return ReturnAddress.email2();
		}
		/// <summary>The e-mail address of the ship-to contact.</summary>
		public string GetShipToEmail() {
			return ShipToAddress.email2();
		}
		/// <summary>The first name of the ship-to contact.</summary>
		public string GetShipToName() {
			return ShipToAddress.firstName2();
		}
		/// <summary>The last name of the ship-to contact.</summary>
		public string GetShipToPhone() {
			return ShipToAddress.lastName2();
		}
		/// <summary>PickupCreationRequest pickup date in YYYYMMDD format.</summary>
		public string GetPickupDate() {
			return PickupDate.i();
		}
		/// <summary>The invoice line total.</summary>
		public string GetInvoiceLineTotal() {
			return InvoiceLineTotal.i();
		}
		/// <summary>The client version.</summary>
		public string GetClientVersion() {
			return this.ClientVersion.i();
		}
		/// <summary>Shipment sub version information.</summary>
		public string GetSubVersion() {
			return SubVersion.i();
		}
		/// <summary>The client version.</summary>
		public void SetClientVersion(string o) {
			this.ClientVersion.Y(o);
		}
		/// <summary>Shipment sub version information.</summary>
		public void SetSubVersion(string o) {
			SubVersion.Y(o);
		}
		/// <summary>The invoice line total.</summary>
		public void SetInvoiceLineTotal(string o) {
			InvoiceLineTotal.Y(o);
		}
		/// <summary>The high value report.</summary>
		public void SetHighValueReport(string o) {
			HighValueReport.Y(o);
			HighValueReport.T();
		}
		/// <summary>File name where to save the highvalue report.</summary>
		public void SetHighValueReportFileName(string o) {
			HighValueReportFileName.Y(o);
		}
		/// <summary>Specifies the image format of the label to be displayed in your browser.</summary>
		public void SetLabelFormat(int o) {
			// Accepts 0 through 4. A value of 5 or more, or a negative value, throws
			// ServiceException 528 and leaves LabelFormat unchanged.
			if (o < 0 || o >= 5) throw new ServiceException(528, "Label Image Format type is invalid.");
			LabelFormat = o;
		}
		/// <summary>The shipment identification number.</summary>
		public void SetShipmentIdentificationNumber(string o) {
			ShipmentIdentificationNumber.Y(o);
		}
		/// <summary>The container type used by the PickupCreationRequest.</summary>
		public void SetContainerType(int o) {
			ContainerType = o;
		}
		/// <summary>The ready time used by the PickupCreationRequest.</summary>
		public void SetReadyTime(string o) {
			ReadyTime.Y(o);
		}
		/// <summary>The closing time used by the PickupCreationRequest.</summary>
		public void SetCloseTime(string o) {
			CloseTime.Y(o);
		}
		/// <summary>The payment method used by the PickupCreationRequest.</summary>
		public void SetPaymentMethod(int o) {
			PaymentMethod = o;
		}
		/// <summary>PickupCreationRequest pickup date in YYYYMMDD format. For example, 2008-09-07 should be
		/// set as 20080907. If not set explicitly, the current local date is used.</summary>
		public void SetPickupDate(string o) {
			PickupDate.Y(o);
		}
		/// <summary>The shipment digest.</summary>
		public void SetShipmentDigest(string o) {
			ShipmentDigest.Y(o);
		}
		#endregion Properties
		#region Methods
		/// <summary>Gets a particular shipment result XML element (XPATH) in the response document.</summary>
		protected internal string ExtractResponseValue(string o) {
			// Both branches read under ShipmentResults. With bna the path is inside the envelope
			// body of a ShipmentResponse; otherwise it is inside a ShipmentAcceptResponse, so in
			// the two-step send it targets the accept reply, not the confirm reply.
			return n(bna ? "/Envelope/Body/ShipmentResponse/ShipmentResults" : "/ShipmentAcceptResponse/ShipmentResults", o);
		}
		/// <summary>Contains the negotiated rate net total.</summary>
		public string GetAccountTotalNetCharge() {
			return AccountTotalNetCharge.i();
		}
		/// <summary>Contains the UPS shipment identification number that was assigned by UPS. The server returns this
		/// as the first part of the tracking number on the shipping label.</summary>
		public string GetShipmentIdentificationNumber() {
			return ShipmentIdentificationNumber.i();
		}
		/// <summary>Contains the description of an error condition or information.</summary>
		public string GetVoidStatusDescription() {
			return this.VoidStatusDescription.i();
		}
		/// <summary>Contains the transportation charges.</summary>
		public string GetTransportationCharges() {
			return TransportationCharges.i();
		}
		/// <summary>Contains the total charges information for the label.</summary>
		public string GetTotalCharges() {
			return TotalCharges.i();
		}
		/// <summary>Contains the total calculated charges for all selected package level services.</summary>
		public string GetServiceOptionsCharges() {
			return ServiceOptionsCharges.i();
		}
		/// <summary>The pickup request number returned by a PickupCreationRequest.</summary>
		public string GetPickupRequestNumber() {
			return PickupRequestNumber.i();
		}
		/// <summary>The RequestOption to use.</summary>
		public string GetValidationMode() {
			// Only RequestOption 1 maps to nonvalidate. Both 0 and every other value, negatives
			// included, fall to validate.
			switch (RequestOption) {
				case 1:
					return "nonvalidate";
				case 0:
					return "validate";
				default:
					return "validate";
			}
		}
		/// <summary>Adds the SurePost shipment element to the request XML.</summary>
		protected internal void WriteSurePostShipment(XmlWriter o) {
			// Only bnc values 62 through 65 get this element. WritePackages uses the same four
			// values to choose NonMachineableIndicator over LargePackageIndicator.
			if (bnc == 63 || bnc == 65 || bnc == 62 || bnc == 64) {
				o.i("SurePostShipment");
				o.v("USPSEndorsement", this.d(UspsEndorsement, true));
				o.v("SubClassification", Machineable ? "MA" : "IR");
				o.t("SurePostShipment");
			}
		}
		/// <summary>Adds the terms of return service element to the request XML.</summary>
		protected internal void WriteReturnService(XmlWriter o) {
			// The return flags are tested in a fixed priority: bnd with SpecialServiceFlags.mm
			// gives 9, then print-and-mail gives 2, first attempt 3, third attempt 5 and
			// electronic label 8. Only one Code is written even if several flags are set. With
			// none set, the ReturnService pair is still written with no Code inside.
			o.c("<ReturnService>\r\n");
			bool ae = (bnd & SpecialServiceFlags.mm) != 0;
			if (ae) {
				o.v("Code", "9");
			}
			else if (ReturnPrintAndMail) {
				o.v("Code", "2");
			}
			else if (ReturnServiceFirstAttempt) {
				o.v("Code", "3");
			}
			else if (ReturnServiceThirdAttempt) {
				o.v("Code", "5");
			}
			else if (ElectronicReturnLabel) {
				o.v("Code", "8");
			}
			o.c("</ReturnService>\r\n");
		}
		/// <summary>Adds the default pickup date to the PickupDateInfo element.</summary>
		protected internal void EnsurePickupDate() {
			// Fills the pickup date only when the current value compares as 0 under
			// ValueComparer.Y, using the local clock in yyyyMMdd form. A date already set by the
			// caller is kept. CreatePickup calls this just before it writes PickupDateInfo.
			if (((ValueComparer)this).Y(GetPickupDate()) == 0) SetPickupDate(System.DateTime.Now.ToString("yyyyMMdd"));
		}
		/// <summary>Adds the notification element to the request XML.</summary>
		protected internal void WriteNotifications(XmlWriter o) {
			int ae = 0;
			// Records are handled in list order. A record whose GetMessage() gives 0 under
			// ValueComparer.Y is built field by field; for any other record, its GetMessage() text
			// is passed straight to o.c.
			for (ae = 0;ae < NotificationList.p();ae++) {
				StatusRecord2 ah = (StatusRecord2)NotificationList.S(ae);
				if (((ValueComparer)this).Y(ah.GetMessage()) == 0) {
					o.c("<Notification>\r\n");
					o.v("NotificationCode", this.ml(ah.GetFlags()));
					// The bna layout wraps the address in EMail and adds a Memo from GetPostfix
					// only for the record at index 0. The other layout wraps each record in
					// EMailMessage and writes the postfix for every record. If index 0 takes the
					// GetMessage branch, no Memo is written at all.
					o.c(bna ? "<EMail>" : "<EMailMessage>\r\n");
					o.X("EMailAddress", ah.GetTitle(), true);
					if (!bna) {
						o.X("EMailMessage", ah.GetPostfix(), true);
					}
					else if (ae == 0) {
						o.X("Memo", ah.GetPostfix(), true);
					}
					o.c(bna ? "</EMail>\r\n" : "</EMailMessage>\r\n");
					o.c("</Notification>\r\n");
				}
				else {
					o.c(ah.GetMessage());
				}
			}
		}
		/// <summary>Adds the invoice line total element to the request XML.</summary>
		protected internal void WriteInvoiceLineTotal(XmlWriter o, bool ae) {
			TextBuffer ah = new TextBuffer();
			int aj = 0; // Total amount
			bool ao = false;
			int aq;
			// Nothing is written when any package has Yu() equal to 2. That is the same packaging
			// value for which WritePackages leaves out PackageWeight.
			for (aq = 0;aq < this.c.p();aq++) {
				PackageItem ar = (PackageItem)this.c.S(aq);
				if (ar.Yu() == 2) ao = true;
			}
			if (!ao) {
				// Goes on only when bmt.Y() matches US and this.a.Y() matches CA or PR; each test
				// is ValueComparer.p returning 0.
				if (((ValueComparer)this).p(bmt.Y(), "US") == 0 && (((ValueComparer)this).p(this.a.Y(), "CA") == 0 || ((ValueComparer)this).p(this.a.Y(), "PR") == 0)) {
					// When ae is true and InvoiceLineTotal is unset or "0", the total is derived
					// from ShipmentItems. Each item adds i(price) times serviceLevel() to aj, and
					// aj / 100 is integer division. For example, a sum of 2599 stores 25, and any
					// remainder below 100 is dropped.
					if (((ValueComparer)this).Y(GetInvoiceLineTotal()) == 0 || ((ValueComparer)this).p(GetInvoiceLineTotal(), "0") == 0) {
						if (ae) {
							for (aq = 0;aq < ShipmentItems.p();aq++) {
								ShipmentItem @as = (ShipmentItem)ShipmentItems.S(aq);
								ah.Y(@as.price());
								aj += (i(ah) * @as.serviceLevel());
							}
							InvoiceLineTotal.D(aj / 100);
						}
					}
					// av is a working copy. When InvoiceLineTotal has "." after its first
					// position, av goes through k with 0 and that position, and the result is what
					// MonetaryValue carries.
					TextBuffer av = new TextBuffer();
					av.Y(GetInvoiceLineTotal());
					if (InvoiceLineTotal.i(".") > 0) av.k(0, InvoiceLineTotal.i("."));
					// With ae false, the element is written only when av has content by e(). With
					// ae true, it is always written, even when av is empty.
					if (ae || av.e() > 0) {
						o.c("<InvoiceLineTotal>\r\n");
						o.X("CurrencyCode", base.n(), true);
						o.X("MonetaryValue", av.i(), true);
						o.c("</InvoiceLineTotal>\r\n");
					}
				}
			}
		}
		/// <summary>Adds the ReferenceNumber element to the request XML.</summary>
		public void WriteReferenceNumbers(XmlWriter o, string ae) {
			TextBuffer ah = new TextBuffer();
			TextBuffer aj = new TextBuffer();
			TextBuffer ao = new TextBuffer();
			int aq = 0;
			int ar = 0;
			// The whole reference must give more than 3 under ValueComparer.Y, or ServiceException
			// 528 is thrown before anything is written. The message shows the accepted shape: one
			// or two type:value entries, each ending in ";".
			if (!(((ValueComparer)this).Y(ae) > 3)) throw new ServiceException(528, "Invalid reference. Reference should be in the format \"type1:value1; type2:value2;\".");
			ah.Y(ae);
			// The first code uses fixed positions 0 and aq + 2 with aq still 0, and the value runs
			// from position 3 to aq = R(";", 3).
			ah.k(aq, aq + 2);
			aj.Y(ah.i());
			ah.Y(ae);
			aq = ah.R(";", aq + 3);
			// When that search gives 0 or less, ";" is appended through c and the search is
			// repeated. This way a single entry with no trailing ";" still yields a value end.
			if (aq <= 0) {
				ah.c(";");
				aq = 0;
				aq = ah.R(";", aq + 3);
			}
			ah.k(3, aq);
			ao.Y(ah.i());
			o.c("<ReferenceNumber>\r\n");
			if (this.IsBarCodeReference()) {
				o.c("<BarCodeIndicator/>\r\n");
			}
			o.v("Code", aj.i());
			o.v("Value", ao.i());
			o.c("</ReferenceNumber>\r\n");
			// A second ReferenceNumber is written only when aq lies inside the reference and
			// before its last position. What remains past aq + 2 must give more than 3, or
			// ServiceException 528 is thrown after the first ReferenceNumber has already been
			// written. Any third entry is ignored, and the second one never gets BarCodeIndicator.
			if (aq > 0 && aq < ((ValueComparer)this).Y(ae) - 1) {
				if (((ValueComparer)this).Y(ae) - (aq + 2) <= 3) throw new ServiceException(528, "Invalid reference. Reference should be in the format \"type1:value1; type2:value2;\".");
				ah.Y(ae);
				ah.k(aq + 2, aq + 4);
				aj.Y(ah.i());
				ah.Y(ae);
				ah.c(";");
				ar = ah.R(";", aq + 4);
				ah.k(aq + 5, ar);
				ao.Y(ah.i());
				o.c("<ReferenceNumber>\r\n");
				o.v("Code", aj.i());
				o.v("Value", ao.i());
				o.c("</ReferenceNumber>\r\n");
			}
		}
		/// <summary>Adds the package element to the request XML.</summary>
		protected internal void WritePackages(XmlWriter o) {
			int ae = 0;
			// Writes one Package block per entry of this.c, in list order. The loop index ae also
			// selects the package passed to WriteDimensions and WriteHazMat and the CommodityList
			// entry paired with it.
			for (ae = 0;ae < this.c.p();ae++) {
				PackageItem ah = (PackageItem)this.c.S(ae);
				o.i("Package");
				// Package descriptions are written only for return shipments, whether from one of
				// the four return flags or from bnd with SpecialServiceFlags.mm.
				if (ReturnPrintAndMail || ReturnServiceFirstAttempt || ReturnServiceThirdAttempt || ElectronicReturnLabel || ((bnd & SpecialServiceFlags.mm) != 0)) {
					o.X("Description", ah.YT(), true);
				}
				// The wrapper name depends on bna. Code and Description are both derived from the
				// same Yu() packaging value.
				o.i(bna ? "Packaging" : "PackagingType");
				o.X("Code", this.Q(ah.Yu()), true);
				o.X("Description", i(ah.Yu()), true);
				o.t(bna ? "Packaging" : "PackagingType");
				// Dimensions are written only when all three of Yp(), ca() and YK() are non-zero;
				// a single zero drops the whole element.
				if (ah.Yp() != 0 && ah.ca() != 0 && ah.YK() != 0) {
					WriteDimensions(o, ae);
				}
				// Packaging value 2 gets no PackageWeight, matching the invoice-total skip in
				// WriteInvoiceLineTotal.
				if (ah.Yu() != 2) {
					o.i("PackageWeight");
					o.i("UnitOfMeasurement");
					o.v("Code", this.Xn());
					o.t("UnitOfMeasurement");
					o.X("Weight", ah.cw(), true);
					o.t("PackageWeight");
				}
				// Pairing is by index. For example, with three packages and two commodities,
				// packages 0 and 1 get a Commodity and package 2 gets none.
				if (bna && ReturnFreightPrices && ae < CommodityList.p()) {
					ShipmentItem aj = (ShipmentItem)CommodityList.S(ae);
					o.i("Commodity");
					o.v("FreightClass", aj.receiverName());
					// NMFC, with both PrimeCode and SubCode, is written only when note() gives
					// more than 0 under ValueComparer.Y.
					if (((ValueComparer)this).Y(aj.note()) > 0) {
						o.i("NMFC");
						o.v("PrimeCode", aj.note());
						o.v("SubCode", aj.reference2());
						o.t("NMFC");
					}
					o.t("Commodity");
				}
				// Bit 0x10 of cK() adds NonMachineableIndicator for bnc 62 to 65 and
				// LargePackageIndicator otherwise. Bit 0x40 adds the additional-handling element,
				// whose name depends on bna.
				long ao = ah.cK();
				if ((ao & 0x10L) != 0) 	{
					if (bnc == 63 || bnc == 65 || bnc == 62 || bnc == 64) {
						o.H("NonMachineableIndicator");
					}
					else {
						o.H("LargePackageIndicator");
					}
				}
				// WriteReferenceNumbers can throw partway through. The writer then holds a Package
				// block that was never closed.
				if (((ValueComparer)this).Y(ah.Yi()) > 0) 	{
					WriteReferenceNumbers(o, ah.Yi());
				}
				if ((ao & 0x40L) != 0) {
					o.H(bna ? "AdditionalHandlingIndicator" : "AdditionalHandling");
				}
				o.i("PackageServiceOptions");
				// Needs both a non-zero cs() and RequestDeliveryConfirmation. The DCISType text
				// comes from mC(cs()).
				if (ah.cs() != 0 && RequestDeliveryConfirmation) {
					o.i("DeliveryConfirmation");
					o.v("DCISType", mC(ah.cs()));
					o.t("DeliveryConfirmation");
				}
				// Written only when Yw() gives more than 0 under ValueComparer.Y and i(Yw(), 2) is
				// non-zero. The element is DeclaredValue under bna and InsuredValue otherwise, and
				// its type comes from YY().
				if (((ValueComparer)this).Y(ah.Yw()) > 0 && i(ah.Yw(), 2) != 0) {
					o.i(bna ? "DeclaredValue" : "InsuredValue");
					o.i("Type");
					o.v("Code", C(ah.YY()));
					o.v("Description", base.l(ah.YY()));
					o.t("Type");
					o.v("CurrencyCode", base.n());
					o.v("MonetaryValue", ah.Yw());
					o.t(bna ? "DeclaredValue" : "InsuredValue");
				}
				TextBuffer aq = new TextBuffer();
				aq.m();
				if (((ValueComparer)this).Y(ah.w()) > 0 && i(ah.w(), 2) != 0) {
					A(o, ae);
				}
				// The verbal confirmation contact comes from fields of this object, not from the
				// package. When either field has content, every package repeats the same block.
				if ((this.VerbalConfirmationName.e() > 0) || (VerbalConfirmationPhone.e() > 0)) {
					o.i("VerbalConfirmation");
					o.i("ContactInfo");
					o.v("Name", this.VerbalConfirmationName.i());
					if (bna) {
						o.i("Phone");
						o.v("Number", VerbalConfirmationPhone.i());
						o.t("Phone");
					}
					else {
						o.v("PhoneNumber", VerbalConfirmationPhone.i());
					}
					o.t("ContactInfo");
					o.t("VerbalConfirmation");
				}
				// cs() equal to 4 adds ShipperReleaseIndicator even when
				// RequestDeliveryConfirmation is false.
				if (ah.cs() == 4) {
					o.H("ShipperReleaseIndicator");
				}
				if (ReturnsFlexibleAccess) {
					o.H("ReturnsFlexibleAccessIndicator");
				}
				// A non-zero cK() writes HazMat inside PackageServiceOptions here. It also writes
				// HazMatPackageInformation after that element closes.
				if (ah.cK() != 0) {
					WriteHazMat(o, ae);
				}
				if (((ValueComparer)this).Y(ah.Nu()) > 0) {
					o.v("PackageIdentifier", ah.Nu());
				}
				o.t("PackageServiceOptions");
				if (ah.cK() != 0) { // Is dangerous
					o.i("HazMatPackageInformation");
					if (ah.Nh()) 	o.H("AllPackedInOneIndicator");
					if (ah.Ni()) 	o.H("OverPackedIndicator");
					o.v("QValue", ah.Nq());
					o.t("HazMatPackageInformation");
				}
				o.t("Package");
			}
		}
		/// <summary>Adds the HazMat element to the request XML.</summary>
		protected internal void WriteHazMat(XmlWriter o, int ae) {
			// Reads the package at index ae from this.c, so the caller must pass an index within
			// the list. Fields are written in this fixed order; PackagingTypeQuantity goes through
			// o.S, while the rest go through o.v.
			PackageItem ah = (PackageItem)this.c.S(ae);
			o.i("HazMat");
			o.S("PackagingTypeQuantity", ah.ch());
			o.v("SubRiskClass", ah.ci());
			o.v("aDRItemNumber", ah.cq());
			o.v("aDRPackingGroupLetter", ah.cj());
			o.v("TechnicalName", ah.cz());
			o.v("HazardLabelRequired", ah.NV());
			o.v("ClassDivisionNumber", ah.NY());
			o.v("ReferenceNumber", ah.Nc());
			o.v("Quantity", ah.NN());
			o.v("UOM", ah.Ng());
			o.v("PackagingType", ah.No());
			o.v("IDNumber", ah.NE());
			o.v("ProperShippingName", ah.NT());
			o.v("AdditionalDescription", ah.Nf());
			o.v("PackagingGroupType", ah.Ns());
			o.v("PackagingInstructionCode", ah.NL());
			o.v("EmergencyPhone", ah.NK());
			o.v("EmergencyContact", ah.Nd());
			o.v("ReportableQuantity", ah.NR());
			o.v("RegulationSet", ah.NM());
			o.v("TransportationMode", ah.Nw());
			o.v("CommodityRegulatedLevelCode", ah.Np());
			o.v("TransportCategory", ah.Na());
			o.v("TunnelRestrictionCode", ah.NB());
			o.v("ChemicalRecordIdentifier", ah.NX());
			o.t("HazMat");
		}
		/// <summary>Adds the total weight element to the request XML.</summary>
		protected internal void WriteTotalWeight(XmlWriter o) {
			bool ae = false;
			int ah = 0;
			TextBuffer aj = new TextBuffer(); // String object to get weight value
			int ao = 0;
			// Adds m() of each package's weight text into ah. It sets ae when any single package
			// is above 70 with unit LBS or above 32 with KGS. For example, packages of 40 and 45
			// LBS give Weight 85 and N, while one package of 71 LBS gives Y. Other unit strings
			// never set the flag.
			for (ao = 0;ao < this.c.p();ao++) {
				PackageItem aq = (PackageItem)this.c.S(ao);
				aj.Y(aq.cw());
				ah += aj.m(); // Add total weights
				if ((aj.m() > 70 && ((ValueComparer)this).p(base.M.i(), "LBS") == 0) ||
				    (aj.m() > 32 && ((ValueComparer)this).p(base.M.i(), "KGS") == 0))
				{
					ae = true;
				}
			}
			o.i("TotalWeight");
			o.S("Weight", ah);
			o.v("UnitOfMeasurement", base.M.i());
			o.t("TotalWeight");
			// bnc 61 omits OverweightIndicator entirely; every other value writes Y or N.
			if (bnc != 61) o.v("OverweightIndicator", ae ? "Y" : "N");
		}
		/// <summary>Adds the contact element with the Attention element to the request XML.</summary>
		protected internal void WriteContact(XmlWriter o, ContactAddress ae) {
			WriteContactDetails(o, ae, false);
		}
		/// <summary>Adds the contact element to the request XML.</summary>
		protected internal void WriteContactDetails(XmlWriter o, ContactAddress ae, bool ah) {
			// Either ah or bna makes the company go out as Name; otherwise it goes out as
			// CompanyName.
			if (ah || bna) {
				o.v("Name", ae.company());
			}
			else {
				o.v("CompanyName", ae.company());
			}
			o.v("AttentionName", ae.FormatFullName());
			this.J(ae.suffix(), o);
			if (ah) {
				// ShipperNumber comes from bmr.m() and appears only when ah is true. WriteContact
				// always passes false.
				o.X("ShipperNumber", bmr.m(), true);
			}
			// FaxNumber appears only when title2() gives more than 0 under ValueComparer.Y.
			// EMailAddress is always written.
			if (((ValueComparer)this).Y(ae.title2()) > 0) {
				o.v("FaxNumber", ae.title2());
			}
			o.v("EMailAddress", ae.email2());
		}
		/// <summary>Adds the generic Address element to the request XML.</summary>
		protected internal void WriteAddress(XmlWriter o, AddressInfo ae, string ah) {
			WriteAddressBody(o, ae, false, ah);
		}
		/// <summary>Adds the residential Address element to the request XML.</summary>
		protected internal void WriteAddressBody(XmlWriter o, AddressInfo ae, bool ah, string aj) {
			o.c("<Address>\r\n");
			// Without bna, three AddressLine entries are always written, the third being aj. With
			// bna, the lines are numbered, and AddressLine3 appears only when aj gives more than
			// 0.
			if (!bna) {
				o.X("AddressLine", ae.X(), true);
				o.v("AddressLine", ae.Q());
				o.v("AddressLine", aj);
			}
			else {
				o.X("AddressLine1", ae.X(), true);
				o.v("AddressLine2", ae.Q());
				if (((ValueComparer)this).Y(aj) > 0) {
					o.v("AddressLine3", aj);
				}
			}
			o.X("City", ae.C(), true);
			o.v("StateProvinceCode", ae.F());
			o.v("PostalCode", ae.H());
			o.X("CountryCode", ae.Y(), true);
			// The residential indicator needs both ah and ae.t(). WriteAddress always passes
			// false, so it never writes one.
			if (ah && ae.t()) {
				o.c("<ResidentialAddressIndicator/>\r\n");
			}
			o.c("</Address>\r\n");
		}
		/// <summary>Adds the Shipment Charges element to the request XML.</summary>
		public void WriteShipmentCharge(XmlWriter o, PayorData ae, string ah) {
			// ae.m() picks the payer: 0 bills the shipper, 1 the receiver, 2 a third party and 4
			// the consignee. Any other value writes no payer block, yet under bna the
			// ShipmentCharge wrapper with Type ah is still written around nothing. Without bna, no
			// wrapper is written.
			if (bna) {
				o.c("<ShipmentCharge>\r\n");
				o.v("Type", ah);
			}
			if (ae.m() == 0) {
				// For shipper billing, the account number from bmr.m() is also stored back into ae
				// through v, so the PayorData passed in is changed by this call.
				ae.v(bmr.m());
				o.c(bna ? "" : "<Prepaid>\r\n");
				o.c("<BillShipper>\r\n");
				o.v("AccountNumber", bmr.m());
				o.c("</BillShipper>\r\n");
				o.c(bna ? "" : "</Prepaid>\r\n");
			}
			else if (ae.m() == 1) {
				o.c(bna ? "" : "<FreightCollect>\r\n");
				o.c("<BillReceiver>\r\n");
				o.X("AccountNumber", ae.X(), true);
				// The receiver's postal code is optional here. For a third party, both postal code
				// and country are always written.
				if (((ValueComparer)this).Y(ae.C()) != 0) {
					o.c("<Address>\r\n");
					o.v("PostalCode", ae.C());
					o.c("</Address>\r\n");
				}
				o.c("</BillReceiver>\r\n");
				o.c(bna ? "" : "</FreightCollect>\r\n");
			}
			else if (ae.m() == 2) {
				o.c("<BillThirdParty>\r\n");
				o.c(bna ? "" : "<BillThirdPartyShipper>\r\n");
				o.X("AccountNumber", ae.X(), true);
				o.c(bna ? "" : "<ThirdParty>\r\n");
				o.c("<Address>\r\n");
				o.v("PostalCode", ae.C());
				o.X("CountryCode", ae.Q(), true);
				o.c("</Address>\r\n");
				o.c(bna ? "" : "</ThirdParty>\r\n");
				o.c(bna ? "" : "</BillThirdPartyShipper>\r\n");
				o.c("</BillThirdParty>\r\n");
			}
			else if (ae.m() == 4) {
				o.c(bna ? "<ConsigneeBilledIndicator/>\r\n" : "<ConsigneeBilled/>\r\n");
			}
			o.c(bna ? "</ShipmentCharge>\r\n" : "");
		}
		/// <summary>Adds the service element to the request XML.</summary>
		public void WriteServiceCode(XmlWriter o) {
			// The service code depends on Xs() plus the countries from bmt and this.a. The
			// description uses Xs() alone.
			o.X("Code", ApiClientBase.b(Xs(), bmt.Y(), this.a.Y(), false), true);
			o.v("Description", ApiClientBase.mD(Xs()));
		}
		/// <summary>
		/// Writes FRSPaymentInformation from the FRS fields. MapPaymentType turns FrsPaymentType 0,
		/// 1 and 2 into 01, 02 and 03, and any other value into 01.
		/// </summary>
		public void WriteFrsPayment(XmlWriter o) { // FRSPaymentInformation
			o.i("FRSPaymentInformation");
			o.i("Type");
			o.v("Code", this.MapPaymentType(FrsPaymentType));
			o.X("Description", FrsPaymentDescription.i(), false);
			o.t("Type");
			o.v("AccountNumber", FrsPaymentAccountNumber.i());
			o.i("Address");
			o.v("PostalCode", FrsPaymentPostalCode.i());
			o.v("CountryCode", this.FrsPaymentCountryCode.i());
			o.t("Address");
			o.t("FRSPaymentInformation");
		}
		/// <summary>Adds the LabelSpecification element to the request XML.</summary>
		protected internal void WriteLabelSpecification(XmlWriter o) {
			// Skipped entirely when any of the four return flags is set. Unlike WritePackages, it
			// does not check bnd for SpecialServiceFlags.mm.
			if (!(ReturnPrintAndMail || ReturnServiceFirstAttempt || ReturnServiceThirdAttempt || ElectronicReturnLabel)) {
				o.c("<LabelSpecification>\r\n");
				o.c(bna ? "<LabelImageFormat>\r\n" : "<LabelPrintMethod>\r\n");
				o.v("Code", Y(LabelFormat));
				o.c(bna ? "</LabelImageFormat>\r\n" : "</LabelPrintMethod>\r\n");
				if (LabelFormat == 0) {
					o.c("<HTTPUserAgent>Mozilla/4.5</HTTPUserAgent>\r\n");
				}
				// With Initialize defaults (LabelSize 0, ReverseLabelSize true) and a non-zero
				// LabelFormat, the branch where bna is false writes Height 4 and Width 6. The bna
				// branch writes Height 6 and Width 4, because ReverseLabelSize is ignored there.
				if (LabelFormat != 0) {
					if (LabelSize == 0 && !(ReverseLabelSize && !bna)) {
						o.c("<LabelStockSize>\r\n");
						o.v("Height", "6");
						o.v("Width", "4");
						o.c("</LabelStockSize>\r\n");
					}
					else if (LabelSize == 0) {
						o.c("<LabelStockSize>\r\n");
						o.v("Height", "4");
						o.v("Width", "6");
						o.c("</LabelStockSize>\r\n");
					}
					else if (LabelSize == 1 && !(ReverseLabelSize && !bna)) {
						o.c("<LabelStockSize>\r\n");
						o.v("Height", "8");
						o.v("Width", "4");
						o.c("</LabelStockSize>\r\n");
					}
					else if (LabelSize == 1) {
						o.c("<LabelStockSize>\r\n");
						o.v("Height", "4");
						o.v("Width", "8");
						o.c("</LabelStockSize>\r\n");
					}
				}
				// A zero LabelFormat outside bna adds a fixed GIF LabelImageFormat after the print
				// method.
				if (LabelFormat == 0 && !bna) {
					o.c("<LabelImageFormat>\r\n");
					o.v("Code", "GIF");
					o.c("</LabelImageFormat>\r\n");
				}
				if ((bnd & SpecialServiceFlags.mE) != 0) { // ExchangeForward
					o.c("<Instruction>\r\n");
					// The Instruction code comes from A and the description from base.m, both
					// given ExchangeForwardCode.
					o.v("Code", A(ExchangeForwardCode));
					o.v("Description", base.m(ExchangeForwardCode));
					o.c("</Instruction>\r\n");
				}
				o.c("</LabelSpecification>\r\n");
			}
		}
		/// <summary>Adds the LabelDelivery element to the request XML.</summary>
		protected internal void WriteLabelDelivery(XmlWriter o) {
			// Only an electronic return label gets LabelDelivery. The mail goes to the return
			// contact's address, is sent from the ship-to address, and its FromName joins
			// GetShipToName() and GetShipToPhone() with a space.
			if (ElectronicReturnLabel) {
				TextBuffer ae = new TextBuffer();
				o.c("<LabelDelivery>\r\n");
				o.c("<EMailMessage>\r\n");
				o.v("EMailAddress", GetShipperEmail());
				o.v("FromEMailAddress", GetShipToEmail());
				ae.c(GetShipToName());
				ae.c(" ");
				ae.c(GetShipToPhone());
				o.v("FromName", ae.i());
				o.v("Subject", "Electronic Return Label");
				o.c("</EMailMessage>\r\n");
				o.c("</LabelDelivery>\r\n");
			}
		}
		/// <summary>Adds the DeliveryConfirmation element to the request XML.</summary>
		protected internal void WriteDeliveryConfirmation(XmlWriter o) {
			// This is the shipment-level confirmation. It does not depend on
			// RequestDeliveryConfirmation, which gates only the per-package one.
			if (DeliveryConfirmationType != 0) {
				o.i("DeliveryConfirmation");
				o.S("DCISType", DeliveryConfirmationType);
				o.t("DeliveryConfirmation");
			}
		}
		/// <summary>Adds the Dimensions element to the request XML.</summary>
		public void WriteDimensions(XmlWriter o, int ae) {
			o.c("<Dimensions>\r\n");
			o.c("<UnitOfMeasurement>\r\n");
			string ah = "";
			// The dimension unit follows the weight unit from Xn(): LBS or OZS gives IN, and
			// anything else gives CM.
			if (((ValueComparer)this).p(this.Xn(), "LBS") == 0 || (((ValueComparer)this).p(this.Xn(), "OZS") == 0)) ah = "IN";
			else ah = "CM";
			PackageItem aj = (PackageItem)this.c.S(ae);
			o.v("Code", ah);
			o.c("</UnitOfMeasurement>\r\n");
			o.S("Length", aj.Yp());
			o.S("Width", aj.ca());
			o.S("Height", aj.YK());
			o.c("</Dimensions>\r\n");
		}
		/// <summary>Returns the code for the container type.</summary>
		protected internal string MapContainerCode(int o) {
			// Out-of-range values give 01, the same code as 0.
			switch (o) {
				case 0:
					return "01";
				case 1:
					return "02";
				case 2:
					return "03";
				default:
					return "01";
			}
		}
		/// <summary>Returns the method type code.</summary>
		protected internal string MapPaymentMethod(int o) {
			// Values 2 and 3 map to 04 and 05, so no input yields 02 or 03. Out-of-range values
			// give 01, the same code as 1.
			switch (o) {
				case 0:
					return "00";
				case 1:
					return "01";
				case 2:
					return "04";
				case 3:
					return "05";
				default:
					return "01";
			}
		}
		/// <summary>Returns the FRS payment type code.</summary>
		protected internal string MapPaymentType(int o) {
			// Values 0 to 2 map to 01 to 03. Any other value falls back to 01.
			switch (o) {
				case 0:
					return "01";
				case 1:
					return "02";
				case 2:
					return "03";
				default:
					return "01";
			}
		}
		/// <summary>Helper routine that parses the  xml document returned by the UPS server and fills in the
		/// response properties into the PackageItem collection that can be accessed via the Packages property.</summary>
		private void ParsePackageResults() {
			TextBuffer o = new TextBuffer();
			TextBuffer ae = new TextBuffer();
			TextBuffer ah = new TextBuffer();
			ah.Y(bna ? "/Envelope/Body/ShipmentResponse/ShipmentResults/" : "/ShipmentAcceptResponse/ShipmentResults/");
			// aj is the starting PackageResults position, from q minus 1. It advances once per
			// package at the end of the loop.
			int aj = q(ah.i(), "PackageResults", 1) - 1;
			base.azb.YE("/");
			// Clearing first keeps one USPSPICNumber per package from this reply, in package
			// order.
			LabelPaths.E();
			PackageItem aq;
			int ao;
			for (ao = 0;ao < this.c.p();ao++) {
				aq = (PackageItem)this.c.S(ao);
				aq.MZ(D(ah.i(), aj, "/TrackingNumber"));
				aq.MC(D(ah.i(), aj, "/ServiceOptionsCharges/MonetaryValue"));
				aq.Mg(D(ah.i(), aj, bna ? "/ShippingLabel/GraphicImage" : "/LabelImage/GraphicImage"));
				aq.Mo(D(ah.i(), aj, bna ? "/ShippingLabel/HTMLImage" : "/LabelImage/HTMLImage"));
				LabelPaths.F(D(ah.i(), aj, "/USPSPICNumber"));
				// CertifyDirectory takes precedence over ShippingLabelHtmlDirectory when both have
				// content.
				if (CertifyDirectory.e() > 0 || (ShippingLabelHtmlDirectory.e() > 0)) {
					if (CertifyDirectory.e() > 0) {
						o.Y(CertifyDirectory.i());
						ae.Y(CertifyDirectory.i());
					}
					else {
						o.Y(ShippingLabelHtmlDirectory.i());
						ae.Y(ShippingLabelHtmlDirectory.i());
					}
					// A package that already has an HTML file name from cf() keeps it, appended
					// after "\". Otherwise the name "\label" + cM() + ".html" is built and stored
					// through MJ. The GIF path is always rebuilt as "\label" + cM() + ".gif" and
					// stored through MP.
					if (((ValueComparer)this).Y(aq.cf()) > 0) {
						ae.c("\\");
						ae.c(aq.cf());
					}
					else {
						ae.c("\\label");
						ae.c(aq.cM());
						ae.c(".html");
						aq.MJ(ae.i());
					}
					o.c("\\label");
					o.c(aq.cM());
					o.c(".gif");
					aq.MP(o.i());
				}
				else {
					// With no directory set, the package's own paths from cT() and cf() are used.
					o.Y(aq.cT());
					ae.Y(aq.cf());
				}
				this.d(o.i(), aq.bkl);
				this.d(ae.i(), aq.O);
				// Receipts are read only when bnd has SpecialServiceFlags.mm set. The path depends
				// on bna.
				if ((bnd & SpecialServiceFlags.mm) != 0) {
					aq.Mb(D(ah.i(), aj, bna ? "/ShippingReceipt/GraphicImage" : "/Receipt/Image/GraphicImage"));
					ShippingReceiptImage.tt(aq.bkk);
					this.d(aq.Yj(), ShippingReceiptImage);
				}
				// Package n reads the PackageResults entry at the start position plus n, so the
				// reply has to list results in the same order as this.c. Extra reply entries are
				// ignored.
				aj++;
			}
		}
		/// <summary>Sends the shipment request, parses the XML document returned by the UPS server and fills in the
		/// response properties into the properties.</summary>
		public void SendShipmentRequest() {
			TextBuffer o = new TextBuffer();
			TextBuffer ae = new TextBuffer();
			XmlWriter ah = new XmlWriter();
			// WriteRequestHeader is empty here, so the request body comes from a derived class
			// override. mB then sends whatever that writer holds.
			WriteRequestHeader(ah);
			mB(ah.i());
			// The bna branch needs a single exchange. mY is given the fault path before any values
			// are read from the reply.
			if (bna) {
				mY("/Envelope/Body/Fault/detail/Errors/");
				// The shipment id is read first, so the CertifyDirectory file names below can
				// include it.
				ShipmentIdentificationNumber.Y(this.ExtractResponseValue("/ShipmentIdentificationNumber"));
				AccountTotalNetCharge.Y(this.ExtractResponseValue("/NegotiatedRateCharges/TotalCharge/MonetaryValue"));
				TransportationCharges.Y(this.ExtractResponseValue("/ShipmentCharges/TransportationCharges/MonetaryValue"));
				TotalCharges.Y(this.ExtractResponseValue("/ShipmentCharges/TotalCharges/MonetaryValue"));
				ServiceOptionsCharges.Y(this.ExtractResponseValue("/ShipmentCharges/ServiceOptionsCharges/MonetaryValue"));
				ParsePackageResults();
				this.SetHighValueReport(this.ExtractResponseValue("/ControlLogReceipt/GraphicImage"));
				TextBuffer aj = new TextBuffer();
				TextBuffer ao = new TextBuffer();
				// With CertifyDirectory set, the request and reply from base.h and base.y are
				// saved. With an id of ABC123, the names are ShipmentRequest_labelABC123.xml and
				// ShipmentResponse_labelABC123.xml. The high value report then goes to
				// HighValueReport.html in that directory instead of to HighValueReportFileName.
				if (CertifyDirectory.e() > 0) {
					aj.Y(CertifyDirectory.i());
					aj.c(@"\ShipmentRequest_label");
					aj.c(ShipmentIdentificationNumber.i());
					aj.c(".xml");
					d(aj.i(), base.h);
					aj.O();
					aj.Y(CertifyDirectory.i());
					aj.c(@"\ShipmentResponse_label");
					aj.c(ShipmentIdentificationNumber.i());
					aj.c(".xml");
					d(aj.i(), base.y);
					ao.Y(CertifyDirectory.i());
					ao.c(@"\HighValueReport.html");
				}
				else {
					ao.Y(GetHighValueReportFileName());
				}
				d(ao.i(), HighValueReport);
				// Save CODTurnIn report to file or stream
				bmu.Y(this.ExtractResponseValue("/CODTurnInPage/Image/GraphicImage"));
				bmu.T();
				d(bmv.i(), bmu);
			}
			else
			{
				// The branch without bna is two steps: it checks the confirm reply, keeps the
				// confirm exchange, and starts two log buffers, o and ae, each ending with a
				// separator line.
				mY("/ShipmentConfirmResponse/Response/");
				ShipmentConfirmRequest.Y(base.h.i());
				o.Y(base.h.i());
				o.c("\r\n\r\n===========================================================\r\n\r\n");
				ShipmentConfirmResponse.Y(base.y.i());
				ae.Y(base.y.i());
				ae.c("\r\n\r\n===========================================================\r\n\r\n");
				// The digest from the confirm reply is the only link to the accept request sent
				// next.
				SetShipmentDigest(base.t("/ShipmentConfirmResponse/ShipmentDigest"));
				TextBuffer aj = new TextBuffer();
				int aq = 0;
				// The endpoint is cut at "ShipConfirm" and "ShipAccept" is appended. The two exact
				// comparisons then set the two fixed accept endpoints directly.
				aj.Y(bmr.R());
				aq = aj.i("ShipConfirm");
				aj.k(0, aq);
				aj.c("ShipAccept");
				bmr.S(aj.i());
				if (((ValueComparer)this).p(bmr.R(), "https://wwwcie.ups.com/ups.app/xml/ShipConfirm") == 0) {
					bmr.S("https://wwwcie.ups.com/ups.app/xml/ShipAccept");
				}
				else if (((ValueComparer)this).p(bmr.R(), "https://www.ups.com/ups.app/xml/ShipConfirm") == 0) {
					bmr.S("https://www.ups.com/ups.app/xml/ShipAccept");
				}
				// The same writer ah is reused after O(). The accept request goes out as an
				// AccessRequest document with credentials from bmr, followed by a
				// ShipmentAcceptRequest that carries the digest.
				ah.O();
				ah.c("<?xml version=\"1.0\"?>\r\n<AccessRequest xml:lang=\"en-US\">\r\n");
				ah.v("AccessLicenseNumber", bmr.u());
				ah.v("UserId", bmr.d());
				ah.v("Password", bmr.X());
				ah.c("</AccessRequest>\r\n");
				ah.c("<?xml version=\"1.0\"?>\r\n<ShipmentAcceptRequest xml:lang=\"en-US\">\r\n");
				ah.c("<Request>\r\n<RequestAction>ShipAccept</RequestAction>\r\n");
				ah.c("<TransactionReference>\r\n<CustomerContext>Ship Accept Request</CustomerContext>\r\n");
				ah.c("<XpciVersion>1.0001</XpciVersion>\r\n</TransactionReference>\r\n</Request>\r\n");
				ah.v("ShipmentDigest", ShipmentDigest.i());
				ah.c("</ShipmentAcceptRequest>");
				// The second send replaces the exchange in base.h and base.y. The accept request
				// and reply are appended to the logs and kept in their own buffers before the
				// accept reply is checked.
				mB(ah.i());
				o.c(base.h.i());
				ae.c(base.y.i());
				ShipmentAcceptRequest.Y(base.h.i());
				ShipmentAcceptResponse.Y(base.y.i());
				mY("/ShipmentAcceptResponse/Response/");
				ShipmentIdentificationNumber.Y(this.ExtractResponseValue("/ShipmentIdentificationNumber"));
				// base.h and base.y are replaced by the combined confirm-plus-accept logs, so
				// readers of them see both exchanges.
				base.h.Y(o.i());
				base.y.Y(ae.i());
				ParsePackageResults();
				this.SetHighValueReport(this.ExtractResponseValue("/ControlLogReceipt/GraphicImage"));
				TextBuffer ao = new TextBuffer();
				// With CertifyDirectory set, four files are written, named after the shipment id,
				// for the confirm and accept requests and replies.
				if (CertifyDirectory.e() > 0) {
					aj.Y(CertifyDirectory.i());
					aj.c(@"\ShipmentConfirmRequest_label");
					aj.c(ShipmentIdentificationNumber.i());
					aj.c(".xml");
					d(aj.i(), ShipmentConfirmRequest);
					aj.O();
					aj.Y(CertifyDirectory.i());
					aj.c(@"\ShipmentConfirmResponse_label");
					aj.c(ShipmentIdentificationNumber.i());
					aj.c(".xml");
					d(aj.i(), ShipmentConfirmResponse);
					aj.O();
					aj.Y(CertifyDirectory.i());
					aj.c(@"\ShipmentAcceptRequest_label");
					aj.c(ShipmentIdentificationNumber.i());
					aj.c(".xml");
					d(aj.i(), ShipmentAcceptRequest);
					aj.O();
					aj.Y(CertifyDirectory.i());
					aj.c(@"\ShipmentAcceptResponse_label");
					aj.c(ShipmentIdentificationNumber.i());
					aj.c(".xml");
					d(aj.i(), ShipmentAcceptResponse);
					ao.Y(CertifyDirectory.i());
					ao.c(@"\HighValueReport.html");
				}
				else {
					ao.Y(GetHighValueReportFileName());
				}
				d(ao.i(), HighValueReport);
				// Save CODTurnIn report to file or stream
				bmu.Y(this.ExtractResponseValue("/CODTurnInPage/Image/GraphicImage"));
				bmu.T();
				d(bmv.i(), bmu);
				base.h.Y(o.i());
				base.y.Y(ae.i());
				// The charges are read last. The net total path here,
				// NegotiatedRates/NetSummaryCharges, differs from the one the bna branch reads.
				AccountTotalNetCharge.Y(this.ExtractResponseValue("/NegotiatedRates/NetSummaryCharges/GrandTotal/MonetaryValue"));
				TransportationCharges.Y(this.ExtractResponseValue("/ShipmentCharges/TransportationCharges/MonetaryValue"));
				TotalCharges.Y(this.ExtractResponseValue("/ShipmentCharges/TotalCharges/MonetaryValue"));
				ServiceOptionsCharges.Y(this.ExtractResponseValue("/ShipmentCharges/ServiceOptionsCharges/MonetaryValue"));
			}
		}
		/// <summary>Writes the shipment request; implemented by derived classes.</summary>
		protected internal virtual void WriteRequestHeader(XmlWriter o) {
		}
		/// <summary>Voids packages of a shipment. The shipment is identified by the shipment identification number
		/// and the packages by their tracking numbers.</summary>
		public void VoidPackage(string o, string ae) {
			XmlWriter ah = new XmlWriter();
			TextBuffer aj = new TextBuffer();
			string ao = bna ? "/Envelope/Body/VoidShipmentResponse/" : "/VoidShipmentResponse/";
			string aq = "";
			// The shipment id is stored on this object before the request is written, so it stays
			// set after the call.
			SetShipmentIdentificationNumber(o);
			// p opens the request with the void namespace. The request section is completed by
			// hand, and H closes the document.
			p(ah, "VoidShipmentRequest", "http://www.ups.com/XMLSchema/XOLTWS/Void/v1.1");
			ah.c("<RequestAction>1</RequestAction>\r\n");
			ah.c("<TransactionReference>\r\n");
			ah.c("<CustomerContext>Void Packages Request</CustomerContext>\r\n");
			ah.c("</TransactionReference>\r\n");
			ah.c("</Request>\r\n");
			ah.c(bna ? "<VoidShipment>\r\n" : "<ExpandedVoidShipment>\r\n");
			ah.v("ShipmentIdentificationNumber", ShipmentIdentificationNumber.i());
			// The tracking numbers in ae pass through g into aj, and aj is reused afterwards for
			// the reply path.
			g(aj, ae);
			ah.X("TrackingNumber", aj.i(), true);
			ah.c(bna ? "</VoidShipment>\r\n" : "</ExpandedVoidShipment>\r\n");
			H(ah, "VoidShipmentRequest");
			mB(ah.i());
			mY(bna ? "/Envelope/Body/Fault/detail/Errors/" : "/VoidShipmentResponse/Response/");
			aj.Y(ao);
			aj.c(bna ? "PackageLevelResult/Description" : "PackageLevelResults/Description");
			aq = base.t(aj.i());
			// A package-level Description that gives more than 0 under ValueComparer.Y is used as
			// is. Otherwise the status description is read at position q minus 1 among the
			// package-level results.
			if (((ValueComparer)this).Y(aq) > 0) VoidStatusDescription.Y(aq);
			else {
				int ar = q(ao, bna ? "PackageLevelResult" : "PackageLevelResults", 1) - 1;
				VoidStatusDescription.Y(D(ao, ar, bna ? "/Status/Description" : "/StatusCode/Description"));
			}
		}
		/// <summary>This method voids a shipment that has been shipped previously.</summary>
		public void VoidShipment(string o) {
			XmlWriter ae = new XmlWriter();
			string ah = bna ? "/Envelope/Body/VoidShipmentResponse/" : "/VoidShipmentResponse/";
			SetShipmentIdentificationNumber(o);
			p(ae, "VoidShipmentRequest", "http://www.ups.com/XMLSchema/XOLTWS/Void/v1.1");
			ae.c("<RequestAction>1</RequestAction>\r\n");
			ae.c("<TransactionReference>\r\n");
			ae.c("<CustomerContext>Void Packages Request</CustomerContext>\r\n");
			ae.c("</TransactionReference>\r\n");
			ae.c("</Request>\r\n");
			// Without bna, ShipmentIdentificationNumber sits directly in the request, with no
			// wrapper element.
			ae.c(bna ? "<VoidShipment>\r\n" : "");
			ae.v("ShipmentIdentificationNumber", ShipmentIdentificationNumber.i());
			ae.c(bna ? "</VoidShipment>\r\n" : "");
			H(ae, "VoidShipmentRequest");
			mB(ae.i());
			mY(bna ? "/Envelope/Body/Fault/detail/Errors/" : "/VoidShipmentResponse/Response/");
			// The status text path depends on bna. Under bna it is read from SummaryResult.
			VoidStatusDescription.Y(n(ah, bna ? "SummaryResult/Status/Description" : "Status/StatusCode/Description"));
		}
		/// <summary>Cancel a pickup request after it has been created.</summary>
		public void CancelPickup(string o) {
			XmlWriter ae = new XmlWriter();
			p(ae, "PickupCancelRequest", "http://www.ups.com/XMLSchema/XOLTWS/Pickup/v1.1");
			ae.c("<TransactionReference>\r\n<CustomerContext>");
			ae.c("Cancel Pickup Request");
			ae.c("</CustomerContext>\r\n</TransactionReference>\r\n");
			ae.c("</Request>\r\n");
			// CancelBy is always 02, and PRN is the value that CreatePickup returns.
			ae.v("CancelBy", "02");
			ae.v("PRN", o);
			H(ae, "PickupCancelRequest");
			mB(ae.i());
			// The error path depends on bna.
			mY(bna ? "/Envelope/Body/Fault/detail/Errors/" : "/ShipmentConfirmResponse/Response/");
		}
		/// <summary>Schedules a pickup for parcels in shippment.</summary>
		public string CreatePickup() {
			string o = "";
			XmlWriter ae = new XmlWriter();
			// Works only when bna is true. Otherwise ServiceException 528 is thrown before
			// anything is written.
			if (!bna) throw new ServiceException(528, "Please make sure the config 'UseSOAP' is enabled.");
			// When the ship-from contact has no company, name, suffix or e-mail by
			// ValueComparer.Y, ShipFromAddress is assigned from ShipToAddress.
			if (((ValueComparer)this).Y(ShipFromAddress.company()) == 0 && ((ValueComparer)this).Y(ShipFromAddress.FormatFullName()) == 0 && ((ValueComparer)this).Y(ShipFromAddress.suffix()) == 0 && ((ValueComparer)this).Y(ShipFromAddress.email2()) == 0) {
				ShipFromAddress = ShipToAddress;
			}
			// When bms has all four address parts giving 0, bms is assigned from bmt. This makes
			// AlternateAddressIndicator below come out as N.
			if (((ValueComparer)this).Y(bms.X()) == 0 && ((ValueComparer)this).Y(bms.C()) == 0 && ((ValueComparer)this).Y(bms.F()) == 0 && ((ValueComparer)this).Y(bms.H()) == 0) {
				bms = bmt;
			}
			p(ae, "PickupCreationRequest", "http://www.ups.com/XMLSchema/XOLTWS/Pickup/v1.1");
			ae.c("<TransactionReference>\r\n<CustomerContext>");
			ae.c("Create Pickup Request");
			ae.c("</CustomerContext>\r\n</TransactionReference>\r\n");
			ae.c("</Request>\r\n");
			ae.v("RatePickupIndicator", "Y"); // Always rate.
			ae.c("<Shipper>\r\n");
			ae.c("<Account>\r\n");
			ae.X("AccountNumber", bmr.m(), true);
			ae.X("AccountCountryCode", bms.Y(), true);
			ae.c("</Account>\r\n");
			ae.c("</Shipper>\r\n");
			// The default date is filled before PickupDateInfo is written, so PickupDate is never
			// sent from an unset buffer.
			EnsurePickupDate();
			ae.c("<PickupDateInfo>\r\n");
			ae.X("CloseTime", CloseTime.i(), true);
			ae.X("ReadyTime", ReadyTime.i(), true);
			ae.X("PickupDate", PickupDate.i(), true);
			ae.c("</PickupDateInfo>\r\n");
			ae.c("<PickupAddress>\r\n");
			// The pickup address takes its contact from ShipToAddress and its street, city, state,
			// postal code and country from bmt.
			ae.v("CompanyName", ShipToAddress.company());
			ae.v("ContactName", ShipToAddress.FormatFullName());
			ae.X("AddressLine", bmt.X(), true);
			ae.v("Room", PickupRoom.i());
			ae.v("Floor", this.PickupFloor.i());
			ae.X("City", bmt.C(), true);
			ae.v("StateProvinceCode", bmt.F());
			ae.v("PostalCode", bmt.H());
			ae.X("CountryCode", bmt.Y(), true);
			ae.v("ResidentialIndicator", bmt.t() ? "Y" : "N");
			WriteContact(ae, ShipToAddress);
			R(ShipToAddress.suffix(), ae, true, true);
			ae.c("</PickupAddress>\r\n");
			// N only when bms and bmt match on all four compared parts; any difference gives Y.
			if (((ValueComparer)this).p(bms.X(), bmt.X()) == 0 && ((ValueComparer)this).p(bms.C(), bmt.C()) == 0 && ((ValueComparer)this).p(bms.F(), bmt.F()) == 0 && ((ValueComparer)this).p(bms.H(), bmt.H()) == 0) {
				ae.v("AlternateAddressIndicator", "N");
			}
			else {
				ae.v("AlternateAddressIndicator", "Y");
			}
			ae.c("<PickupPiece>\r\n");
			// The service code here uses bnc rather than Xs(). Quantity is the count of packages
			// in this.c.
			ae.v("ServiceCode", ApiClientBase.b(bnc, bmt.Y(), this.a.Y(), false));
			ae.S("Quantity", this.c.p());
			ae.X("DestinationCountryCode", this.a.Y(), true);
			ae.v("ContainerCode", this.MapContainerCode(ContainerType));
			ae.c("</PickupPiece>\r\n");
			// Reuses the shipment weight writer, so OverweightIndicator appears here too unless
			// bnc is 61.
			WriteTotalWeight(ae); // TotalWeight
			ae.v("PaymentMethod", this.MapPaymentMethod(PaymentMethod));
			ae.c("<Notification>\r\n");
			int ah;
			// Every notification record contributes its GetTitle() as a confirmation e-mail
			// address, whatever its GetMessage() holds.
			for (ah = 0;ah < NotificationList.p();ah++) {
				StatusRecord2 aj = (StatusRecord2)NotificationList.S(ah);
				ae.v("ConfirmationEmailAddress", aj.GetTitle());
			}
			ae.c("</Notification>\r\n");
			H(ae, "PickupCreationRequest");
			mB(ae.i());
			// The four charge buffers are cleared before the reply is checked, so charges from an
			// earlier shipment do not survive a pickup call. Only TotalCharges is refilled.
			AccountTotalNetCharge.O();
			ServiceOptionsCharges.O();
			TotalCharges.O();
			TransportationCharges.O();
			mY("/Envelope/Body/Fault/detail/Errors/");
			TotalCharges.Y(base.t("/Envelope/Body/PickupCreationResponse/RateResult/GrandTotalOfAllCharge"));
			PickupRequestNumber.Y(base.t("/Envelope/Body/PickupCreationResponse/PRN"));
			o = PickupRequestNumber.i();
			return o;
		}
		/// <summary>Resets any attributes to their default values.</summary>
		public override void Initialize() {
			// Base defaults are restored first, then the state of this class. Several fields are
			// not reset here, including InvoiceLineTotal, ShipmentDigest, PickupRequestNumber,
			// PickupRoom, PickupFloor, ShippingLabelHtmlDirectory and IrregularIndicator.
			base.Initialize();
			AccountAddress3.O();
			ShipFromAddress.Reset();
			AccountTotalNetCharge.O();
			ShipmentRequest2 ae = this;
			ShipmentRequest2 ah = this;
			ShipmentRequest2 aj = this;
			ShipmentRequest2 ao = this;
			ShipmentRequest2 aq = this;
			// The chained assignment clears six flags at once. ReturnsFlexibleAccess and
			// PendingFlag are cleared separately below.
			ao.ReturnFreightPrices = aq.ElectronicReturnLabel = ao.ReturnServiceThirdAttempt = aj.ReturnServiceFirstAttempt = ah.ReturnPrintAndMail = ae.BarCodeReference = false;
			CertifyDirectory.O();
			bmv.O();
			ExchangeForwardCode = 0;
			HighValueReport.O();
			HighValueReportFileName.O();
			LabelFormat = 0;
			RequestOption = 0;
			LabelSize = 0;
			// Machineable, ReverseLabelSize and RequestDeliveryConfirmation default to true; the
			// other flags default to false.
			Machineable = true;
			ShipmentIdentificationNumber.O();
			MiCostCenter.O();
			MiPackageId.O();
			NotificationList.Clear();
			this.c.Clear();
			BillingInfo.t();
			ContainerType = 0;
			ReadyTime.O();
			CloseTime.O();
			PaymentMethod = 0;
			ShippingReceiptImage.O();
			RecipientAddress3.O();
			ReturnAddress.Reset();
			ReverseLabelSize = true;
			SenderAddress3.O();
			ShipToAddress.Reset();
			// bnc and bnd are reset here, so the SurePost, return-service and exchange-forward
			// choices they drive are off until set again.
			bnc = 40;
			PendingFlag = false;
			PickupDate.O();
			ClientVersion.O();
			SubVersion.O();
			ShipmentAcceptRequest.O();
			ShipmentAcceptResponse.O();
			ShipmentConfirmRequest.O();
			ShipmentConfirmResponse.O();
			bnd = 0;
			VoidStatusDescription.O();
			TransportationCharges.O();
			TotalCharges.O();
			ServiceOptionsCharges.O();
			ReturnsFlexibleAccess = false;
			VerbalConfirmationName.O();
			VerbalConfirmationPhone.O();
			LabelPaths.E();
			UspsEndorsement = 0;
			FrsPaymentType = 0;
			FrsPaymentDescription.O();
			FrsPaymentAccountNumber.O();
			FrsPaymentPostalCode.O();
			FrsPaymentCountryCode.O();
			CommodityList.Clear();
			RequestDeliveryConfirmation = true;
			DeliveryConfirmationType = 0;
		}
		#endregion

		/// <summary>Gets or sets a configuration setting by name.</summary>
		protected internal override string ReadElementText(RequestContext o) {
			// Dispatches on the setting name given by o.w. When o.v() is true, the current value
			// is returned as text. Otherwise, the value from o.p(), o.O(), o.k() or o.A() is
			// stored, depending on the setting's type. Unknown names go to the base class.
			if (o.w("Overwrite")) {
				if (o.v()) return azd ? "True" : "False";
				azd = o.O();
			}
			else if (o.w("WeightUnit")) {
				if (o.v()) return Xn();
				mW(o.p());
			}
			else if (o.w("BarCodeReference")) {
				if (o.v()) return BarCodeReference ? "True" : "False";
				BarCodeReference = o.O();
			}
			else if (o.w("HighValueReport")) {
				// Read-only settings such as HighValueReport and the confirm and accept buffers
				// have no store step; a set on them falls through and returns an empty string.
				if (o.v()) return GetHighValueReport();
			}
			else if (o.w("HighValueReportFileName")) {
				if (o.v()) return GetHighValueReportFileName();
				SetHighValueReportFileName(o.p());
			}
			else if (o.w("ReturnPrintAndMail")) {
				// Concatenating a bool with "" produces True or False, the same text as the
				// explicit conditional used for the other flags.
				if (o.v()) return "" + ReturnPrintAndMail;
				ReturnPrintAndMail = o.O();
			}
			else if (o.w("ReturnServiceFirstAttempt")) {
				if (o.v()) return "" + ReturnServiceFirstAttempt;
				ReturnServiceFirstAttempt = o.O();
			}
			else if (o.w("ReturnServiceThirdAttempt")) {
				if (o.v()) return "" + ReturnServiceThirdAttempt;
				ReturnServiceThirdAttempt = o.O();
			}
			else if (o.w("ElectronicReturnLabel")) {
				if (o.v()) return ElectronicReturnLabel ? "True" : "False";
				ElectronicReturnLabel = o.O();
			}
			else if (o.w("ShipmentConfirmRequest")) {
				if (o.v()) return ShipmentConfirmRequest.i();
			}
			else if (o.w("ShipmentConfirmResponse")) {
				if (o.v()) return ShipmentConfirmResponse.i();
			}
			else if (o.w("ShipmentAcceptRequest")) {
				if (o.v()) return ShipmentAcceptRequest.i();
			}
			else if (o.w("ShipmentAcceptResponse")) {
				if (o.v()) return ShipmentAcceptResponse.i();
			}
			else if (o.w("PackageShippingLabelHTML")) {
				// Package settings index this.c with o.b(). The HTML label file name can be both
				// read and replaced, while the HTML label content is read-only.
				if (o.v()) return ((PackageItem)this.c.S(o.b())).cE();
			}
			else if (o.w("PackageShippingLabelFileHTML")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).cf();
				((PackageItem)this.c.S(o.b())).MJ(o.p());
			}
			else if (o.w("CertifyDirectory")) {
				if (o.v()) return CertifyDirectory.i();
				CertifyDirectory.Y(o.p());
			}
			else if (o.w("ShippingLabelHTMLDirectory")) {
				if (o.v()) return ShippingLabelHtmlDirectory.i();
				ShippingLabelHtmlDirectory.Y(o.p());
			}
			else if (o.w("AccountTotalNetCharge")) {
				if (o.v()) return GetAccountTotalNetCharge();
			}
			else if (o.w("AccountAddress3")) {
				if (o.v()) return AccountAddress3.i();
				AccountAddress3.Y(o.p());
			}
			else if (o.w("SubVersion")) {
				if (o.v()) return GetSubVersion();
				SetSubVersion(o.p());
			}
			else if (o.w("HazMatPackagingTypeQuantity")) {
				int ae = o.b();
				// An index outside the package list returns an empty string for both get and set,
				// so nothing is stored.
				if (!(ae >= 0 && ae < this.c.p())) return "";
				PackageItem ah = (PackageItem)this.c.S(ae);
				if (o.v()) return "" + ah.ch();
				ah.si(o.k());
			}
			else if (o.w("HazMatSubRiskClass")) {
				if (o.v())  return ((PackageItem)this.c.S(o.b())).ci();
				((PackageItem)this.c.S(o.b())).sQ(o.A());
			}
			else if (o.w("HazMataDRItemNumber")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).cq();
				((PackageItem)this.c.S(o.b())).sk(o.A());
			}
			else if (o.w("HazMataDRPackingGroupLetter")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).cj();
				((PackageItem)this.c.S(o.b())).sE(o.A());
			}
			else if (o.w("HazMatTechnicalName")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).cz();
				((PackageItem)this.c.S(o.b())).sJ(o.A());
			}
			else if (o.w("HazMatHazardLabelRequired")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).NV();
				((PackageItem)this.c.S(o.b())).sd(o.A());
			}
			else if (o.w("HazMatClassDivisionNumber")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).NY();
				((PackageItem)this.c.S(o.b())).sA(o.A());
			}
			else if (o.w("HazMatReferenceNumber")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).Nc();
				((PackageItem)this.c.S(o.b())).sC(o.A());
			}
			else if (o.w("HazMatQuantity")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).NN();
				((PackageItem)this.c.S(o.b())).sZ(o.A());
			}
			else if (o.w("HazMatUOM")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).Ng();
				((PackageItem)this.c.S(o.b())).tL(o.A());
			}
			else if (o.w("HazMatPackagingType")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).No();
				((PackageItem)this.c.S(o.b())).tM(o.A());
			}
			else if (o.w("HazMatIDNumber")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).NE();
				((PackageItem)this.c.S(o.b())).ts(o.A());
			}
			else if (o.w("HazMatProperShippingName")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).NT();
				((PackageItem)this.c.S(o.b())).tt(o.A());
			}
			else if (o.w("HazMatAdditionalDescription")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).Nf();
				((PackageItem)this.c.S(o.b())).tu(o.A());
			}
			else if (o.w("HazMatPackagingGroupType")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).Ns();
				((PackageItem)this.c.S(o.b())).tn(o.A());
			}
			else if (o.w("HazMatPackagingInstructionCode")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).NL();
				((PackageItem)this.c.S(o.b())).tf(o.A());
			}
			else if (o.w("HazMatEmergencyPhone")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).NK();
				((PackageItem)this.c.S(o.b())).tx(o.A());
			}
			else if (o.w("HazMatEmergencyContact")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).Nd();
				((PackageItem)this.c.S(o.b())).tw(o.A());
			}
			else if (o.w("HazMatReportableQuantity")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).NR();
				((PackageItem)this.c.S(o.b())).tr(o.A());
			}
			else if (o.w("HazMatRegulationSet")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).NM();
				((PackageItem)this.c.S(o.b())).tb(o.A());
			}
			else if (o.w("HazMatTransportationMode")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).Nw();
				((PackageItem)this.c.S(o.b())).ty(o.A());
			}
			else if (o.w("HazMatCommodityRegulatedLevelCode")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).Np();
				((PackageItem)this.c.S(o.b())).ti(o.A());
			}
			else if (o.w("HazMatTransportCategory")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).Na();
				((PackageItem)this.c.S(o.b())).tg(o.A());
			}
			else if (o.w("HazMatTunnelRestrictionCode")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).NB();
				((PackageItem)this.c.S(o.b())).tQ(o.A());
			}
			else if (o.w("HazMatChemicalRecordIdentifier")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).NX();
				((PackageItem)this.c.S(o.b())).tk(o.A());
			}
			else if (o.w("HazMatPackageIdentifier")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).Nu();
				((PackageItem)this.c.S(o.b())).to(o.A());
			}
			else if (o.w("HazMatAllPackedInOneIndicator")) {
				if (o.v()) return "" + ((PackageItem)this.c.S(o.b())).Nh();
				((PackageItem)this.c.S(o.b())).tE(o.O());
			}
			else if (o.w("HazMatOverPackedIndicator")) {
				if (o.v()) return "" + ((PackageItem)this.c.S(o.b())).Ni();
				((PackageItem)this.c.S(o.b())).tP(o.O());
			}
			else if (o.w("HazMatQValue")) {
				if (o.v()) return ((PackageItem)this.c.S(o.b())).Nq();
				((PackageItem)this.c.S(o.b())).tJ(o.A());
			}
			else if (o.w("RecipientAddress3")) {
				if (o.v()) return RecipientAddress3.i();
				RecipientAddress3.Y(o.p());

			}
			else if (o.w("SenderAddress3")) {
				if (o.v()) return SenderAddress3.i();
				SenderAddress3.Y(o.p());

			}
			else if (o.w("PickupRequestNumber")) {
				if (o.v()) return GetPickupRequestNumber();
			}
			else if (o.w("RequestOption")) {
				if (o.v()) return "" + RequestOption;
				RequestOption = o.k();
			}
			else if (o.w("ReturnsFlexibleAccessIndicator")) {
				if (o.v()) return ReturnsFlexibleAccess ? "True" : "False";
				ReturnsFlexibleAccess = o.O();

			}
			else if (o.w("VerbalConfirmationName")) {
				if (o.v()) return this.VerbalConfirmationName.i();
				this.VerbalConfirmationName.Y(o.p());

			}
			else if (o.w("VerbalConfirmationPhone")) {
				if (o.v()) return VerbalConfirmationPhone.i();
				VerbalConfirmationPhone.Y(o.p());

			}
			else if (o.w("ExchangeForwardCode")) {
				if (o.v()) return ValueComparer.O(ExchangeForwardCode);
				ExchangeForwardCode = o.k();
			}
			else if (o.w("PickupRoomNumber")) {
				if (o.v()) return PickupRoom.i();
				PickupRoom.Y(o.p());

			}
			else if (o.w("PickupFloorNumber")) {
				if (o.v()) return this.PickupFloor.i();
				this.PickupFloor.Y(o.p());

			}
			else if (o.w("LabelSize")) {
				if (o.v()) return "" + LabelSize;
				LabelSize = o.k();

			}
			else if (o.w("ReverseLabelSize")) {
				if (o.v()) return "" + ReverseLabelSize;
				ReverseLabelSize = o.O();

			}
			else if (o.w("PackageDeclaredValueType")) {
				PackageItem aj = (PackageItem)this.c.S(o.b());
				if (o.v()) return "" + aj.YY();
				aj.d(o.k());
			}
			else if (o.w("USPSEndorsement")) {
				if (o.v()) return "" + UspsEndorsement;
				UspsEndorsement = o.k();

			}
			else if (o.w("Machineable")) {
				if (o.v()) return Machineable ? "True" : "False";
				Machineable = o.O();
			}
			else if (o.w("MICostCenter")) {
				if (o.v()) return MiCostCenter.i();
				MiCostCenter.Y(o.p());

			}
			else if (o.w("MIPackageID")) {
				if (o.v()) return MiPackageId.i();
				MiPackageId.Y(o.p());

			}
			else if (o.w("IrregularIndicator")) {
				if (o.v()) return "" + IrregularIndicator;
				IrregularIndicator = o.k();

			}
			else if (o.w("ShipmentSignatureType")) {
				if (o.v()) return "" + DeliveryConfirmationType;
				DeliveryConfirmationType = o.k();
			}
			else if (o.w("USPSPICNumber")) {
				if (o.v()) {
					int ao = o.b();
					// Returns the USPSPICNumber that ParsePackageResults stored for that package
					// index, or an empty string when the index is out of range. There is no set.
					if (!(ao >= 0 && ao < LabelPaths.t())) return "";
					return LabelPaths.w(ao);
				}
			}
			else if (o.w("ReturnFreightPrices")) {
				if (o.v()) return "" + ReturnFreightPrices;
				ReturnFreightPrices = o.O();
			}
			else if (o.w("FRSPaymentType")) {
				if (o.v()) return "" + FrsPaymentType;
				FrsPaymentType = o.k();
			}
			else if (o.w("FRSPaymentDescription")) {
				if (o.v()) return FrsPaymentDescription.i();
				FrsPaymentDescription.Y(o.p());
			}
			else if (o.w("FRSPaymentAccountNumber")) {
				if (o.v()) return FrsPaymentAccountNumber.i();
				FrsPaymentAccountNumber.Y(o.p());
			}
			else if (o.w("FRSPaymentPostalCode")) {
				if (o.v()) return FrsPaymentPostalCode.i();
				FrsPaymentPostalCode.Y(o.p());
			}
			else if (o.w("FRSPaymentCountryCode")) {
				if (o.v()) return FrsPaymentCountryCode.i();
				FrsPaymentCountryCode.Y(o.p());
			}
			else if (o.w("FRSCommodityCount")) {
				if (o.v()) return "" + CommodityList.p();
				// Resizes CommodityList: 0 or less clears it, a smaller count goes through i, and
				// a larger count adds new ShipmentItem entries. For example, going from 2 to 5
				// adds three empty entries.
				int aq = o.k();
				if (aq <= 0) CommodityList.Clear();
				else if (aq < CommodityList.p()) CommodityList.i(aq);
				else
					while (aq > CommodityList.p())
						CommodityList.Add(new ShipmentItem());
			}
			else if (o.w("FRSCommodityFreightClass")) {
				int ao = o.b();
				// The commodity settings check the index first. An out-of-range index returns an
				// empty string and stores nothing.
				if (!(ao >= 0 && ao < CommodityList.p())) return "";
				ShipmentItem ar = (ShipmentItem)CommodityList.S(ao);
				if (o.v()) return ar.receiverName();
				ar.receiverName(o.p());
			}
			else if (o.w("FRSCommodityFreightNMFC")) {
				int ao = o.b();
				if (!(ao >= 0 && ao < CommodityList.p())) return "";
				ShipmentItem ar = (ShipmentItem)CommodityList.S(ao);
				if (o.v()) return ar.note();
				ar.note(o.p());

			}
			else if (o.w("FRSCommodityFreightNMFCSub")) {
				int ao = o.b();
				if (!(ao >= 0 && ao < CommodityList.p())) return "";
				ShipmentItem ar = (ShipmentItem)CommodityList.S(ao);
				if (o.v()) return ar.reference2();
				ar.reference2(o.p());

			}
			else if (o.w("RequestDeliveryConfirmation")) {
				if (o.v()) return RequestDeliveryConfirmation ? "True" : "False";
				RequestDeliveryConfirmation = o.O();

			}
			else return base.ReadElementText(o);
			// Every handled set ends here with an empty string, including a set on a read-only
			// name, which stores nothing.
			return "";
		}
	}
}
