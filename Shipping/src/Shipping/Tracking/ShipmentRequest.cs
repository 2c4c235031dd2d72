/*
 * Builds and sends international shipment requests as XML, and reads or writes their customs,
 * commodity, notification and return settings. The constructor resets state. ResolveRequestValue
 * then gets or sets named settings by key. ProcessPackage and GetHoldAtLocationAddress validate
 * packaging, write a request for a package with WriteShipmentRequest, send it through DE and parse
 * the reply into that package. WriteShipmentRequest calls the nested writers for special services,
 * customs clearance and commodities, and these all read the shared flag word bdh, the commodities
 * list and the package list bds. ValidatePackaging runs before any writing because it can change
 * the packaging code of every package.
 */
using System;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Shipping.Tracking
{
	/// <summary>
	/// Keeps per-shipment customs state in the fields at the end of the class. ResetShipment
	/// restores their defaults, and the constructor calls it once.
	/// </summary>
	internal sealed class ShipmentRequest : ShipmentBuilder
	{
		// Constructors.
		public ShipmentRequest (System.Object owner, System.Object context) : base (owner, context)
		{
			// Host is set only when the owner implements IShipComponent. Otherwise it stays null
			// and RaiseNotification drops every message.
			if (owner is IShipComponent)
				Host = (IShipComponent)owner;
			// A ServiceException thrown by the reset is caught and ignored, so the object is still
			// built. Exceptions of any other type leave the constructor.
			try
			{
				this.ResetShipment();
			}
			catch (ServiceException)
			{}
		}
		
		// Fields.
		private int returnType;
		/// <summary>
		/// Target of RaiseNotification. It stays null when the owner is not an IShipComponent.
		/// </summary>
		internal IShipComponent Host;
		
		/// <summary>
		/// Maps a package's packaging code to the PackagingType text. Any code not listed, such as
		/// 0 or a negative value, falls back to the envelope name, so this method never returns an
		/// empty string.
		/// </summary>
		private static string ToPackagingTypeName (int packaging)
		{
			if (packaging == 11)
				return "FEDEX_PAK";
			if (packaging == 12)
				return "FEDEX_BOX";
			if (packaging == 28)
				return "FEDEX_TUBE";
			if (packaging == 13)
				return "FEDEX_10KG_BOX";
			if (packaging == 14)
				return "FEDEX_25KG_BOX";
			if (packaging == 31)
				return "YOUR_PACKAGING";
			
			return "FEDEX_ENVELOPE";
		}
		
		/// <summary>
		/// Maps a service code to the ServiceType text. Unlike ToPackagingTypeName, it returns an
		/// empty string for unknown codes. Code 15 has no entry because SetServiceType stores 29 in
		/// its place.
		/// </summary>
		private static string ToServiceTypeName (int service)
		{
			if (service == 20)
				return "INTERNATIONAL_PRIORITY";
			if (service == 21)
				return "INTERNATIONAL_ECONOMY";
			if (service == 22)
				return "INTERNATIONAL_FIRST";
			if (service == 29)
				return "FEDEX_GROUND";
			
			if (service == 23)
				return "INTERNATIONAL_PRIORITY_FREIGHT";
			if (service == 24)
				return "INTERNATIONAL_ECONOMY_FREIGHT";
			if (service == 25)
				return "EUROPE_FIRST_INTERNATIONAL_PRIORITY";
			if (service == 120)
				return "FEDEX_DISTANCE_DEFERRED";
			if (service == 121)
				return "FEDEX_NEXT_DAY_AFTERNOON";
			if (service == 122)
				return "FEDEX_NEXT_DAY_EARLY_MORNING";
			if (service == 123)
				return "FEDEX_NEXT_DAY_END_OF_DAY";
			if (service == 124)
				return "FEDEX_NEXT_DAY_FREIGHT";
			if (service == 125)
				return "FEDEX_NEXT_DAY_MID_MORNING";
			
			return "";
		}
		
		/// <summary>
		/// Passes the message on only when xi is null and a host exists. In every other case the
		/// message is dropped without error.
		/// </summary>
		public override void RaiseNotification (string message)
		{
			if (xi == null && Host != null)
				Host.FireNotification(message);
		}
		
		// Methods.
		public ItemList GetCommodities ()
		{
			// Returns the stored list itself, so adding or removing items here changes what
			// WriteCommodities writes.
			return commodities;
		}
		
		public PayorData GetDutiesPayment ()
		{
			return dutiesPayment;
		}
		
		public void SetDutiesPayment (PayorData value)
		{
			// WriteCustomsClearanceDetail reads this value to write the DutiesPayment payment type
			// and payor details.
			dutiesPayment = value;
		}
		
		public CustomsValue GetShipmentInfo ()
		{
			// CustomsValueDetail supplies the insurance, freight, invoice references, purpose and
			// terms of sale written by WriteCustomsClearanceDetail.
			return CustomsValueDetail;
		}
		
		public override void SetShipmentInfo (CustomsValue value)
		{
			CustomsValueDetail = value;
		}
		
		public string GetLabelOriginAddressPlaceholder ()
		{
			// Returns the text held in codType. ResetShipment sets it to ANY, and SetCodType or
			// the CODType key replaces it.
			return codType.i();
		}
		
		public string GetStatementTypes ()
		{
			// WriteCustomsClearanceDetail writes DestinationControlDetail only when
			// ValueComparer.Y of this text is non-zero.
			return statementTypes.i();
		}
		
		public void SetCodType (string value)
		{
			codType.Y(value);
		}
		
		public void SetServiceType (int service)
		{
			// Accepts only the fourteen listed codes. Any other code throws ServiceException 528
			// before any state changes.
			if (service != 21 && service != 20 && service != 22 && service != 24 && service != 23 && service != 25 && service != 29 && service != 15 && service != 120 && service != 121 && service != 122 && service != 123 && service != 124 && service != 125)
				throw new ServiceException(528, "FedEx International service type is invalid.");
			// Codes 15 and 29 set V to 2, and every other accepted code sets it to 1. For example,
			// 120 gives 1.
			if (service == 15 || service == 29)
				((BaseClient)this).V = 2;
			else
				((BaseClient)this).V = 1;
			// 15 is stored as 29, so the two codes end up identical: same stored value, same V
			// value and same ServiceType name.
			if (service == 15)
				service = 29;
			// The service code is kept in PackagingType, which ValidatePackaging compares against
			// 29, 24 and 23.
			PackagingType = service;
		}
		
		private void WriteSpecialServices (XmlWriter writer)
		{
			// The whole SpecialServicesRequested element is left out when bdh is zero. When any
			// flag is set, the sub-writers run in this fixed order, and that order is the order of
			// the child elements in the XML.
			if (bdh != 0L)
			{
				writer.c("<SpecialServicesRequested>\r\n");
				this.WriteSpecialServiceTypes(writer);
				// b is called with -1 only for the ayj flag. ValidatePackaging throws for that
				// flag unless pm() returns 29, and its message names COD.
				if ((bdh & SpecialServiceFlags.ayj) != 0L)
					b(writer, -1);
				this.WriteHoldAtLocationDetail(writer);
				this.WriteEventNotificationDetail(writer);
				this.WriteReturnShipmentDetail(writer);
				this.WritePendingShipmentDetail(writer);
				this.WriteInternationalControlledExport(writer);
				this.WriteInternationalTrafficInArms(writer);
				Dr(writer);
				this.WriteFreightGuaranteeDetail(writer);
				WriteEtdDetail(writer);
				writer.c("</SpecialServicesRequested>\r\n");
			}
		}
		
		/// <summary>
		/// Writes one SpecialServiceTypes element for each set flag, always in this order. Several
		/// flags may be set together, giving several sibling elements.
		/// </summary>
		private void WriteSpecialServiceTypes (XmlWriter writer)
		{
			if ((bdh & SpecialServiceFlags.H) != 0L)
				writer.c("<SpecialServiceTypes>BROKER_SELECT_OPTION</SpecialServiceTypes>\r\n");
			if ((bdh & SpecialServiceFlags.ayi) != 0L)
				writer.c("<SpecialServiceTypes>CALL_BEFORE_DELIVERY</SpecialServiceTypes>\r\n");
			if ((bdh & SpecialServiceFlags.ayl) != 0L)
				writer.c("<SpecialServiceTypes>DANGEROUS_GOODS</SpecialServiceTypes>\r\n");
			if ((bdh & SpecialServiceFlags.aym) != 0L)
				writer.c("<SpecialServiceTypes>DO_NOT_BREAK_DOWN_PALLETS</SpecialServiceTypes>\r\n");
			if ((bdh & SpecialServiceFlags.N) != 0L)
				writer.c("<SpecialServiceTypes>DO_NOT_STACK_PALLETS</SpecialServiceTypes>\r\n");
			// DRY_ICE is listed only while pm() returns 0, even when its flag is set.
			if ((bdh & SpecialServiceFlags.ayn) != 0L && pm() == 0)
				writer.c("<SpecialServiceTypes>DRY_ICE</SpecialServiceTypes>\r\n");
			if ((bdh & SpecialServiceFlags.a) != 0L)
				writer.c("<SpecialServiceTypes>EAST_COAST_SPECIAL</SpecialServiceTypes>\r\n");
			if ((bdh & SpecialServiceFlags.U) != 0L)
			{
				// With the flag set but pk() returning 0, no ELECTRONIC_TRADE_DOCUMENTS element is
				// written.
				if (pk() != 0)
					writer.c("<SpecialServiceTypes>ELECTRONIC_TRADE_DOCUMENTS</SpecialServiceTypes>\r\n");
			}
			if ((bdh & SpecialServiceFlags.ayo) != 0L)
				writer.c("<SpecialServiceTypes>EVENT_NOTIFICATION</SpecialServiceTypes>\r\n");
			if ((bdh & SpecialServiceFlags.ayq) != 0L)
				writer.c("<SpecialServiceTypes>FOOD</SpecialServiceTypes>\r\n");
			if ((bdh & SpecialServiceFlags.ayr) != 0L)
				writer.c("<SpecialServiceTypes>FREIGHT_GUARANTEE</SpecialServiceTypes>\r\n");
			if ((bdh & SpecialServiceFlags.ays) != 0L)
				writer.c("<SpecialServiceTypes>FUTURE_DAY_SHIPMENT</SpecialServiceTypes>\r\n");
			if ((bdh & SpecialServiceFlags.ayt) != 0L)
				writer.c("<SpecialServiceTypes>HOLD_AT_LOCATION</SpecialServiceTypes>\r\n");
			if ((bdh & SpecialServiceFlags.ayu) != 0L)
				writer.c("<SpecialServiceTypes>HOME_DELIVERY_PREMIUM</SpecialServiceTypes>\r\n");
			if ((bdh & SpecialServiceFlags.ayv) != 0L)
				writer.c("<SpecialServiceTypes>INSIDE_DELIVERY</SpecialServiceTypes>\r\n");
			if ((bdh & SpecialServiceFlags.ayw) != 0L)
				writer.c("<SpecialServiceTypes>INSIDE_PICKUP</SpecialServiceTypes>\r\n");
			if ((bdh & SpecialServiceFlags.mR) != 0L)
				writer.c("<SpecialServiceTypes>INTERNATIONAL_TRAFFIC_IN_ARMS_REGULATIONS</SpecialServiceTypes>\r\n");
			if ((bdh & SpecialServiceFlags.W) != 0L)
				writer.c("<SpecialServiceTypes>INTERNATIONAL_CONTROLLED_EXPORT_SERVICE</SpecialServiceTypes>\r\n");
			if ((bdh & SpecialServiceFlags.ayx) != 0L)
				writer.c("<SpecialServiceTypes>LIFTGATE_DELIVERY</SpecialServiceTypes>\r\n");
			if ((bdh & SpecialServiceFlags.ayy) != 0L)
				writer.c("<SpecialServiceTypes>LIFTGATE_PICKUP</SpecialServiceTypes>\r\n");
			if ((bdh & SpecialServiceFlags.K) != 0L)
				writer.c("<SpecialServiceTypes>LIMITED_ACCESS_DELIVERY</SpecialServiceTypes>\r\n");
			if ((bdh & SpecialServiceFlags.ayz) != 0L)
				writer.c("<SpecialServiceTypes>LIMITED_ACCESS_PICKUP</SpecialServiceTypes>\r\n");
			if ((bdh & SpecialServiceFlags.Z) != 0L)
				writer.c("<SpecialServiceTypes>POISON</SpecialServiceTypes>\r\n");
			if ((bdh & SpecialServiceFlags.mH) != 0L)
				writer.c("<SpecialServiceTypes>PROTECTION_FROM_FREEZING</SpecialServiceTypes>\r\n");
			if ((bdh & SpecialServiceFlags.mm) != 0L)
				writer.c("<SpecialServiceTypes>RETURN_SHIPMENT</SpecialServiceTypes>\r\n");
			if ((bdh & SpecialServiceFlags.mf) != 0L)
				writer.c("<SpecialServiceTypes>SATURDAY_DELIVERY</SpecialServiceTypes>\r\n");
			if ((bdh & SpecialServiceFlags.md) != 0L)
				writer.c("<SpecialServiceTypes>SATURDAY_PICKUP</SpecialServiceTypes>\r\n");
			if ((bdh & SpecialServiceFlags.mQ) != 0L)
				writer.c("<SpecialServiceTypes>TOP_LOAD</SpecialServiceTypes>\r\n");
		}
		
		/// <summary>
		/// Writes the customs block in this order: brokers, brokerage type, return options, duties
		/// payment, document content, customs value, optional insurance, commercial invoice,
		/// commodities, export detail and regulatory controls.
		/// </summary>
		private void WriteCustomsClearanceDetail (XmlWriter writer)
		{
			writer.c("<CustomsClearanceDetail>\r\n");
			// Brokers are written only under the flag that also produces BROKER_SELECT_OPTION in
			// WriteSpecialServiceTypes.
			if ((bdh & SpecialServiceFlags.H) != 0L)
				this.WriteBrokers(writer);
			writer.v("ClearanceBrokerage", t(this.GetClearanceBrokerageType()));
			// CustomsOptions is written only under the return shipment flag, and it can throw for
			// an unknown return type or a missing description.
			if ((bdh & SpecialServiceFlags.mm) != 0L)
				this.WriteCustomsOptions(writer);
			writer.c("<DutiesPayment>\r\n");
			writer.v("PaymentType", tA(dutiesPayment.m()));
			this.E(dutiesPayment, writer, false);
			writer.c("</DutiesPayment>\r\n");
			// IsMaskedAccount decides both the DocumentContent value and, further down, whether
			// CommercialInvoice is written at all.
			writer.v("DocumentContent", IsMaskedAccount() ? "DOCUMENTS_ONLY" : "NON_DOCUMENTS");
			this.WriteCustomsValue(writer);
			// Insurance is written when Y of the amount text is positive and i(amount, 2) is
			// non-zero. It is also written when CustomsValueDetail.Y(), the code that feeds
			// TermsOfSale, is 4 or 5, whatever the amount.
			if (((ValueComparer)this).Y(CustomsValueDetail.A()) > 0 && i(CustomsValueDetail.A(), 2) != 0.0 || CustomsValueDetail.Y() == 4 || CustomsValueDetail.Y() == 5)
			{
				writer.c("<InsuranceCharges>\r\n");
				writer.v("Currency", this.R());
				writer.X("Amount", CustomsValueDetail.A(), true);
				writer.c("</InsuranceCharges>\r\n");
			}
			if (!IsMaskedAccount())
			{
				writer.c("<CommercialInvoice>\r\n");
				writer.v("Comments", CustomsValueDetail.l());
				// FreightCharge uses the same pattern with codes 3, 4, 5 or 6. So code 4 or 5
				// writes both insurance and freight, even when both amounts are zero.
				if (i(CustomsValueDetail.C(), 2) != 0.0 || CustomsValueDetail.Y() == 3 || CustomsValueDetail.Y() == 6 || CustomsValueDetail.Y() == 4 || CustomsValueDetail.Y() == 5)
				{
					writer.c("<FreightCharge>\r\n");
					writer.v("Currency", this.R());
					writer.X("Amount", CustomsValueDetail.C(), true);
					writer.c("</FreightCharge>\r\n");
				}
				writer.v("SpecialInstructions", this.Jy.i());
				writer.v("Purpose", tB(CustomsValueDetail.i()));
				// The INVOICE_NUMBER reference is always written inside the invoice. The
				// P_O_NUMBER and CUSTOMER_REFERENCE entries follow only when Y of their text is
				// positive.
				writer.c("<CustomerReferences>\r\n");
				writer.X("CustomerReferenceType", "INVOICE_NUMBER", true);
				writer.X("Value", CustomsValueDetail.v(), true);
				writer.c("</CustomerReferences>\r\n");
				if (((ValueComparer)this).Y(CustomsValueDetail.R()) > 0)
				{
					writer.b("CustomerReferences", true);
					writer.X("CustomerReferenceType", "P_O_NUMBER", true);
					writer.X("Value", CustomsValueDetail.R(), true);
					writer.t("CustomerReferences");
				}
				if (((ValueComparer)this).Y(CustomsValueDetail.Q()) > 0)
				{
					writer.b("CustomerReferences", true);
					writer.X("CustomerReferenceType", "CUSTOMER_REFERENCE", true);
					writer.X("Value", CustomsValueDetail.Q(), true);
					writer.t("CustomerReferences");
				}
				writer.v("TermsOfSale", rr(CustomsValueDetail.Y()));
				writer.c("</CommercialInvoice>\r\n");
			}
			this.WriteCommodities(writer);
			// declaredValue holds pv()'s text, and base.i of it is divided by 100 with integer
			// division in the B13A test.
			TextBuffer declaredValue = new TextBuffer();
			declaredValue.Y(pv());
			writer.c("<ExportDetail>\r\n");
			// B13AFilingOption is written for every non-masked account. For a masked account it is
			// written only when the quotient is at least 2000, the shipper country is CA, and the
			// recipient country is none of CA, US, PR or VI. Example: 199999 divides to 1999 and
			// skips the element, while 200000 gives 2000 and writes it.
			if (!IsMaskedAccount() || (IsMaskedAccount() && base.i(declaredValue) / 100 >= 2000 && ((ValueComparer)this).p(ShipperAddress.Y(), "CA") == 0 && ((ValueComparer)this).p(RecipientAddress.Y(), "CA") != 0 && ((ValueComparer)this).p(RecipientAddress.Y(), "US") != 0 && ((ValueComparer)this).p(RecipientAddress.Y(), "PR") != 0 && ((ValueComparer)this).p(RecipientAddress.Y(), "VI") != 0))
				writer.v("B13AFilingOption", GetB13AFilingOption());
			// MANUALLY_ATTACHED clears the stored export compliance text before it is written. The
			// element below then carries the cleared value, and the stored text stays cleared for
			// later requests.
			if (((ValueComparer)this).p(GetB13AFilingOption(), "MANUALLY_ATTACHED") == 0)
				this.SetExportCompliance("");
			writer.v("ExportComplianceStatement", GetExportCompliance());
			// PermitNumber is written only for non-masked accounts whose shipper country is CA.
			if (!IsMaskedAccount() && ((ValueComparer)this).p(ShipperAddress.Y(), "CA") == 0)
				writer.v("PermitNumber", pB());
			if (((ValueComparer)this).Y(GetStatementTypes()) != 0)
			{
				writer.c("<DestinationControlDetail>\r\n");
				writer.v("StatementTypes", GetStatementTypes());
				writer.c("</DestinationControlDetail>\r\n");
			}
			writer.c("</ExportDetail>\r\n");
			writer.v("RegulatoryControls", ph());
			writer.c("</CustomsClearanceDetail>\r\n");
		}
		
		/// <summary>
		/// Writes one Commodities element per item, in list order. An empty list writes none.
		/// </summary>
		private void WriteCommodities (XmlWriter writer)
		{
			int index = 0;
			while (index < commodities.p())
			{
				ShipmentItem item = (ShipmentItem)commodities.S(index);
				writer.i("Commodities");
				writer.S("NumberOfPieces", item.pieceCount2());
				writer.v("Description", item.senderName());
				writer.v("CountryOfManufacture", item.currency2());
				// HarmonizedCode is left out while HasDocuments is true.
				if (!HasDocuments)
					writer.v("HarmonizedCode", item.address());
				// With exactly one commodity, one package and one piece, the item's weight is
				// overwritten with el(), the same value written as TotalWeight. The change is
				// stored on the item, so it stays after this request.
				if (commodities.p() == 1 && bds.p() == 1 && item.pieceCount2() == 1)
					item.amount2(el());
				writer.i("Weight");
				writer.v("Units", ee());
				writer.v("Value", item.amount2());
				writer.t("Weight");
				writer.S("Quantity", item.serviceLevel());
				writer.v("QuantityUnits", item.unit2());
				// For the exact description Correspondence/No Commercial Value, the price is
				// forced to 0.00 through ij and on the item before UnitPrice is written.
				// CustomsValue is then skipped below.
				if (((ValueComparer)this).p(item.senderName(), "Correspondence/No Commercial Value") == 0)
				{
					ij("0.00");
					item.price("0.00");
				}
				writer.i("UnitPrice");
				writer.v("Currency", this.R());
				writer.v("Amount", item.price());
				writer.t("UnitPrice");
				if (((ValueComparer)this).p(item.senderName(), "Correspondence/No Commercial Value") != 0)
				{
					writer.i("CustomsValue");
					writer.v("Currency", this.R());
					writer.i("Amount");
					TextBuffer customsValue = new TextBuffer();
					// In the single commodity, single package, single piece case, the customs
					// value is pv() as it stands. Otherwise it is base.i of the unit price times
					// serviceLevel, written back through C. Example: 1250 times a quantity of 3
					// gives 3750.
					if (commodities.p() == 1 && bds.p() == 1 && item.pieceCount2() == 1)
						customsValue.Y(pv());
					else
					{
						int total = 1;
						customsValue.Y(item.price());
						total = base.i(customsValue) * item.serviceLevel();
						customsValue.O();
						C(total, customsValue);
					}
					writer.ts(customsValue.i());
					writer.t("Amount");
					writer.t("CustomsValue");
				}
				// NaftaDetail is written only when bit 4 is set in c.
				if ((c & 4) != 0)
				{
					writer.i("NaftaDetail");
					writer.v("PreferenceCriterion", tq(item.bundleCount()));
					writer.v("ProducerDetermination", tm(item.lengthCount2()));
					writer.v("ProducerId", item.description());
					writer.v("NetCostMethod", tv(item.statusCode()));
					writer.i("NetCostDateRange");
					writer.v("Begins", item.code());
					writer.v("Ends", item.label());
					writer.t("NetCostDateRange");
					writer.t("NaftaDetail");
				}
				writer.t("Commodities");
				++index;
			}
		}
		
		/// <summary>
		/// Reads only the first package's packaging code. When that code is not 31, every package
		/// is set to 31 and a message is appended to bdp and passed to RaiseNotification.
		/// </summary>
		private void ValidatePackaging ()
		{
			PackageItem package = (PackageItem)bds.S(0);
			// Service codes 29, 24 and 23 in PackagingType force packaging code 31, which
			// ToPackagingTypeName names YOUR_PACKAGING.
			if ((PackagingType == 29 || PackagingType == 24 || PackagingType == 23) && package.Yu() != 31)
			{
				for (int index = 0; index < bds.p(); ++index)
					((PackageItem)bds.S(index)).Mx(31);
				bdp.c("Packaging type was automatically changed to 'Your Packaging' type as the only option for selected service type. \r\r\n");
				RaiseNotification(bdp.i());
			}
			// The dry ice flag forces the same packaging code 31 on every package.
			if ((bdh & SpecialServiceFlags.ayn) != 0L && package.Yu() != 31)
			{
				for (int index = 0; index < bds.p(); ++index)
					((PackageItem)bds.S(index)).Mx(31);
				bdp.c("Packaging type was automatically changed to 'Your Packaging' type as the only option for Dry Ice shipment(s). \r\r\n");
				RaiseNotification(bdp.i());
			}
			// Throws ServiceException 528 for the ayj flag unless pm() returns 29. Any packaging
			// changes made above have already been applied by then.
			if ((bdh & SpecialServiceFlags.ayj) != 0L && pm() != 29)
				throw new ServiceException(528, "In international shipments, COD special service is available for FedEx Ground only.");
		}
		
		/// <summary>
		/// Codes 0 to 9 each map to one Type text. Any other value throws ServiceException 432
		/// after the opening CustomsOptions element has already been written.
		/// </summary>
		public void WriteCustomsOptions (XmlWriter writer)
		{
			writer.i("CustomsOptions");
			if (returnType == 7)
				writer.v("Type", "COURTESY_RETURN_LABEL");
			else if (returnType == 0)
				writer.v("Type", "EXHIBITION_TRADE_SHOW");
			else if (returnType == 1)
				writer.v("Type", "FAULTY_ITEM");
			else if (returnType == 8)
				writer.v("Type", "FOLLOWING_REPAIR");
			else if (returnType == 2)
				writer.v("Type", "FOR_REPAIR");
			else if (returnType == 3)
				writer.v("Type", "ITEM_FOR_LOAN");
			else if (returnType == 4)
				writer.v("Type", "OTHER");
			else if (returnType == 5)
				writer.v("Type", "REJECTED");
			else if (returnType == 9)
				writer.v("Type", "REPLACEMENT");
			else if (returnType == 6)
				writer.v("Type", "TRIAL");
			else
				throw new ServiceException(432, "Unknown return reason type.");
			// Only type 4, OTHER, requires a description. When returnDescription.e() is 0 it
			// throws ServiceException 530.
			if (returnType == 4)
			{
				if (returnDescription.e() == 0)
					throw new ServiceException(530, "Description for return reason is required");
				writer.A("Description", returnDescription);
			}
			writer.t("CustomsOptions");
		}
		
		/// <summary>
		/// Resets the base state first, then this class's fields. PackagingType returns to 21,
		/// returnType to 0 (EXHIBITION_TRADE_SHOW) and codType to ANY.
		/// </summary>
		public override void ResetShipment ()
		{
			base.ResetShipment();
			commodities.Clear();
			IsBlockVisibility = false;
			codType.Y("ANY");
			bfm.O();
			statementTypes.O();
			dutiesPayment.t();
			returnType = 0;
			returnDescription.O();
			PackagingType = 21;
		}
		
		/// <summary>
		/// Validates once, then sends one request per package in index order, each with a new
		/// writer. An exception on one package ends the loop, so later packages are not sent.
		/// </summary>
		public void GetHoldAtLocationAddress ()
		{
			ValidatePackaging();
			EnsurePackageRateDetails();
			for (int index = 0; index < bds.p(); ++index)
			{
				XmlWriter writer = new XmlWriter();
				WriteShipmentRequest(writer, index);
				DE(writer.i());
				ParseCompletedPackage(index);
				ParseCodReturnPackage(index);
			}
		}
		
		/// <summary>
		/// Handles one package. The index is checked first, so a negative or too-large index throws
		/// ServiceException 432 before any validation or packaging change.
		/// </summary>
		public void ProcessPackage (int index)
		{
			if (!(index >= 0 && index < bds.p()))
				throw new ServiceException(432, "No packages exists for the specified index.");
			XmlWriter writer = new XmlWriter();
			ValidatePackaging();
			EnsurePackageRateDetails();
			WriteShipmentRequest(writer, index);
			// The request text goes through DE. The completed package is parsed before the COD
			// return package, both into the package at this index.
			DE(writer.i());
			ParseCompletedPackage(index);
			ParseCodReturnPackage(index);
		}
		
		private void WriteShipmentRequest (XmlWriter writer, int packageIndex)
		{
			// The shipment-level PackagingType always comes from the first package. packageIndex
			// only selects the label and the line item written further down.
			PackageItem package = (PackageItem)bds.S(0);
			R(writer, "ProcessShipmentRequest", GetApiVersionUrl());
			ri(writer);
			writer.c("<TransactionDetail>\r\n");
			// CustomerTransactionId falls back to the literal test ship when its e() is not
			// positive.
			writer.v("CustomerTransactionId", CustomerTransactionId.e() > 0 ? GetCustomerTransactionId() : "test ship");
			writer.c("</TransactionDetail>\r\n");
			writer.c("<Version>\r\n<ServiceId>ship</ServiceId>\r\n<Major>");
			writer.c(bfa.i());
			writer.c("</Major>\r\n<Intermediate>0</Intermediate>\r\n<Minor>0</Minor>\r\n</Version>\r\n");
			writer.c("<RequestedShipment>\r\n");
			n(writer, "ShipTimestamp", false);
			writer.v("DropoffType", m(GetDropoffType()));
			writer.v("ServiceType", ToServiceTypeName(pm()));
			writer.v("PackagingType", ToPackagingTypeName(package.Yu()));
			writer.c("<TotalWeight>\r\n");
			writer.v("Units", ee());
			writer.v("Value", el());
			writer.c("</TotalWeight>\r\n");
			// TotalInsuredValue needs a positive Y of By() and a non-zero i(By(), 2), the same
			// test used for insurance in the customs block.
			if (((ValueComparer)this).Y(By()) > 0 && i(By(), 2) != 0.0)
			{
				writer.c("<TotalInsuredValue>\r\n");
				writer.v("Currency", R());
				writer.v("Amount", By());
				writer.c("\n</TotalInsuredValue>\r\n");
			}
			writer.v("PreferredCurrency", R());
			writer.c("<Shipper>\r\n");
			if (SenderTinType.e() > 0)
			{
				writer.c("<Tins>\r\n");
				writer.v("TinType", pr());
				writer.v("Number", pQ());
				writer.c("</Tins>\r\n");
			}
			A(writer, RecipientContact);
			q(writer, ShipperAddress, "Address");
			writer.c("</Shipper>\r\n");
			writer.c("<Recipient>\r\n");
			if (RecipientTinType.e() > 0)
			{
				writer.c("<Tins>\r\n");
				writer.v("TinType", RecipientTinType.i());
				writer.v("Number", RecipientTinNumber.i());
				writer.c("</Tins>\r\n");
			}
			A(writer, PayorContact);
			q(writer, RecipientAddress, "Address");
			writer.c("</Recipient>\r\n");
			// Origin is written only when all four checked parts of bge have a non-zero Y. If any
			// one fails, the whole element is dropped.
			if (((ValueComparer)this).Y(bge.X()) != 0 && ((ValueComparer)this).Y(bge.C()) != 0 && ((ValueComparer)this).Y(bge.F()) != 0 && ((ValueComparer)this).Y(bge.H()) != 0)
			{
				writer.c("<Origin>\r\n");
				A(writer, ShipperContact);
				q(writer, bge, "Address");
				writer.c("</Origin>\r\n");
			}
			writer.c("<ShippingChargesPayment>\r\n");
			writer.v("PaymentType", tA(PayorAccount.m()));
			v(PayorAccount, writer);
			writer.c("</ShippingChargesPayment>\r\n");
			WriteSpecialServices(writer);
			WriteExpressFreightDetail(writer);
			A(writer, PackagingType, commodities);
			writer.v("DeliveryInstructions", GetDeliveryInstructions());
			WriteCustomsClearanceDetail(writer);
			if (IsBlockVisible())
				writer.v("BlockInsightVisibility", "1");
			WriteLabelSpecification(writer, packageIndex);
			WriteShippingDocumentSpecification(writer);
			writer.v("RateRequestTypes", tg(pp()));
			// MasterTrackingId is written only when there is more than one package and a master
			// tracking number has a non-zero Y.
			if (bds.p() > 1 && ((ValueComparer)this).Y(GetMasterTrackingNumber()) != 0)
			{
				writer.c("<MasterTrackingId>\r\n");
				writer.v("TrackingIdType", GetSmartPostTrackingNumbers());
				writer.v("FormId", GetMasterFormId());
				writer.v("TrackingNumber", GetMasterTrackingNumber());
				writer.c("</MasterTrackingId>\r\n");
			}
			// PackageCount is the total number of packages, even though the request carries only
			// the line item for packageIndex.
			writer.S("PackageCount", bds.p());
			WriteRequestedPackageLineItem(writer, packageIndex);
			writer.c("</RequestedShipment>\r\n");
			i(writer, "ProcessShipmentRequest");
		}
		
		/// <summary>
		/// Each key acts as a getter when request.v() is true and as a setter otherwise. Setters
		/// fall through to return an empty string, and unknown keys go to the base class. Indexed
		/// keys use request.b() to pick the item.
		/// </summary>
		protected internal override string ResolveRequestValue (RequestContext request)
		{
			if (request.w("CODType"))
			{
				if (request.v())
					return GetLabelOriginAddressPlaceholder();
				SetCodType(request.p());
			}
			else if (request.w("PackageCODAmount"))
			{
				if (request.v())
					return ((PackageItem)bds.S(request.b())).w();
				((PackageItem)bds.S(request.b())).b(request.p());
			}
			else if (request.w("CIMarksAndNumbers"))
			{
				if (request.v())
					return ((ShipmentItem)commodities.S(request.b())).extra();
				((ShipmentItem)commodities.S(request.b())).extra(request.p());
			}
			else if (request.w("CommodityNaftaPreferenceCriterion"))
			{
				// Numeric values are read out by joining them to an empty string and set from
				// request.k(). Text values are set from request.p().
				if (request.v())
					return "" + ((ShipmentItem)commodities.S(request.b())).bundleCount();
				((ShipmentItem)commodities.S(request.b())).bundleCount(request.k());
			}
			else if (request.w("CommodityNaftaProducerDetermination"))
			{
				if (request.v())
					return "" + ((ShipmentItem)commodities.S(request.b())).lengthCount2();
				((ShipmentItem)commodities.S(request.b())).lengthCount2(request.k());
			}
			else if (request.w("CommodityNaftaProducerId"))
			{
				if (request.v())
					return ((ShipmentItem)commodities.S(request.b())).description();
				((ShipmentItem)commodities.S(request.b())).description(request.p());
			}
			else if (request.w("CommodityNaftaNetCostMethod"))
			{
				if (request.v())
					return "" + ((ShipmentItem)commodities.S(request.b())).statusCode();
				((ShipmentItem)commodities.S(request.b())).statusCode(request.k());
			}
			else if (request.w("CommodityNaftaNetCostBeginDate"))
			{
				if (request.v())
					return ((ShipmentItem)commodities.S(request.b())).code();
				((ShipmentItem)commodities.S(request.b())).code(request.p());
			}
			else if (request.w("CommodityNaftaNetCostEndDate"))
			{
				if (request.v())
					return ((ShipmentItem)commodities.S(request.b())).label();
				((ShipmentItem)commodities.S(request.b())).label(request.p());
			}
			else if (request.w("NaftaAuthorizedSignatureName"))
			{
				if (request.v())
					return NaftaCertificateDetail.b().X();
				NaftaCertificateDetail.b().n(request.p());
			}
			else if (request.w("NaftaAuthorizedSignatureCompany"))
			{
				if (request.v())
					return NaftaCertificateDetail.b().H();
				NaftaCertificateDetail.b().H(request.p());
			}
			else if (request.w("NaftaAuthorizedSignaturePhone"))
			{
				if (request.v())
					return NaftaCertificateDetail.b().R();
				NaftaCertificateDetail.b().R(request.p());
			}
			else if (request.w("NaftaBlanketPeriodBeginDate"))
			{
				if (request.v())
					return NaftaCertificateDetail.v();
				NaftaCertificateDetail.b(request.p());
			}
			else if (request.w("NaftaBlanketPeriodEndDate"))
			{
				if (request.v())
					return NaftaCertificateDetail.X();
				NaftaCertificateDetail.v(request.p());
			}
			else if (request.w("NaftaImporterSpecification"))
			{
				if (request.v())
					return "" + NaftaCertificateDetail.S();
				NaftaCertificateDetail.p(request.k());
			}
			else if (request.w("NotifyCount"))
			{
				if (request.v())
					return "" + EventNotifications.p();
				// Resizes EventNotifications to the requested count. A smaller count is passed to
				// i, and a larger one appends blank StatusRecord2 entries. Example: 2 to 5 adds 3,
				// 5 to 2 passes 2 to i, and equal counts add none.
				int difference = request.k() - EventNotifications.p();
				if (difference < 0)
					EventNotifications.i(request.k());
				else
				{
					for (int index = 0; index < difference; ++index)
						EventNotifications.Add(new StatusRecord2());
				}
			}
			else if (request.w("NotifyAggregate"))
			{
				if (request.v())
					return ((StatusRecord2)EventNotifications.S(request.b())).GetMessage();
				((StatusRecord2)EventNotifications.S(request.b())).SetMessage(request.p());
			}
			else if (request.w("NotifyEmail"))
			{
				if (request.v())
					return ((StatusRecord2)EventNotifications.S(request.b())).GetTitle();
				((StatusRecord2)EventNotifications.S(request.b())).SetTitle(request.p());
			}
			else if (request.w("NotifyFax"))
			{
				if (request.v())
					return ((StatusRecord2)EventNotifications.S(request.b())).GetPrefix();
				((StatusRecord2)EventNotifications.S(request.b())).SetPrefix(request.p());
			}
			else if (request.w("NotifyMessage"))
			{
				if (request.v())
					return ((StatusRecord2)EventNotifications.S(request.b())).GetPostfix();
				((StatusRecord2)EventNotifications.S(request.b())).SetPostfix(request.p());
			}
			else if (request.w("NotifyName"))
			{
				if (request.v())
					return ((StatusRecord2)EventNotifications.S(request.b())).GetDetail();
				((StatusRecord2)EventNotifications.S(request.b())).SetDetail(request.p());
			}
			else if (request.w("NotifyNotificationFlags"))
			{
				if (request.v())
					return "" + ((StatusRecord2)EventNotifications.S(request.b())).GetFlags();
				((StatusRecord2)EventNotifications.S(request.b())).SetFlags(request.k());
			}
			else if (request.w("NotifyRecipientType"))
			{
				if (request.v())
					return "" + ((StatusRecord2)EventNotifications.S(request.b())).GetCode();
				((StatusRecord2)EventNotifications.S(request.b())).SetCode(request.k());
			}
			else if (request.w("ReturnType"))
			{
				if (request.v())
					return "" + returnType;
				// Any integer is stored here. Values outside 0 to 9 only throw later, in
				// WriteCustomsOptions, when a return shipment is written.
				returnType = request.k();
			}
			else if (request.w("ReturnDescription"))
			{
				if (request.v())
					return returnDescription.i();
				returnDescription.Y(request.p());
			}
			else
				return base.ResolveRequestValue(request);
			return "";
		}
		
		// Private Fields.
		private PayorData dutiesPayment = new PayorData();
		/// <summary>
		/// Read and changed directly by WriteCommodities, GetCommodities, the commodity keys and
		/// ResetShipment.
		/// </summary>
		protected internal ItemList commodities = new ItemList();
		private TextBuffer returnDescription = new TextBuffer();
		/// <summary>
		/// Read by GetLabelOriginAddressPlaceholder and the CODType key, and reset to ANY by
		/// ResetShipment.
		/// </summary>
		private TextBuffer codType = new TextBuffer();
		private TextBuffer statementTypes = new TextBuffer();
	}
}
