/*
 * Builds a track request from an identifier, sends it, and reads the response into shipment-level
 * buffers and per-package stores that the getters and the name-based ResolveValue expose.
 * BuildTrackRequest writes the request and its criteria, sends it, counts the shipments, keeps one
 * candidate bookmark per shipment, then loads shipment 0 through LoadShipment. LoadShipment reads
 * shipment fields and addresses, rebuilds the activity list for the current packageIndex, and
 * fills every per-package store through LoadPackages. Package getters read their store at
 * packageIndex. Assigning ShipmentIndex or ShipmentBookmarkIndex through ResolveValue reloads from
 * the same response. Every element path is chosen by bna between an /Envelope/Body layout and a
 * bare TrackResponse layout.
 */
using System;
namespace Shipping.Tracking {
		internal sealed class TrackingSession : ApiClientBase
	{
		public static string LookupTrackingOption(int option) {
			
			return ShipmentCodes.GetInsuranceCode(option);
		}

		/// <summary>
		/// Supplies the code written inside the ShipmentType element that WriteTrackingCriteria
		/// ends each request with.
		/// </summary>
		public static string LookupShipmentType(int type) {
			
			return ShipmentCodes.GetContainerCode(type);
		}

		/// <summary>
		/// Scan events for the package at packageIndex in the current shipment. LoadActivities
		/// clears and refills this same list, and GetActivities returns the field itself, so a
		/// caller holding it sees later reloads.
		/// </summary>
		protected internal ItemList activities = new ItemList();
		/// <summary>
		/// Per-package stores, indexed by zero-based package number within the current shipment.
		/// LoadPackages fills them and the package getters read them at packageIndex.
		/// </summary>
		private HashStore packageStatuses = new HashStore();
		private HashStore packageReferences = new HashStore();
		private HashStore deliveryDates = new HashStore();
		private HashStore deliveryTimes = new HashStore();
		private HashStore returnAddressLines1 = new HashStore();
		private HashStore returnAddressLines2 = new HashStore();
		private HashStore returnAddressLines3 = new HashStore();
		private HashStore returnCities = new HashStore();
		private HashStore returnCountryCodes = new HashStore();
		private HashStore returnStates = new HashStore();
		private HashStore returnPostalCodes = new HashStore();
		private HashStore signedForNames = new HashStore();
		private HashStore signatureImages = new HashStore();
		private HashStore signatureFiles = new HashStore();
		private HashStore podImages = new HashStore();
		private HashStore podFileNames = new HashStore();
		private HashStore trackingNumbers = new HashStore();
		private HashStore packageWeights = new HashStore();
		/// <summary>
		/// Candidate bookmarks indexed by zero-based shipment number, filled after each send;
		/// WriteTrackingCriteria sends the entry at bookmarkIndex.
		/// </summary>
		private HashStore bookmarks = new HashStore();
		private TextBuffer inquiryNumber = new TextBuffer();
		private TextBuffer requestOption = new TextBuffer();
		private TextBuffer serviceDescription = new TextBuffer();
		private TextBuffer scheduledDeliveryDate = new TextBuffer();
		private TextBuffer scheduledDeliveryTime = new TextBuffer();
		private TextBuffer pickupDate = new TextBuffer();
		private TextBuffer pickupRangeEnd = new TextBuffer();
		private TextBuffer pickupRangeBegin = new TextBuffer();
		private TextBuffer referenceNumber = new TextBuffer();
		private TextBuffer shipperNumber = new TextBuffer();
		private TextBuffer shipmentWeight = new TextBuffer();
		private TextBuffer signatureRequired = new TextBuffer();
		/// <summary>
		/// Shared by GetSignatureImage and SetSignatureFile, so each call replaces what the
		/// previous one left in it; podBuffer plays the same role for the POD calls.
		/// </summary>
		internal TextBuffer signatureBuffer = new TextBuffer();
		internal TextBuffer podBuffer = new TextBuffer();
		/// <summary>
		/// Decides how WriteTrackingCriteria sends the identifier: in the plain layout 0 is
		/// TrackingNumber, 1 ShipmentIdentificationNumber and 2 ReferenceNumber.
		/// </summary>
		private int identifierType = 0;
		private int packageCount = 0;
		private int packageIndex = 0;
		private int shipmentCount = 0;
		private int shipmentIndex = 0;
		/// <summary>
		/// A value of -1 means no CandidateBookmark is written and ShipmentBookmarkIndex reads as
		/// empty.
		/// </summary>
		private int bookmarkIndex = -1;
		/// <summary>
		/// Passed to LookupShipmentType when the request is written; Reset sets it back to 0.
		/// </summary>
		private int shipmentType = 0;
	public TrackingSession(object owner,object context) : base(owner, context)
		{
			// A ServiceException from Reset is caught so construction still completes, with
			// whatever state Reset reached.
			try {
				
				Reset();
			}

			catch (ServiceException ) {
			}
		}

		public ItemList GetActivities() {
			
			return this.activities;
		}

		public int GetIdentifierType() {
			
			return identifierType;
		}

