/*
 * Builds tracking, notification and signature proof of delivery requests, hands each to DE, checks
 * the reply for faults and then copies reply fields into its own state. Each send method first
 * records the request kind, which ResolveCarrier later uses to decide where the carrier code and
 * ship time come from. A track request also fills one store per package field from every
 * TrackDetails entry, and appends the scan events of the package chosen by the package index to
 * results. Per-package getters then read those stores at the current package index.
 */
namespace Shipping.Tracking
{
    using System;

    internal sealed class TrackingClient : BaseClient
    {
        #region Private Instance Variables
        /// <summary>
        /// Kept between 0 and 16 by SetIdentifierType. A value of 0 keeps SendTrackRequest from
        /// writing the ShipmentAccountNumber and Destination elements; any value is passed to tZ
        /// for the Type element.
        /// </summary>
        private int identifierType;
        private int packageCount;
        /// <summary>
        /// Zero-based index of the package that the per-package getters and ParseScanEvents read.
        /// The reply lookups take it plus 1, so index 0 picks the first TrackDetails entry.
        /// </summary>
        private int packageIndex;
        private ContactAddress sender = new ContactAddress();
        private AddressInfo originAddress = new AddressInfo();
        private AddressInfo destinationAddress = new AddressInfo();
        /// <summary>
        /// Holds the ScanEvent objects appended by ParseScanEvents; SendTrackRequest clears it
        /// before sending and again before parsing.
        /// </summary>
        protected internal ItemList results = new ItemList();
        /// <summary>
        /// Holds StatusRecord2 entries. A notification request writes one Recipients element for
        /// each entry and takes the personal message from the first; a fax request uses the first
        /// entry as the fax recipient.
        /// </summary>
        protected internal ItemList recipients = new ItemList();
        private TextBuffer carrierName = new TextBuffer();
        private TextBuffer pickupTimestamp = new TextBuffer();
        /// <summary>
        /// Set to TRACK, NOTIFICATION or SPOD by the send method in use; ResolveCarrier compares it
        /// against TRACK and NOTIFICATION only.
        /// </summary>
        private TextBuffer requestKind = new TextBuffer();
        private TextBuffer shipDateEnd = new TextBuffer();
        private TextBuffer shipDateBegin = new TextBuffer();
        private TextBuffer accountNumber = new TextBuffer();
        private TextBuffer auxiliaryText = new TextBuffer();
        private TextBuffer auxiliaryNote = new TextBuffer();
        /// <summary>
        /// Each of these stores gets the TrackDetails count through A in ParsePackageDetails and
        /// then one entry per package index through p; the per-package getters read entry
        /// packageIndex through w.
        /// </summary>
        private HashStore estimatedDeliveries = new HashStore();
        private HashStore actualDeliveries = new HashStore();
        private HashStore deliveryLocations = new HashStore();
        private HashStore statusDescriptions = new HashStore();
        private HashStore notifications = new HashStore();
        private HashStore packagings = new HashStore();
        private HashStore otherIdentifiers = new HashStore();
        private HashStore serviceInfos = new HashStore();
        private HashStore signatureNames = new HashStore();
        private HashStore trackingNumbers = new HashStore();
        private HashStore packageWeights = new HashStore();
        /// <summary>
        /// Starts null; RaiseNotification skips the call while it is null.
        /// </summary>
        private Notifier notifier = null;
        #endregion

        #region Public Instance Constructors
        public TrackingClient(object owner, object options) : base(owner, options)
        {
            // A ServiceException raised while resetting is caught, so the constructor still
            // returns an instance.
            try {
                ResetState();
            }
            catch (ServiceException) {}
        }

        #endregion
    	
        #region Public Instance Methods
        public ItemList GetRecipients()
        {
            return recipients;
        }

        public ItemList GetResults()
        {
            return results;
        }

        public AddressInfo GetDestinationAddress()
        {
            return destinationAddress;
        }

        public AddressInfo GetOriginAddress()
        {
            return originAddress;
        }

        public ContactAddress GetSender()
        {
            return sender;
        }

        /// <summary>
        /// Replaces the held object. SendTrackRequest reads the two values it sends as CountryCode
        /// and PostalCode from this object, then writes the reply's destination into the same
        /// object, so the caller's instance is overwritten.
        /// </summary>
        public void SetDestinationAddress(AddressInfo address)
        {
            destinationAddress = address;
        }

