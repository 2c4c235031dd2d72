/*
 * Builds the FedEx ship and pickup request XML from this builder's fields and inherited shipment
 * state, passes the finished text to DE and then parses the reply. ProcessPackage and
 * GetHoldAtLocationContact first run EnsurePackagingType and EnsurePackageRateDetails.
 * WriteProcessShipmentRequest then writes one ProcessShipmentRequest per package index, adding
 * special services, commodities and customs clearance as the service code in PackagingType and the
 * flag mask bdh require. BuildPickupRequest writes a CreatePickupRequest. The overridden
 * WriteAdditionalDetails adds freight pickup or express freight detail from the approver,
 * submitter, commodities and bdq. Setters only store values, which take effect the next time a
 * request is written; ResetShipment restores the local defaults before the base reset runs.
 */
using System;
using System.Linq;

namespace Shipping.Tracking {
/// <summary>
/// A 'Shipper' class for the FedEx WebService, providing the ship and pickup functionality.
/// </summary>
    internal sealed class FedExShipmentBuilder : ShipmentBuilder {
        /// <summary>
        /// Freight payment option. SetPaymentCode stores it, GetEventNotifications returns it, and
        /// tx converts it into the Payment element of the freight pickup detail.
        /// </summary>
        private int paymentCode;
        /// <summary>
        /// Trailer size and truck type start at 0 after ResetShipment. They are only written inside
        /// ExpressFreightDetail, converted through rD and rP.
        /// </summary>
        private int trailerSize;
        private int truckType;
        /// <summary>
        /// The constructor sets this only when its first argument is a NotificationHandler. While
        /// it is null, RaiseNotification passes nothing on.
        /// </summary>
        internal NotificationHandler notificationHost;
        private ContactAddress approver = new ContactAddress(); // The party that approved the freight pickup
        private ContactAddress submitter = new ContactAddress(); // The party that submitted the pickup request of type Party
        /// <summary>
        /// Written as the DutiesPayment element in customs clearance, with the payment type from tA
        /// on m(). ResetShipment calls t() on the current instance.
        /// </summary>
        private PayorData dutiesPayment = new PayorData(); // Duties and taxes
        private ResultStatus resultStatus = new ResultStatus();
        /// <summary>
        /// Each entry is cast to PackageInfo when read. The list feeds the Commodities elements,
        /// the E call in the ship request and the freight pickup line items.
        /// </summary>
        private ItemList commodities = new ItemList(); // The freight pickup commodities (LineItem)
        /// <summary>
        /// ResetShipment clears this. When the text is non-empty, it becomes StatementTypes under
        /// DestinationControlDetail in the export detail.
        /// </summary>
        private TextBuffer destinationControl = new TextBuffer(); // The destination control

        /// <summary>
        /// Initializes a new instance of the <see cref="FedExShipmentBuilder"/> class.
        /// </summary>
        public FedExShipmentBuilder(object ae, object ah)
            : base(ae, ah) {
            // ae goes to the base constructor in every case; it is kept as the notification host
            // only when it is a NotificationHandler instance.
            if (ae is NotificationHandler) {
                notificationHost = (NotificationHandler)ae;
            }
            // ResetShipment sets service code 17 and zeroes the trailer and truck codes. A
            // ServiceException from it is caught here, so construction completes even if the reset
            // stops partway.
            try {
                this.ResetShipment();
            } catch (ServiceException) {
            }
        }

        /// <summary>
        /// Gets or sets the customs duties and taxes.
        /// </summary>
        public PayorData GetBrokerContact() {
            return this.dutiesPayment;
        }
        /// <summary>
        /// The value is used as given for the DutiesPayment element; nothing is checked here.
        /// </summary>
        public void SetPayment(PayorData ae) {
            this.dutiesPayment = ae;
        }

        /// <summary>
        /// Gets or sets the freight payor.
        /// </summary>
        public TrackingResult GetLabelOriginContact() {
            // bdq also supplies the alternate billing account, contact and address for freight
            // pickup, and the three dimensions for express freight.
            return this.bdq;
        }
        public void SetPickupDetails(TrackingResult ae) {
            this.bdq = ae;
        }

        /// <summary>
        /// Gets or sets the party that approved the freight pickup.
        /// </summary>
        public ContactAddress GetApprover() {
            // The approver is written under ApprovedBy, and the submitter under SubmittedBy, only
            // when CarrierCodeIndex is 4.
            return this.approver;
        }
        public void SetApprover(ContactAddress ae) {
            this.approver = ae;
        }
        
        /// <summary>
        /// Gets or sets the party that created the freight ship request.
        /// </summary>
        public ContactAddress GetPackageList() {
            return this.submitter;
        }
        public void SetSubmitter(ContactAddress ae) {
            this.submitter = ae;
        }

        /// <summary>
        /// Gets the freight commodities.
        /// </summary>
        public ItemList GetPayorContact() {
            // Returns the list that WriteCommodities and the freight pickup line items iterate, so
            // entries in it reach both request kinds.
            return this.commodities;
        }

        public string GetHoldAtLocationAddressAlt() {
            // Pairs with SetTransactionNote, which stores into the same bfk buffer through Y.
            return this.bfk.i();
        }

        public int GetPayorAccount() {
            // Pairs with SetCurrentState; both read and write the inherited CollectionType.
            return this.CollectionType;
        }

