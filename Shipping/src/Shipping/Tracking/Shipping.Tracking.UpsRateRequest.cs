/*
 * Builds XML rate and time-in-transit requests for a carrier web API, sends them, and reads the
 * replies back into its own fields, the shipTo and shipFrom addresses and the services list. Every
 * request is written in one of two shapes, chosen by useSoapApi: SOAP bodies with Envelope/Body
 * prefixes, or plain XML with RequestAction elements and different element names. RequestRates and
 * RequestTimeInTransit each clear services, write a header, body and footer with an XmlWriter,
 * send it, check errors at a path that depends on the shape, and then parse. Response lookups
 * start from BuildResponsePath and turn zero-based indexes into the one-based counts that
 * FindElementIndex takes. ResetState restores the defaults and runs once from the constructor.
 */
using System;

namespace Shipping.Tracking {
    internal sealed class UpsRateRequest : ApiClientBase {
        /// <summary>
        /// Holds 0 to 4, as enforced by SetCustomerType; 4 makes RequestRates leave out the
        /// CustomerClassification element.
        /// </summary>
        private int customerType;
        /// <summary>
        /// Defaults to 35 after ResetState, and RequestTimeInTransit sends MaximumListSize only
        /// when the value differs from 35.
        /// </summary>
        private int maximumListSize;
        /// <summary>
        /// Records the last index given to ApplyRatesToShipments, but only on calls made while
        /// services is non-empty.
        /// </summary>
        private int shipmentIndex;
        /// <summary>
        /// Set only when the owner passed to the constructor is a ShipmentContext; otherwise it
        /// stays null.
        /// </summary>
        internal ShipmentContext parentShipment;
        /// <summary>
        /// Receives one PostageRate per RatedShipment or ServiceSummary in the latest reply; each
        /// request method clears it before sending, so a request that throws leaves it empty.
        /// </summary>
        protected internal ItemList services = new ItemList();
        /// <summary>
        /// Filled from the Disclaimer element of a time-in-transit reply.
        /// </summary>
        private TextBuffer disclaimer = new TextBuffer();

        /// <summary>
        /// Text chosen from the reply's AutoDutyCode 01 to 09; ResetState sets it to "Dutiable",
        /// and an unmatched or missing code leaves the previous text in place.
        /// </summary>
        private TextBuffer autoDutyDescription = new TextBuffer();
        /// <summary>
        /// Candidate text gathered from a transit reply; it is replaced only when the reply lists
        /// candidates, so a reply without them leaves older text until ResetState.
        /// </summary>
        private TextBuffer shipToCandidates = new TextBuffer();
        /// <summary>
        /// Country name read from a transit reply; it has no setter here and is exposed read-only
        /// as RecipientCountryName.
        /// </summary>
        private TextBuffer recipientCountry = new TextBuffer();
        private TextBuffer recipientTown = new TextBuffer();

        /// <summary>
        /// Same rules as shipToCandidates, for the sending side's candidate list.
        /// </summary>
        private TextBuffer shipFromCandidates = new TextBuffer();
        private TextBuffer senderCountry = new TextBuffer();
        private TextBuffer senderTown = new TextBuffer();

        /// <summary>
        /// Pickup date text; in plain-XML mode WritePickupDate fills it with today's date in
        /// yyyyMMdd form when empty, and a transit reply overwrites it.
        /// </summary>
        private TextBuffer pickupDate = new TextBuffer();

        /// <summary>
        /// Sent as InvoiceLineTotal MonetaryValue in the transit request; ResetState sets it to
        /// "0.00".
        /// </summary>
        private TextBuffer declaredValue = new TextBuffer();
        /// <summary>
        /// Whole-shipment weight for the transit request only, defaulting to "1.0"; rate requests
        /// use each package's own weight.
        /// </summary>
        private TextBuffer weight = new TextBuffer();

        /// <summary>
        /// Defaults to USD and is replaced by the first RatedShipment's TransportationCharges
        /// currency after a rate reply with at least one shipment.
        /// </summary>
        private TextBuffer rateCurrency = new TextBuffer();

        /// <summary>
        /// The name and phone take effect in WritePackages only when both are non-empty.
        /// </summary>
        private TextBuffer verbalConfirmationName = new TextBuffer();
        private TextBuffer verbalConfirmationPhone = new TextBuffer();

        /// <summary>
        /// Constructs the client and resets it to defaults; a ServiceException from the reset is
        /// caught and dropped, so construction itself does not fail on it.
        /// </summary>
        public UpsRateRequest(object owner, object settings) : base(owner, settings) {
            if (owner is ShipmentContext) {
                this.parentShipment = (ShipmentContext)owner;
            }
            try {
                this.ResetState();
            }
            catch (ServiceException) {
            }
        }

        private string GetCustomerClassificationCode(int type) {
            return ShipmentCodes.GetPaymentCode(type);
        }

        /// <summary>
        /// Returns the field itself, not a copy, so the caller holds the same list that the next
        /// request clears and refills.
        /// </summary>
        public ItemList GetServices() {
            return this.services;
        }

        /// <summary>
        /// Values range from 0 to 4, as kept by SetCustomerType.
        /// </summary>
        public int GetCustomerType() {
            return this.customerType;
        }

        public string GetDisclaimer() {
            return this.disclaimer.GetValue();
        }

        public string GetAutoDutyDescription() {
            return this.autoDutyDescription.GetValue();
        }

        public int GetMaximumListSize() {
            return this.maximumListSize;
        }

        public int GetShipmentIndex() {
            return this.shipmentIndex;
        }

        public string GetShipToCandidates() {
            return this.shipToCandidates.GetValue();
        }

        public string GetRecipientCountry() {
            return this.recipientCountry.GetValue();
        }

        public string GetRecipientTown() {
            return this.recipientTown.GetValue();
        }

        /// <summary>
        /// Zero makes RequestRates send RequestOption "Shop" and omit the Service element; any
        /// other value sends "Rate" with a service code.
        /// </summary>
        public int GetServiceType() {
            return this.serviceType;
        }

        public string GetShipFromCandidates() {
            return this.shipFromCandidates.GetValue();
        }

        public string GetSenderCountry() {
            return this.senderCountry.GetValue();
        }

        public string GetSenderTown() {
            return this.senderTown.GetValue();
        }

        public string GetPickupDate() {
            return this.pickupDate.GetValue();
        }

        public string GetDeclaredValue() {
            return this.declaredValue.GetValue();
        }

        public string GetWeight() {
            return this.weight.GetValue();
        }

        public string GetRateCurrency() {
            return this.rateCurrency.GetValue();
        }