		/// <summary>
		/// <para>The identifier in the request with which the response is associated.</para>
		/// </summary>
		public string GetInquiryNumber() {
			
			return this.inquiryNumber.i();
		}

		public int GetPackageCount() {
			
			return packageCount;
		}

		public int GetPackageIndex() {
			
			return packageIndex;
		}

		/// <summary>
		/// <para>Additional information regarding the package, such as exceptions.</para>
		/// </summary>
		public string GetPackageStatus() {
			
			// Like the other per-package getters, reads the entry at packageIndex, which
			// SetPackageIndex stores as given.
			return packageStatuses.w(packageIndex);
		}

		/// <summary>
		/// <para>The package reference number.</para>
		/// </summary>
		public string GetPackageReference() {
			
			return this.packageReferences.w(packageIndex);
		}

		/// <summary>
		/// <para>The rescheduled delivery date of the package.</para>
		/// </summary>
		public string GetDeliveryDate() {
			
			return deliveryDates.w(packageIndex);
		}

		/// <summary>
		/// <para>The rescheduled delivery time of the package.</para>
		/// </summary>
		public string GetDeliveryTime() {
			
			return deliveryTimes.w(packageIndex);
		}

		/// <summary>
		/// <para>Address 1.</para>
		/// </summary>
		public string GetReturnAddressLine1() {
			
			return returnAddressLines1.w(packageIndex);
		}

		/// <summary>
		/// <para>Address 2.</para>
		/// </summary>
		public string GetReturnAddressLine2() {
			
			return this.returnAddressLines2.w(packageIndex);
		}

		/// <summary>
		/// <para>The city.</para>
		/// </summary>
		public string GetReturnCity() {
			
			return returnCities.w(packageIndex);
		}

		/// <summary>
		/// <para>The country.</para>
		/// </summary>
		public string GetReturnCountryCode() {
			
			return this.returnCountryCodes.w(packageIndex);
		}

		/// <summary>
		/// <para>The state or province.</para>
		/// </summary>
		public string GetReturnState() {
			
			return returnStates.w(packageIndex);
		}

		/// <summary>
		/// <para>The postal code.</para>
		/// </summary>
		public string GetReturnPostalCode() {
			
			return returnPostalCodes.w(packageIndex);
		}

		/// <summary>
		/// <para>The name of the person that signed for the package.</para>
		/// </summary>
		public string GetSignedForName() {
			
			return signedForNames.w(packageIndex);
		}

		public string GetPodFile() {
			
			return signatureFiles.w(packageIndex);
		}

		public string GetPodFileName() {
			
			return this.podFileNames.w(packageIndex);
		}

		public string GetTrackingNumber() {
			
			return trackingNumbers.w(packageIndex);
		}

		public string GetPackageWeight() {
			
			return packageWeights.w(packageIndex);
		}

		public string GetServiceDescription() {
			
			return scheduledDeliveryDate.i();
		}

		public string GetScheduledDeliveryDate() {
			
			return scheduledDeliveryTime.i();
		}

		public string GetPickupDate() {
			
			return serviceDescription.i();
		}

		public string GetPickupDateRangeValue() {
			
			return pickupDate.i();
		}

		/// <summary>
		/// <para>The ending date the package was picked up.</para>
		/// </summary>
		public string GetPickupDateRangeEnd() {
			
			return pickupRangeEnd.i();
		}

		public string GetPickupDateRangeBegin() {
			
			return pickupRangeBegin.i();
		}

		public string GetShipperNumberValue() {
			
			return referenceNumber.i();
		}

		public string GetReferenceNumberValue() {
			
			return shipperNumber.i();
		}

		public string GetShipmentWeight() {
			
			return shipmentWeight.i();
		}

		/// <summary>
		/// Unlike the other package getters, takes an explicit zero-based packageNumber and rereads
		/// the response on each call. The SignatureRequired code is compared with "A" and "S",
		/// which are replaced by readable text; any other code keeps the value read. Example:
		/// package 1 with code "S" yields "Signature Required".
		/// </summary>
		public string GetSignatureDescription(int packageNumber) {
			
			signatureRequired.O();signatureRequired.Y(GetPackageValue("/PackageServiceOptions/SignatureRequired/Code", packageNumber));signatureRequired.S();
			if (((ValueComparer)this).p(signatureRequired.i(), "A") == 0) {
				signatureRequired.Y("Adult Signature Required");
			}
			else {
				if (((ValueComparer)this).p(signatureRequired.i(), "S") == 0) {
					signatureRequired.Y("Signature Required");
				}
			}

			return signatureRequired.i();
		}

	public byte[] GetSignatureImage() {
			
			// Hands the current package's stored signature content to the shared signatureBuffer
			// and returns the buffer's bytes; ResolveValue passes them to EncodingHelper.eR for
			// PackageSignature.
			this.signatureBuffer.Y(signatureImages.w(packageIndex));return this.signatureBuffer.u();
		}

		public byte[] GetPodImage() {
			
			podBuffer.Y(this.podImages.w(packageIndex));return podBuffer.u();
		}