        /// <summary>
        /// Gets the destination control statement types.
        /// </summary>
        public string GetLabelOriginAddressPlaceholder() {
            // When this text fails the nonzero check, WriteCustomsClearanceDetail leaves out
            // DestinationControlDetail.
            return this.destinationControl.i();
        }

        /// <summary>
        /// Gets the freight payment option (payor).
        /// </summary>
        public int GetEventNotifications() {
            return this.paymentCode;
        }

        /// <summary>
        /// Gets the trailer size.
        /// </summary>
        /// <returns></returns>
        public int GetTrailerSize() {
            return trailerSize;
        }

        /// <summary>
        /// Gets the truck type.
        /// </summary>
        /// <returns></returns>
        public int GetTruckType() {
            return truckType;
        }

        public void SetTransactionNote(string ae) {
            this.bfk.Y(ae);
        }

        public void SetCurrentState(int ae) {
            this.CollectionType = ae;
        }

        /// <summary>
        /// Sets the freight payment option (payor).
        /// <para>
        /// <paramref name="ae">The value of the payment option.</paramref></para>
        /// </summary>
        public void SetPaymentCode(int ae) {
            this.paymentCode = ae;
        }

        /// <summary>
        /// Sets the service type of the ship request.
        /// <para><paramref name="ae">The kind of service that this particular
        /// request has for dropping off the package with the courier.</paramref></para>
        /// </summary>
        public void SetServiceType(int ae) {
            // The accepted service codes are 17, 18, 19, 23, 24, 28, 30 and 31. Codes 23 and 24
            // later add customs clearance, and 23, 24 and 28 force packaging code 31. Any other
            // value throws before PackagingType changes, so the previous code stays in effect.
            if (!(ae == 17 || ae == 18 || ae == 19 || ae == 28 || ae == 30
                || ae == 31 || ae == 24 || ae == 23)) {
                throw new ServiceException(528, "FedEx Freight service type is invalid.");
            }
            // The service code is kept in PackagingType. WriteAdditionalDetails passes it through
            // tL as the Service value, and WriteProcessShipmentRequest tests it to choose customs
            // clearance.
            PackagingType = ae;
        }

        /// <summary>
        /// Sets the trailer size for the freight request.
        /// </summary>
        /// <param name="ae">An integer specifying the trailer size.</param>
        public void SetTrailerSize(int ae) {
            trailerSize = ae;
        }
        
        /// <summary>
        /// Sets the truck type for the freight request.
        /// </summary>
        public void SetTruckType(int ae) {
            truckType = ae;
        }

        /// <summary>
        /// Defines the commodities contained in this Shipments module. This is
        /// different from the PackageLineItem which is relative to the declared
        /// contents of the entire package. Here, you can define multiple
        /// commodities with multiple units per each commodity that is quantified is
        /// declared.
        /// </summary>
        /// <param name="ae">The XML string builder.</param>
        private void WriteCommodities(XmlWriter ae) {
            // Writes one Commodities block per entry, in list order, with its fields in the fixed
            // sequence below.
            for (int ah = 0; ah < this.commodities.p(); ah++) {
                PackageInfo aj = (PackageInfo)this.commodities.S(ah);
                ae.b("Commodities", true);
                ae.b("NumberOfPieces", false);
                ae.D(aj.GetSequence());
                ae.t("NumberOfPieces");
                ae.v("Description", aj.GetName());
                ae.X("CountryOfManufacture", aj.GetCountry(), true);
                
                // HarmonizedCode is left out whenever HasDocuments is true. It is filled from the
                // item's GetDescription.
                if (!this.HasDocuments) {
                    ae.v("HarmonizedCode", aj.GetDescription());
                }
                // Applies when there is exactly one commodity, bds.p() is 1 and GetSequence is 1.
                // The declared value is then overwritten with base.el(), the value the ship
                // request writes as TotalWeight, so this Weight matches the shipment total. The
                // override is also kept on the item.
                if (this.commodities.p() == 1 && this.bds.p() == 1 && aj.GetSequence() == 1) {
                    aj.SetDeclaredValue(base.el());
                }
                ae.b("Weight", true);
                ae.v("Units", base.ee());
                ae.v("Value", aj.GetDeclaredValue());
                ae.t("Weight");
                ae.S("Quantity", aj.GetLevel());
                ae.v("QuantityUnits", aj.GetPackageType());
                // When ValueComparer.p gives 0 for the name against the no-commercial-value
                // literal, ij and the item's unit price are both given "0.00" before UnitPrice is
                // written. The CustomsValue block below is then skipped.
                if (((ValueComparer)this).p(aj.GetName(), "Correspondence/No Commercial Value") == 0) {
                    this.ij("0.00");
                    aj.SetUnitPrice("0.00");
                }
                ae.b("UnitPrice", true);
                ae.v("Currency", base.R());
                ae.v("Amount", aj.GetUnitPrice());
                ae.t("UnitPrice");
                if (((ValueComparer)this).p(aj.GetName(), "Correspondence/No Commercial Value") != 0) {
                    ae.b("CustomsValue", true);
                    ae.v("Currency", base.R());

                    // The customs value is derived from the valuation and multiplied by
                    // the quantity.
                    TextBuffer objBigAmount = new TextBuffer();

                    // In the same single-commodity, single-entry, sequence-1 case, the amount is
                    // taken straight from pv(). WriteCustomsClearanceDetail tests that same figure
                    // for the export threshold.
                    if (this.commodities.p() == 1 && this.bds.p() == 1 && aj.GetSequence() == 1) {
                        objBigAmount.Y(this.pv());
                    } else {
                        // Otherwise the unit price is loaded into the buffer, i's result is
                        // multiplied by GetLevel (the value written as Quantity), the buffer is
                        // emptied with O, and C refills it from the product. With a GetLevel of 3,
                        // the product is three times i's result.
                        int xNumOfPieces = 1;

                        objBigAmount.Y(aj.GetUnitPrice());
                        xNumOfPieces = this.i(objBigAmount) * aj.GetLevel();
                        objBigAmount.O();
                        this.C(xNumOfPieces, objBigAmount);
                    }
                    ae.v("Amount", objBigAmount.i());
                    ae.t("CustomsValue");
                }
                ae.t("Commodities");
            }
        }