        /// <summary>
        /// Accepts 0 through 4; any other value throws ServiceException 528 and leaves the stored
        /// type unchanged, so 5 or -1 both fail.
        /// </summary>
        public void SetCustomerType(int type) {
            if (type < 0 || type >= 5) {
                throw new ServiceException(528, "Customer Type is invalid.");
            }
            this.customerType = type;
        }

        /// <summary>
        /// No range check; a value of exactly 35 is treated as the default and is not sent.
        /// </summary>
        public void SetMaximumListSize(int size) {
            this.maximumListSize = size;
        }

        /// <summary>
        /// Copies per-package charges and warnings from the rate reply into each package of the
        /// shipment at the given zero-based index. Nothing happens, not even recording the index,
        /// when services is empty. For example, index 1 with three packages reads the second
        /// RatedShipment's first three RatedPackage entries.
        /// </summary>
        public void ApplyRatesToShipments(int index) {
            int packageIndex;
            if (this.services.GetCount() > 0) {
                this.shipmentIndex = index;
                packageIndex = 0;
                while (packageIndex < base.packages.GetCount()) {
                    this.ApplyRateToPackage(index, packageIndex);
                    packageIndex++;
                }
            }
        }

        public void SetRecipientTown(string town) {
            this.recipientTown.SetValue(town);
        }

        public void SetServiceType(int type) {
            if (type != 0 && type < 40 && type > 60) {
                throw new ServiceException(528, "Service Type is invalid.");
            }
            this.serviceType = type;
        }

        public void SetSenderTown(string town) {
            this.senderTown.SetValue(town);
        }

        public void SetPickupDate(string date) {
            this.pickupDate.SetValue(date);
        }

        public void SetDeclaredValue(string value) {
            this.declaredValue.SetValue(value);
        }

        public void SetWeight(string value) {
            this.weight.SetValue(value);
        }

        public void SetRateCurrency(string currency) {
            this.rateCurrency.SetValue(currency);
        }

        /// <summary>
        /// Overwrites path with the root for a reply element; in SOAP mode "RateResponse" gives
        /// "/Envelope/Body/RateResponse/", and in plain mode "RatingServiceSelectionResponse" gives
        /// "/RatingServiceSelectionResponse/".
        /// </summary>
        private void BuildResponsePath(string element, TextBuffer path) {
            path.SetValue(useSoapApi ? "/Envelope/Body/" : "/");
            path.Append(element);
            path.Append("/");
        }

        /// <summary>
        /// Locates one RatedPackage within one RatedShipment and copies its total, transportation
        /// and service-option charges plus its warnings onto the matching PackageItem. The +1 and
        /// -1 pairs convert between the zero-based numbers used here and the one-based occurrence
        /// counts and positions used by the lookup helpers. For example, shipmentNumber 0 and
        /// packageNumber 2 ask for the first RatedShipment and, inside it, the third RatedPackage.
        /// </summary>
        private void ApplyRateToPackage(int shipmentNumber, int packageNumber) {
            TextBuffer path = new TextBuffer();
            this.BuildResponsePath(useSoapApi ? "RateResponse" : "RatingServiceSelectionResponse", path);
            int shipmentPosition = this.FindElementIndex(path.GetValue(), "RatedShipment", shipmentNumber + 1) - 1;
            int packagePosition = this.FindChildElementIndex(path.GetValue(), shipmentPosition + 1, "RatedPackage", packageNumber + 1) - 1;
            PackageItem item = (PackageItem)base.packages.GetItem(packageNumber);
            TextBuffer warnings = new TextBuffer();
            // Sets slash as the separator before the package-value lookups below, whose suffixes
            // such as "/TotalCharges/MonetaryValue" are slash-separated.
            FaultDetector.SetPathSeparator("/");
            item.SetTotalCharge(GetPackageValue(path.GetValue(), shipmentPosition, packagePosition, "/TotalCharges/MonetaryValue"));
            item.SetBaseCharge(GetPackageValue(path.GetValue(), shipmentPosition, packagePosition, "/TransportationCharges/MonetaryValue"));
            item.SetOptionsCharge(GetPackageValue(path.GetValue(), shipmentPosition, packagePosition, "/ServiceOptionsCharges/MonetaryValue"));
            // Passes the positions back as one-based values, the same form FindChildElementIndex
            // received above.
            this.CollectPackageWarnings(path.GetValue(), warnings, shipmentPosition + 1, packagePosition + 1);
            item.SetWarnings(warnings.GetValue());
        }

        /// <summary>
        /// Reads a value under the RatedShipment at a zero-based index; index 0 with
        /// "/TotalCharges/MonetaryValue" reads the first shipment's total.
        /// </summary>
        private string GetRatedShipmentValue(string path, int index) {
            TextBuffer root = new TextBuffer();
            this.BuildResponsePath(useSoapApi ? "RateResponse" : "RatingServiceSelectionResponse", root);
            return this.GetIndexedValue(root.GetValue(), this.FindElementIndex(root.GetValue(), "RatedShipment", index + 1) - 1, path);
        }

        /// <summary>
        /// Reads a value directly under the TimeInTransitResponse root, for example "/PickupDate"
        /// or "/Disclaimer".
        /// </summary>
        private string GetTransitValue(string path) {
            TextBuffer root = new TextBuffer();
            this.BuildResponsePath("TimeInTransitResponse", root);
            return this.GetPathValue(root.GetValue(), path);
        }

        /// <summary>
        /// Uses a fixed absolute path rather than BuildResponsePath, so the same path is queried
        /// whichever shape the request used.
        /// </summary>
        public string GetRatedShipmentWarning() {
            return this.GetResponseValue("/RatingServiceSelectionResponse/RatedShipment/RatedShipmentWarning");
        }

        /// <summary>
        /// Resets the base state first, then this class's own defaults: both addresses, packages,
        /// candidates, towns and countries are cleared. It also sets autoDutyDescription to
        /// "Dutiable", the list size to 35, the declared value to "0.00", the weight to "1.0" and
        /// the rate currency to USD. parentShipment and the service type are not touched here.
        /// </summary>
        public override void ResetState() {
            base.ResetState();
            this.shipTo.Reset();
            this.shipFrom.Reset();
            this.customerType = 0;
            this.shipmentIndex = 0;
            this.disclaimer.Clear();
            this.autoDutyDescription.SetValue("Dutiable");
            this.maximumListSize = 35;
            base.packages.Clear();
            this.shipToCandidates.Clear();
            this.recipientCountry.Clear();
            this.recipientTown.Clear();
            this.shipFromCandidates.Clear();
            this.senderCountry.Clear();
            this.senderTown.Clear();
            this.pickupDate.Clear();
            this.declaredValue.SetValue("0.00");
            this.weight.SetValue("1.0");
            this.services.Clear();
            this.SetRateCurrency("USD");
            this.verbalConfirmationName.Clear();
            this.verbalConfirmationPhone.Clear();
        }

