/*
 * Validates a rate request's service and packaging choices, builds the rate request XML and hands
 * it on for sending and reply parsing, and maps named parameters to payor, freight and commodity
 * fields. GetCollectionTypeCode drives the flow: it checks that packages exist, calls
 * GetCurrencyCode, writes the XML, checks package weights, passes the text to DE and parses the
 * reply through the inherited RateReplyParser members. GetCurrencyCode can change ReplyMode and
 * the first package's type, so it must run before either is written. Commodities is cleared by
 * ResetState, grows only through the FreightItemCount parameter, and is written into the request
 * through A.
 */
using System;

namespace Shipping.Tracking {
	internal sealed class ShipmentRateClient: RateReplyParser {
		/// <summary>
		/// Set only when the owner passed to the constructor implements IShipmentNotifier;
		/// otherwise it stays null and Notify does nothing.
		/// </summary>
		internal IShipmentNotifier Notifier;
		protected internal ItemList Commodities = new ItemList();
		
		public ShipmentRateClient(object owner, object settings) : base(owner, settings) {
			if (owner is IShipmentNotifier) { Notifier = (IShipmentNotifier)owner; }
			// ServiceException from ResetState is swallowed, so construction still succeeds if the
			// reset fails.
			try { ResetState(); } catch (ServiceException) { }
		}

		/// <summary>
		/// Validates and adjusts settings in place and throws ServiceException 528 on invalid
		/// combinations. Changes made before a throw, such as a switched ReplyMode, are not undone.
		/// </summary>
		protected internal void GetCurrencyCode() {
			// The six listed modes are exactly 20 through 25. They are rejected only when both the
			// payor and the recipient p checks against "US" return 0.
			if (p(PayorParty.Y(), "US") == 0 && p(RecipientParty.Y(), "US") == 0 && (ReplyMode == 21 || ReplyMode == 24 || ReplyMode == 22 || ReplyMode == 20 || ReplyMode == 23 || ReplyMode == 25)) {
				throw new ServiceException(528, "The selected service type is not valid for U.S. domestic shipments.");
			}
			
			PackageItem firstPackage = (PackageItem) bds.S(0);

			// Example: with the ayu flag set, ReplyMode 15 and package type 5, ReplyMode becomes
			// 16 and the type becomes 31, each with a notice. The check that follows then finds
			// type 31 and stays silent.
			if ((bdh & SpecialServiceFlags.ayu) != 0) {
				if (ReplyMode != 16) {
					ReplyMode = 16;
					Logger.Y("HD special service you selected is available for Ground Home Delivery Premium service type only. Service type was automatically changed to Ground Home Delivery type. \r\n");
					Notify(Logger.i());
				}
				// The residential check runs after ReplyMode has already been switched to 16, so a
				// throw here leaves that change in place.
				if (!RecipientParty.t()) {
					throw new ServiceException(528, "Ground Home Delivery must be designated as residential delivery.");
				}
				if (firstPackage.Yu() != 31) {
					firstPackage.Mx(31);
					Logger.c("Packaging type was automatically changed to 'Your Packaging' type as the only option for Ground Home Delivery. ");
					Notify(Logger.i());
				}
			}

			// check packaging is your packaging for ground and dry ice
			if (((ReplyMode == 15) || (ReplyMode == 16)) && (firstPackage.Yu() != 31)) {
				firstPackage.Mx(31);
				Logger.c("Packaging type was automatically changed to 'Your Packaging' type as the only option for FedEx Ground. \r\n");
				Notify(Logger.i());
			}
			// Independent of ReplyMode; only the ayn special-service flag and the first package's
			// type decide this case.
			if (((bdh & SpecialServiceFlags.ayn) != 0) && (firstPackage.Yu() != 31)) {
				firstPackage.Mx(31);
				Logger.c("Packaging type was automatically changed to 'Your Packaging' type as the only option for Dry Ice shipment(s). \r\n");
				Notify(Logger.i());
			}
		}
		
		/// <summary>
		/// Commodities is cleared before the base reset runs.
		/// </summary>
		public override void ResetState() {
			Commodities.Clear();

			base.ResetState();
		}
		