		public void SetSignatureFile(string fileName) {
			
			// Passes the current package's signature content through signatureBuffer to d with the
			// file name. The name is recorded at packageIndex only after d returns, so an
			// exception from d leaves it unrecorded.
			this.signatureBuffer.Y(signatureImages.w(packageIndex));this.signatureBuffer.T();this.d(fileName, this.signatureBuffer);signatureFiles.p(packageIndex, fileName);
		}

		public void SetPodFile(string fileName) {
			
			// Same steps as SetSignatureFile for the POD content; the name recorded here is what
			// GetPodFileName returns.
			podBuffer.Y(this.podImages.w(packageIndex));podBuffer.T();this.d(fileName, podBuffer);this.podFileNames.p(packageIndex, fileName);
		}

		public void SetIdentifierType(int type) {
			
			// Only 0 through 3 are accepted. Any other value throws ServiceException 528 and
			// leaves identifierType unchanged.
			if (!(type >= 0 && type < 4)) {
				throw (new ServiceException(528, "Identifier Type is invalid."));
			}
			identifierType = type;
		}

		public void SetPackageIndex(int index) {
			
			// Rebuilds the activity list for the new package straight away, so GetActivities
			// reflects it. The value after "Shipment[" is shipmentIndex + 1 because positions in
			// these paths start at 1.
			packageIndex = index;TextBuffer path = new TextBuffer();path.Y(GetResponseRoot());path.c("Shipment[");path.D(shipmentIndex + 1);path.c("]/");LoadActivities(path);
		}

		public void SetShipperNumberValue(string value) {
			
			pickupRangeEnd.Y(value);
		}

		public void SetPickupDateRangeValue(string value) {
			
			pickupRangeBegin.Y(value);
		}

		public void SetReferenceNumberValue(string value) {
			
			shipperNumber.Y(value);
		}

		private string GetResponseRoot() {
			
			// When bna is true, every lookup is rooted under /Envelope/Body; otherwise it is
			// rooted directly at TrackResponse.
			if (bna) {
				return "/Envelope/Body/TrackResponse/";
			}
			return "/TrackResponse/";
		}

		private void LoadShipperAddress() {
			
			if (bna) {
				// The envelope layout picks the ShipmentAddress entry keyed "01" and reads
				// numbered AddressLine[n] children; the plain layout reads the Shipper element
				// with AddressLine1 and AddressLine2. Both fill bmt, whose values
				// WriteTrackingCriteria uses for ShipFrom.
				TextBuffer path = new TextBuffer();path.Y(GetResponseRoot());path.c("Shipment[");path.D(shipmentIndex + 1);path.c("]");int address = b(path.i(), "ShipmentAddress", "01") - 1;bmt.t(D(path.i(), address, "/Address/AddressLine[1]"));bmt.O(D(path.i(), address, "/Address/AddressLine[2]"));bmt.H(D(path.i(), address, "/Address/City"));bmt.i(D(path.i(), address, "/Address/StateProvinceCode"));bmt.w(D(path.i(), address, "/Address/PostalCode"));bmt.u(D(path.i(), address, "/Address/CountryCode"));
			}
			else {
				bmt.t(GetShipmentValue("/Shipper/Address/AddressLine1"));bmt.O(GetShipmentValue("/Shipper/Address/AddressLine2"));bmt.H(GetShipmentValue("/Shipper/Address/City"));bmt.i(GetShipmentValue("/Shipper/Address/StateProvinceCode"));bmt.w(GetShipmentValue("/Shipper/Address/PostalCode"));bmt.u(GetShipmentValue("/Shipper/Address/CountryCode"));
			}
		}

		private void LoadShipToAddress() {
			
			if (bna) {
				// Mirrors LoadShipperAddress with key "02" and the ShipTo element, but fills
				// base.a instead of bmt.
				TextBuffer path = new TextBuffer();path.Y(GetResponseRoot());path.c("Shipment[");path.D(shipmentIndex + 1);path.c("]");int address = b(path.i(), "ShipmentAddress", "02") - 1;base.a.t(D(path.i(), address, "/Address/AddressLine[1]"));base.a.O(D(path.i(), address, "/Address/AddressLine[2]"));base.a.H(D(path.i(), address, "/Address/City"));base.a.i(D(path.i(), address, "/Address/StateProvinceCode"));base.a.w(D(path.i(), address, "/Address/PostalCode"));base.a.u(D(path.i(), address, "/Address/CountryCode"));
			}
			else {
				base.a.t(GetShipmentValue("/ShipTo/Address/AddressLine1"));base.a.O(GetShipmentValue("/ShipTo/Address/AddressLine2"));base.a.H(GetShipmentValue("/ShipTo/Address/City"));base.a.i(GetShipmentValue("/ShipTo/Address/StateProvinceCode"));base.a.w(GetShipmentValue("/ShipTo/Address/PostalCode"));base.a.u(GetShipmentValue("/ShipTo/Address/CountryCode"));
			}
		}