        /// <summary>
        /// Sends a time-in-transit query for the current addresses, weight, declared value and
        /// pickup date, then overwrites those inputs with the values echoed in the reply. It fills
        /// services with one PostageRate per ServiceSummary. The server URL must contain
        /// "TimeInTransit", which is checked after the XML is built and before anything is sent.
        /// </summary>
        public void RequestTimeInTransit() {
            XmlWriter writer = new XmlWriter();
            TextBuffer candidates = new TextBuffer();
            // Cleared before sending, so any failure below, including the server URL check, leaves
            // the list empty.
            this.services.Clear();
            this.WriteRequestHeader(writer, "TimeInTransitRequest", "http://www.ups.com/XMLSchema/XOLTWS/tnt/v1.0");
            // Only the plain-XML shape carries a RequestAction element; SOAP mode writes an empty
            // string here.
            writer.WriteRaw(useSoapApi ? "" : "<RequestAction>TimeInTransit</RequestAction>\r\n");
            writer.WriteRaw("<TransactionReference>\r\n");
            writer.WriteRaw("<CustomerContext>TimeInTransit Request</CustomerContext>\r\n");
            writer.WriteRaw("</TransactionReference>\r\n");
            writer.WriteRaw("</Request>\r\n");
            // Both branches send the same address values under different names: SOAP uses Address
            // with Town, City, StateProvinceCode and PostalCode, while plain XML uses
            // AddressArtifactFormat with PoliticalDivision3, 2 and 1 and PostcodePrimaryLow.
            if (useSoapApi) {
                writer.WriteRaw("<ShipFrom>\r\n");
                writer.WriteRaw("<Address>\r\n");
                writer.WriteElement("Town", this.GetSenderTown());
                writer.WriteElement("City", this.shipFrom.GetCity());
                writer.WriteElement("StateProvinceCode", this.shipFrom.GetState());
                writer.WriteElement("CountryCode", this.shipFrom.GetCountryCode(), true);
                writer.WriteElement("PostalCode", this.shipFrom.GetPostalCode());
                writer.WriteRaw("</Address>\r\n");
                writer.WriteRaw("</ShipFrom>\r\n");
                writer.WriteRaw("<ShipTo>\r\n");
                writer.WriteRaw("<Address>\r\n");
                writer.WriteElement("Town", this.GetRecipientTown());
                writer.WriteElement("City", this.shipTo.GetCity());
                writer.WriteElement("StateProvinceCode", this.shipTo.GetState());
                writer.WriteElement("CountryCode", this.shipTo.GetCountryCode(), true);
                writer.WriteElement("PostalCode", this.shipTo.GetPostalCode());
                if (this.shipTo.IsResidential()) {
                    writer.WriteRaw("<ResidentialAddressIndicator/>\r\n");
                }
                writer.WriteRaw("</Address>\r\n");
                writer.WriteRaw("</ShipTo>\r\n");
                writer.WriteRaw("<Pickup>\r\n");
                // The SOAP path writes the stored pickup date as it stands; only the plain-XML
                // path below fills in today's date when it is empty.
                writer.WriteElement("Date", this.pickupDate, true);
                writer.WriteRaw("</Pickup>\r\n");
            }
            else {
                writer.WriteRaw("<TransitFrom>\r\n");
                writer.WriteRaw("<AddressArtifactFormat>\r\n");
                writer.WriteElement("PoliticalDivision3", this.GetSenderTown());
                writer.WriteElement("PoliticalDivision2", this.shipFrom.GetCity());
                writer.WriteElement("PoliticalDivision1", this.shipFrom.GetState());
                writer.WriteElement("CountryCode", this.shipFrom.GetCountryCode(), true);
                writer.WriteElement("PostcodePrimaryLow", this.shipFrom.GetPostalCode());
                writer.WriteRaw("</AddressArtifactFormat>\r\n");
                writer.WriteRaw("</TransitFrom>\r\n");
                writer.WriteRaw("<TransitTo>\r\n");
                writer.WriteRaw("<AddressArtifactFormat>\r\n");
                writer.WriteElement("PoliticalDivision3", this.GetRecipientTown());
                writer.WriteElement("PoliticalDivision2", this.shipTo.GetCity());
                writer.WriteElement("PoliticalDivision1", this.shipTo.GetState());
                writer.WriteElement("CountryCode", this.shipTo.GetCountryCode(), true);
                writer.WriteElement("PostcodePrimaryLow", this.shipTo.GetPostalCode());
                if (this.shipTo.IsResidential()) {
                    writer.WriteRaw("<ResidentialAddressIndicator/>\r\n");
                }
                writer.WriteRaw("</AddressArtifactFormat>\r\n");
                writer.WriteRaw("</TransitTo>\r\n");
            }
            writer.WriteRaw("<ShipmentWeight>\r\n");
            writer.WriteRaw("<UnitOfMeasurement>\r\n");
            writer.WriteElement("Code", this.GetWeightUnit());
            writer.WriteRaw("</UnitOfMeasurement>\r\n");
            writer.WriteElement("Weight", this.GetWeight());
            writer.WriteRaw("</ShipmentWeight>\r\n");
            writer.WriteRaw("<InvoiceLineTotal>\r\n");
            writer.WriteElement("CurrencyCode", this.GetCurrencyCode());
            writer.WriteElement("MonetaryValue", this.GetDeclaredValue());
            writer.WriteRaw("</InvoiceLineTotal>\r\n");
            // In plain-XML mode, WritePickupDate supplies the PickupDate element and may store a
            // default date back into the field.
            if (!(useSoapApi)) {
                this.WritePickupDate(writer);
            }
            if (this.documentsOnly) {
                writer.WriteRaw("<DocumentsOnlyIndicator/>\r\n");
            }
            // Omitted at the default of 35, so only a changed limit is sent.
            if (this.GetMaximumListSize() != 35) {
                writer.WriteElement("MaximumListSize", maximumListSize);
            }
            // The Saturday indicator is SOAP-only and is written when the SaturdayDelivery bit is
            // set in specialServices.
            if (useSoapApi && (specialServices & SpecialServiceFlags.SaturdayDelivery) != 0L) {
                writer.WriteRaw("<SaturdayDeliveryInfoRequestIndicator/>\r\n");
            }
            this.WriteRequestFooter(writer, "TimeInTransitRequest");
            TextBuffer server = new TextBuffer();
            server.SetValue(this.account.GetServer());
            // Rejects a server whose URL lacks "TimeInTransit" with ServiceException 102, before
            // SendRequest is called.
            if(!server.Contains("TimeInTransit")) throw new ServiceException(102, "Invalid server URL.");
            this.SendRequest(writer.GetXml());
            // Errors are looked up under the SOAP fault detail or under the plain reply's Response
            // element, to match the shape that was sent.
            this.CheckErrors(useSoapApi ? "/Envelope/Body/Fault/detail/Errors/" : "/TimeInTransitResponse/Response/");
            // From here the reply's values replace what the caller set, so the addresses, towns,
            // pickup date and weight afterward reflect the service's echo, and country names
            // become available.
            this.SetPickupDate(this.GetTransitValue("/PickupDate"));
            if (useSoapApi) {
                this.SetSenderTown(this.GetTransitValue("/ShipFrom/Address/Town"));
                this.shipFrom.SetCity(this.GetTransitValue("/ShipFrom/Address/City"));
                this.shipFrom.SetState(this.GetTransitValue("/ShipFrom/Address/StateProvinceCode"));
                this.shipFrom.SetCountryCode(this.GetTransitValue("/ShipFrom/Address/CountryCode"));
                this.senderCountry.SetValue(this.GetTransitValue("/ShipFrom/Address/Country"));
                this.shipFrom.SetPostalCode(this.GetTransitValue("/ShipFrom/Address/PostalCode"));
                this.SetRecipientTown(this.GetTransitValue("/ShipTo/Address/Town"));
                this.shipTo.SetCity(this.GetTransitValue("/ShipTo/Address/City"));
                this.shipTo.SetState(this.GetTransitValue("/ShipTo/Address/StateProvinceCode"));
                this.shipTo.SetCountryCode(this.GetTransitValue("/ShipTo/Address/CountryCode"));
                this.recipientCountry.SetValue(this.GetTransitValue("/ShipTo/Address/Country"));
                this.shipTo.SetPostalCode(this.GetTransitValue("/ShipTo/Address/PostalCode"));
                this.SetWeight(this.GetTransitValue("/ShipmentWeight/Weight"));
            }
            else {
                this.SetSenderTown(this.GetTransitValue("/TransitFrom/AddressArtifactFormat/PoliticalDivision3"));
                this.shipFrom.SetCity(this.GetTransitValue("/TransitFrom/AddressArtifactFormat/PoliticalDivision2"));
                this.shipFrom.SetState(this.GetTransitValue("/TransitFrom/AddressArtifactFormat/PoliticalDivision1"));
                this.shipFrom.SetCountryCode(this.GetTransitValue("/TransitFrom/AddressArtifactFormat/CountryCode"));
                this.senderCountry.SetValue(this.GetTransitValue("/TransitFrom/AddressArtifactFormat/Country"));
                this.shipFrom.SetPostalCode(this.GetTransitValue("/TransitFrom/AddressArtifactFormat/PostcodePrimaryLow"));
                this.SetRecipientTown(this.GetTransitValue("/TransitTo/AddressArtifactFormat/PoliticalDivision3"));
                this.shipTo.SetCity(this.GetTransitValue("/TransitTo/AddressArtifactFormat/PoliticalDivision2"));
                this.shipTo.SetState(this.GetTransitValue("/TransitTo/AddressArtifactFormat/PoliticalDivision1"));
                this.shipTo.SetCountryCode(this.GetTransitValue("/TransitTo/AddressArtifactFormat/CountryCode"));
                this.recipientCountry.SetValue(this.GetTransitValue("/TransitTo/AddressArtifactFormat/Country"));
                this.shipTo.SetPostalCode(this.GetTransitValue("/TransitTo/AddressArtifactFormat/PostcodePrimaryLow"));
                this.SetWeight(this.GetTransitValue("/ShipmentWeight/Weight"));
            }
            // Updated only when the reply has a non-empty MaximumListSize; int.Parse throws if
            // that text is not a whole number.
            if (this.GetLength(this.GetTransitValue("/MaximumListSize")) > 0) {
                this.SetMaximumListSize(int.Parse(this.GetTransitValue("/MaximumListSize")));
            }
            this.disclaimer.SetValue(this.GetTransitValue("/Disclaimer"));
            // Maps AutoDutyCode "01" through "09" to fixed descriptions; for example "05" gives
            // "Gift". Each branch re-reads the value, and any other code leaves
            // autoDutyDescription unchanged.
            if (this.CompareText(this.GetTransitValue("/AutoDutyCode"), "01") == 0) {
                this.autoDutyDescription.SetValue("Dutiable");
            }
            else if (this.CompareText(this.GetTransitValue("/AutoDutyCode"), "02") == 0) {
                this.autoDutyDescription.SetValue("Non-Dutiable");
            }
            else if (this.CompareText(this.GetTransitValue("/AutoDutyCode"), "03") == 0) {
                this.autoDutyDescription.SetValue("Low-value");
            }
            else if (this.CompareText(this.GetTransitValue("/AutoDutyCode"), "04") == 0) {
                this.autoDutyDescription.SetValue("Courier Remission");
            }
            else if (this.CompareText(this.GetTransitValue("/AutoDutyCode"), "05") == 0) {
                this.autoDutyDescription.SetValue("Gift");
            }
            else if (this.CompareText(this.GetTransitValue("/AutoDutyCode"), "06") == 0) {
                this.autoDutyDescription.SetValue("Military");
            }
            else if (this.CompareText(this.GetTransitValue("/AutoDutyCode"), "07") == 0) {
                this.autoDutyDescription.SetValue("Exception");
            }
            else if (this.CompareText(this.GetTransitValue("/AutoDutyCode"), "08") == 0) {
                this.autoDutyDescription.SetValue("Line Release");
            }
            else if (this.CompareText(this.GetTransitValue("/AutoDutyCode"), "09") == 0) {
                this.autoDutyDescription.SetValue("Section 321 Low Value");
            }
            // SOAP replies nest the candidate lists under CandidateResponse as ShipToList and
            // ShipFromList, while plain replies use TransitToList and TransitFromList at the top
            // level.
            if (useSoapApi) {
                int candidateCount = this.CountElements("/Envelope/Body/TimeInTransitResponse", "CandidateResponse");
                if (candidateCount > 0) {
                    int shipToCount = this.CountElements("/Envelope/Body/TimeInTransitResponse/CandidateResponse/ShipToList", "Candidate");
                    if (shipToCount > 0) {
                        // The candidates buffer is shared by both lists, so it is emptied before
                        // each collection to keep ShipTo text out of the ShipFrom result.
                        candidates.SetValue("");
                        // A ServiceException from CollectCandidates is dropped, and whatever the
                        // buffer holds at that point is still stored.
                        try {
                            this.CollectCandidates("/Envelope/Body/TimeInTransitResponse/CandidateResponse/ShipToList/", candidates);
                        }
                        catch (ServiceException) {
                        }
                        this.shipToCandidates.SetValue(candidates.GetValue());
                    }
                    int shipFromCount = this.CountElements("/Envelope/Body/TimeInTransitResponse/CandidateResponse/ShipFromList", "Candidate");
                    if (shipFromCount > 0) {
                        candidates.SetValue("");
                        try {
                            this.CollectCandidates("/Envelope/Body/TimeInTransitResponse/CandidateResponse/ShipFromList/", candidates);
                        }
                        catch (ServiceException) {
                        }
                        this.shipFromCandidates.SetValue(candidates.GetValue());
                    }
                }
            }
            else {
                int shipToCount = this.CountElements("/TimeInTransitResponse/TransitToList", "Candidate");
                if (shipToCount > 0) {
                    candidates.SetValue("");
                    try {
                        this.CollectCandidates("/TimeInTransitResponse/TransitToList/", candidates);
                    }
                    catch (ServiceException) {
                    }
                    this.shipToCandidates.SetValue(candidates.GetValue());
                }
                int shipFromCount = this.CountElements("/TimeInTransitResponse/TransitFromList", "Candidate");
                if (shipFromCount > 0) {
                    candidates.SetValue("");
                    try {
                        this.CollectCandidates("/TimeInTransitResponse/TransitFromList/", candidates);
                    }
                    catch (ServiceException) {
                    }
                    this.shipFromCandidates.SetValue(candidates.GetValue());
                }
            }
            // Each ServiceSummary under TimeInTransitResponse/TransitResponse becomes one
            // PostageRate, in reply order.
            TextBuffer summaryPath = new TextBuffer();
            this.BuildResponsePath("TimeInTransitResponse/TransitResponse", summaryPath);
            int summaryCount = this.CountElements(summaryPath.GetValue(), "ServiceSummary");
            int index = 0;
            while (index < summaryCount) {
                TextBuffer number = new TextBuffer();
                PostageRate rate = new PostageRate();
                // The service code is translated using the country codes that were just replaced
                // from the reply, not the ones originally set.
                rate.SetServiceType(ApiClientBase.ParseTransitServiceCode(this.GetServiceSummaryValue("/Service/Code", index), this.shipFrom.GetCountryCode(), this.shipTo.GetCountryCode()));
                rate.SetServiceDescription(this.GetServiceSummaryValue("/Service/Description", index));
                // In SOAP mode, guaranteed means the GuaranteedIndicator element is present, and
                // the result is stored as "True" or "False". The indexed path is built from the
                // summary's position; for example, a returned position of 3 becomes "[2]". Plain
                // XML copies the Guaranteed/Description text instead.
                if (useSoapApi) {
                    TextBuffer indicatorPath = new TextBuffer();
                    indicatorPath.SetValue(summaryPath.GetValue());
                    indicatorPath.Append("[");
                    indicatorPath.Append(this.FindElementIndex(summaryPath.GetValue(), "ServiceSummary", index + 1) - 1);
                    indicatorPath.Append("]/GuaranteedIndicator");
                    if (FaultDetector.HasElement(indicatorPath.GetValue())) {
                        rate.SetGuaranteed("True");
                    }
                    else {
                        rate.SetGuaranteed("False");
                    }
                }
                else {
                    rate.SetGuaranteed(this.GetServiceSummaryValue("/Guaranteed/Description", index));
                }
                rate.SetCustomerCenterCutoff(this.GetServiceSummaryValue("/EstimatedArrival/CustomerCenterCutoff", index));
                // The number buffer is reused to convert the numeric day and count fields with
                // ToInt; only the business-days element name differs between the two shapes.
                number.SetValue(this.GetServiceSummaryValue(useSoapApi ? "/EstimatedArrival/BusinessDaysInTransit" : "/EstimatedArrival/BusinessTransitDays", index));
                rate.SetBusinessTransitDays(number.ToInt());
                // Total transit days are stored as text, unlike the business, rest, holiday and
                // delay counts, which are converted to integers.
                rate.SetTransitDays(this.GetServiceSummaryValue("/EstimatedArrival/TotalTransitDays", index));
                number.SetValue(this.GetServiceSummaryValue("/EstimatedArrival/RestDays", index));
                rate.SetRestDays(number.ToInt());
                number.SetValue(this.GetServiceSummaryValue("/EstimatedArrival/HolidayCount", index));
                rate.SetHolidayCount(number.ToInt());
                number.SetValue(this.GetServiceSummaryValue("/EstimatedArrival/DelayCount", index));
                rate.SetDelayCount(number.ToInt());
                rate.SetDeliveryDayOfWeek(this.GetServiceSummaryValue("/EstimatedArrival/DayOfWeek", index));
                // SOAP nests arrival and pickup under Arrival and Pickup elements, while plain XML
                // uses flat names such as Date and PickupDate.
                rate.SetDeliveryDate(this.GetServiceSummaryValue(useSoapApi ? "/EstimatedArrival/Arrival/Date" : "/EstimatedArrival/Date", index));
                rate.SetDeliveryTime(this.GetServiceSummaryValue(useSoapApi ? "/EstimatedArrival/Arrival/Time" : "/EstimatedArrival/Time", index));
                rate.SetPickupDate(this.GetServiceSummaryValue(useSoapApi ? "/EstimatedArrival/Pickup/Date" : "/EstimatedArrival/PickupDate", index));
                rate.SetPickupTime(this.GetServiceSummaryValue(useSoapApi ? "/EstimatedArrival/Pickup/Time" : "/EstimatedArrival/PickupTime", index));
                this.services.Add((object)rate);
                index++;
            }
        }