        public void SetSender(ContactAddress contact)
        {
            sender = contact;
        }

        public string GetCarrierName()
        {
            return carrierName.i();
        }

        public string GetPickupTimestamp()
        {
            return pickupTimestamp.i();
        }

        public int GetIdentifierType()
        {
            return identifierType;
        }

        public int GetPackageCount()
        {
            return packageCount;
        }

        public int GetPackageIndex()
        {
            return packageIndex;
        }

        public string GetShipDateEnd()
        {
            return shipDateEnd.i();
        }

        public string GetShipDateBegin()
        {
            return shipDateBegin.i();
        }

        public string GetAccountNumber()
        {
            return accountNumber.i();
        }

        public void SetIdentifierType(int value)
        {
            // Accepts 0 through 16: for example, 16 is stored, while 17 or -1 throws
            // ServiceException 528 and leaves the current value unchanged.
            if (!(value < 0 ? false : value < 17)) {
                throw new ServiceException(528, "Identifier Type is invalid.");
            }
            identifierType = value;
        }

        public void SetPackageIndex(int value)
        {
            packageIndex = value;
        }

        public void SetShipDateBegin(string value)
        {
            shipDateBegin.Y(value);
        }

        public void SetShipDateEnd(string value)
        {
            shipDateEnd.Y(value);
        }

        public void SetAccountNumber(string value)
        {
            accountNumber.Y(value);
        }

        /// <summary>
        /// Shipment-level lookup: builds a prefix from the track reply path followed by
        /// TrackDetails and passes it with path to n. It uses no package index, so the result does
        /// not depend on packageIndex.
        /// </summary>
        private string ReadTrackDetail(string path)
        {
            TextBuffer prefix = new TextBuffer();
            prefix.c(GetTrackReplyPath());
            prefix.c("TrackDetails");
            return n(prefix.i(), path);
        }

        /// <summary>
        /// Looks up path under the notification reply root, which depends on bdd like the other
        /// reply paths.
        /// </summary>
        private string ReadNotificationReply(string path)
        {
            return n(GetNotificationReplyPath(), path);
        }

        /// <summary>
        /// Counts the OtherIdentifiers of the package at packageIndex. Adding 1 and then
        /// subtracting 1 leaves h with the same value that q returned for entry packageIndex + 1.
        /// </summary>
        private int CountOtherIdentifiers()
        {
            int position = q(GetTrackReplyPath(), "TrackDetails", GetPackageIndex() + 1) + 1;
            return h(GetTrackReplyPath(), "OtherIdentifiers", position - 1);
        }

        /// <summary>
        /// index is zero-based and passed to O as index + 1; the TrackDetails position goes in
        /// reduced by 1, as ParseScanEvents does for events.
        /// </summary>
        private string ReadOtherIdentifier(string path, int index)
        {
            int position = q(GetTrackReplyPath(), "TrackDetails", GetPackageIndex() + 1);
            FaultDetector.YE(GetTrackReplyPath());
            return f(GetTrackReplyPath(), position - 1, O(GetTrackReplyPath(), position, "OtherIdentifiers", index + 1) - 1, path);
        }