		private string GetShipmentValue(string element) {
			
			// Element strings passed here start with "/" because this path ends at "]". For
			// example, shipmentIndex 0 addresses Shipment[1].
			TextBuffer path = new TextBuffer();path.Y(GetResponseRoot());path.c("Shipment[");path.D(shipmentIndex + 1);path.c("]");return n(path.i(), element);
		}

		private string GetPackageValue(string element, int packageNumber) {
			
			// packageNumber is zero-based: q receives packageNumber + 1, and q's result is reduced
			// by 1 before it goes to D.
			TextBuffer path = new TextBuffer();path.Y(GetResponseRoot());path.c("Shipment[");path.D(shipmentIndex + 1);path.c("]/");return D(path.i(), q(path.i(), "Package", packageNumber + 1) - 1, element);
		}

		private string GetReferenceValue(string element, int reference, int packageNumber) {
			
			// Both reference and packageNumber are zero-based and raised by 1 for q and O.
			// FaultDetector.YE receives the shipment path and the "[n]" package string before the
			// lookup.
			TextBuffer path = new TextBuffer();path.Y(GetResponseRoot());path.c("Shipment[");path.D(shipmentIndex + 1);path.c("]/");int packageNode = q(path.i(), "Package", packageNumber + 1);FaultDetector.YE(path.i());TextBuffer index = new TextBuffer();index.Y("[");index.D(packageNode);index.c("]");FaultDetector.YE(index.i());return f(path.i(), packageNode - 1, this.O(path.i(), packageNode, "ReferenceNumber", reference + 1) - 1, element);
		}

		private string GetActivityValue(string element, int activity, int packageNumber) {
			
			// Reads activities of the given package, so each package being iterated gets its own.
			TextBuffer path = new TextBuffer();path.Y(GetResponseRoot());path.c("Shipment[");path.D(shipmentIndex + 1);path.c("]/");int packageNode = q(path.i(), "Package", packageNumber + 1);FaultDetector.YE(path.i());TextBuffer index = new TextBuffer();index.Y("[");index.D(packageNode);index.c("]");FaultDetector.YE(index.i());return f(path.i(), packageNode - 1, this.O(path.i(), packageNode, "Activity", activity + 1) - 1, element);
		}