        /// <summary>
        /// Same pattern as GetRatedShipmentValue, applied to the zero-based ServiceSummary entries
        /// of the transit reply.
        /// </summary>
        private string GetServiceSummaryValue(string path, int index) {
            TextBuffer root = new TextBuffer();
            this.BuildResponsePath("TimeInTransitResponse/TransitResponse", root);
            return this.GetIndexedValue(root.GetValue(), this.FindElementIndex(root.GetValue(), "ServiceSummary", index + 1) - 1, path);
        }

        /// <summary>
        /// When the pickup date is empty, it stores today's local date as yyyyMMdd (for example
        /// "20240105" style digits) back into the field, so the value sent is also what
        /// GetPickupDate returns afterward. The date is written with WriteRaw.
        /// </summary>
        private void WritePickupDate(XmlWriter writer) {
            if (this.GetLength(this.GetPickupDate()) == 0) {
                this.SetPickupDate(System.DateTime.Now.ToString("yyyyMMdd"));
            }
            writer.WriteStartElement("PickupDate", false);
            writer.WriteRaw(this.GetPickupDate());
            writer.WriteEndElement("PickupDate");
        }

        /// <summary>
        /// Sends a rate request for the current addresses and packages and then parses every
        /// RatedShipment into services. It does not change package charges; ApplyRatesToShipments
        /// does that separately.
        /// </summary>
        public void RequestRates() {
            XmlWriter writer = new XmlWriter();
            this.services.Clear();
            this.WriteRequestHeader(writer, useSoapApi ? "RateRequest" : "RatingServiceSelectionRequest", "http://www.ups.com/XMLSchema/XOLTWS/Rate/v1.1");
            writer.WriteStartElement("TransactionReference");
            writer.WriteElement("CustomerContext", "Rate Request");
            writer.WriteEndElement("TransactionReference");
            writer.WriteRaw(useSoapApi ? "" : "<RequestAction>Rate</RequestAction>\r\n");
            // Service type 0 asks the service for every available service ("Shop"); otherwise only
            // the chosen service is rated.
            writer.WriteElement("RequestOption", this.GetServiceType() == 0 ? "Shop" : "Rate");
            writer.WriteEndElement("Request");
            // Pickup type 6 leaves out the PickupType element altogether.
            if (this.GetPickupType() != 6) {
                writer.WriteStartElement("PickupType");
                writer.WriteElement("Code", this.GetPickupTypeCode(this.GetPickupType()));
                writer.WriteEndElement("PickupType");
            }
            // When the shipper has no city, state or postal code, the shipper field is assigned
            // shipFrom, and that assignment remains for later requests.
            if (this.GetLength(this.shipper.GetCity()) == 0 && this.GetLength(this.shipper.GetState()) == 0 && this.GetLength(this.shipper.GetPostalCode()) == 0) {
                this.shipper = this.shipFrom;
            }
            // Customer type 4 omits CustomerClassification; types 0 to 3 are sent as a code.
            if (this.GetCustomerType() != 4) {
                writer.WriteStartElement("CustomerClassification");
                writer.WriteElement("Code", this.GetCustomerClassificationCode(this.GetCustomerType()));
                writer.WriteEndElement("CustomerClassification");
            }
            writer.WriteStartElement("Shipment");
            writer.WriteStartElement("Shipper");
            writer.WriteElement("ShipperNumber", this.account.GetAccountNumber());
            this.WriteAddress(writer, this.shipper);
            writer.WriteEndElement("Shipper");
            writer.WriteStartElement("ShipTo");
            // Only ShipTo is written with the residential flag, so Shipper and ShipFrom never
            // carry ResidentialAddressIndicator.
            this.WriteAddress(writer, this.shipTo, true);
            writer.WriteEndElement("ShipTo");
            writer.WriteStartElement("ShipFrom");
            this.WriteAddress(writer, this.shipFrom);
            writer.WriteEndElement("ShipFrom");
            // The Service element is written only for a specific service, which matches the "Rate"
            // option chosen above.
            if (this.GetServiceType() != 0) {
                writer.WriteStartElement("Service");
                writer.WriteElement("Code", ApiClientBase.GetServiceCode(this.serviceType, this.shipFrom.GetCountryCode(), this.shipTo.GetCountryCode(), true));
                writer.WriteElement("Description", ApiClientBase.GetServiceDescription(this.serviceType));
                writer.WriteEndElement("Service");
            }
            // The documents flag uses a different element name in each shape.
            if (this.IsDocumentsOnly()) {
                writer.WriteEmptyElement(useSoapApi ? "DocumentsOnlyIndicator" : "DocumentsOnly");
            }
            int packageCount = base.packages.GetCount();
            // NumOfPieces always equals the package count written by WritePackages just after it.
            writer.WriteElement("NumOfPieces", packageCount);
            this.WritePackages(writer);
            writer.WriteStartElement("ShipmentServiceOptions");
            this.WriteShipmentServiceOptions(writer);
            writer.WriteEndElement("ShipmentServiceOptions");
            // The negotiated-rates indicator is wrapped in ShipmentRatingOptions for SOAP and in
            // RateInformation for plain XML.
            if (this.negotiatedRates) {
                writer.WriteStartElement(useSoapApi ? "ShipmentRatingOptions" : "RateInformation");
                writer.WriteEmptyElement("NegotiatedRatesIndicator");
                writer.WriteEndElement(useSoapApi ? "ShipmentRatingOptions" : "RateInformation");
            }
            writer.WriteEndElement("Shipment");
            this.WriteRequestFooter(writer, useSoapApi ? "RateRequest" : "RatingServiceSelectionRequest");
            this.SendRequest(writer.GetXml());
            this.CheckErrors(useSoapApi ? "/Envelope/Body/Fault/detail/Errors/" : "/RatingServiceSelectionResponse/Response/");
            this.ParseRateResponse();
        }