        /// <summary>
        /// Runs once per track reply. It hands every per-package store the TrackDetails count, then
        /// fills entry index of each store from TrackDetails entry index + 1, converting the two
        /// delivery timestamps through BaseClient.X.
        /// </summary>
        private void ParsePackageDetails()
        {
            string reply = GetTrackReplyPath();
            int detailCount = p(reply, "TrackDetails");
            int position = 0;
            serviceInfos.A(detailCount);
            packagings.A(detailCount);
            notifications.A(detailCount);
            trackingNumbers.A(detailCount);
            estimatedDeliveries.A(detailCount);
            actualDeliveries.A(detailCount);
            deliveryLocations.A(detailCount);
            signatureNames.A(detailCount);
            statusDescriptions.A(detailCount);
            packageWeights.A(detailCount);
            otherIdentifiers.A(detailCount);
            // CountOtherIdentifiers and ReadOtherIdentifier use GetPackageIndex, so the package
            // index is pointed at each package in turn while its OtherIdentifiers are read, and
            // restored afterwards.
            for (int index = 0; index < detailCount; index++) {
                // One buffer per package, shared by both timestamp conversions of that package.
                TextBuffer timestamp = new TextBuffer();
                position = q(reply, "TrackDetails", index + 1) - 1;
                serviceInfos.p(index, D(reply, position, "/ServiceInfo"));
                packagings.p(index, D(reply, position, "/Packaging"));
                notifications.p(index, D(reply, position, "/Notification"));
                trackingNumbers.p(index, D(reply, position, "/TrackingNumber"));
                estimatedDeliveries.p(index, BaseClient.X(D(reply, position, "/EstimatedDeliveryTimestamp"), timestamp));
                actualDeliveries.p(index, BaseClient.X(D(reply, position, "/ActualDeliveryTimestamp"), timestamp));
                deliveryLocations.p(index, D(reply, position, "/DeliveryLocationDescription"));
                signatureNames.p(index, D(reply, position, "/DeliverySignatureName"));
                statusDescriptions.p(index, D(reply, position, "/StatusDescription"));
                packageWeights.p(index, D(reply, position, "/PackageWeight/Value"));
                // Collects the identifiers as Type: Value pairs with '; ' only between pairs. For
                // example, two identifiers give 'T1: V1; T2: V2', and none gives an empty string.
                TextBuffer identifiers = new TextBuffer();
                int savedIndex = packageIndex;
                packageIndex = index;
                // CountOtherIdentifiers is evaluated on every pass and again in the separator
                // test, each time for the package index set just above.
                for (int item = 0; item < CountOtherIdentifiers(); item++) {
                    identifiers.c(ReadOtherIdentifier("/Type", item));
                    identifiers.c(": ");
                    identifiers.c(ReadOtherIdentifier("/Value", item));
                    if (item < CountOtherIdentifiers() - 1) {
                        identifiers.c("; ");
                    }
                }
                packageIndex = savedIndex;
                otherIdentifiers.p(index, identifiers.i());
            }
        }

        public string GetActualDeliveryTimestamp()
        {
            return actualDeliveries.w(GetPackageIndex());
        }

        public string GetEstimatedDeliveryTimestamp()
        {
            return estimatedDeliveries.w(GetPackageIndex());
        }

        public string GetDeliveryLocation()
        {
            return deliveryLocations.w(GetPackageIndex());
        }

        public string GetStatusDescription()
        {
            return statusDescriptions.w(GetPackageIndex());
        }

        public string GetPackaging()
        {
            return packagings.w(GetPackageIndex());
        }

        public string GetOtherIdentifiers()
        {
            return otherIdentifiers.w(GetPackageIndex());
        }

        public string GetServiceInfo()
        {
            return serviceInfos.w(GetPackageIndex());
        }

        public string GetSignatureName()
        {
            return signatureNames.w(GetPackageIndex());
        }

        public string GetTrackingNumber()
        {
            return trackingNumbers.w(GetPackageIndex());
        }

        public string GetPackageWeight()
        {
            return packageWeights.w(GetPackageIndex());
        }

        /// <summary>
        /// Reads only the TrackDetails entry at packageIndex, so set the index before
        /// SendTrackRequest to choose whose events land in results. Events are appended without
        /// clearing, which is left to the caller.
        /// </summary>
        private void ParseScanEvents()
        {
            string reply = GetTrackReplyPath();
            int detail = 0;
            int eventPosition = 0;
            int detailPosition = 0;
            int start = q(reply, "TrackDetails", GetPackageIndex() + 1) + 1;
            // The event count is taken once; each pass then locates event index + 1 within that
            // entry.
            int eventCount = h(reply, "Events", start - 1);
            for (int index = 0; index < eventCount; index++) {
                ScanEvent scan = new ScanEvent();
                detail = q(reply, "TrackDetails", GetPackageIndex() + 1);
                detailPosition = detail - 1;
                eventPosition = O(reply, detail, "Events", index + 1) - 1;
                TextBuffer timestamp = new TextBuffer();
                // The same Timestamp text goes to BaseClient.X and BaseClient.R with one shared
                // buffer, feeding scan.E and scan.G.
                scan.E(BaseClient.X(f(reply, detailPosition, eventPosition, "/Timestamp"), timestamp));
                scan.G(BaseClient.R(f(reply, detailPosition, eventPosition, "/Timestamp"), timestamp));
                scan.u(f(reply, detailPosition, eventPosition, "/StatusExceptionDescription"));
                scan.n(f(reply, detailPosition, eventPosition, "/EventDescription"));
                // StreetLines is passed to two members of the scan event, v and X.
                scan.v(f(reply, detailPosition, eventPosition, "/Address/StreetLines"));
                scan.X(f(reply, detailPosition, eventPosition, "/Address/StreetLines"));
                scan.w(f(reply, detailPosition, eventPosition, "/Address/City"));
                scan.b(f(reply, detailPosition, eventPosition, "/Address/StateOrProvinceCode"));
                scan.H(f(reply, detailPosition, eventPosition, "/Address/CountryCode"));
                scan.p(f(reply, detailPosition, eventPosition, "/Address/PostalCode"));
                results.Add(scan);
            }
        }