        /// <summary>
        /// Defines the special services that will be requested.
        /// <para>
        /// <paramref name="ae">The payload to manifest special service criteria.</paramref>
        /// </para>
        /// </summary>
        private void WriteSpecialServices(XmlWriter ae) {
            // A zero mask writes no SpecialServicesRequested element at all, so none of the detail
            // writers below are called.
            if (this.bdh != 0L) {
                ae.i("SpecialServicesRequested");
                this.WriteSpecialServiceTypes(ae);
                // When the ayj flag is set, b is called with -1 before the detail sections.
                if ((this.bdh & SpecialServiceFlags.ayj) != 0L) {
                    this.b(ae, -1);
                }

                // Each detail writer is called here without a flag test of its own. The order of
                // these calls fixes the order of the detail elements in the request.
                this.WriteHoldAtLocationDetail(ae);
                this.WriteEventNotificationDetail(ae);
                this.WriteReturnShipmentDetail(ae);
                this.WritePendingShipmentDetail(ae);
                this.WriteInternationalControlledExport(ae);
                this.WriteInternationalTrafficInArms(ae);
                this.Dr(ae);

                this.WriteFreightGuaranteeDetail(ae);
                this.WriteEtdDetail(ae);

                ae.t("SpecialServicesRequested");
            }
        }