		/// <summary>
		/// Builds the full rate request, then sends it and parses the reply, throwing
		/// ServiceException 530, 528 or 527 on failure. At least one package must have been added
		/// first.
		/// </summary>
		public void GetCollectionTypeCode() {
			XmlWriter writer = new XmlWriter();

                        int index;

			if (bds.p() == 0) {
				throw new ServiceException(530, "Please add and specify at least one package before calling GetRates method.");
			}

			// validations
			GetCurrencyCode();

			// Runs after validation, so a positive Q.e() overrides any ReplyMode set by
			// GetCurrencyCode, including a forced 16.
			if (Q.e() > 0) {
				ReplyMode = 26;
			}

			PackageItem firstPackage = (PackageItem) bds.S(0);
			TextBuffer namespaceUri = new TextBuffer();
			// The namespace URI is the fixed prefix with ApiVersion appended, and the same version
			// text is written as Major below.
			namespaceUri.c("http://fedex.com/ws/rate/v");
			namespaceUri.c(ApiVersion.i());
			R(writer, "RateRequest", namespaceUri.i());
			ri(writer);
			writer.c("<TransactionDetail>\r\n");
			// Falls back to the literal "test rates" when CustomerTransactionId is empty.
			writer.v("CustomerTransactionId", (CustomerTransactionId.e() > 0 ) ? GetCustomerTransactionId() : "test rates");
			writer.c("</TransactionDetail>\r\n<Version>\r\n<ServiceId>crs</ServiceId>\r\n<Major>");
			writer.c(ApiVersion.i());
			writer.c("</Major>\r\n");
            writer.c("<Intermediate>0</Intermediate>\r\n<Minor>0</Minor>\r\n</Version>\r\n");
			writer.c("<ReturnTransitAndCommit>true</ReturnTransitAndCommit>\r\n");
	
			// requested shipment
			writer.c("<RequestedShipment>\r\n");
			n(writer, "ShipTimestamp", false);
			writer.v("DropoffType", m(GetRequestedPackageCount()));
			writer.v("ServiceType", tL(ReplyMode));
			writer.v("PackagingType", tw(firstPackage.Yu()));
			writer.c("<TotalWeight>\r\n");
			writer.X("Units", ee(), true);
			writer.X("Value", el(), true);
			writer.c("</TotalWeight>\r\n");

			// insured value & currency
			writer.c("<TotalInsuredValue>\r\n");
			writer.X("Currency", CurrencyCode.i(), true);
			writer.Q("Amount", DeclaredValue, true);
			writer.c("</TotalInsuredValue>\r\n");
			writer.v("PreferredCurrency", CurrencyCode.i());

			// addresses
			writer.c("<Shipper>\r\n");
			q(writer, PayorParty, "Address");
			writer.c("</Shipper>\r\n<Recipient>\r\n");
			q(writer, RecipientParty, "Address");
			writer.c("</Recipient>\r\n");

			WriteShippingChargesPayor(writer);
			writer.c("<SpecialServicesRequested>\r\n");
			WriteSpecialServiceTypes(writer);
			WriteCodDetail(writer);
			// The return-label block is written only when the mm flag is set in bdh. It sits
			// inside SpecialServicesRequested, between the COD detail and Dr's output.
			if ((bdh & SpecialServiceFlags.mm) != 0) {
				writer.c("<ReturnShipmentDetail>\r\n");
				writer.c("<ReturnType>PRINT_RETURN_LABEL</ReturnType>\r\n");
				writer.c("<Rma>\r\n<Reason>Return</Reason>\r\n</Rma>\r\n");
				writer.c("</ReturnShipmentDetail>\r\n");
			}
			Dr(writer);
			WriteHomeDeliveryPremiumDetail(writer);
			WriteFreightGuaranteeDetail(writer);
			writer.c("</SpecialServicesRequested>\r\n");  // Ship Xml Step 15: End special services tags

			// Commodities is passed together with the possibly rewritten ReplyMode.
			A(writer, ReplyMode, Commodities);
			if (Q.e() > 0) {
				Dt(writer);
			}

			// Rate Step 6: Rate request types
			writer.v("RateRequestTypes", m(GetServiceCount(), (H(ApiVersion.i()) >= 16)));

			writer.m("PackageCount", bds.p(), true);

			// package weights
			for (int i = 0; i < bds.p(); i++) {
				WriteRequestedPackageLineItem(writer, i);
			}

			// Rate Xml Step 7: End requested shipment
			writer.c("</RequestedShipment>");
	
			// Rate Xml Step 8: End rate request
			i(writer, "RateRequest");

			// validate that all packages have weights for MPS
			if (bds.p() == 0) {
				throw new ServiceException(530, "Please add and specify at least one package before calling GetRates method.");
			}

			// Runs after the XML is complete but before DE, so a failing package leaves nothing
			// sent. The loop starts at index 1, so the first package is not tested here. With
			// three packages, indexes 1 and 2 are checked.
			if (ReplyMode != 0)
			{
				for (index = 1; index < bds.p(); index++) {
					PackageItem package = (PackageItem) bds.S(index);                  
					if (Y(package.cw()) == 0) {
						throw new ServiceException(528, "In a MPS request, package weight is required to be provided for each package contained in the shipment being rated."); 
					}
				}
			}

			// The built XML text is handed to DE; the fault path and reply parsing below depend on
			// what DE stores.
			DE(writer.i());
			// bdd selects between the envelope-rooted fault path and the prefixed soapenv fault
			// path.
			DY(bdd ? "/Envelope/Body/Fault/" : "/soapenv:Fault/");
			// The reply is parsed only when FaultDetector.Yg accepts the rate reply path.
			// Otherwise RatedServices is left as DE and the earlier steps set it.
			if (FaultDetector.Yg(GetRateReplyPath())) {
				DP(GetRateReplyPath());
				ParseRateReply();
			}
			// ServiceException 527 is raised only when no rated services came back and C.e() is
			// positive. With no services and C.e() at 0, the method returns without error.
			if (RatedServices.p() == 0 && C.e() > 0) {
				throw new ServiceException(527, C.i());
			}
		}
		