        /// <summary>
        /// Writes the shipment-level options and then the COD info with -1, where WritePackages
        /// passes a package index instead.
        /// </summary>
        private void WriteShipmentServiceOptions(XmlWriter writer) {
            this.WriteShipmentOptions(writer);
            this.WriteCodInfo(writer, -1);
        }

        /// <summary>
        /// Turns each RatedShipment into a PostageRate. The description comes from the local
        /// service table rather than from the reply, and negotiated, delivery-time and transit-day
        /// paths differ between the two shapes. The rate currency is taken from the first shipment
        /// only when at least one exists, so an empty reply keeps the previous currency.
        /// </summary>
        private void ParseRateResponse() {
            this.services.Clear();
            TextBuffer root = new TextBuffer();
            this.BuildResponsePath(useSoapApi ? "RateResponse" : "RatingServiceSelectionResponse", root);
            int shipmentCount = this.CountElements(root.GetValue(), "RatedShipment");
            int index = 0;
            while (index < shipmentCount) {
                PostageRate rate = new PostageRate();
                rate.SetServiceType(ApiClientBase.ParseServiceCode(this.GetRatedShipmentValue("/Service/Code", index), this.shipFrom.GetCountryCode(), this.shipTo.GetCountryCode(), true));
                rate.SetServiceDescription(ApiClientBase.GetServiceDescription(rate.GetServiceType()));
                rate.SetBaseCharge(this.GetRatedShipmentValue("/TransportationCharges/MonetaryValue", index));
                rate.SetServiceOptionsCharge(this.GetRatedShipmentValue("/ServiceOptionsCharges/MonetaryValue", index));
                rate.SetTotalCharge(this.GetRatedShipmentValue("/TotalCharges/MonetaryValue", index));
                rate.SetNegotiatedRate(this.GetRatedShipmentValue(useSoapApi ? "/NegotiatedRateCharges/TotalCharge/MonetaryValue" : "/NegotiatedRates/NetSummaryCharges/GrandTotal/MonetaryValue", index));
                rate.SetDeliveryTime(this.GetRatedShipmentValue(useSoapApi ? "/GuaranteedDelivery/DeliveryByTime" : "/ScheduledDeliveryTime", index));
                rate.SetTransitDays(this.GetRatedShipmentValue(useSoapApi ? "/GuaranteedDelivery/BusinessDaysInTransit" : "/GuaranteedDaysToDelivery", index));
                this.services.Add((object)rate);
                index++;
            }
            if (shipmentCount > 0) {
                this.SetRateCurrency(this.GetRatedShipmentValue("/TransportationCharges/CurrencyCode", 0));
            }
        }