		private void LoadPackages(TextBuffer path) {
			
			// Counts the Package elements under the shipment path, passes that count to each
			// per-package store, and fills entry packageNumber of every store in one pass.
			// bookmarks and activities are not touched here.
			packageCount = this.p(path.i(), "Package");packageStatuses.A(packageCount);this.packageReferences.A(packageCount);deliveryDates.A(packageCount);deliveryTimes.A(packageCount);returnAddressLines1.A(packageCount);this.returnAddressLines2.A(packageCount);returnAddressLines3.A(packageCount);returnCities.A(packageCount);this.returnCountryCodes.A(packageCount);returnStates.A(packageCount);returnPostalCodes.A(packageCount);signedForNames.A(packageCount);signatureImages.A(packageCount);signatureFiles.A(packageCount);this.podImages.A(packageCount);this.podFileNames.A(packageCount);trackingNumbers.A(packageCount);packageWeights.A(packageCount);int packageNumber;for (packageNumber = 0; packageNumber < packageCount; packageNumber++) {
				// When ValueComparer.Y of the description is 0, the status comes from the message
				// code instead: "01", "02" and "03" give fixed on-time, rescheduled and returned
				// texts, and any other code sets nothing. Otherwise the description itself is
				// stored.
				if (((ValueComparer)this).Y(GetPackageValue("/Message/Description", packageNumber)) == 0) {
					if (((ValueComparer)this).p(GetPackageValue("/Message/Code", packageNumber), "01") == 0) {
						packageStatuses.p(packageNumber, "On Time: Your package is in the UPS system and is On-Time with a scheduled delivery date.");
					}
					else {
						if (((ValueComparer)this).p(GetPackageValue("/Message/Code", packageNumber), "02") == 0) {
							packageStatuses.p(packageNumber, "Rescheduled: Your package is in the UPS system and has a rescheduled delivery date.");
						}
						else {
							if (((ValueComparer)this).p(GetPackageValue("/Message/Code", packageNumber), "03") == 0) {
								packageStatuses.p(packageNumber, "Returned: Your package has been returned to shipper.");
							}
						}
					}
				}
				else {
					packageStatuses.p(packageNumber, GetPackageValue("/Message/Description", packageNumber));
				}

				if (bna) {
					// Envelope layout: delivery details come from DeliveryDetail, the return
					// address from the PackageAddress entry keyed "04", and the signature and POD
					// contents from Document entries "01" and "02" under the package's first
					// Activity.
					int packageNode = q(path.i(), "Package", packageNumber + 1) - 1;int addressNode = b(path.i(), "PackageAddress", "04") - 1;deliveryDates.p(packageNumber, mo(GetPackageValue("/DeliveryDetail/Date", packageNumber)));deliveryTimes.p(packageNumber, mv(GetPackageValue("/DeliveryDetail/Time", packageNumber)));returnAddressLines1.p(packageNumber, A(path.i(), packageNode, addressNode, "/Address/AddressLine[1]"));this.returnAddressLines2.p(packageNumber, A(path.i(), packageNode, addressNode, "/Address/AddressLine[2]"));returnAddressLines3.p(packageNumber, A(path.i(), packageNode, addressNode, "/Address/AddressLine[3]"));returnCities.p(packageNumber, A(path.i(), packageNode, addressNode, "/Address/City"));this.returnCountryCodes.p(packageNumber, A(path.i(), packageNode, addressNode, "/Address/CountryCode"));returnStates.p(packageNumber, A(path.i(), packageNode, addressNode, "/Address/StateProvinceCode"));returnPostalCodes.p(packageNumber, A(path.i(), packageNode, addressNode, "/Address/PostalCode"));int activityPackage = q(path.i(), "Package", packageNumber + 1) - 1;int firstActivity = this.O(path.i(), activityPackage, "Activity", 1) - 1;int signatureDocument = this.H(path.i(), activityPackage + 1, firstActivity + 1, "Document", "01") - 1;int podDocument = this.H(path.i(), activityPackage + 1, firstActivity + 1, "Document", "02") - 1;signatureImages.p(packageNumber, A(path.i(), activityPackage, firstActivity, signatureDocument, "/Content"));this.podImages.p(packageNumber, A(path.i(), activityPackage, firstActivity, podDocument, "/Content"));
				}
				else {
					// Plain layout: rescheduled delivery date and time, the ReturnTo address, and
					// the images found under the first activity's ActivityLocation.
					deliveryDates.p(packageNumber, mo(GetPackageValue("/RescheduledDeliveryDate", packageNumber)));deliveryTimes.p(packageNumber, mv(GetPackageValue("/RescheduledDeliveryTime", packageNumber)));returnAddressLines1.p(packageNumber, GetPackageValue("/ReturnTo/Address/AddressLine1", packageNumber));this.returnAddressLines2.p(packageNumber, GetPackageValue("/ReturnTo/Address/AddressLine2", packageNumber));returnAddressLines3.p(packageNumber, GetPackageValue("/ReturnTo/Address/AddressLine3", packageNumber));returnCities.p(packageNumber, GetPackageValue("/ReturnTo/Address/City", packageNumber));this.returnCountryCodes.p(packageNumber, GetPackageValue("/ReturnTo/Address/CountryCode", packageNumber));returnStates.p(packageNumber, GetPackageValue("/ReturnTo/Address/StateProvinceCode", packageNumber));returnPostalCodes.p(packageNumber, GetPackageValue("/ReturnTo/Address/PostalCode", packageNumber));signatureImages.p(packageNumber, GetActivityValue("/ActivityLocation/SignatureImage/GraphicImage", 0, packageNumber));this.podImages.p(packageNumber, GetActivityValue("/ActivityLocation/PODLetter/HTMLImage", 0, packageNumber));
				}

				// The reference count is taken from path + "Package". The values are joined with
				// ", " only between entries, so three values A, B and C give "A, B, C" with no
				// trailing separator.
				signedForNames.p(packageNumber, GetActivityValue("/ActivityLocation/SignedForByName", 0, packageNumber));trackingNumbers.p(packageNumber, GetPackageValue("/TrackingNumber", packageNumber));packageWeights.p(packageNumber, GetPackageValue("/PackageWeight/Weight", packageNumber));int referenceCount = this.p(path.i() + "Package", "ReferenceNumber");TextBuffer references = new TextBuffer();int reference;for (reference = 0; reference < referenceCount; reference++) {
					references.c(this.GetReferenceValue("/Value", reference, packageNumber));if (reference < referenceCount - 1) {
						references.c(", ");
					}

				}

				this.packageReferences.p(packageNumber, references.i());
			}

		}