        /// <summary>
        /// For TRACK, the carrier code and the converted ShipTimestamp handed to r come from the
        /// track details; for NOTIFICATION they come from the notification reply; for any other
        /// request kind the code stays empty. The pickup time, shipment weight and package count
        /// are then always read from the track details, whatever the kind.
        /// </summary>
        public override void ResolveCarrier()
        {
            TextBuffer carrierCode = new TextBuffer();
            TextBuffer timestamp = new TextBuffer();
            carrierCode.Y("");
            bool skip = !(((ValueComparer)this).p(requestKind.i(), "TRACK") == 0);
            if (!skip) {
                carrierCode.Y(ReadTrackDetail("/CarrierCode"));
                r.Y(BaseClient.X(ReadTrackDetail("/ShipTimestamp"), timestamp));
            }
            skip = !(((ValueComparer)this).p(requestKind.i(), "NOTIFICATION") == 0);
            if (!skip) {
                carrierCode.Y(ReadNotificationReply("Packages/CarrierCode"));
                r.Y(BaseClient.X(ReadNotificationReply("Packages/ShipDate"), timestamp));
            }
            // Five codes map to fixed display names. Any other code, including the empty one left
            // by an SPOD request, sends carrierName through O.
            if (carrierCode.n("FDXG")) {
                carrierName.Y("FedEx Ground");
            } else if (carrierCode.n("FDXE")) {
                carrierName.Y("FedEx Express");
            } else if (carrierCode.n("FDXC")) {
                carrierName.Y("FedEx Cargo");
            } else if (carrierCode.n("FXCC")) {
                carrierName.Y("FedEx Custom Critical®");
            } else if (carrierCode.n("FXFR")) {
                carrierName.Y("FedEx Freight®");
            } else {
                carrierName.O();
            }
            pickupTimestamp.Y(BaseClient.X(ReadTrackDetail("/EstimatedPickupTimestamp"), timestamp));
            bdn.Y(ReadTrackDetail("/ShipmentWeight/Value"));
            // packageCount is parsed only when ValueComparer.Y of the PackageCount text is
            // positive; otherwise it becomes 0. int.Parse throws FormatException on text that is
            // not an integer, e.g. '2.5'.
            skip = ((ValueComparer)this).Y(ReadTrackDetail("/PackageCount")) <= 0;
            if (!skip) {
                packageCount = int.Parse(ReadTrackDetail("/PackageCount"));
            } else {
                packageCount = 0;
            }
        }

        /// <summary>
        /// Calls the base reset first, then clears the request settings, recipients, results, and
        /// the address and sender objects. The per-package stores, carrierName and pickupTimestamp
        /// keep their values until the next parse.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            requestKind.O();
            packageIndex = 0;
            packageCount = 0;
            identifierType = 0;
            shipDateBegin.O();
            shipDateEnd.O();
            accountNumber.O();
            auxiliaryText.O();
            auxiliaryNote.O();
            recipients.Clear();
            destinationAddress.p();
            originAddress.p();
            sender.Reset();
            r.O();
            results.Clear();
        }

