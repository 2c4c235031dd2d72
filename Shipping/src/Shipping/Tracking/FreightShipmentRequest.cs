/*
 * Builds a freight shipment request as a SOAP-style XML document and reads the reply back into
 * rate entries, totals, identifiers and document images. RequestShipment drives the flow. It
 * checks the account value and writes parties, service, existing IDs, instructions, references,
 * pickup request and documents in a fixed order. It then passes the writer's text to mB and calls
 * sX and ParseResponse. Instruction text, pickup times and flags are stored through
 * TransferInstructionField and read by the writers. The list N joins both sides: the writers
 * describe the requested images from its entries, and ParseResponse hands returned images back to
 * the matching entries.
 */
using System;

namespace Shipping.Tracking {
	internal sealed class FreightShipmentRequest : RequestBase {
		/// <summary>
		/// Set only through the BarCodeReference field of TransferInstructionField, and read only
		/// by WriteReferences for its first reference.
		/// </summary>
		private bool barCodeReference;
		/// <summary>
		/// Assigned only in the constructor and only when the owner is a ServiceHost, so for any
		/// other owner it stays null.
		/// </summary>
		internal ServiceHost host;
		private TextBuffer confirmationNumber = new TextBuffer();
		private TextBuffer shipmentNumber = new TextBuffer();
		private ContactAddress requester = new ContactAddress();
		private SummaryTotals totals = new SummaryTotals();
		private TextBuffer handlingInstructions = new TextBuffer();
		private TextBuffer deliveryInstructions = new TextBuffer();
		private TextBuffer pickupInstructions = new TextBuffer();
		private TextBuffer specialInstructions = new TextBuffer();
		private TextBuffer pickupConfirmationNumber = new TextBuffer();
		/// <summary>
		/// The two pickup times are set only through TransferInstructionField, and
		/// WritePickupRequest writes each one only when its buffer is not empty; Reset does not
		/// touch them.
		/// </summary>
		private TextBuffer pickupEarliestTime = new TextBuffer();
		private TextBuffer pickupLatestTime = new TextBuffer();
    