        /// <summary>
        /// Sets the special services options in the shipment request.
        /// <para>
        /// <paramref name="ae">The payload to manifest special service criteria.</paramref>
        /// </para>
        /// </summary>
        private void WriteSpecialServiceTypes(XmlWriter ae) {
            // 1.BROKER_SELECT_OPTION
            if ((this.bdh & SpecialServiceFlags.H) != 0L) {
                // Each set flag adds one raw SpecialServiceTypes line through c. The lines follow
                // this fixed order, and the freight line items reuse the same list. The H flag
                // also makes customs clearance write the broker entries.
                ae.c("<SpecialServiceTypes>BROKER_SELECT_OPTION</SpecialServiceTypes>\r\n");
            }

            // 2.DANGEROUS_GOODS
            if ((this.bdh & SpecialServiceFlags.ayl) != 0L) {
                ae.c("<SpecialServiceTypes>DANGEROUS_GOODS</SpecialServiceTypes>\r\n");
            }

            // 3.DO_NOT_BREAK_DOWN_PALLETS
            if ((this.bdh & SpecialServiceFlags.aym) != 0L) {
                ae.c("<SpecialServiceTypes>DO_NOT_BREAK_DOWN_PALLETS</SpecialServiceTypes>\r\n");
            }

            // 4.DO_NOT_STACK_PALLETS
            if ((this.bdh & SpecialServiceFlags.N) != 0L) {
                ae.c("<SpecialServiceTypes>DO_NOT_STACK_PALLETS</SpecialServiceTypes>\r\n");
            }

            // 5.DRY_ICE            
            if ((this.bdh & SpecialServiceFlags.ayn) != 0L && this.pm() == 0) {
                // DRY_ICE also needs pm() to be 0. When the flag is set with any other pm() value,
                // the type is left out, but EnsurePackagingType still forces packaging 31 for that
                // flag.
                ae.c("<SpecialServiceTypes>DRY_ICE</SpecialServiceTypes>\r\n");
            }

            // 6.ELECTRONIC_TRADE_DOCUMENTS
            if ((this.bdh & SpecialServiceFlags.U) != 0L) {
                if (this.pk() != 0)
                {
                    // ELECTRONIC_TRADE_DOCUMENTS needs both the U flag and a nonzero pk().
                    ae.c("<SpecialServiceTypes>ELECTRONIC_TRADE_DOCUMENTS</SpecialServiceTypes>\r\n");
                }
            }

            // 7.EVENT_NOTIFICATION
            if ((this.bdh & SpecialServiceFlags.ayo) != 0L) {
                // Only the type is named here. The notification detail comes from
                // WriteEventNotificationDetail, which WriteSpecialServices calls.
                ae.c("<SpecialServiceTypes>EVENT_NOTIFICATION</SpecialServiceTypes>\r\n");
            }

            // 8.FOOD
            if ((this.bdh & SpecialServiceFlags.ayq) != 0L) {
                ae.c("<SpecialServiceTypes>FOOD</SpecialServiceTypes>\r\n");
            }

            // 9.FREIGHT_GUARANTEE
            if ((this.bdh & SpecialServiceFlags.ayr) != 0L) {
                // This type pairs with the WriteFreightGuaranteeDetail calls in
                // WriteSpecialServices and in each freight pickup line item.
                ae.c("<SpecialServiceTypes>FREIGHT_GUARANTEE</SpecialServiceTypes>\r\n");
            }

            // 10.FUTURE_DAY_SHIPMENT
            if ((this.bdh & SpecialServiceFlags.ays) != 0L) {
                ae.c("<SpecialServiceTypes>FUTURE_DAY_SHIPMENT</SpecialServiceTypes>\r\n");
            }

            // 11.HOLD_AT_LOCATION
            if ((this.bdh & SpecialServiceFlags.ayt) != 0L) {
                // HOLD_AT_LOCATION only names the service here; WriteHoldAtLocationDetail writes
                // its detail.
                ae.c("<SpecialServiceTypes>HOLD_AT_LOCATION</SpecialServiceTypes>\r\n");
            }
            
            // 12.INSIDE_DELIVERY
            if ((this.bdh & SpecialServiceFlags.ayv) != 0L) {
                ae.c("<SpecialServiceTypes>INSIDE_DELIVERY</SpecialServiceTypes>\r\n");
            }

            // 13.INSIDE_PICKUP
            if ((this.bdh & SpecialServiceFlags.ayw) != 0L) {
                ae.c("<SpecialServiceTypes>INSIDE_PICKUP</SpecialServiceTypes>\r\n");
            }

            // 14.INTERNATIONAL_TRAFFIC_ARMS_REGULATIONS
            if ((this.bdh & SpecialServiceFlags.mR) != 0L) {
                // The traffic-in-arms and controlled-export detail come from
                // WriteInternationalTrafficInArms and WriteInternationalControlledExport.
                ae.c("<SpecialServiceTypes>INTERNATIONAL_TRAFFIC_IN_ARMS_REGULATIONS</SpecialServiceTypes>\r\n");
            }

            // 15.INTERNATIONAL_CONTROLLED_EXPORT_SERVICE
            if ((this.bdh & SpecialServiceFlags.W) != 0L) {
                ae.c("<SpecialServiceTypes>INTERNATIONAL_CONTROLLED_EXPORT_SERVICE</SpecialServiceTypes>\r\n");
            }

            // 16.LIFTGATE_DELIVERY
            if ((this.bdh & SpecialServiceFlags.ayx) != 0L) {
                ae.c("<SpecialServiceTypes>LIFTGATE_DELIVERY</SpecialServiceTypes>\r\n");
            }

            // 17.LIFTGATE_PICKUP
            if ((this.bdh & SpecialServiceFlags.ayy) != 0L) {
                ae.c("<SpecialServiceTypes>LIFTGATE_PICKUP</SpecialServiceTypes>\r\n");
            }

            // 18.LIMITED_ACCESS_DELIVERY
            if ((this.bdh & SpecialServiceFlags.K) != 0L) {
                ae.c("<SpecialServiceTypes>LIMITED_ACCESS_DELIVERY</SpecialServiceTypes>\r\n");
            }

            // 19.LIMITED_ACCESS_PICKUP
            if ((this.bdh & SpecialServiceFlags.ayz) != 0L) {
                ae.c("<SpecialServiceTypes>LIMITED_ACCESS_PICKUP</SpecialServiceTypes>\r\n");
            }

            // 20.POISON
            if ((this.bdh & SpecialServiceFlags.Z) != 0L) {
                ae.c("<SpecialServiceTypes>POISON</SpecialServiceTypes>\r\n");
            }

            // 21.PROTECTION_FROM_FREEZING
            if ((this.bdh & SpecialServiceFlags.mH) != 0L) {
                ae.c("<SpecialServiceTypes>PROTECTION_FROM_FREEZING</SpecialServiceTypes>\r\n");
            }

            // 22.SATURDAY_DELIVERY
            if ((this.bdh & SpecialServiceFlags.mf) != 0L) {
                ae.c("<SpecialServiceTypes>SATURDAY_DELIVERY</SpecialServiceTypes>\r\n");
            }

            // 23.SATURDAY_PICKUP
            if ((this.bdh & SpecialServiceFlags.md) != 0L) {
                ae.c("<SpecialServiceTypes>SATURDAY_PICKUP</SpecialServiceTypes>\r\n");
            }

            // 24.TOP_LOAD
            if ((this.bdh & SpecialServiceFlags.mQ) != 0L) {
                ae.c("<SpecialServiceTypes>TOP_LOAD</SpecialServiceTypes>\r\n");
            }
        }
        