        /// <summary>
        /// Writes one Recipients element for the recipient at index. Each of the recipient's three
        /// bit tests adds a NotificationEventsRequested element in the order shipment, exception,
        /// delivery, so bits 0 and 2 give ON_SHIPMENT then ON_DELIVERY.
        /// </summary>
        private void WriteRecipient(XmlWriter request, int index)
        {
            StatusRecord2 recipient = (StatusRecord2)recipients.S(index);
            request.c("<Recipients>\r\n");
            request.v("EMailNotificationRecipientType", tj(recipient.GetCode()));
            request.c("<EMailAddress>");
            request.c(recipient.GetTitle());
            request.c("</EMailAddress>\r\n");
            if (recipient.HasBit0()) {
                request.v("NotificationEventsRequested", "ON_SHIPMENT");
            }
            if (recipient.HasBit1()) {
                request.v("NotificationEventsRequested", "ON_EXCEPTION");
            }
            if (recipient.HasBit2()) {
                request.v("NotificationEventsRequested", "ON_DELIVERY");
            }
            request.v("Format", i(recipient.GetStatusKind()));
            request.c("</Recipients>\r\n");
        }

        /// <summary>
        /// When bdd is true the reply is read under /Envelope/Body/, otherwise at the document
        /// root; the letter, fax and track paths below follow the same rule.
        /// </summary>
        private string GetNotificationReplyPath()
        {
            return bdd ? "/Envelope/Body/TrackNotificationReply/" : "/TrackNotificationReply/";
        }

        private string GetLetterReplyPath()
        {
            return bdd ? "/Envelope/Body/SignatureProofOfDeliveryLetterReply/" : "/SignatureProofOfDeliveryLetterReply/";
        }

        private string GetFaxReplyPath()
        {
            return bdd ? "/Envelope/Body/SignatureProofOfDeliveryFaxReply/" : "/SignatureProofOfDeliveryFaxReply/";
        }

        private string GetTrackReplyPath()
        {
            return bdd ? "/Envelope/Body/TrackReply/" : "/TrackReply/";
        }

        /// <summary>
        /// Sets requestKind first, so the closing ResolveCarrier call reads the notification reply.
        /// After DE, a fault is checked under the SOAP fault path, then the envelope body fault,
        /// then the reply root, and only the first match is passed on. The reply's destination then
        /// overwrites destinationAddress.
        /// </summary>
        public void SendNotificationRequest(string trackingNumber)
        {
            XmlWriter request = new XmlWriter();
            requestKind.Y("NOTIFICATION");
            R(request, "TrackNotificationRequest", "http://fedex.com/ws/track/v6");
            ri(request);
            request.c("<TransactionDetail>\r\n<CustomerTransactionId>test notification request</CustomerTransactionId>\r\n</TransactionDetail>\r\n");
            request.c("<Version>\r\n<ServiceId>trck</ServiceId>\r\n<Major>6</Major>\r\n<Intermediate>0</Intermediate>\r\n<Minor>0</Minor>\r\n</Version>\r\n");
            request.v("TrackingNumber", trackingNumber);
            request.v("ShipDateRangeBegin", GetShipDateBegin());
            // If ValueComparer.Y gives 0 for the end date and a positive value for the begin date,
            // the begin date is copied into the end date before ShipDateRangeEnd is written. The
            // copied value stays in the client for later requests.
            bool skip = ((ValueComparer)this).Y(GetShipDateEnd()) != 0 || !(((ValueComparer)this).Y(GetShipDateBegin()) > 0);
            if (!skip) {
                SetShipDateEnd(GetShipDateBegin());
            }
            request.v("ShipDateRangeEnd", GetShipDateEnd());
            request.v("SenderEMailAddress", sender.email2());
            request.v("SenderContactName", sender.FormatFullName());
            request.c("<NotificationDetail>\r\n");
            // The PersonalMessage element comes only from the first recipient's postfix and is
            // left out when recipients.p() is not positive.
            skip = recipients.p() <= 0;
            if (!skip) {
                StatusRecord2 first = (StatusRecord2)recipients.S(0);
                request.v("PersonalMessage", first.GetPostfix());
            }
            for (int index = 0; index < recipients.p(); index++) {
                WriteRecipient(request, index);
            }
            request.c("</NotificationDetail>\r\n");
            i(request, "TrackNotificationRequest");
            DE(request.i());
            skip = !FaultDetector.Yg("/soapenv:Fault/");
            if (!skip) {
                DY("/soapenv:Fault/");
            } else {
                skip = !FaultDetector.Yg("/Envelope/Body/Fault");
                if (!skip) {
                    DY("/Envelope/Body/Fault/");
                } else {
                    skip = !FaultDetector.Yg(GetNotificationReplyPath());
                    if (!skip) {
                        DP(GetNotificationReplyPath());
                    }
                }
            }
            destinationAddress.t(ReadNotificationReply("Packages/Destination/StreetLines"));
            destinationAddress.H(ReadNotificationReply("Packages/Destination/City"));
            destinationAddress.i(ReadNotificationReply("Packages/Destination/StateOrProvinceCode"));
            destinationAddress.u(ReadNotificationReply("Packages/Destination/CountryCode"));
            destinationAddress.w(ReadNotificationReply("Packages/Destination/PostalCode"));
            // Residential is true only when the reply text compares equal to 'true' through
            // ValueComparer.p.
            destinationAddress.C(((ValueComparer)this).p(ReadNotificationReply("Packages/Destination/Residential"), "true") == 0);
            ResolveCarrier();
        }