		private void LoadActivities(TextBuffer path) {
			
			// Clears the list and then adds one ScanEvent per Activity of the package at
			// packageIndex, so a call replaces the list rather than adding to it. packagePosition
			// is q's result plus 1 and is reduced by 1 for h, so h receives q's own result.
			int packageNode = 0;int activityNode = 0;int packageOffset = 0;int packagePosition = q(path.i(), "Package", GetPackageIndex() + 1) + 1;int activityCount = h(path.i(), "Activity", packagePosition - 1);this.activities.Clear();int activity;for (activity = 0; activity < activityCount; activity++) {
				// The package node is looked up again on each pass. activity is zero-based and
				// passed to O as activity + 1, with the result reduced by 1 for f. bna chooses the
				// status and address-line paths.
				packageNode = q(path.i(), "Package", GetPackageIndex() + 1);packageOffset = packageNode - 1;FaultDetector.YE(path.i());TextBuffer index = new TextBuffer();index.Y("[");index.D(packageNode);index.c("]");FaultDetector.YE(index.i());activityNode = this.O(path.i(), packageNode, "Activity", activity + 1) - 1;ScanEvent scanEvent = new ScanEvent();scanEvent.E(mo(f(path.i(), packageOffset, activityNode, "/Date")));scanEvent.G(mv(f(path.i(), packageOffset, activityNode, "/Time")));scanEvent.k(f(path.i(), packageOffset, activityNode, "/ActivityLocation/Description"));scanEvent.n(f(path.i(), packageOffset, activityNode, bna ? "/Status/Description" : "/Status/StatusType/Description"));scanEvent.R(f(path.i(), packageOffset, activityNode, bna ? "/Status/Type" : "/Status/StatusType/Code"));scanEvent.v(f(path.i(), packageOffset, activityNode, bna ? "/ActivityLocation/Address/AddressLine[1]" : "/ActivityLocation/Address/AddressLine1"));scanEvent.X(f(path.i(), packageOffset, activityNode, bna ? "/ActivityLocation/Address/AddressLine[2]" : "/ActivityLocation/Address/AddressLine2"));scanEvent.w(f(path.i(), packageOffset, activityNode, "/ActivityLocation/Address/City"));scanEvent.b(f(path.i(), packageOffset, activityNode, "/ActivityLocation/Address/StateProvinceCode"));scanEvent.H(f(path.i(), packageOffset, activityNode, "/ActivityLocation/Address/CountryCode"));scanEvent.p(f(path.i(), packageOffset, activityNode, "/ActivityLocation/Address/PostalCode"));this.activities.Add(scanEvent);
			}

		}

		/// <summary>
		/// Restores defaults: identifier type 0, request option "Activity", all indexes and counts
		/// 0 except the bookmark index, which is -1, and empty stores and events.
		/// </summary>
		public override void Reset() {
			
			// base.Reset runs first. The chained assignment sets shipmentIndex, shipmentCount,
			// packageIndex and packageCount to 0 together.
			base.Reset();identifierType = 0;this.inquiryNumber.O();requestOption.Y("Activity");shipmentIndex = shipmentCount = packageIndex = packageCount = 0;bookmarkIndex = -1;packageStatuses.E();this.packageReferences.E();deliveryDates.E();deliveryTimes.E();returnAddressLines1.E();this.returnAddressLines2.E();returnAddressLines3.E();returnCities.E();this.returnCountryCodes.E();returnStates.E();returnPostalCodes.E();signedForNames.E();signatureImages.E();signatureFiles.E();this.podImages.E();this.podFileNames.E();trackingNumbers.E();packageWeights.E();serviceDescription.O();scheduledDeliveryDate.O();scheduledDeliveryTime.O();pickupDate.O();pickupRangeEnd.O();pickupRangeBegin.O();this.bookmarks.E();referenceNumber.O();shipperNumber.O();this.activities.Clear();shipmentWeight.O();shipmentType = 0;
		}

		public void BuildTrackRequest(string identifier) {
			
			// Order: write the request and criteria, send, set the error path by layout, count the
			// shipments, store each shipment's CandidateBookmark, then load shipment 0. The plain
			// layout adds RequestAction, and IncludeFreight is always "02".
			XmlWriter writer = new XmlWriter();this.p(writer, "TrackRequest", "http://www.ups.com/XMLSchema/XOLTWS/Track/v2.0");writer.c("<TransactionReference>\r\n");writer.c("<CustomerContext>Track</CustomerContext>\r\n");writer.c("</TransactionReference>\r\n");writer.c(bna ? "" : "<RequestAction>Track</RequestAction>\r\n");writer.c("<RequestOption>");writer.c(requestOption.i());writer.c("</RequestOption>\r\n");writer.c("</Request>\r\n");WriteTrackingCriteria(writer, identifier);writer.c("<IncludeFreight>02</IncludeFreight>\r\n");this.H(writer, "TrackRequest");this.SendRequest(writer.i());SetResponsePath(bna ? "/Envelope/Body/Fault/detail/Errors/" : "/TrackResponse/Response/");shipmentCount = this.p(GetResponseRoot(), "Shipment");this.bookmarks.A(shipmentCount);int shipment;for (shipment = 0; shipment < shipmentCount; shipment++) {
				// shipment is zero-based for bookmarks but raised by 1 for q, so entry 0 is read
				// under the first Shipment.
				this.bookmarks.p(shipment, D(GetResponseRoot(), q(GetResponseRoot(), "Shipment", shipment + 1) - 1, "/CandidateBookmark"));
			}

			// Runs after the bookmarks are stored. bookmarkIndex returns to -1, so the next
			// request sends no bookmark unless ShipmentBookmarkIndex is assigned first.
			shipmentIndex = 0;bookmarkIndex = -1;LoadShipment();
		}