        /// <summary>
        /// Sets additional shipment request criteria for
        /// international shipment requests.
        /// </summary>
        /// <param name="ae">The XML payload.</param>
        private void WriteCustomsClearanceDetail(XmlWriter ae) {
            // Called only for service codes 23 and 24. Writes in order: brokers, brokerage,
            // duties, document content, customs value, insurance, invoice, commodities, export
            // detail, then regulatory controls.
            ae.b("CustomsClearanceDetail", true);
 
            // The same H flag that emits BROKER_SELECT_OPTION adds the broker entries here.
            if ((this.bdh & SpecialServiceFlags.H) != 0L) {
                this.WriteBrokers(ae);
            }
            ae.v("ClearanceBrokerage", base.t(this.GetClearanceBrokerageType()));

            ae.b("DutiesPayment", true);
            // The payment type uses the same tA conversion that the ship request applies to
            // PayorAccount for ShippingChargesPayment.
            ae.v("PaymentType", tA(this.dutiesPayment.m()));
            this.v(this.dutiesPayment, ae); // Policies: Duties and taxes
            ae.t("DutiesPayment");
            // IsMaskedAccount also decides whether CommercialInvoice and PermitNumber are written
            // and which rule governs B13AFilingOption.
            ae.v("DocumentContent", this.IsMaskedAccount() ? "DOCUMENTS_ONLY" : "NON_DOCUMENTS");
            this.WriteCustomsValue(ae);

            // InsuranceCharges is written when i on A() is nonzero, or for Y() codes 4 and 5 even
            // when that test gives zero.
            if (this.i(this.CustomsValueDetail.A(), 2) != 0 || this.CustomsValueDetail.Y() == 4 || this.CustomsValueDetail.Y() == 5) {
                ae.b("InsuranceCharges", true);
                ae.v("Currency", base.R());
                ae.X("Amount", this.CustomsValueDetail.A(), true);
                ae.t("InsuranceCharges");
            }

            // The whole commercial invoice, with comments, freight charge, purpose, references and
            // terms, is written only for accounts that are not masked.
            if (!this.IsMaskedAccount()) {
                ae.b("CommercialInvoice", true);
                ae.v("Comments", this.CustomsValueDetail.l());

                // FreightCharge accepts more codes than insurance: it is written for a nonzero i
                // on C() or for Y() codes 3, 4, 5 and 6.
                if (this.i(this.CustomsValueDetail.C(), 2) != 0 || this.CustomsValueDetail.Y() == 3 || this.CustomsValueDetail.Y() == 6 || this.CustomsValueDetail.Y() == 4 || this.CustomsValueDetail.Y() == 5) {
                    ae.b("FreightCharge", true);
                    ae.v("Currency", base.R());
                    ae.X("Amount", this.CustomsValueDetail.C(), true);
                    ae.t("FreightCharge");
                }
                ae.v("SpecialInstructions", this.Jy.i());
                ae.v("Purpose", this.tB(this.CustomsValueDetail.i()));
                // The INVOICE_NUMBER reference is written in every invoice. A second block with
                // P_O_NUMBER is added only when R() passes the Y > 0 check.
                ae.b("CustomerReferences", true);
                ae.X("CustomerReferenceType", "INVOICE_NUMBER", true);
                ae.X("Value", this.CustomsValueDetail.v(), true);
                ae.t("CustomerReferences");
                if (((ValueComparer)this).Y(this.CustomsValueDetail.R()) > 0) {
                    ae.b("CustomerReferences", true);
                    ae.X("CustomerReferenceType", "P_O_NUMBER", true);
                    ae.X("Value", this.CustomsValueDetail.R(), true);
                    ae.t("CustomerReferences");
                }
                ae.v("TermsOfSale", this.rr(this.CustomsValueDetail.Y()));
                ae.t("CommercialInvoice");
            }
            // Commodities come after the invoice and before ExportDetail.
            this.WriteCommodities(ae);

            TextBuffer objBigAmount = new TextBuffer();
            // pv() is loaded into a buffer so that i can read it for the threshold test below.
            objBigAmount.Y(this.pv());

            ae.b("ExportDetail", true);
            // Unmasked accounts always get B13AFilingOption. Masked ones need i's value divided by
            // 100 to reach 2000, a CA shipper, and a recipient outside CA, US, PR and VI. Integer
            // division truncates, so 200000 gives 2000 and passes, while 199999 gives 1999 and
            // fails.
            if (!this.IsMaskedAccount() || (this.IsMaskedAccount() && (this.i(objBigAmount) / 100) >= 2000 && ((ValueComparer)this).p(this.ShipperAddress.Y(), "CA") == 0 && ((ValueComparer)this).p(this.RecipientAddress.Y(), "CA") != 0 && ((ValueComparer)this).p(this.RecipientAddress.Y(), "US") != 0 && ((ValueComparer)this).p(this.RecipientAddress.Y(), "PR") != 0 && ((ValueComparer)this).p(this.RecipientAddress.Y(), "VI") != 0)) {
                ae.v("B13AFilingOption", this.GetB13AFilingOption());
            }
            // This runs before the statement is written, so with MANUALLY_ATTACHED the statement
            // below is whatever GetExportCompliance returns after an empty value was set.
            if (((ValueComparer)this).p(this.GetB13AFilingOption(), "MANUALLY_ATTACHED") == 0) {
                this.SetExportCompliance("");
            }

            ae.v("ExportComplianceStatement", this.GetExportCompliance());
            // PermitNumber is added only for unmasked accounts whose shipper country is CA.
            if (!this.IsMaskedAccount() && ((ValueComparer)this).p(this.ShipperAddress.Y(), "CA") == 0) {
                ae.v("PermitNumber", this.pB());
            }
            if (((ValueComparer)this).Y(this.GetLabelOriginAddressPlaceholder()) != 0) {
                ae.b("DestinationControlDetail", true);
                ae.v("StatementTypes", this.GetLabelOriginAddressPlaceholder());
                ae.t("DestinationControlDetail");
            }
            ae.t("ExportDetail");
            // RegulatoryControls sits after ExportDetail closes, directly under
            // CustomsClearanceDetail.
            ae.v("RegulatoryControls", this.ph());

            ae.t("CustomsClearanceDetail");
        }