        /// <summary>
        /// Sends a fax SPOD request (deliveryKind 1) and returns the FaxConfirmationNumber looked
        /// up under the fax reply root.
        /// </summary>
        public string FetchFaxConfirmation(string trackingNumber)
        {
            string confirmation = "";
            SendSpodRequest(trackingNumber, 1);
            confirmation = n(GetFaxReplyPath(), "FaxConfirmationNumber");
            return confirmation;
        }

        /// <summary>
        /// Sends a letter SPOD request (deliveryKind 0), runs the Letter text through the buffer's
        /// T and returns the bytes from its u.
        /// </summary>
        public byte[] FetchSignatureLetter(string trackingNumber)
        {
            byte[] letter;
            TextBuffer buffer = new TextBuffer();
            SendSpodRequest(trackingNumber, 0);
            buffer.Y(n(GetLetterReplyPath(), "Letter"));
            buffer.T();
            letter = buffer.u();
            return letter;
        }

        /// <summary>
        /// Uses the same request and Letter handling as FetchSignatureLetter, but hands the buffer
        /// to d with fileName instead of returning it.
        /// </summary>
        public void SaveSignatureLetter(string trackingNumber, string fileName)
        {
            TextBuffer buffer = new TextBuffer();
            SendSpodRequest(trackingNumber, 0);
            buffer.Y(n(GetLetterReplyPath(), "Letter"));
            buffer.T();
            d(fileName, buffer);
        }