		private void LoadShipment() {
			
			// Reads the shipment at shipmentIndex from the last response. M takes the shipment
			// weight unit, and falls back to package 0's unit when ValueComparer.Y of Xn() is 0.
			TextBuffer path = new TextBuffer();path.Y(GetResponseRoot());path.c("Shipment[");path.D(shipmentIndex + 1);path.c("]/");shipperNumber.Y(GetShipmentValue(bna ? "/ShipperNumber" : "/Shipper/ShipperNumber"));LoadShipperAddress();LoadShipToAddress();M.Y(GetShipmentValue("/ShipmentWeight/UnitOfMeasurement/Code"));if (((ValueComparer)this).Y(this.Xn()) == 0) {
				M.Y(GetPackageValue("/PackageWeight/UnitOfMeasurement/Code", 0));
			}

			// Activities are loaded before packages; the activities depend on packageIndex, which is
			// not reset here.
			LoadActivities(path);LoadPackages(path);serviceDescription.Y(GetShipmentValue("/Service/Description"));pickupDate.Y(mo(GetShipmentValue("/PickupDate")));if (bna) {
				// The envelope layout takes the scheduled date and time from the DeliveryDetail
				// entry keyed "03"; the plain layout reads ScheduledDeliveryDate and
				// ScheduledDeliveryTime.
				int deliveryDetail = b(path.i(), "DeliveryDetail", "03") - 1;scheduledDeliveryDate.Y(mo(D(path.i(), deliveryDetail, "/Date")));scheduledDeliveryTime.Y(mv(D(path.i(), deliveryDetail, "/Time")));
			}
			else {
				scheduledDeliveryDate.Y(mo(GetShipmentValue("/ScheduledDeliveryDate")));scheduledDeliveryTime.Y(mv(GetShipmentValue("/ScheduledDeliveryTime")));
			}

			// The inquiry number comes from InquiryNumber/Value in the envelope layout and from
			// ShipmentIdentificationNumber otherwise.
			shipmentWeight.Y(GetShipmentValue("/ShipmentWeight/Weight"));this.inquiryNumber.Y(GetShipmentValue(bna ? "/InquiryNumber/Value" : "/ShipmentIdentificationNumber"));referenceNumber.Y(GetShipmentValue("/ReferenceNumber/Value"));
		}

		private void WriteTrackingCriteria(XmlWriter writer, string identifier) {
			
			if (bna) {
				// Envelope layout: every type except 2 sends the identifier as InquiryNumber with
				// a TrackingOption looked up from the type. Type 2 sends it as a ReferenceNumber
				// instead, with optional filters.
				if (GetIdentifierType() != 2) {
					writer.v("InquiryNumber", identifier);
					writer.v("TrackingOption", LookupTrackingOption(GetIdentifierType()));
				}

				// A bookmark is sent only once bookmarkIndex has been set to 0 or more.
				if (bookmarkIndex >= 0) {
					writer.v("CandidateBookmark", this.bookmarks.w(bookmarkIndex));
				}

				if (GetIdentifierType() == 2) {
					writer.c("<ReferenceNumber>\r\n");
					writer.v("Value", identifier);
					writer.c("</ReferenceNumber>\r\n");
					// The range is written when ValueComparer.Y of the begin value is positive;
					// EndDate is written alongside it without its own check.
					if (((ValueComparer)this).Y(GetPickupDateRangeBegin()) > 0) {
						writer.c("<PickupDateRange>\r\n");
						writer.X("BeginDate", GetPickupDateRangeBegin(), true);
						writer.X("EndDate", GetPickupDateRangeEnd(), true);
						writer.c("</PickupDateRange>\r\n");
					}

					if (((ValueComparer)this).Y(GetReferenceNumberValue()) != 0) {
						writer.X("ShipperNumber", GetReferenceNumberValue(), true);
					}

					// ShipFrom takes two values from bmt and ShipTo takes two from base.a, each
					// block written only when its first value checks positive.
					if (((ValueComparer)this).Y(bmt.H()) > 0) {
						writer.c("<ShipFrom>\r\n");
						writer.c("<Address>\r\n");
						writer.v("PostalCode", bmt.H());
						writer.v("CountryCode", bmt.Y());
						writer.c("</Address>\r\n");
						writer.c("</ShipFrom>\r\n");
					}

					if (((ValueComparer)this).Y(base.a.H()) > 0) {
						writer.c("<ShipTo>\r\n");
						writer.c("<Address>\r\n");
						writer.v("PostalCode", base.a.H());
						writer.v("CountryCode", base.a.Y());
						writer.c("</Address>\r\n");
						writer.c("</ShipTo>\r\n");
					}

				}

			}
			else {
				// Plain layout: type 3 writes no identifier element. The pickup range, shipper
				// number and destination below apply to every type here, whereas the envelope
				// layout writes them only for type 2.
				if (GetIdentifierType() == 0) {
					writer.X("TrackingNumber", identifier, true);
				}

				if (GetIdentifierType() == 1) {
					writer.X("ShipmentIdentificationNumber", identifier, true);
				}

				if (bookmarkIndex >= 0) {
					writer.v("CandidateBookmark", this.bookmarks.w(bookmarkIndex));
				}

				if (GetIdentifierType() == 2) {
					writer.c("<ReferenceNumber>\r\n");
					writer.X("Value", identifier, true);
					writer.c("</ReferenceNumber>\r\n");
				}

				if (((ValueComparer)this).Y(GetPickupDateRangeBegin()) > 0) {
					writer.c("<PickupDateRange>\r\n");
					writer.X("BeginDate", GetPickupDateRangeBegin(), true);
					writer.X("EndDate", GetPickupDateRangeEnd(), true);
					writer.c("</PickupDateRange>\r\n");
				}

				if (((ValueComparer)this).Y(GetReferenceNumberValue()) != 0) {
					writer.X("ShipperNumber", GetReferenceNumberValue(), true);
				}

				if (((ValueComparer)this).Y(base.a.H()) > 0) {
					writer.X("DestinationPostalCode", base.a.H(), true);
					writer.X("DestinationCountryCode", base.a.Y(), true);
				}

			}

			// ShipmentType closes the criteria in both layouts.
			writer.c("<ShipmentType>\r\n");
			writer.v("Code", LookupShipmentType(shipmentType));
			writer.c("</ShipmentType>\r\n");
		}