        public override void ResetShipment() {
            // Local state is cleared before base.ResetShipment runs. The default service code 17
            // is one that SetServiceType accepts and one that selects express freight detail.
            base.e.O();
            this.dutiesPayment.t();
            this.destinationControl.O();
            this.resultStatus.Reset();
            this.PackagingType = 17;
            trailerSize = 0;
            this.truckType = 0;
            base.ResetShipment();
        }

        public void GetHoldAtLocationContact() {
            // Packaging and rate details are adjusted once. Then, for each index in turn, a
            // request is built, passed to DE, and its package and COD return results are parsed
            // before the next index starts.
            this.EnsurePackagingType();

            this.EnsurePackageRateDetails();
            for (int ae = 0; ae < this.bds.p(); ae++) {
                XmlWriter ah = new XmlWriter();
                this.WriteProcessShipmentRequest(ah, ae);
                this.DE(ah.i());
                this.ParseCompletedPackage(ae);
                this.ParseCodReturnPackage(ae);
            }
        }

        /// <summary>
        /// Ensures that the packaging type suits the selected service type
        /// and the Dry Ice special service, changing it to 'Your Packaging' where required.
        /// </summary>
        private void EnsurePackagingType() {
            // Only entry 0 is inspected, so bds must hold at least one package. If entry 0 already
            // reports code 31, the other packages are not checked or changed.
            PackageItem objPkgLineItem = (PackageItem)this.bds.S(0);

            // Service codes 28, 24 and 23 set packaging 31 on every package. A notice is then
            // built in bdp and passed to RaiseNotification.
            if ((this.PackagingType == 28 || this.PackagingType == 24 || this.PackagingType == 23) && objPkgLineItem.Yu() != 31) {
                for (int i = 0; i < this.bds.p(); i++) {
                    ((PackageItem)this.bds.S(i)).Mx(31);
                }

                this.bdp.c("Packaging type was automatically changed to 'Your Packaging' type as the only option for selected service type. \r\r\n");
                this.RaiseNotification(this.bdp.i());
            }

            // The dry ice flag has the same effect. Its own notice is appended to bdp, and the
            // text from bdp.i() is raised again.
            if ((this.bdh & SpecialServiceFlags.ayn) != 0L && objPkgLineItem.Yu() != 31) {
                for (int i = 0; i < this.bds.p(); i++) {
                    ((PackageItem)this.bds.S(i)).Mx(31);
                }

                this.bdp.c("Packaging type was automatically changed to 'Your Packaging' type as the only option for Dry Ice shipment(s). \r\r\n");
                this.RaiseNotification(this.bdp.i());
            }
        }
        
        /// <summary>
        /// Sends the ship request for the package at the given index.
        /// </summary>
        /// <param name="ae">The index of the package.</param>
        public void ProcessPackage(int ae) {
            // Valid indexes run from 0 up to one below bds.p(). Any other index throws
            // ServiceException 432 before packaging or rate details are touched.
            if (!(ae >= 0 && ae < this.bds.p())) {
                throw new ServiceException(432, "No packages exists for the specified index.");
            } else {
                XmlWriter objStringBuilder = new XmlWriter();
                // Unlike GetHoldAtLocationContact, this adjusts packaging and rate details on
                // every call, so processing packages one at a time repeats the checks for each.
                this.EnsurePackagingType();

                this.EnsurePackageRateDetails();
                this.WriteProcessShipmentRequest(objStringBuilder, ae);
                this.DE(objStringBuilder.i());
                this.ParseCompletedPackage(ae);
                this.ParseCodReturnPackage(ae);
            }
        }
        