		/// <summary>
		/// Reset runs at construction so the buffers start out empty, and a ServiceException from
		/// it is swallowed, leaving whatever state Reset reached before the throw.
		/// </summary>
		public FreightShipmentRequest(object owner, object context) : base(owner, context) {
			if (owner is ServiceHost) {
				host = (ServiceHost)owner;
			}
			try {
				Reset();
			} catch (ServiceException) {}
		}
		public string GetConfirmationNumber() {
			return this.confirmationNumber.i();
		}
		public ContactAddress GetRequester() {
			return requester;
		}
		public void SetRequester(ContactAddress value) {
			requester = value;
		}
		/// <summary>
		/// No range check happens here; bnc is translated only when RequestShipment writes the
		/// Service element.
		/// </summary>
		public void SetServiceCode(int value) {
			bnc = value;
		}
		public string GetShipmentNumber() {
			return this.shipmentNumber.i();
		}
		/// <summary>
		/// Clears c and N along with the two numbers and the instruction buffers, and base.Reset
		/// runs last. Clearing the numbers matters because WriteExistingShipmentId writes them
		/// whenever they are set, and that includes values ParseResponse stored from an earlier
		/// reply.
		/// </summary>
		public override void Reset() {
			this.c.Clear();
			N.Clear();
			this.confirmationNumber.Y("");
			this.shipmentNumber.Y("");
			this.handlingInstructions.Y("");
			deliveryInstructions.Y("");
			pickupInstructions.Y("");
			specialInstructions.Y("");
			barCodeReference = false;
			base.Reset();
		}
		public void RequestShipment() {
			XmlWriter writer = new XmlWriter();
			// The account check throws ServiceException 528 before any element is written, so mB
			// is never reached without passing it.
			if (((ValueComparer)this).Y(bmr.m()) == 0) {
				throw new ServiceException(528, "The Account Number is required.");
			}
			this.p(writer, "FreightShipRequest", "http://www.ups.com/XMLSchema/XOLTWS/FreightShip/v1.0");
			writer.v("RequestOption", sE());
			writer.c("</Request>");
			writer.i("Shipment");
			// Element order inside Shipment follows the order of these calls, so moving a call
			// moves its elements in the request.
			this.WriteParties(writer);
			this.k(writer);
			writer.i("Service");
			writer.v("Code", ShipmentCodes.GetBillingCode(bnc));
			writer.t("Service");
			this.J(writer);
			this.WriteExistingShipmentId(writer);
			this.WriteInstructions(writer);
			A(writer, false);
			this.WriteReferences(writer);
			this.Ei(writer);
			WritePickupRequest(writer);
			this.WriteDocuments(writer);
			writer.t("Shipment");
			// ParseResponse must follow mB and sX on the same instance, because it reads through
			// azb and t rather than from writer.
			this.H(writer, "FreightShipRequest");
			this.mB(writer.i());
			sX();
			ParseResponse();
		}
		/// <summary>
		/// Reads the reply in passes: alerts appended to bmx, rate entries added to V, six single
		/// values, then Documents images and forms. Each repeated section is probed with a 1-based
		/// XPath index. A loop stops at the first index where azb.YE throws ServiceException, so an
		/// absent section gives zero iterations instead of an error.
		/// </summary>
		private void ParseResponse() {
			// V is cleared first, so each call replaces the earlier rates instead of adding to
			// them.
			V.Clear();
			f.O();
			bnx.O();
			bny.O();
			this.confirmationNumber.O();
			this.shipmentNumber.O();
			int alertIndex = 1;
			TextBuffer path = new TextBuffer();
			while (true) {
				path.Y("/soapenv:Envelope/soapenv:Body/freightShip:FreightShipResponse/common:Response/common:Alert[");
				path.D(alertIndex);
				path.c("]");
				try {
					azb.YE(path.i());
				} catch (ServiceException) {
					break;
				}
				if (alertIndex > 0) bmx.c("\r\n");
				bmx.c("Code: [");
				bmx.c(D("/soapenv:Envelope/soapenv:Body/freightShip:FreightShipResponse/common:Response/common:Alert", alertIndex - 1,"/common:Code"));
				bmx.c("]");
				bmx.c(" Description: [");
				bmx.c(D("/soapenv:Envelope/soapenv:Body/freightShip:FreightShipResponse/common:Response/common:Alert", alertIndex - 1,"/common:Description"));
				bmx.c("]");
				alertIndex++;
			}
			int rateIndex = 1;
			while (true) {
				path.Y("/soapenv:Envelope/soapenv:Body/freightShip:FreightShipResponse/freightShip:ShipmentResults/freightShip:Rate[");
				path.D(rateIndex);
				path.c("]");
				try {
					azb.YE(path.i());
				} catch (ServiceException) {
					break;
				}
				string rateCode = D("/soapenv:Envelope/soapenv:Body/freightShip:FreightShipResponse/freightShip:ShipmentResults/freightShip:Rate", rateIndex - 1,"/freightShip:Type/freightShip:Code");
				// A code that FindAccessorialIndex finds gets the fixed description from
				// ShipmentCodes, while an unknown code (-1) falls back to the Description text in
				// the reply.
				int accessorialIndex = ShipmentCodes.FindAccessorialIndex(rateCode);
				RateEntry rate = new RateEntry();
				rate.d(rateCode);
				if (accessorialIndex > -1) {
					rate.Y(ShipmentCodes.GetAccessorialDescription(accessorialIndex));
				} else {
					rate.Y(D("/soapenv:Envelope/soapenv:Body/freightShip:FreightShipResponse/freightShip:ShipmentResults/freightShip:Rate", rateIndex - 1,"/freightShip:Type/freightShip:Description"));
				}
				rate.E(D("/soapenv:Envelope/soapenv:Body/freightShip:FreightShipResponse/freightShip:ShipmentResults/freightShip:Rate", rateIndex - 1,"/freightShip:Factor/freightShip:Value"));
				V.Add(rate);
				rateIndex++;
			}
			string totalChargePath = "/soapenv:Envelope/soapenv:Body/freightShip:FreightShipResponse/freightShip:ShipmentResults/freightShip:TotalShipmentCharge/freightShip:MonetaryValue";
			string billableWeightPath = "/soapenv:Envelope/soapenv:Body/freightShip:FreightShipResponse/freightShip:ShipmentResults/freightShip:BillableShipmentWeight/freightShip:Value";
			string dimensionalWeightPath = "/soapenv:Envelope/soapenv:Body/freightShip:FreightShipResponse/freightShip:ShipmentResults/freightShip:DimensionalWeight/freightShip:Value";
			string bolIdPath = "/soapenv:Envelope/soapenv:Body/freightShip:FreightShipResponse/freightShip:ShipmentResults/freightShip:BOLID";
			string shipmentNumberPath = "/soapenv:Envelope/soapenv:Body/freightShip:FreightShipResponse/freightShip:ShipmentResults/freightShip:ShipmentNumber";
			string pickupConfirmationPath = "/soapenv:Envelope/soapenv:Body/freightShip:FreightShipResponse/freightShip:ShipmentResults/freightShip:PickupRequestConfirmationNumber";
			// All six values come from fixed paths under ShipmentResults. BOLID fills
			// confirmationNumber, so a later RequestShipment without Reset sends it back inside
			// ExistingShipmentID.
			f.Y(this.t(totalChargePath));
			bnx.Y(this.t(billableWeightPath));
			bny.Y(this.t(dimensionalWeightPath));
			this.confirmationNumber.Y(this.t(bolIdPath));
			this.shipmentNumber.Y(this.t(shipmentNumberPath));
			pickupConfirmationNumber.Y(this.t(pickupConfirmationPath));
			string documentsPath = "/soapenv:Envelope/soapenv:Body/freightShip:FreightShipResponse/freightShip:ShipmentResults/freightShip:Documents";
			TextBuffer image = new TextBuffer();
			int imageIndex = 1;
			while (true) {
				path.Y(documentsPath);
				path.c("/Image[");
				path.D(imageIndex);
				path.c("]");
				try {
					azb.YE(path.i());
				} catch (ServiceException) {
					break;
				}
				// typePath is copied from path before GraphicImage is appended, because path is
				// changed in place; reversing these steps would look for Type under the image
				// node.
				TextBuffer typePath = new TextBuffer();
				TextBuffer typeCode = new TextBuffer();
				typePath.Y(path.i());
				typePath.c("/Type/Code");
				typeCode.Y(this.t(typePath.i()));
				path.c("/GraphicImage");
				image.Y(this.t(path.i()));
				// Images are matched to N entries by type code, and an image whose code matches no
				// entry is read and then dropped.
				int documentIndex = FindDocumentByCode(typeCode.i());
				if (documentIndex >= 0) {
					ServiceResult document = (ServiceResult)N.S(documentIndex);
					image.T();
					document.ReadPayload(image.u());
					// d is called with the image only when the entry's Message gives a result
					// above zero from the comparer's Y.
					if (((ValueComparer)this).Y(document.Message()) > 0) {
						this.d(document.Message(), image);
					}
				}
				imageIndex++;
			}
			int formIndex = 1;
			while (true) {
				path.Y(documentsPath);
				path.c("/Forms[");
				path.D(formIndex);
				path.c("]");
				try {
					azb.YE(path.i());
				} catch (ServiceException) {
					// Running out of forms ends the whole method, because forms are the last
					// section read.
					return;
				}
				TextBuffer formPath = new TextBuffer();
				formPath.Y(path.i());
				formPath.c("/Type/Code");
				string formType = this.t(formPath.i());
				formPath.Y(path.i());
				formPath.c("/GraphicImage");
				image.Y(this.t(formPath.i()));
				// Only forms of type "02" are kept, and each goes to the first N entry whose
				// ServiceType is 4, the same entry WritePackingList looks up.
				if (((ValueComparer)this).p(formType, "02") == 0) {
					int documentIndex = FindDocumentByServiceType(4);
					if (documentIndex >= 0) {
						ServiceResult document = (ServiceResult)N.S(documentIndex);
						image.T();
						document.ReadPayload(image.u());
						if (((ValueComparer)this).Y(document.Message()) > 0) {
							this.d(document.Message(), image);
						}
					}
				}
				formIndex++;
			}
		}
		/// <summary>
		/// Nothing is written unless the requester's company passes the comparer check.
		/// AttentionName joins first and last name with one space, even when either part is empty.
		/// </summary>
		private void WritePickupRequest(XmlWriter writer) {
			if (((ValueComparer)this).Y(requester.company()) > 0) {
				writer.i("PickupRequest");
				writer.i("Requester");
				writer.c("<AttentionName>");
				writer.c(requester.firstName2());
				writer.c(" ");
				writer.c(requester.lastName2());
				writer.c("</AttentionName>\r\n");
				writer.v("EMailAddress", requester.email2());
				writer.v("Name", requester.company());
				n(writer, requester.suffix());
				writer.t("Requester");
				sp();
				writer.v("PickupDate", sk());
				if (pickupEarliestTime.e() > 0) {
					writer.v("EarliestTimeReady", pickupEarliestTime.i());
				}
				if (pickupLatestTime.e() > 0) {
					writer.v("LatestTimeReady", pickupLatestTime.i());
				}
				writer.t("PickupRequest");
			}
		}
		private void WriteReferenceLabel(XmlWriter writer, string label, string value) {
			writer.i("Reference");
			writer.v("Label", label);
			writer.v("Value", value);
			writer.t("Reference");
		}
		/// <summary>
		/// Written only when N has an entry with ServiceType 4, and only from inside
		/// WriteDocuments.
		/// </summary>
		private void WritePackingList(XmlWriter writer) {
			int documentIndex = FindDocumentByServiceType(4);
			if (documentIndex >= 0) {
				writer.i("PackingList");
				this.l(writer, "ShipFrom", ND(), bmt.X(), bmt.Q(), Ns(), bmt.C(), bmt.F(), Nj(), bmt.H(), bmt.Y(), NR(), Ng());
				this.l(writer, "ShipTo", NE(), a.X(), a.Q(), Nt(), a.C(), a.F(), NW(), a.H(), a.Y(), NO(), NV());
				int index = 0;
				// At most the first two references go in, as Label and Value pairs, not the Number
				// form that WriteReferences uses.
				while (index < this.c.p() && index < 2) {
					ReferenceEntry reference = (ReferenceEntry)this.c.S(index);
					this.WriteReferenceLabel(writer, ShipmentCodes.GetReferenceTypeCode(reference.C()), reference.i());
					index++;
				}
				writer.i("HandlingUnit");
				A(writer, true);
				if (specialInstructions.e() > 0) {
					writer.v("SpecialInstructions", specialInstructions.i());
				}
				// Totals are plain sums over Y: items with 3 and 2 pieces give TotalNumberOfPieces
				// 5, and the amountLength values are added the same way for TotalWeight.
				int totalPieces = 0;
				int totalWeight = 0;
				for (index = 0; index < Y.p(); index++) {
					ShipmentItem item = (ShipmentItem)Y.S(index);
					totalPieces += item.pieceCount2();
					totalWeight += item.amountLength();
				}
				writer.S("TotalNumberOfPieces", totalPieces);
				writer.S("TotalWeight", totalWeight);
				writer.i("UnitOfMeasurement");
				writer.v("Code", this.Xn());
				writer.t("UnitOfMeasurement");
				writer.v("CurrencyCode", n());
				writer.t("HandlingUnit");
				writer.t("PackingList");
			}
		}
		/// <summary>
		/// Sizes 0, 1 and 2 give length by width 4x6, 4x8 and 8x11; any other size writes Length 0
		/// and Width 0.
		/// </summary>
		private void WritePrintSize(XmlWriter writer, int size) {
			int length = 0;
			int width = 0;
			if (size == 0) {
				length = 4;
				width = 6;
			} else if (size == 1) {
				length = 4;
				width = 8;
			} else if (size == 2) {
				length = 8;
				width = 11;
			}
			writer.i("PrintSize");
			writer.S("Length", length);
			writer.S("Width", width);
			writer.t("PrintSize");
		}
		/// <summary>
		/// Entries with IsFailed true are skipped. Format Code is always 01, while LabelsPerPage,
		/// PrintFormat and PrintSize appear only for entries with IsSuccess true, and ErrorCode
		/// supplies the size index.
		/// </summary>
		private void WriteImages(XmlWriter writer) {
			int index = 0;
			while (index < N.p()) {
				ServiceResult document = (ServiceResult)N.S(index);
				if (!document.IsFailed()) {
					writer.i("Image");
					writer.i("Type");
					writer.v("Code", document.ServiceCode());
					writer.t("Type");
					if (document.IsSuccess()) {
						writer.v("LabelsPerPage", document.ModeCode());
					}
					writer.i("Format");
					writer.v("Code", "01");
					writer.t("Format");
					if (document.IsSuccess()) {
						writer.i("PrintFormat");
						writer.v("Code", ShipmentCodes.GetPrintFormatCode(document.Status()));
						writer.t("PrintFormat");
						this.WritePrintSize(writer, document.ErrorCode());
					}
					writer.t("Image");
				}
				index++;
			}
		}
		/// <summary>
		/// When N has no entries the Documents element is left out, so neither images nor a packing
		/// list are requested.
		/// </summary>
		private void WriteDocuments(XmlWriter writer) {
			if (N.p() > 0) {
				writer.i("Documents");
				this.WriteImages(writer);
				WritePackingList(writer);
				writer.t("Documents");
			}
		}
		private void WriteParties(XmlWriter writer) {
			this.l(writer, "ShipFrom", ND(), bmt.X(), bmt.Q(), Ns(), bmt.C(), bmt.F(), Nj(), bmt.H(), bmt.Y(), NR(), Ng());
			// ShipperNumber carries bmr.m(), the value RequestShipment checks first.
			// WritePackingList repeats both l calls with the same arguments, so a change here
			// needs the same change there.
			writer.v("ShipperNumber", bmr.m());
			this.l(writer, "ShipTo", NE(), a.X(), a.Q(), Nt(), a.C(), a.F(), NW(), a.H(), a.Y(), NO(), NV());
		}
		private void WriteExistingShipmentId(XmlWriter writer) {
			// The wrapper is written when either number is set, and the ConfirmationNumber Type
			// Code is fixed at 01.
			if ((this.shipmentNumber.e() > 0) || (this.confirmationNumber.e() > 0)) {
				writer.i("ExistingShipmentID");
				if (this.shipmentNumber.e() > 0) {
					writer.v("ShipmentNumber", this.shipmentNumber.i());
				}
				if (this.confirmationNumber.e() > 0) {
					writer.i("ConfirmationNumber");
					writer.i("Type");
					writer.v("Code", "01");
					writer.t("Type");
					writer.v("Value", this.confirmationNumber.i());
					writer.t("ConfirmationNumber");
				}
				writer.t("ExistingShipmentID");
			}
		}
		/// <summary>
		/// Each instruction is optional and is written only when its buffer is not empty, in this
		/// fixed order. SpecialInstructions is also repeated inside the packing list HandlingUnit.
		/// </summary>
		private void WriteInstructions(XmlWriter writer) {
			if (this.handlingInstructions.e() > 0) {
				writer.v("HandlingInstructions", this.handlingInstructions.i());
			}
			if (deliveryInstructions.e() > 0) {
				writer.v("DeliveryInstructions", deliveryInstructions.i());
			}
			if (pickupInstructions.e() > 0) {
				writer.v("PickupInstructions", pickupInstructions.i());
			}
			if (specialInstructions.e() > 0) {
				writer.v("SpecialInstructions", specialInstructions.i());
			}
		}
		private void WriteReferences(XmlWriter writer) {
			int index = 0;
			while (index < this.c.p()) {
				ReferenceEntry reference = (ReferenceEntry)this.c.S(index);
				writer.i("Reference");
				writer.i("Number");
				writer.v("Code", ShipmentCodes.GetReferenceTypeCode(reference.C()));
				writer.v("Value", reference.i());
				writer.t("Number");
				// BarCodeIndicator goes only on the reference at index 0, and only while
				// barCodeReference is set.
				if ((index == 0) && barCodeReference) {
					writer.H("BarCodeIndicator");
				}
				writer.S("NumberOfCartons", reference.p());
				writer.i("Weight");
				writer.i("UnitOfMeasurement");
				writer.v("Code", this.Xn());
				writer.t("UnitOfMeasurement");
				writer.v("Value", reference.w());
				writer.t("Weight");
				writer.t("Reference");
				index++;
			}
		}
		/// <summary>
		/// Both finders scan N in order and return the first match, or -1 when nothing matches;
		/// every caller checks for a result of zero or more before calling N.S.
		/// </summary>
		private int FindDocumentByServiceType(int serviceType) {
			int index = 0;
			while (index < N.p()) {
				ServiceResult document = (ServiceResult)N.S(index);
				if (document.ServiceType() == serviceType) return index;
				index++;
			}
			return -1;
		}
		/// <summary>
		/// Matches on ServiceCode through the comparer's p, so when two entries share a code only
		/// the first can ever receive an image.
		/// </summary>
		private int FindDocumentByCode(string code) {
			int index = 0;
			while (index < N.p()) {
				ServiceResult document = (ServiceResult)N.S(index);
				if (((ValueComparer)this).p(document.ServiceCode(), code) == 0) return index;
				index++;
			}
			return -1;
		}
		/// <summary>
		/// Acts as getter and setter in one. For each known name, a true field.v() returns the
		/// stored value; otherwise the value from field.A() or field.O() is stored and an empty
		/// string is returned. Unknown names go to the base class.
		/// </summary>
		protected internal override string TransferInstructionField(RequestContext field) {
			if (field.w("HandlingInstructions")) {
				if (field.v()) {
					return this.handlingInstructions.i();
				} else {
					this.handlingInstructions.Y(field.A());
					return "";
				}
			} else if (field.w("DeliveryInstructions")) {
				if (field.v()) {
					return deliveryInstructions.i();
				} else {
					deliveryInstructions.Y(field.A());
					return "";
				}
			} else if (field.w("PickupInstructions")) {
				if (field.v()) {
					return pickupInstructions.i();
				} else {
					pickupInstructions.Y(field.A());
					return "";
				}
			} else if (field.w("SpecialInstructions")) {
				if (field.v()) {
					return specialInstructions.i();
				} else {
					specialInstructions.Y(field.A());
					return "";
				}
			} else if (field.w("PickupEarliestTime")) {
				if (field.v()) {
					return pickupEarliestTime.i();
				} else {
					pickupEarliestTime.Y(field.A());
					return "";
				}
			} else if (field.w("PickupLatestTime")) {
				if (field.v()) {
					return pickupLatestTime.i();
				} else {
					pickupLatestTime.Y(field.A());
					return "";
				}
			} else if (field.w("BarCodeReference")) {
				if (field.v()) {
					return ValueComparer.g(barCodeReference);
				} else {
					barCodeReference = field.O();
					return "";
				}
			} else if (field.w("PickupRequestConfirmationNumber")) {
				// There is no setter branch here: a set request stores nothing and returns an
				// empty string, because only ParseResponse fills this buffer.
				if (field.v()) {
					return pickupConfirmationNumber.i();
				}
			} else if (field.w("Overwrite")) {
				if (field.v()) {
					// A read returns the literal True or False, and a set stores field.O() in azd
					// before falling through to the empty return.
					return azd ? "True" : "False";
				}
				azd = field.O();
			} else {
				return base.TransferInstructionField(field);
			}
			return "";
		}
	}
}