		protected internal override string ResolveValue(RequestContext request) {
			
			// Dispatches on the property name. When request.v() is true, each branch returns its
			// getter's value; otherwise only PackagePODFile, PackageSignatureFile, ShipmentIndex,
			// ShipmentBookmarkIndex and RequestOption change state. Unmatched names go to
			// base.ResolveValue.
			if (request.w("PackageReturnAddress1")) {
				if (request.v()) {
					return GetReturnAddressLine1();
				}
			}
			else if (request.w("PackageReturnAddress2")) {
				if (request.v()) {
					return GetReturnAddressLine2();
				}
			}
			else if (request.w("PackageReturnCity")) {
				if (request.v()) {
					return GetReturnCity();
				}
			}
			else if (request.w("PackageReturnState")) {
				if (request.v()) {
					return GetReturnState();
				}
			}
			else if (request.w("PackageReturnCountryCode")) {
				if (request.v()) {
					return GetReturnCountryCode();
				}
			}
			else if (request.w("PackageReturnZipCode")) {
				if (request.v()) {
					return GetReturnPostalCode();
				}
			}
			else if (request.w("PackageRescheduledDeliveryDate")) {
				if (request.v()) {
					return GetDeliveryDate();
				}
			}
			else if (request.w("PackageRescheduledDeliveryTime")) {
				if (request.v()) {
					return GetDeliveryTime();
				}
			}
			else if (request.w("PackageSignature")) {
				if (request.v()) {
					// The image bytes go through EncodingHelper.eR so that the property yields a
					// string.
					return EncodingHelper.eR(GetSignatureImage());
				}
			}
			else if (request.w("PackagePOD")) {
				if (request.v()) {
					return EncodingHelper.eR(GetPodImage());
				}
			}
			else if (request.w("PackagePODFile")) {
				if (request.v()) {
					return GetPodFileName();
				}

				// Assigning PackagePODFile sends the current package's POD content to d under the
				// given name through SetPodFile.
				SetPodFile(request.p());
			}
			else if (request.w("PackageSignatureFile")) {
				if (request.v()) {
					return GetPodFile();
				}

				SetSignatureFile(request.p());
			}
			else if (request.w("WeightUnit")) {
				if (request.v()) {
					return this.Xn();
				}
			}
			else if (request.w("ShipmentCount")) {
				if (request.v()) {
					return ValueComparer.O(shipmentCount);
				}
			}
			else if (request.w("ShipmentIndex")) {
				if (request.v()) {
					return ValueComparer.O(shipmentIndex);
				}

				// Reloads from the existing response without sending a new request. packageIndex
				// is kept, so activities load for that index in the newly selected shipment.
				shipmentIndex = request.k();LoadShipment();
			}
			else if (request.w("ShipmentBookmarkIndex")) {
				if (request.v()) {
					if (bookmarkIndex < 0) {
						return "";
					}

					return ValueComparer.O(bookmarkIndex);
				}

				// Assigning this also reloads the current shipment. The bookmark is sent only by
				// the next BuildTrackRequest, which then sets the index back to -1.
				bookmarkIndex = request.k();LoadShipment();
			}
			else if (request.w("ShipmentBookmark")) {
				if (request.v()) {
					if (shipmentIndex == -1) {
						return "";
					}

					// Returns the bookmark stored for the current shipment, not the one at
					// bookmarkIndex.
					return this.bookmarks.w(shipmentIndex);
				}
			}
			else if (request.w("RequestOption")) {
				if (request.v()) {
					return requestOption.i();
				}

				// Used by the next BuildTrackRequest; Reset sets it back to "Activity".
				requestOption.Y(request.A());
			}
			else {
				if (request.w("SignatureRequired") && request.v()) {
					// request.b() gives the zero-based package number here; for EventStatusCode it
					// is a position in activities, and that item is cast to ScanEvent.
					return GetSignatureDescription(request.b());
				}

				if (request.w("EventStatusCode") && request.v()) {
					return ((ScanEvent)this.activities.S(request.b())).mA();
				}

				return base.ResolveValue(request);
			}
			// Reached by any matched name whose branch did not return, such as assigning a
			// property that only supports reads.
			return "";
		}

	}
}