        private void WriteProcessShipmentRequest(XmlWriter ae, int ah) {
            // The PackagingType element always comes from the first package, whatever index ah
            // selects. ah is passed only to the label specification and the package line item
            // writer.
            PackageItem objPkgLineItem = (PackageItem)this.bds.S(0);

            this.R(ae,"ProcessShipmentRequest", this.GetApiVersionUrl());
            this.ri(ae);

            ae.b("TransactionDetail", true);

            // When CustomerTransactionId.e() is not above 0, the literal "test ship" is sent as
            // the transaction id.
            ae.v("CustomerTransactionId", (base.CustomerTransactionId.e() > 0) ? this.GetCustomerTransactionId() : "test ship");
            ae.t("TransactionDetail");
            
            ae.b("Version", true);
            ae.v("ServiceId", "ship");
            // Major comes from bfa, while Intermediate and Minor are fixed at 0.
            ae.A("Major", this.bfa);
            ae.v("Intermediate", "0");
            ae.v("Minor", "0");
            ae.t("Version");

            ae.i("RequestedShipment");
            base.n(ae, "ShipTimestamp", false);
            ae.v("DropoffType", base.m(this.GetDropoffType()));
            // ServiceType is converted from pm() here, while freight detail converts PackagingType
            // with the same tL.
            ae.v("ServiceType", this.tL(this.pm()));
            ae.v("PackagingType", this.tw(objPkgLineItem.Yu()));

            ae.i("TotalWeight");
            ae.v("Units", base.ee());
            ae.v("Value", base.el());
            ae.t("TotalWeight");

            // TotalInsuredValue is written only when By() passes both the Y length check and the
            // nonzero i check.
            if (((ValueComparer)this).Y(this.By()) > 0 && this.i(this.By(), 2) != 0) {
                ae.b("TotalInsuredValue", true);
                ae.v("Currency", base.R());
                ae.v("Amount", this.By());
                ae.t("TotalInsuredValue");
            }
            ae.v("PreferredCurrency", base.R());

            ae.b("Shipper", true);
            // The Tins block is added only when SenderTinType.e() is above 0. The recipient block
            // below has the matching test on RecipientTinType.
            if (this.SenderTinType.e() > 0) {
                ae.b("Tins", true);
                ae.v("TinType", this.pr());
                ae.v("Number", this.pQ());
                ae.t("Tins");
            }
            // The Shipper contact comes from RecipientContact and the Recipient contact from
            // PayorContact. The addresses come from ShipperAddress and RecipientAddress.
            this.A(ae, base.RecipientContact);
            base.q(ae, base.ShipperAddress, "Address");
            ae.t("Shipper");

            ae.b("Recipient", true);
            if (this.RecipientTinType.e() > 0) {
                ae.b("Tins", true);
                ae.v("TinType", base.RecipientTinType.i());
                ae.v("Number", base.RecipientTinNumber.i());
                ae.t("Tins");
            }
            this.A(ae, base.PayorContact);
            base.q(ae,base.RecipientAddress, "Address");
            ae.t("Recipient");
            
            // Origin is written only when all four values read from bge pass the nonzero Y check;
            // otherwise no Origin element appears.
            if (((ValueComparer)this).Y(base.bge.X()) != 0 && ((ValueComparer)this).Y(base.bge.C()) != 0 && ((ValueComparer)this).Y(base.bge.F()) != 0 && ((ValueComparer)this).Y(base.bge.H()) != 0) {
                ae.b("Origin", true);
                this.A(ae, base.ShipperContact);
                base.q(ae, base.bge, "Address");
                ae.t("Origin");
            }

            ae.b("ShippingChargesPayment", true);
            ae.v("PaymentType", this.tA(this.PayorAccount.m()));
            this.v(this.PayorAccount, ae);
            ae.t("ShippingChargesPayment");
            // After payment come special services, express freight detail, the E call with the
            // service code and commodities, and delivery instructions, then customs for codes 23
            // and 24.
            this.WriteSpecialServices(ae);
            this.WriteExpressFreightDetail(ae);
            this.E(ae, this.PackagingType, this.commodities);
            ae.v("DeliveryInstructions", this.GetDeliveryInstructions());

            if (this.PackagingType == 23 || this.PackagingType == 24) {
                this.WriteCustomsClearanceDetail(ae);
            }
            
            if (this.IsBlockVisible() == true) {
                ae.v("BlockInsightVisibility", "1");
            }

            this.WriteLabelSpecification(ae, ah);
            this.WriteShippingDocumentSpecification(ae);
            ae.v("RateRequestTypes", this.tg(this.pp()));

            // MasterTrackingId is written only for multi-package shipments that already have a
            // master tracking number.
            if (this.bds.p() > 1 && ((ValueComparer)this).Y(this.GetMasterTrackingNumber()) > 0) {
                ae.b("MasterTrackingId", true);
                ae.v("TrackingIdType", this.GetSmartPostTrackingNumbers());
                ae.v("FormId", this.GetMasterFormId());
                ae.v("TrackingNumber", this.GetMasterTrackingNumber());
                ae.t("MasterTrackingId");
            }
            // PackageCount is the count from bds.p(), whichever index ah this request is for.
            ae.S("PackageCount", this.bds.p());

            this.WriteRequestedPackageLineItem(ae, ah); // Contains piece-by-piece line item data

            ae.t("RequestedShipment");
            i(ae, "ProcessShipmentRequest");
        }

        /// <summary>
        /// Sends the pickup request to FedEx and reads its reply.
        /// </summary>
        /// <value>XML-based response type.</value>
        /// <returns>The value read from the pickup reply.</returns>
        public string BuildPickupRequest() {
            // The result starts empty, so if ParsePickupReply leaves it unchanged the method
            // returns an empty string.
            string ae = "";
            
            XmlWriter ah = new XmlWriter();
            // The ship request takes its namespace from GetApiVersionUrl, but the pickup request
            // uses this fixed pickup namespace.
            this.R(ah, "CreatePickupRequest", "http://fedex.com/ws/pickup/v5");
            this.ri(ah);
            this.WriteTransactionDetail(ah);
            this.i(ah, "CreatePickupRequest");

            this.DE(ah.i());
            this.ParsePickupReply(ref ae);

            return ae.ToString();
        }