        /// <summary>
        /// Convenience overload that never adds the residential indicator.
        /// </summary>
        private void WriteAddress(XmlWriter writer, AddressInfo address) {
            this.WriteAddress(writer, address, false);
        }

        /// <summary>
        /// Writes one Address block; ResidentialAddressIndicator appears only when the caller asks
        /// for it and the address itself is residential.
        /// </summary>
        private void WriteAddress(XmlWriter writer, AddressInfo address, bool residential) {
            writer.WriteStartElement("Address");
            writer.WriteElement("AddressLine1", address.GetAddress1());
            writer.WriteElement("AddressLine2", address.GetAddress2());
            writer.WriteElement("City", address.GetCity(), true);
            writer.WriteElement("StateProvinceCode", address.GetState());
            writer.WriteElement("PostalCode", address.GetPostalCode());
            writer.WriteElement("CountryCode", address.GetCountryCode(), true);
            if (residential && address.IsResidential()) {
                writer.WriteRaw("<ResidentialAddressIndicator/>\r\n");
            }
            writer.WriteEndElement("Address");
        }

        /// <summary>
        /// Writes one Package element per package. The weight unit can be switched to OZS for
        /// certain service types, and for service 37 only with packaging types 38, 39 or 44. The
        /// shared weightUnit is restored from savedUnit at the start of each pass and after the
        /// loop, so one package's switch does not carry over to the next package or to later
        /// requests.
        /// </summary>
        private void WritePackages(XmlWriter writer) {
            TextBuffer savedUnit = new TextBuffer();
            savedUnit.SetValue(this.weightUnit.GetValue());
            int index = 0;
            while (index < base.packages.GetCount()) {
                this.weightUnit.SetValue(savedUnit.GetValue());
                PackageItem item = (PackageItem)base.packages.GetItem(index);
                string dimensionUnit;
                long packageServices;
                if (this.serviceType == 62 || this.serviceType == 35) {
                    this.weightUnit.SetValue("OZS");
                }
                else if (this.serviceType == 37) {
                    if (item.GetPackagingType() == 38 || item.GetPackagingType() == 39 || item.GetPackagingType() == 44) {
                        this.weightUnit.SetValue("OZS");
                    }
                }
                writer.WriteStartElement("Package");
                writer.WriteStartElement("PackagingType");
                writer.WriteElement("Code", this.GetPackagingCode(item.GetPackagingType()), true);

                writer.WriteElement("Description", base.GetPackagingDescription(item.GetPackagingType()), true);

                writer.WriteEndElement("PackagingType");
                // Dimensions are sent only when length, width and height are all above zero. Their
                // unit is IN when the weight unit is LBS or OZS and CM otherwise; for example, a
                // KGS weight unit gives CM.
                if (item.GetLength() > 0 && item.GetWidth() > 0 && item.GetHeight() > 0) {
                    writer.WriteStartElement("Dimensions");
                    writer.WriteStartElement("UnitOfMeasurement");
                    dimensionUnit = "";
                    if (this.CompareText(this.GetWeightUnit(), "LBS") == 0 || this.CompareText(this.GetWeightUnit(), "OZS") == 0) {
                        dimensionUnit = "IN";
                    }
                    else {
                        dimensionUnit = "CM";
                    }
                    writer.WriteElement("Code", dimensionUnit);
                    writer.WriteEndElement("UnitOfMeasurement");
                    writer.WriteElement("Length", item.GetLength());
                    writer.WriteElement("Width", item.GetWidth());
                    writer.WriteElement("Height", item.GetHeight());
                    writer.WriteEndElement("Dimensions");
                }
                // Packaging type 2 sends no PackageWeight element.
                if (item.GetPackagingType() != 2) {
                    writer.WriteStartElement("PackageWeight");
                    writer.WriteStartElement("UnitOfMeasurement");
                    writer.WriteElement("Code", this.GetWeightUnit());
                    writer.WriteEndElement("UnitOfMeasurement");
                    writer.WriteElement("Weight", item.GetWeight(), true);
                    writer.WriteEndElement("PackageWeight");
                }
                packageServices = item.GetSpecialServices();
                // Bit 16 of the package's special services adds LargePackageIndicator, and bit 64,
                // checked further down, adds the additional-handling element.
                if ((packageServices & 16L) != 0L) {
                    writer.WriteEmptyElement("LargePackageIndicator");
                }
                writer.WriteStartElement("PackageServiceOptions");
                // Both shapes write the same options in different orders and names. Declared value
                // type 0 becomes DeclaredValue in SOAP but InsuredValue in plain XML, and type 1
                // becomes ShipperDeclaredValue in both. Either is written only when the insured
                // value is non-empty and non-zero.
                if (useSoapApi) {
                    if (item.GetDeliveryConfirmation() != 0) {
                        writer.WriteStartElement("DeliveryConfirmation");
                        writer.WriteElement("DCISType", this.GetDeliveryConfirmationCode(item.GetDeliveryConfirmation()));
                        writer.WriteEndElement("DeliveryConfirmation");
                    }
                    if (this.GetLength(item.GetCodAmount()) > 0 && this.ToDouble(item.GetCodAmount(), 2) != 0.0) {
                        this.WriteCodInfo(writer, index);
                    }
                    if (this.GetLength(item.GetInsuredValue()) > 0 && this.ToDouble(item.GetInsuredValue(), 2) != 0.0 && item.GetDeclaredValueType() == 0) {
                        writer.WriteStartElement("DeclaredValue");
                        writer.WriteElement("CurrencyCode", this.GetCurrencyCode());
                        writer.WriteElement("MonetaryValue", item.GetInsuredValue());
                        writer.WriteEndElement("DeclaredValue");
                    }
                    if (this.GetLength(item.GetInsuredValue()) > 0 && this.ToDouble(item.GetInsuredValue(), 2) != 0.0 && item.GetDeclaredValueType() == 1) {
                        writer.WriteStartElement("ShipperDeclaredValue");
                        writer.WriteElement("CurrencyCode", this.GetCurrencyCode());
                        writer.WriteElement("MonetaryValue", item.GetInsuredValue());
                        writer.WriteEndElement("ShipperDeclaredValue");
                    }
                    // SOAP sends only an empty VerbalConfirmationIndicator, while plain XML sends
                    // the name and phone themselves.
                    if (this.GetLength(this.verbalConfirmationName.GetValue()) > 0 && this.GetLength(this.verbalConfirmationPhone.GetValue()) > 0) {
                        writer.WriteEmptyElement("VerbalConfirmationIndicator");
                    }
                }
                else {
                    if (this.GetLength(item.GetInsuredValue()) > 0 && this.ToDouble(item.GetInsuredValue(), 2) != 0.0 && item.GetDeclaredValueType() == 0) {
                        writer.WriteStartElement("InsuredValue");
                        writer.WriteElement("CurrencyCode", this.GetCurrencyCode());
                        writer.WriteElement("MonetaryValue", item.GetInsuredValue());
                        writer.WriteEndElement("InsuredValue");
                    }
                    if (this.GetLength(item.GetCodAmount()) > 0 && this.ToDouble(item.GetCodAmount(), 2) != 0.0) {
                        this.WriteCodInfo(writer, index);
                    }
                    if (item.GetDeliveryConfirmation() != 0) {
                        writer.WriteStartElement("DeliveryConfirmation");
                        writer.WriteElement("DCISType", this.GetDeliveryConfirmationCode(item.GetDeliveryConfirmation()));
                        writer.WriteEndElement("DeliveryConfirmation");
                    }
                    if (this.GetLength(item.GetInsuredValue()) > 0 && this.ToDouble(item.GetInsuredValue(), 2) != 0.0 && item.GetDeclaredValueType() == 1) {
                        writer.WriteStartElement("ShipperDeclaredValue");
                        writer.WriteElement("CurrencyCode", this.GetCurrencyCode());
                        writer.WriteElement("MonetaryValue", item.GetInsuredValue());
                        writer.WriteEndElement("ShipperDeclaredValue");
                    }
                    if (this.GetLength(this.verbalConfirmationName.GetValue()) > 0 && this.GetLength(this.verbalConfirmationPhone.GetValue()) > 0) {
                        writer.WriteStartElement("VerbalConfirmation");
                        writer.WriteElement("Name", this.verbalConfirmationName.GetValue());
                        writer.WriteElement("PhoneNumber", this.verbalConfirmationPhone.GetValue());
                        writer.WriteEndElement("VerbalConfirmation");
                    }
                }
                writer.WriteEndElement("PackageServiceOptions");
                if ((packageServices & 64L) != 0L) {
                    writer.WriteEmptyElement(useSoapApi ? "AdditionalHandlingIndicator" : "AdditionalHandling");
                }
                writer.WriteEndElement("Package");
                index++;
            }
            this.weightUnit.SetValue(savedUnit.GetValue());
        }
        /// <summary>
        /// Handles named options for this class. A get returns the value as text. A set stores the
        /// value and falls through to return an empty string. RatesWarning, SenderCountryName,
        /// RecipientCountryName and RateCurrency are read-only, so setting them does nothing, and
        /// any other name goes to the base class.
        /// </summary>
        protected internal override string GetOptionValue(RequestContext option) {
            if (option.IsName("RatesWarning")) {
                if (option.IsGet()) {
                    return this.GetRatedShipmentWarning();
                }
            }
            else if (option.IsName("CurrencyCode")) {
                if (option.IsGet()) {
                    return this.GetCurrencyCode();
                }
                this.SetCurrencyCode(option.GetString());
            }
            else if (option.IsName("WeightUnit")) {
                if (option.IsGet()) {
                    return this.GetWeightUnit();
                }
                this.SetWeightUnit(option.GetString());
            }
            else if (option.IsName("Documents")) {
                if (option.IsGet()) {
                    return this.documentsOnly ? "True" : "False";
                }
                this.documentsOnly = option.GetBool();
            }
            else if (option.IsName("MaxRecords")) {
                if (option.IsGet()) {
                    // MaxRecords reads and writes maximumListSize directly, so a set of 35 again
                    // means the element is not sent.
                    return "" + this.maximumListSize;
                }
                this.maximumListSize = option.GetInt();
            }
            else if (option.IsName("SenderTown")) {
                if (option.IsGet()) {
                    return this.senderTown.GetValue();
                }
                this.senderTown.SetValue(option.GetString());
            }
            else if (option.IsName("RecipientTown")) {
                if (option.IsGet()) {
                    return this.recipientTown.GetValue();
                }
                this.recipientTown.SetValue(option.GetString());
            }
            else if (option.IsName("SenderCountryName")) {
                if (option.IsGet()) {
                    return this.GetSenderCountry();
                }
            }
            else if (option.IsName("RecipientCountryName")) {
                if (option.IsGet()) {
                    return this.GetRecipientCountry();
                }
            }
            else if (option.IsName("RateCurrency")) {
                if (option.IsGet()) {
                    return this.GetRateCurrency();
                }
            }
            else if (option.IsName("PackageDeclaredValueType")) {
                // The package is looked up by the option's index before the get or set branch, for
                // both reads and writes.
                PackageItem item = (PackageItem)base.packages.GetItem(option.GetIndex());
                if (option.IsGet()) {
                    return "" + item.GetDeclaredValueType();
                }
                item.SetDeclaredValueType(option.GetInt());
            }
            else if (option.IsName("VerbalConfirmationName")) {
                if (option.IsGet()) {
                    return this.verbalConfirmationName.GetValue();
                }
                this.verbalConfirmationName.SetValue(option.GetString());
            }
            else if (option.IsName("VerbalConfirmationPhone")) {
                if (option.IsGet()) {
                    return this.verbalConfirmationPhone.GetValue();
                }
                this.verbalConfirmationPhone.SetValue(option.GetString());
            }
            else {
                return base.GetOptionValue(option);
            }
            return "";
        }
    }
}