		/// <summary>
		/// Each branch handles one named parameter. When parameter.v() holds, the branch returns
		/// the current value; otherwise it stores parameter.p(), or parameter.k() for fields that
		/// are read back through "" + value, and falls through to return "". Names not matched here
		/// go to the base class.
		/// </summary>
		protected internal override string ReadParameter(RequestContext parameter) {
			if (parameter.w("PayorAccountNumber")) {
				if (parameter.v()) return (PayorDetails.X());
				PayorDetails.v(parameter.p());
			} else if (parameter.w("PayorName")) {
				if (parameter.v()) return PayorDetails.A();
				PayorDetails.l(parameter.p());
			} else if (parameter.w("PayorAddress1")) {
				if (parameter.v()) return PayorDetails.Y();
				PayorDetails.p(parameter.p());
			} else if (parameter.w("PayorAddress2")) {
				if (parameter.v()) return PayorDetails.F();
				PayorDetails.t(parameter.p());
			} else if (parameter.w("PayorCity")) {
				if (parameter.v()) return PayorDetails.H();
				PayorDetails.Q(parameter.p());
			} else if (parameter.w("PayorState")) {
				if (parameter.v()) return PayorDetails.G();
				PayorDetails.d(parameter.p());
			} else if (parameter.w("PayorZipCode")) {
				if (parameter.v()) return PayorDetails.C();
				PayorDetails.G(parameter.p());
			} else if (parameter.w("PayorCountryCode")) {
				if (parameter.v()) return PayorDetails.Q();
				PayorDetails.w(parameter.p());
			} else if (parameter.w("FreightAccountNumber")) {
				if (parameter.v()) {
					return bdq.m();
				}

				bdq.i(parameter.p());
			} else if (parameter.w("FreightClientDiscountPercent")) {
				if (parameter.v()) {
					return bdq.d();
				}

				bdq.w(parameter.p());
			} else if (parameter.w("FreightCollectTermsType")) {
				if (parameter.v()) {
					return "" + bdq.Q();
				}

				bdq.p(parameter.k());
			} else if (parameter.w("FreightComment")) {
				if (parameter.v()) {
					return bdq.S();
				}

				bdq.C(parameter.p());
			} else if (parameter.w("FreightDeclaredValue")) {
				if (parameter.v()) {
					return bdq.Y();
				}

				bdq.R(parameter.p());
			} else if (parameter.w("FreightDeclaredValueUnits")) {
				if (parameter.v()) {
					return bdq.R();
				}

				bdq.X(parameter.p());
			} else if (parameter.w("FreightHazardousMaterialsOfferor")) {
				if (parameter.v()) {
					return bdq.b();
				}

				bdq.n(parameter.p());
			} else if (parameter.w("FreightLiabilityCoverageAmount")) {
				if (parameter.v()) {
					return bdq.E();
				}

				bdq.l(parameter.p());
			} else if (parameter.w("FreightLiabilityCoverageType")) {
				if (parameter.v()) {
					return "" + bdq.X();
				}

				bdq.O(parameter.k());
			} else if (parameter.w("FreightPalletWeight")) {
				if (parameter.v()) {
					return bdq.O();
				}

				bdq.m(parameter.p());
			} else if (parameter.w("FreightRole")) {
				if (parameter.v()) {
					return "" + bdq.J();
				}

				bdq.d(parameter.k());
			} else if (parameter.w("FreightShipmentLength")) {
				if (parameter.v()) {
					return "" + bdq.v();
				}

				bdq.v(parameter.k());
			} else if (parameter.w("FreightShipmentWidth")) {
				if (parameter.v()) {
					return "" + bdq.Z();
				}

				bdq.u(parameter.k());
			} else if (parameter.w("FreightShipmentHeight")) {
				if (parameter.v()) {
					return "" + bdq.mH();
				}

				bdq.t(parameter.k());
			} else if (parameter.w("FreightTotalHandlingUnits")) {
				if (parameter.v()) {
					return "" + bdq.mm();
				}

				bdq.gs(parameter.k());
			} else if (parameter.w("FreightBillingPersonName")) {
				if (parameter.v()) {
					return bdq.mf();
				}

				bdq.gg(parameter.p());
			} else if (parameter.w("FreightBillingCompanyName")) {
				if (parameter.v()) {
					return bdq.md();
				}

				bdq.gh(parameter.p());
			} else if (parameter.w("FreightBillingPhone")) {
				if (parameter.v()) {
					return bdq.mQ();
				}

				bdq.gi(parameter.p());
			} else if (parameter.w("FreightBillingFax")) {
				if (parameter.v()) {
					return bdq.mS();
				}

				bdq.gw(parameter.p());
			} else if (parameter.w("FreightBillingEmail")) {
				if (parameter.v()) {
					return bdq.mN();
				}

				bdq.gp(parameter.p());
			} else if (parameter.w("FreightBillingAddress1")) {
				if (parameter.v()) {
					return bdq.mC();
				}

				bdq.gC(parameter.p());
			} else if (parameter.w("FreightBillingAddress2")) {
				if (parameter.v()) {
					return bdq.ma();
				}

				bdq.gj(parameter.p());
			} else if (parameter.w("FreightBillingCity")) {
				if (parameter.v()) {
					return bdq.mU();
				}

				bdq.gy(parameter.p());
			} else if (parameter.w("FreightBillingState")) {
				if (parameter.v()) {
					return bdq.mg();
				}

				bdq.gE(parameter.p());
			} else if (parameter.w("FreightBillingCountryCode")) {
				if (parameter.v()) {
					return bdq.mY();
				}

				bdq.gR(parameter.p());
			} else if (parameter.w("FreightBillingZipCode")) {
				if (parameter.v()) {
					return bdq.mL();
				}

				bdq.gX(parameter.p());
			} else if (parameter.w("FreightAlternateBillingAccountNumber")) {
				if (parameter.v()) {
					return bdq.mT();
				}

				bdq.gk(parameter.p());
			} else if (parameter.w("FreightAlternateBillingPersonName")) {
				if (parameter.v()) {
					return bdq.mR();
				}

				bdq.gn(parameter.p());
			} else if (parameter.w("FreightAlternateBillingCompanyName")) {
				if (parameter.v()) {
					return bdq.mp();
				}

				bdq.gf(parameter.p());
			} else if (parameter.w("FreightAlternateBillingStreetAddress")) {
				if (parameter.v()) {
					return bdq.mW();
				}

				bdq.gl(parameter.p());
			} else if (parameter.w("FreightAlternateBillingCity")) {
				if (parameter.v()) {
					return bdq.mb();
				}

				bdq.gO(parameter.p());
			} else if (parameter.w("FreightAlternateBillingState")) {
				if (parameter.v()) {
					return bdq.mE();
				}

				bdq.gB(parameter.p());
			} else if (parameter.w("FreightAlternateBillingCountryCode")) {
				if (parameter.v()) {
					return bdq.mI();
				}

				bdq.gm(parameter.p());
			} else if (parameter.w("FreightAlternateBillingZipCode")) {
				if (parameter.v()) {
					return bdq.mX();
				}

				bdq.gd(parameter.p());
			} else if (parameter.w("FreightItemCount")) {
				if (parameter.v()) {
					// Reading the count returns the current Commodities size as text.
					return "" + Commodities.p();
				}

				int currentCount = Commodities.p();
				int requestedCount = parameter.k();

				// When the list is larger than requested, the count goes to Commodities.i and the
				// method returns at once, skipping the add loop.
				if (currentCount > requestedCount) {
					Commodities.i(parameter.k());
					return "";
				}

				// Adds requested minus current new items; for example, current 2 and requested 5
				// adds three (i = 5, 4, 3). Equal counts add nothing.
				for (int i = requestedCount; i > currentCount; --i) {
					ShipmentItem item = new ShipmentItem();
					Commodities.Add(item);
				}
			} else if (parameter.w("FreightItemClass")) {
				if (parameter.v()) {
					// Item fields index Commodities with parameter.b(). Since Commodities starts
					// empty after ResetState, FreightItemCount must have grown the list to cover
					// that index first.
					return ((ShipmentItem) Commodities.S(parameter.b())).receiverName();
				}

				((ShipmentItem) Commodities.S(parameter.b())).receiverName(parameter.p());
			} else if (parameter.w("FreightItemPackagingType")) {
				if (parameter.v()) {
					return "" + ((ShipmentItem) Commodities.S(parameter.b())).sequenceNumber();
				}

				((ShipmentItem) Commodities.S(parameter.b())).sequenceNumber(parameter.k());
			} else if (parameter.w("FreightItemDescription")) {
				if (parameter.v()) {
					return ((ShipmentItem) Commodities.S(parameter.b())).senderName();
				}

				((ShipmentItem) Commodities.S(parameter.b())).senderName(parameter.p());
			} else if (parameter.w("FreightItemWeight")) {
				if (parameter.v()) {
					return ((ShipmentItem) Commodities.S(parameter.b())).amount2();
				}

				((ShipmentItem) Commodities.S(parameter.b())).amount2(parameter.p());
			} else if (parameter.w("FreightItemLength")) {
				if (parameter.v()) {
					return "" + ((ShipmentItem) Commodities.S(parameter.b())).insuredCount();
				}

				((ShipmentItem) Commodities.S(parameter.b())).insuredCount(parameter.k());
			} else if (parameter.w("FreightItemHeight")) {
				if (parameter.v()) {
					return "" + ((ShipmentItem) Commodities.S(parameter.b())).extraCount();
				}

				((ShipmentItem) Commodities.S(parameter.b())).extraCount(parameter.k());
			} else if (parameter.w("FreightItemWidth")) {
				if (parameter.v()) {
					return "" + ((ShipmentItem) Commodities.S(parameter.b())).codCount();
				}

				((ShipmentItem) Commodities.S(parameter.b())).codCount(parameter.k());
			} else if (parameter.w("FreightItemVolume")) {
				if (parameter.v()) {
					return "" + ((ShipmentItem) Commodities.S(parameter.b())).alias();
				}

				((ShipmentItem) Commodities.S(parameter.b())).alias(parameter.p());
			} else return (base.ReadParameter(parameter));

			return "";
		}
		/// <summary>
		/// Notifications are dropped when xi is non-null or no notifier was captured in the
		/// constructor.
		/// </summary>
		public override void Notify(string message) { if (xi != null || Notifier == null) { return; } Notifier.FireNotification(message); }
	}
}