        /// <summary>
        /// Appends additional criteria to the request message depending on the
        /// shipment type being FREIGHT or EXPRESS_FREIGHT.
        /// <para>
        /// <paramref name="ae">The payload to manifest the Freight Details.</paramref></para>
        /// </summary>
        protected internal override void WriteAdditionalDetails(XmlWriter ae) {
            // Freight pickup detail
            if (this.CarrierCodeIndex == 4) {
                // Freight pickup detail is written only when CarrierCodeIndex is 4. The express
                // freight block below needs index 1, so at most one of the two appears.
                ae.i("FreightPickupDetail");
                ae.i("ApprovedBy");
                ae.X("PersonName", approver.FormatFullName(), true);
                ae.v("CompanyName", approver.company());
                ae.v("PhoneNumber", approver.suffix());
                ae.v("EMailAddress", approver.email2());
                ae.t("ApprovedBy");
                // Role comes from tE on bdq.GetAttempts() and is written right after the payment
                // option.
                ae.v("Payment", this.tx(this.paymentCode));

                ae.v("Role", this.tE(this.bdq.GetAttempts()));
                // AlternateBilling is written only when bdq.GetOriginName() passes the Y > 0
                // check. That value becomes its account number.
                if (((ValueComparer)this).Y(this.bdq.GetOriginName()) > 0) {
                    ae.i("AlternateBilling");
                    ae.v("AccountNumber", this.bdq.GetOriginName());
                    ae.i("Contact");
                    ae.v("PersonName", this.bdq.GetRecipientName());
                    ae.v("CompanyName", this.bdq.GetRecipientPhone());
                    ae.t("Contact");
                    ae.i("Address");
                    ae.v("StreetLines", this.bdq.GetDestinationStreetLines());
                    ae.v("City", this.bdq.GetDestinationCity());
                    ae.v("StateOrProvinceCode", this.bdq.GetDestinationStateCode());
                    ae.v("PostalCode", this.bdq.GetDestinationPostalCode());
                    ae.v("CountryCode", this.bdq.GetDestinationCountryCode());
                    ae.t("Address");
                    ae.t("AlternateBilling");
                }

                ae.i("SubmittedBy");
                ae.X("PersonName", submitter.FormatFullName(), true);
                ae.v("CompanyName", submitter.company());
                ae.v("PhoneNumber", submitter.suffix());
                ae.v("EMailAddress", submitter.email2());
                ae.t("SubmittedBy");
                
                // One LineItems element per commodity. SequenceNumber is one-based, so the first
                // entry gets 1 and the third gets 3.
                for (int ah = 0; ah < this.commodities.p(); ah++) {
                    PackageInfo objFreightItem = (PackageInfo)this.commodities.S(ah);

                    // Line item
                    ae.i("LineItems");

                    ae.v("Service", this.tL(this.PackagingType));
                    ae.S("SequenceNumber", ah + 1);
                    q(ae, RecipientAddress, "Destination");
                    ae.v("Packaging", this.tn(objFreightItem.GetCount()));
                    ae.i("Weight");
                    ae.v("Units", ((BaseClient)this).f.i());
                    // The weight is the item's declared value. If WriteCommodities already ran in
                    // the single-commodity case, that value may have been replaced with the total
                    // weight.
                    ae.v("Value", objFreightItem.GetDeclaredValue());

                    ae.t("Weight");
                    ae.S("TotalHandlingUnits", objFreightItem.GetPieces());
                    ae.v("PurchaseOrderNumber", objFreightItem.GetDimensionUnit()); 

                    // This test is bdh > 0, whereas WriteSpecialServices uses != 0. A mask with
                    // the sign bit set is negative and adds no services here.
                    if (this.bdh > 0L) {
                        ae.i("SpecialServicesRequested");
                        this.WriteSpecialServiceTypes(ae);
                        ae.t("SpecialServicesRequested");

                        this.WriteFreightGuaranteeDetail(ae); // Special service detail
                    }

                    ae.v("Description", objFreightItem.GetName());
                    ae.t("LineItems");
                }
                ae.t("FreightPickupDetail");
            }

            // Express freight detail needs CarrierCodeIndex 1 and one of the codes 17, 18, 19, 23,
            // 24 or 28. Codes 30 and 31 pass SetServiceType but never reach this block.
            if (this.CarrierCodeIndex == 1 && (this.PackagingType == 17 ||
                this.PackagingType == 18 || this.PackagingType == 19 ||
                this.PackagingType == 28 || this.PackagingType == 24 || this.PackagingType == 23))
            {
                ae.i("ExpressFreightDetail");
                ae.v("Service", this.tL(this.PackagingType));
                ae.v("BookingNumber", this.GetBookingNumber());

                ae.i("Dimensions");
                // Length, Width and Height come from bdq's GetExceptionCode, GetSequence and
                // GetWeightValue. Units comes from Z.
                ae.S("Length", this.bdq.GetExceptionCode());
                ae.S("Width", this.bdq.GetSequence());
                ae.S("Height", this.bdq.GetWeightValue());
                ae.v("Units", ((BaseClient)this).Z());
                ae.t("Dimensions");
                
                ae.v("TruckType", this.rP(this.truckType));
                ae.v("TrailerSize", this.rD(this.trailerSize));

                ae.t("ExpressFreightDetail");
            }
        }

        /// <summary>
        /// Converts a value to be embedded in XML.
        /// <para>
        /// <pararm name="ae">The value to convert.</pararm></para></summary>
        protected internal override string ResolveRequestValue(RequestContext ae) {
            // Adds nothing to the base conversion; the result is whatever base.ResolveRequestValue
            // returns.
            return base.ResolveRequestValue(ae);
        }

        /// <summary>
        /// Passes a notification message on to the notification host.
        /// </summary>
        /// <param name="ae">The notification message.</param>
        public override void RaiseNotification(string ae) {
            // The message is passed on only when xi is null and a host is set. Otherwise it is
            // dropped without error.
            if (this.xi == null && this.notificationHost != null) {
                this.notificationHost.FireNotification(ae);
            }
        }
    }
}