        /// <summary>
        /// deliveryKind 0 selects the letter request and 1 the fax request. That choice decides the
        /// root element, the letter format or fax contacts, the closing element, and the reply path
        /// checked for faults. ShipDate comes from base.b() and AccountNumber from the stored
        /// account number.
        /// </summary>
        public void SendSpodRequest(string trackingNumber, int deliveryKind)
        {
            XmlWriter request = new XmlWriter();
            requestKind.Y("SPOD");
            recipients.i(1);
            StatusRecord2 faxRecipient;
            string replyPath;
            bool skip = !(deliveryKind == 0);
            if (!skip) {
                R(request, "SignatureProofOfDeliveryLetterRequest", "http://fedex.com/ws/track/v6");
            } else {
                skip = !(deliveryKind == 1);
                if (!skip) {
                    R(request, "SignatureProofOfDeliveryFaxRequest", "http://fedex.com/ws/track/v6");
                }
            }
            ri(request);
            request.c("<TransactionDetail>\r\n<CustomerTransactionId>test SPOD request</CustomerTransactionId>\r\n");
            skip = !(deliveryKind == 0);
            if (!skip) {
                request.c("</TransactionDetail>\r\n<Version>\r\n<ServiceId>trck</ServiceId>\r\n<Major>6</Major>\r\n");
            } else {
                skip = !(deliveryKind == 1);
                if (!skip) {
                    request.c("</TransactionDetail>\r\n<Version>\r\n<ServiceId>trck</ServiceId>\r\n<Major>6</Major>\r\n");
                }
            }
            request.c("<Intermediate>0</Intermediate>\r\n<Minor>0</Minor>\r\n</Version>\r\n");
            request.c("<QualifiedTrackingNumber>");
            request.v("TrackingNumber", trackingNumber);
            request.v("ShipDate", base.b());
            request.v("AccountNumber", GetAccountNumber());
            request.c("</QualifiedTrackingNumber>");
            skip = !(deliveryKind == 0);
            if (!skip) {
                request.c("<LetterFormat>PDF</LetterFormat>\r\n");
            } else {
                skip = !(deliveryKind == 1);
                if (!skip) {
                    // The fax recipient's name and fax number come from the first recipients
                    // entry, so one must be added before a fax request.
                    faxRecipient = (StatusRecord2)recipients.S(0);
                    request.c("<FaxSender>\r\n");
                    request.c("<Contact>\r\n");
                    request.v("PersonName", sender.FormatFullName());
                    request.v("PhoneNumber", sender.suffix());
                    request.c("</Contact>\r\n");
                    request.c("</FaxSender>\r\n");
                    request.c("<FaxRecipient>\r\n");
                    request.c("<Contact>\r\n");
                    request.v("PersonName", faxRecipient.GetDetail());
                    request.v("FaxNumber", faxRecipient.GetPrefix());
                    request.c("</Contact>\r\n");
                    request.c("</FaxRecipient>\r\n");
                }
            }
            skip = !(deliveryKind == 0);
            if (!skip) {
                i(request, "SignatureProofOfDeliveryLetterRequest");
            } else {
                skip = !(deliveryKind == 1);
                if (!skip) {
                    i(request, "SignatureProofOfDeliveryFaxRequest");
                }
            }
            DE(request.i());
            replyPath = "";
            skip = !(deliveryKind == 0);
            if (!skip) {
                replyPath = GetLetterReplyPath();
            } else {
                skip = !(deliveryKind == 1);
                if (!skip) {
                    replyPath = GetFaxReplyPath();
                }
            }
            skip = !FaultDetector.Yg("/soapenv:Fault/");
            if (!skip) {
                DY("/soapenv:Fault/");
            } else {
                skip = !FaultDetector.Yg("/Envelope/Body/Fault");
                if (!skip) {
                    DY("/Envelope/Body/Fault/");
                } else {
                    skip = !FaultDetector.Yg(replyPath);
                    if (!skip) {
                        DP(replyPath);
                    }
                }
            }
            // requestKind is SPOD here, so ResolveCarrier leaves the carrier code empty but still
            // reads the pickup time, weight and package count from the track details path.
            ResolveCarrier();
        }

        /// <summary>
        /// Builds the track request, sends it and checks for faults. It then fills, in this order,
        /// the origin and destination addresses, the shipment weight units, the per-package stores,
        /// the scan events of the package at packageIndex and the carrier fields.
        /// </summary>
        public void SendTrackRequest(string trackingNumber)
        {
            XmlWriter request = new XmlWriter();
            requestKind.Y("TRACK");
            R(request, "TrackRequest", "http://fedex.com/ws/track/v6");
            ri(request);
            request.c("<TransactionDetail>\r\n<CustomerTransactionId>test track</CustomerTransactionId>\r\n");
            request.c("</TransactionDetail>\r\n<Version>\r\n<ServiceId>trck</ServiceId>\r\n<Major>6</Major>\r\n");
            request.c("<Intermediate>0</Intermediate>\r\n<Minor>0</Minor>\r\n</Version>\r\n<PackageIdentifier>\r\n");
            request.v("Value", trackingNumber);
            request.v("Type", tZ(GetIdentifierType()));
            request.c("</PackageIdentifier>\r\n");
            request.v("ShipDateRangeBegin", GetShipDateBegin());
            TextBuffer detailsPath;
            // Applies the same end-date rule as SendNotificationRequest.
            bool skip = ((ValueComparer)this).Y(GetShipDateEnd()) != 0 || !(((ValueComparer)this).Y(GetShipDateBegin()) > 0);
            if (!skip) {
                SetShipDateEnd(GetShipDateBegin());
            }
            request.v("ShipDateRangeEnd", GetShipDateEnd());
            skip = GetIdentifierType() == 0;
            if (!skip) {
                request.v("ShipmentAccountNumber", GetAccountNumber());
            }
            // The Destination element is written only when identifierType is non-zero and both
            // destinationAddress values, sent as CountryCode and PostalCode, are non-zero by
            // ValueComparer.Y.
            skip = !(GetIdentifierType() != 0 && ((ValueComparer)this).Y(destinationAddress.Y()) != 0) || ((ValueComparer)this).Y(destinationAddress.H()) == 0;
            if (!skip) {
                request.c("<Destination>\r\n");
                request.v("PostalCode", destinationAddress.H());
                request.v("CountryCode", destinationAddress.Y());
                request.c("</Destination>\r\n");
            }
            request.c("<IncludeDetailedScans>true</IncludeDetailedScans>\r\n");
            i(request, "TrackRequest");
            results.Clear();
            DE(request.i());
            // If no SOAP fault is found, the track reply root is checked; when that check also
            // fails, the TrackDetails path is passed to DP instead.
            skip = !FaultDetector.Yg("/soapenv:Fault/");
            if (!skip) {
                DY("/soapenv:Fault/");
            } else {
                skip = !FaultDetector.Yg(GetTrackReplyPath());
                if (!skip) {
                    DP(GetTrackReplyPath());
                } else {
                    detailsPath = new TextBuffer();
                    detailsPath.c(GetTrackReplyPath());
                    detailsPath.c("TrackDetails/");
                    DP(detailsPath.i());
                }
            }
            // results was cleared before DE, so this throws ServiceException 527 with base.C's
            // text only when results.p() is 0 and base.C.e() is positive.
            skip = results.p() != 0 || !(base.C.e() > 0);
            if (!skip) {
                throw new ServiceException(527, base.C.i());
            }
            originAddress.t(ReadTrackDetail("/OriginLocationAddress/StreetLines"));
            originAddress.H(ReadTrackDetail("/OriginLocationAddress/City"));
            originAddress.i(ReadTrackDetail("/OriginLocationAddress/StateOrProvinceCode"));
            originAddress.u(ReadTrackDetail("/OriginLocationAddress/CountryCode"));
            originAddress.w(ReadTrackDetail("/OriginLocationAddress/PostalCode"));
            originAddress.C(((ValueComparer)this).p(ReadTrackDetail("/OriginLocationAddress/Residential"), "true") == 0);
            // The reply's destination overwrites the values that were sent in the Destination
            // element.
            destinationAddress.t(ReadTrackDetail("/DestinationAddress/StreetLines"));
            destinationAddress.H(ReadTrackDetail("/DestinationAddress/City"));
            destinationAddress.i(ReadTrackDetail("/DestinationAddress/StateOrProvinceCode"));
            destinationAddress.u(ReadTrackDetail("/DestinationAddress/CountryCode"));
            destinationAddress.w(ReadTrackDetail("/DestinationAddress/PostalCode"));
            destinationAddress.C(((ValueComparer)this).p(ReadTrackDetail("/DestinationAddress/Residential"), "true") == 0);
            rj(ReadTrackDetail("/ShipmentWeight/Units"));
            // Cleared again so that, after the calls below, results holds only the scan events of
            // the package at packageIndex.
            results.Clear();
            ParsePackageDetails();
            ParseScanEvents();
            ResolveCarrier();
        }

        /// <summary>
        /// Fires only when xi is null and a notifier is set.
        /// </summary>
        public override void RaiseNotification(string message)
        {
            if (!(xi != null ? true : notifier == null)) {
                notifier.FireNotification(message);
            }
        }

        /// <summary>
        /// For Overwrite: when option.v() is true it returns azd as True or False, otherwise it
        /// stores option.O() in azd and returns an empty string. For WeightUnit: it returns ee()
        /// when option.v() is true, else an empty string. Any other option goes to the base class.
        /// </summary>
        protected internal override string ResolveOption(RequestContext option)
        {
            bool skip = !option.w("Overwrite");
            if (!skip) {
                skip = !option.v();
                if (!skip) {
                    return azd ? "True" : "False";
                }
                azd = option.O();
            } else {
                skip = !option.w("WeightUnit");
                if (!skip) {
                    skip = !option.v();
                    if (!skip) {
                        return ee();
                    }
                } else {
                    return base.ResolveOption(option);
                }
            }
            return "";
        }

        #endregion
    }
}
