using System;

namespace Shipping.Tracking
{
	internal sealed class RateClient2 : IShipPostageOptions
	{
		// ' <summary>
		// ' Tracks Multiple Rate Requests (how many Rate keyed off of ServiceRequests)
		// ' </summary>
		protected internal ItemList Packages = new ItemList();
		// ' <summary>
		// ' Tracks Multiple Rate Responses (i.e. how many Rates keyed off of each ServiceRequest)
		// ' </summary>
		protected internal ItemList ServicePackageResults = new ItemList();
		// ' <summary>
		// ' Tracks Multiple Restriction Responses (i.e. how many Restrictions keyed off of each ServiceRequest)
		// ' </summary>
		protected internal ItemList RestrictionResults = new ItemList();
		private int sortType;
		private int entryFacility;
		private int servicePackageIndex;
		// ' <summary>
		// ' Tracks current service index
		// ' </summary>
		private int serviceIndex;
		private bool automationRate;
		private bool useDimensionalWeight;
		private bool multipleRates;
		private AddressInfo recipient = new AddressInfo();
		private AddressInfo sender = new AddressInfo();
		private TextBuffer commitmentInfo = new TextBuffer();
		private TextBuffer rateType = new TextBuffer();
		private TextBuffer shipDate = new TextBuffer();
		private HashStore serviceTypes = new HashStore();
		private HashStore specialServiceCodes = new HashStore();
		private HashStore senderZipCodes = new HashStore();
		private HashStore recipientZipCodes = new HashStore();
		private HashStore recipientCountryCodes = new HashStore();
		private HashStore machinableFlags = new HashStore();
		private HashStore zones = new HashStore();
		private HashStore restrictions = new HashStore();
		private HashStore prohibitions = new HashStore();
		private HashStore observations = new HashStore();
		private HashStore customsForms = new HashStore();
		private HashStore expressMail = new HashStore();
		private HashStore areasServed = new HashStore();
		private HashStore valuesOfContents = new HashStore();
		private HashStore intlOriginZips = new HashStore();
		private HashStore intlDestinationPostalCodes = new HashStore();
		private HashStore intlAcceptanceDateTimes = new HashStore();

		public RateClient2(Object ae, Object ah) : base(ae, ah) {
			try {
				Reset();
			}
			catch (ServiceException) {
			}
		}

		public ItemList GetPackages() {
			return Packages;
		}

		public ItemList GetCurrentServicePackage() {
			return ((ServiceRateGroup)ServicePackageResults.S(servicePackageIndex)).i(); //based on rate index
		}

		public AddressInfo GetDestinationAddress() {
			return recipient;
		}

		public AddressInfo GetOriginAddress() {
			return sender;
		}

		public void SetDestinationAddress(AddressInfo ae) {
			recipient = ae;
		}

		public void SetOriginAddress(AddressInfo ae) {
			sender = ae;
		}

		public String GetAreasServed() {
			return areasServed.w(servicePackageIndex);
		}

		public String GetCustomsForms() {
			return customsForms.w(servicePackageIndex);
		}

		public String GetCommitmentInfo() {
			return commitmentInfo.i();
		}

		public String GetExpressMail() {
			return expressMail.w(servicePackageIndex);
		}

		public bool IsRatesIncluded() {
			return d(machinableFlags.w(servicePackageIndex), "true") == 0;
		}

		public String GetObservations() {
			return observations.w(servicePackageIndex);
		}

		public String GetZone() {
			return zones.w(servicePackageIndex);
		}

		public String GetProhibitions() {
			return prohibitions.w(servicePackageIndex);
		}

		public String GetRecipientCountry() {
			return multipleRates == true ? recipientCountryCodes.w(servicePackageIndex) : recipient.Y();
		}

		public String GetRecipientZip() {
			// get recipientzip - used for rates
			return multipleRates == true ? recipientZipCodes.w(servicePackageIndex) : recipient.H();
		}

		public int GetServiceType() {
			return serviceTypes.X(servicePackageIndex);
		}

		public String GetRestrictions() {
			return restrictions.w(servicePackageIndex);
		}

		public String GetSenderZip() {
			//get senderzip - used for rates
			return multipleRates == true ? senderZipCodes.w(servicePackageIndex) : sender.H();
		}

		public String GetValueOfContents() {
			return valuesOfContents.w(servicePackageIndex);
		}

		public void SetRatesIncluded(bool ae) {
			EnsureListSize(machinableFlags); machinableFlags.p(servicePackageIndex, ae == true ? "True" : "False");
		}

		public void SetRecipientZip(String ae) {
			// set recipientzip - used for rates
			if (multipleRates == true) {
				EnsureListSize(recipientZipCodes); recipientZipCodes.p(servicePackageIndex, ae);
			}
			else {
				recipient.w(ae);
			}
		}

		public void SetServiceType(int ae) {
			// Only 0 (the "all services" value) and the range 70 to 84 are accepted. Anything else
			// throws before any per-package list is grown.
			if (!(ae == 0 ? true : ae >= 70 && ae <= 84)) {
				throw new ServiceException(528, "Invalid Service Type.");
			}
			EnsureListSize(serviceTypes); serviceTypes.g(servicePackageIndex, ae);
		}

		public void SetSenderZip(String ae) {
			// set senderzip - used for rates
			if (multipleRates == true) {
				EnsureListSize(senderZipCodes); senderZipCodes.p(servicePackageIndex, ae);
			}
			else {
				sender.w(ae);
			}
		}

		public void SetValueOfContents(String ae) {
			// set value of contents - used for Intl. Postage Rates
			EnsureListSize(valuesOfContents); valuesOfContents.p(servicePackageIndex, ae);
		}

		// ' <summary>
		// ' Increases a QueryList to the current tracker value
		// ' (so that when setting multiple properties, the list will set multiple
		// ' values)
		// ' </summary>
		// ' <param name="ae">
		// ' The List to increase
		// ' </param> 
		private void EnsureListSize(HashStore ae) { // collections helper
			// In single-rate mode no list is grown, and every indexed access relies on the one
			// slot that ResetList leaves behind.
			if (multipleRates == true) {
				// Lists only ever grow here, never shrink. They grow to the package count when
				// that is larger, so every package slot exists before an indexed write.
				if (servicePackageIndex >= ae.t()) // if the index is higher than the list size
				{
					// Growing straight to the full package count means the later packages in the
					// same batch do not each trigger another resize.
					if (Packages.p() > servicePackageIndex + 1) {
						ae.A(Packages.p()); // then increase size to match the service list length
					}
					else {
						ae.A(servicePackageIndex + 1); // else, just a new size that fits
					}
				}
			}
		}

		// ' <summary>
		// ' Resets and initializes a QueryList
		// ' </summary>
		// ' <param name="ae">
		// ' The List to reset
		// ' </param> 
		private void ResetList(HashStore ae) {
			ae.E();
			// Leaves exactly one slot, so single-rate getters and setters at index 0 work without
			// calling EnsureListSize first.
			ae.A(1); // set size to 1 for propertySet (voids problem of only 1 initialized item)
		}

		// ' <summary>
		// ' Converts QueryTool DomesticSpecialService values into documented poXML format,
		// ' Writes directly to a poXML writer
		// ' </summary>
		// ' <param name="ae">
		// ' The code(s) of the services
		// ' </param> 
		// ' <param name="ah">
		// ' The poXML writer to write to
		// ' </param> 
		private void WriteSpecialServices(int ae, XmlWriter ah) {
			ah.c("<SpecialServices>\r\n");
			if ((ae & (1)) != 0) {
				ah.c("<SpecialService>105</SpecialService>\r\n");
			}
			if ((ae & (4)) != 0) {
				// Bits 4 and 16 are read as a pair. Both set gives one code, 4 alone gives
				// another, and 16 alone a third, so they are never written as separate entries.
				// When the whole value is exactly 70, the bit-4 branch writes its own distinct
				// code.
				if ((ae & (16)) != 0) {
					ah.c("<SpecialService>5</SpecialService>\r\n");
				}
				else if (ae == 70) {
					ah.c("<SpecialService>101</SpecialService>\r\n");
				}
				else {
					ah.c("<SpecialService>125</SpecialService>\r\n");
				}
			}
			else if ((ae & (16)) != 0) {
				ah.c("<SpecialService>109</SpecialService>\r\n");
			}
			if ((ae & (8)) != 0) {
				ah.c("<SpecialService>3</SpecialService>\r\n");
			}
			if ((ae & (2)) != 0) {
				ah.c("<SpecialService>103</SpecialService>\r\n");
			}
			if ((ae & (64)) != 0) {
				ah.c("<SpecialService>107</SpecialService>\r\n");
			}
			if ((ae & (32)) != 0) {
				ah.c("<SpecialService>102</SpecialService>\r\n");
			}
			if ((ae & (256)) != 0) {
				ah.c("<SpecialService>104</SpecialService>\r\n");
			}
			if ((ae & (1024)) != 0) {
				ah.c("<SpecialService>13</SpecialService>\r\n");
			}
			if ((ae & (2048)) != 0) {
				ah.c("<SpecialService>156</SpecialService>\r\n");
			}
			if ((ae & (128)) != 0) {
				ah.c("<SpecialService>110</SpecialService>\r\n");
			}
			if ((ae & (4096)) != 0) {
				ah.c("<SpecialService>119</SpecialService>\r\n");
			}
			if ((ae & (8192)) != 0) {
				ah.c("<SpecialService>120</SpecialService>\r\n");
			}
			if ((ae & (16384)) != 0) {
				ah.c("<SpecialService>161</SpecialService>\r\n");
			}
			ah.c("</SpecialServices>\r\n");
		}

		// ' <summary>
		// ' Converts QueryTool InternationalSpecialService values into documented poXML format,
		// ' Writes directly to a poXML writer
		// ' </summary>
		// ' <param name="ae">
		// ' The code(s) of the services
		// ' </param> 
		// ' <param name="ah">
		// ' The poXML writer to write to
		// ' </param> 
		private void WriteExtraServices(int ae, XmlWriter ah) {
			ah.c("<ExtraServices>\r\n");
			if ((ae & (16)) != 0) {
				ah.c("<ExtraService>0</ExtraService>\r\n");
			}
			if ((ae & (4)) != 0) {
				ah.c("<ExtraService>1</ExtraService>\r\n");
			}
			if ((ae & (32)) != 0) {
				ah.c("<ExtraService>2</ExtraService>\r\n");
			}
			if ((ae & (8)) != 0) {
				ah.c("<ExtraService>3</ExtraService>\r\n");
			}
			if ((ae & (512)) != 0) {
				ah.c("<ExtraService>5</ExtraService>\r\n");
			}
			if ((ae & (256)) != 0) {
				ah.c("<ExtraService>6</ExtraService>\r\n");
			}
			ah.c("</ExtraServices>\r\n");
		}

		// ' <summary>
		// ' Provides access to the Rates query
		// ' </summary>
		// 
		public void RequestRates() {
			// The partner selector decides the path before any domestic or international check.
			// Partner requests never take the USPS international branch, even for non-US
			// recipients.
			if (bsr == 2) { // do stamps
				RequestStampsRates();
			}
			else if (bsr == 1) { // do endicia
				RequestEndiciaRates();
			}
			else if (multipleRates == false && Y(recipient.Y()) > 0 && d(recipient.Y(), "US") != 0 ||
					 multipleRates == true && recipientCountryCodes.t() > 0 && recipientCountryCodes.Y(0) > 0 && d(recipientCountryCodes.w(0), "US") != 0) {
				BuildIntlRateRequest();
			}
			else {
				BuildDomesticRateRequest();
			}
		}

		// ' <summary>
		// ' Provides access to the USPS RateV4 HTTP query.
		// ' </summary>
		public void BuildDomesticRateRequest() {
			if (Y(bsu.R()) == 0) {
				throw new ServiceException(593, "UserId is a required property.");
			}

			// check if service specified is one of the valid, supported services
			if (GetServiceType() == 82 || GetServiceType() == 84 || GetServiceType() == 83) {
				throw new ServiceException(593, "The requested service type is not available for domestic rates.");
			}

			// create Rate V4 xml
			XmlWriter poxml = new XmlWriter();
			poxml.c("<RateV4Request USERID=\"");
			poxml.c(bsu.R());
			poxml.c("\"");
			if (Y(ms()) > 0) {
				poxml.c(" PASSWORD=\"");
				poxml.c(ms());
				poxml.c("\"");
			}
			poxml.c(">\r\n");
			poxml.v("Revision", "2");

			int n;

			// In single-rate mode only the first package is sent, even if more have been added.
			n = multipleRates == true ? Packages.p() : 1; // set the number to rate to at once
			for (int i = 0; i < n; i++) {
				// Moving the shared index here makes the per-package getters below read this
				// package's slot. Later code depends on the index being reset once the loop is
				// done.
				servicePackageIndex = i;

				// package tracker objects
				PackageItem package_tracker = (PackageItem)Packages.S(i);
				TextBuffer weight_tracker = new TextBuffer();

				String frZip = GetSenderZip();
				String toZip = GetRecipientZip();
				bool doMachinable = IsRatesIncluded();
				int serviceType = GetServiceType();
				int specialServices = specialServiceCodes.X(servicePackageIndex);

				//this logic determines the allotted space for the package based on multiple sources
				CalculateWeight(package_tracker, weight_tracker);

				if (Y(frZip) == 0) {
					throw new ServiceException(593, "Sender ZipCode is a required property.");
				}

				if (Y(toZip) == 0) {
					throw new ServiceException(593, "Recipient ZipCode is a required property.");
				}

				// Only a zero value from both the pounds parser and the ounces parser counts as
				// "no weight".
				if (UM(weight_tracker.i()) == 0 && UN(weight_tracker.i()) == 0) {
					throw new ServiceException(593, "You must specify a weight for this package in format \"N lbs N oz\".");
				}

				poxml.c("<Package ID=\""); poxml.D(i); poxml.c("\">\r\n");
				poxml.X("Service", GetMailServiceName(serviceType), true); // X

				if (serviceType == 71) {
					poxml.X("FirstClassMailType", GetFirstClassMailType(package_tracker.Yu()), true); // X
				}
				// else continue on
				poxml.X("ZipOrigination", frZip, true); // X
				poxml.X("ZipDestination", toZip, true); // X

				poxml.m("Pounds", UM(weight_tracker.i()), true); // X
				poxml.m("Ounces", UN(weight_tracker.i()), true); // X
				poxml.X("Container", GetContainerName(package_tracker.Yu()), true); // X
				poxml.X("Size", UV(package_tracker.cL()), true); // X

				// There is only need to send these values when the size is not regular:
				// Otherwise, if width > 0, length == 0, height == 0 create the following error:
				// {"Error":{"Number":80060,"Type":"RateV4RequestElementError","SubType":"Action",
				//  "Description":"Rate and label calculation cannot be performed.  Length, Width,
				//  and Height are required data inputs for package sizes that are not set to 'REGULAR'."}}

				TextBuffer width_tracker = new TextBuffer();
				TextBuffer length_tracker = new TextBuffer();
				TextBuffer height_tracker = new TextBuffer();
				TextBuffer girth_tracker = new TextBuffer();

				width_tracker.Y(package_tracker.cX());
				length_tracker.Y(package_tracker.YB());
				height_tracker.Y(package_tracker.YR());
				girth_tracker.Y(package_tracker.YL());

				// Dimensions are sent as a group whenever any one of them is set, because the
				// service rejects non-regular sizes that lack length, width and height (see the
				// error quoted above). Girth alone is sent only when it is present.
				if (width_tracker.e() > 0 || length_tracker.e() > 0 || height_tracker.e() > 0 ||
					girth_tracker.e() > 0) {
					poxml.A("Width", width_tracker); // X
					poxml.A("Length", length_tracker); // X
					poxml.A("Height", height_tracker); // X
					if (girth_tracker.e() > 0) {
						poxml.A("Girth", girth_tracker);
					}
				}
				else if (serviceType == 72 && package_tracker.cL() >= 1) {
					throw new ServiceException(593, "Dimensions are required for large and oversized Priority Mail packages.");
				}

				if (specialServices > 0) {
					WriteSpecialServices(specialServices, poxml); // X - Special Services
				}

				poxml.v("Machinable", doMachinable == true ? "TRUE" : "FALSE"); // X

				poxml.c("</Package>\r\n");
			}
			poxml.c("</RateV4Request>");

			// The send happens only after every package element has been written, so a validation
			// error in any package means no request at all.
			g(poxml.i(), "RateV4"); // do HTTP request
			ParseDomesticRateResponse(); // private XmlReadResponse subroutine
		}

		// ' <summary>
		// ' Reads the contents of the RateV4 response XML and stores them in local
		// ' properties.
		// ' </summary>
		// 
		public void ParseDomesticRateResponse() {
			// reset collection manually
			ServicePackageResults.Clear();
			ResetList(zones);
			ResetList(restrictions);
			RestrictionResults.Clear();

			int n;

			n = multipleRates == true ? Packages.p() : 1;
			// based off of provided number of rates
			for (int i = 0; i < n; i++) {
				servicePackageIndex = i;

				PackageItem package_tracker = (PackageItem)Packages.S(i);
				TextBuffer weight_tracker = new TextBuffer();

				// print errors, if any exist
				w("/RateV4Response/Package[%i]/Error", i, bss);
				// Writing the echoed zip codes back through the setters overwrites what the caller
				// supplied with the values the service returned.
				SetRecipientZip(S("/RateV4Response/Package[%i]/ZipDestination", i, bss));
				SetSenderZip(S("/RateV4Response/Package[%i]/ZipOrigination", i, bss));
				weight_tracker.D(L("/RateV4Response/Package[%i]/Pounds", i, bss));
				weight_tracker.c(" lbs ");
				weight_tracker.D(L("/RateV4Response/Package[%i]/Ounces", i, bss));
				weight_tracker.c(" oz");
				package_tracker.st(weight_tracker.i());
				package_tracker.sn(L("/RateV4Response/Package[%i]/Width", i, bss));
				package_tracker.Mu(L("/RateV4Response/Package[%i]/Length", i, bss));
				package_tracker.ML(L("/RateV4Response/Package[%i]/Height", i, bss));
				package_tracker.C(L("/RateV4Response/Package[%i]/Girth", i, bss));

				bool machinable = d(S("/RateV4Response/Package[%i]/Machinable", i, bss), "TRUE") == 0;
				SetRatesIncluded(machinable);

				TextBuffer size_tracker = new TextBuffer();
				size_tracker.Y(S("/RateV4Response/Package[%i]/Size", i, bss));
				// Size indexes 0 to 3 are scanned in order. If more than one name matches, the
				// highest matching index is the one kept.
				for (int z = 0; z < 4; z++) {
					if (size_tracker.n(UV(z))) {
						package_tracker.Md(z);
					}
				}

				size_tracker.Y(S("/RateV4Response/Package[%i]/Container", i, bss));
				// Container indexes 0 to 46 are scanned in order, and the last match wins.
				for (int z = 0; z < 47; z++) {
					if (size_tracker.n(GetContainerName(z))) {
						package_tracker.Mx(z);
					}
				}

				// A returned first-class mail type overrides the container found by the scan
				// above, because the same setter is used for both.
				size_tracker.Y(S("/RateV4Response/Package[%i]/FirstClassMailType", i, bss));
				if (size_tracker.e() > 0) {
					package_tracker.Mx(ParseFirstClassMailType(size_tracker.i()));
				}

				// separate restrictions and other Package info
				EnsureListSize(zones);
				EnsureListSize(restrictions);
				zones.p(servicePackageIndex, S("/RateV4Response/Package[%i]/Zone", i, bss));
				restrictions.p(servicePackageIndex, S("/RateV4Response/Package[%i]/Restriction/Restrictions", i, bss));

				TextBuffer rNode_Tracker = new TextBuffer();
				RestrictionSet rList = new RestrictionSet();

				// The per-restriction walk starts only when the combined restriction text is
				// non-empty. Otherwise an empty set is still added, to keep RestrictionResults
				// aligned per package.
				if (restrictions.Y(servicePackageIndex) > 0) {
					int j = 0;
					rNode_Tracker.Y("/RateV4Response/Package[");
					// Node paths built by hand here are 1-based, which is why i + 1 and j + 1 are
					// used. The %i lookups elsewhere take the 0-based i.
					rNode_Tracker.D(i + 1);
					rNode_Tracker.c("]/Restriction/Restrictions[");
					rNode_Tracker.D(j + 1);
					rNode_Tracker.c("]");

					// The loop ends at the first missing node, so a gap in the numbering hides any
					// entries after it.
					while (bss.Yg(rNode_Tracker.i())) {
						bss.YE(rNode_Tracker.i());
						rList.b().F(bss.EU());
						j++;

						rNode_Tracker.Y("/RateV4Response/Package[");
						rNode_Tracker.D(i + 1);
						rNode_Tracker.c("]/Restriction/Restrictions[");
						rNode_Tracker.D(j + 1);
						rNode_Tracker.c("]");
					}
				}
				RestrictionResults.Add(rList);

				// print every postage item
				int count = 0;
				TextBuffer pNext = new TextBuffer();
				ServiceRateGroup restrictList = new ServiceRateGroup();
				ItemList pList = restrictList.i();

				// calculate from ServiceType, no easy attribute
				rNode_Tracker.Y("/RateV4Response/Package[");
				rNode_Tracker.D(i + 1);
				rNode_Tracker.c("]/Postage[");
				rNode_Tracker.D(count + 1);
				rNode_Tracker.c("]");

				while (bss.Yg(rNode_Tracker.i())) {
					PostageRate pt = new PostageRate();

					pNext.O();
					pNext.tK(H("/RateV4Response/Package[%i]/Postage[%i]/MailService", i, count, bss));

					// Parse out ServiceName item (needed only for
					// 2-5 day ground shipping as of 05/12/11 
					if (pNext.i("<sup>") >= 0) {
						TextBuffer temp = new TextBuffer();

						size_tracker.Y(pNext.i());
						// Cuts the whole "<sup>...</sup>" span out; the +6 reaches past the six
						// characters of "</sup>" so the closing tag is included.
						size_tracker.k(size_tracker.i("<sup>"), size_tracker.i("</sup>") + 6);
						temp.Y(size_tracker.i());

						// Keeps only the text between the tags; the +5 skips the five characters
						// of "<sup>". The span found earlier is then replaced by this inner text,
						// so the tags drop out and their content stays.
						size_tracker.k(size_tracker.i("<sup>") + 5, size_tracker.i("</sup>"));

						pNext.f(temp.i(), size_tracker.i());
					}

					pt.vQ(pNext.i()); // X - service name

					pt.vg(H("/RateV4Response/Package[%i]/Postage[%i]/Rate", i, count, bss));

					size_tracker.Y(rNode_Tracker.i());
					size_tracker.c("/CommercialRate");

					if (bss.Yg(size_tracker.i())) {
						String resultTmp;
						resultTmp = p(size_tracker.i(), bss);
						// A missing or empty commercial rate is stored as "0.00", never as empty,
						// so callers always get a number-shaped string.
						pt.Ab(Y(resultTmp) > 0 ? resultTmp : "0.00");
					}
					else {
						pt.Ab("0.00");
					}

					try {
						bss.YE(rNode_Tracker.i());

						// try to set the id first from ID
						String node = bss.R(0);
						// Only a first attribute named CLASSID gives a service type. A missing or
						// different attribute, or any failure while reading it, falls back to 0
						// (unknown) rather than aborting the parse.
						if (node == null) {
							pt.vu(0);
						}
						else if (p(node, "CLASSID") == 0) {
							pt.Q(H(bss.w(0)));
							pt.vu(MapRateClassId(pt.E()));
						}
						else {
							pt.vu(0);
						}
						// fall through
					}
					catch (Exception) {
						pt.vu(0); //don't know service type
					}
					pList.Add(pt);

					count++;
					// setup next recursion
					rNode_Tracker.Y("/RateV4Response/Package[");
					rNode_Tracker.D(i + 1);
					rNode_Tracker.c("]/Postage[");
					rNode_Tracker.D(count + 1);
					rNode_Tracker.c("]");
				}
				// pList should be full of goodies at this point
				ServicePackageResults.Add(restrictList);
			}
			// The shared index is restored to the first package, so getters called after a request
			// read package 0.
			servicePackageIndex = 0;
		}

		// ' <summary>
		// ' Provides access to the USPS INTL RATE HTTP query.
		// ' </summary>
		// ' <remarks>
		// ' </remarks>
		public void BuildIntlRateRequest() {
			// create Rate V4 xml
			XmlWriter poxml = new XmlWriter();
			poxml.c("<");
			poxml.c("IntlRateV2Request");
			poxml.c(" USERID=\"");
			poxml.c(bsu.R());
			poxml.c("\"");

			// The check uses one accessor, but the value written comes from a different one.
			if (Y(ms()) > 0) {
				poxml.c(" PASSWORD=\"");
				poxml.c(bsu.w());
				poxml.c("\"");
			}

			poxml.c(">\r\n");
			poxml.v("Revision", "2");

			int n;

			n = multipleRates == true ? Packages.p() : 1; // set the number of packages to rate at once
			for (int i = 0; i < n; i++) {
				servicePackageIndex = i;

				PackageItem package_tracker = (PackageItem)Packages.S(i);
				TextBuffer weight_tracker = new TextBuffer();

				bool doMachinable = IsRatesIncluded();
				String valContents = GetValueOfContents();
				String toCountry = GetRecipientCountry();
				// These international-only lists are read by the raw loop index, with no
				// EnsureListSize. In multiple-rate mode they must already hold an entry for every
				// package.
				String toZip = intlDestinationPostalCodes.w(i);
				String aZip = intlOriginZips.w(i);
				String pAccTime = intlAcceptanceDateTimes.w(i);
				int specialServices = specialServiceCodes.X(i);

				// complicated methods both get everything at once BUT
				// it would be slower to set up directly here so we are using
				// the already defined functions
				CalculateWeight(package_tracker, weight_tracker);

				// no error checking in this function ^ so we do it manually
				// start of declarations until (*) is reached, lots of actions to do

				poxml.c("<Package ID=\"");
				poxml.D(i);
				poxml.c("\">\r\n");

				poxml.m("Pounds", UM(weight_tracker.i()), true); // X
				poxml.m("Ounces", UN(weight_tracker.i()), true); // X
				poxml.v("Machinable", doMachinable == true ? "TRUE" : "FALSE"); // X
				poxml.X("MailType", GetIntlMailType(package_tracker.Yu()), true); // X
				poxml.X("ValueOfContents", valContents, true); // X

				poxml.X("Country", b(toCountry), true); // X
				poxml.X("Container", GetIntlContainer(package_tracker.Yu(), package_tracker.cL()), true); // X
				poxml.X("Size", UV(package_tracker.cL()), true); // X

				poxml.X("Width", package_tracker.cX(), true); // X
				poxml.X("Length", package_tracker.YB(), true); // X
				poxml.X("Height", package_tracker.YR(), true); // X
				poxml.X("Girth", package_tracker.YL(), true); // X

				poxml.v("OriginZip", aZip); // X

				// The commercial flag is written only when the commercial setting is on. Otherwise
				// the element is left out entirely.
				if (bP() == true) {
					poxml.v("CommercialFlag", "Y"); // X (no issues-almost always
					// true as GSW)
				}

				if (specialServices > 0) {
					WriteExtraServices(specialServices, poxml); // X - Extra Services (documented as "Special")
				}

				poxml.v("AcceptanceDateTime", pAccTime); // X (no issues)
				poxml.v("DestinationPostalCode", toZip); // X (no issues)

				poxml.c("</Package>\r\n");
			}
			poxml.c("</IntlRateV2Request>\r\n");

			g(poxml.i(), "IntlRateV2"); // do HTTP request

			// The response is parsed inline. Earlier results are cleared only after the request
			// has gone out, so a request that throws leaves the previous results in place.
			ServicePackageResults.Clear();

			// Class-level query list resetting
			ResetList(restrictions); // restrictions
			ResetList(prohibitions); // prohibitions
			ResetList(observations); // observations
			ResetList(customsForms); // customs forms
			ResetList(expressMail); // express mail
			ResetList(areasServed); // Areas Served

			// The response is read with the same package count used to build the request, so
			// result slot i always belongs to package i.
			for (int i = 0; i < n; i++) {
				servicePackageIndex = i;
				w("/IntlRateV2Response/Package[%i]/Error", i, bss);

				// per service query list resetting
				EnsureListSize(restrictions);
				EnsureListSize(prohibitions);
				EnsureListSize(observations);
				EnsureListSize(customsForms);
				EnsureListSize(expressMail);
				EnsureListSize(areasServed);

				restrictions.p(i, S("/IntlRateV2Response/Package[%i]/Restrictions", i, bss));
				prohibitions.p(i, S("/IntlRateV2Response/Package[%i]/Prohibitions", i, bss));
				observations.p(i, S("/IntlRateV2Response/Package[%i]/Observations", i, bss));
				customsForms.p(i, S("/IntlRateV2Response/Package[%i]/CustomsForms", i, bss));
				expressMail.p(i, S("/IntlRateV2Response/Package[%i]/ExpressMail", i, bss));
				areasServed.p(i, S("/IntlRateV2Response/Package[%i]/AreasServed", i, bss));

				int count = 0;
				TextBuffer pNext = new TextBuffer();
				pNext.Y("/IntlRateV2Response/Package[");
				pNext.D(i + 1);
				pNext.c("]/Service[");
				pNext.D(count + 1);
				pNext.c("]");
				ServiceRateGroup sNext = new ServiceRateGroup();
				ItemList pList = sNext.i();
				TextBuffer poXMLScanner = new TextBuffer();

				while (bss.Yg(pNext.i())) {
					PostageRate pt = new PostageRate();
					pt.vg(H("/IntlRateV2Response/Package[%i]/Service[%i]/Postage", i, count, bss));
					pt.l(H("/IntlRateV2Response/Package[%i]/Service[%i]/SvcCommitments", i, count, bss)); // X
					pt.vQ(H("/IntlRateV2Response/Package[%i]/Service[%i]/SvcDescription", i, count, bss)); // X
					pt.vk(H("/IntlRateV2Response/Package[%i]/Service[%i]/MaxDimensions", i, count, bss)); // X
					pt.vc(H("/IntlRateV2Response/Package[%i]/Service[%i]/MaxWeight", i, count, bss)); // X
					pt.vp(H("/IntlRateV2Response/Package[%i]/Service[%i]/MailType", i, count, bss)); // X
					pt.vM(H("/IntlRateV2Response/Package[%i]/Service[%i]/Insurance", i, count, bss)); // X
					pt.vd(H("/IntlRateV2Response/Package[%i]/Service[%i]/InsComment", i, count, bss)); // X
					pt.vr(H("/IntlRateV2Response/Package[%i]/Service[%i]/ParcelIndemnityCoverage", i, count, bss)); // X
					poXMLScanner.Y(pNext.i());
					poXMLScanner.c("/CommercialPostage");

					if (bss.Yg(poXMLScanner.i())) {
						String resultTmp;
						resultTmp = p(poXMLScanner.i(), bss);
						pt.Ab(Y(resultTmp) > 0 ? resultTmp : "0.00");
					}
					else {
						pt.Ab("0.00");
					}

					try {
						poXMLScanner.Y(pNext.i());
						bss.YE(pNext.i());

						// try to set the id first from MAILSERVICE
						String node = bss.R(0);
						if (node == null) {
							pt.vu(0);
						}
						else if (p(node, "ID") == 0) {
							// Only a first attribute named ID is mapped to a service type.
							// Anything else, or a failure, leaves the type at 0.
							pt.vu(MapIntlServiceId(H(bss.w(0))));
						}
						else {
							pt.vu(0);
						}
						// fall through if not found
					}
					catch (Exception) {
						pt.vu(0); //don't know service type
					}
					pList.Add(pt);

					count++;

					// setup next recursion
					pNext.Y("/IntlRateV2Response/Package[");
					pNext.D(i + 1);
					pNext.c("]/Service[");
					pNext.D(count + 1);
					pNext.c("]");
				}
				ServicePackageResults.Add(sNext);
			}
			servicePackageIndex = 0;
		}

		private void RequestEndiciaRates() {
			// Partner rates cover only the first package, whatever the multiple-rate setting.
			servicePackageIndex = 0;
			int serviceType = GetServiceType();
			bool doMachinable = IsRatesIncluded();
			int specialServices = specialServiceCodes.X(0);
			bool isIntl = false;

			TextBuffer mailClass = new TextBuffer();

			// With the "all services" type the multi-rate partner request is used for both
			// domestic and international, so here isIntl means the all-rates request, not the
			// destination. The mail class still reflects the recipient's country.
			if (serviceType == 0) {
				mailClass.Y(Y(recipient.Y()) > 0 && d(recipient.Y(), "US") != 0 ? "International" : "Domestic");
				isIntl = true;
			}

			XmlWriter poxml = new XmlWriter();
			poxml.S(bsm);

			PackageItem package_tracker = (PackageItem)Packages.S(0);
			TextBuffer weight_tracker = new TextBuffer();

			CalculateWeight(package_tracker, weight_tracker);

			poxml.Y(isIntl ? "<PostageRatesRequest>\r\n" : "<PostageRateRequest>\r\n");

			if (Y(bsu.R()) != 0) {
				poxml.v("RequesterID", bsu.R());
			}
			else {
				poxml.v("RequesterID", bso.i());
			}
			poxml.c("<CertifiedIntermediary>\r\n");
			poxml.v("AccountID", bsu.i());
			poxml.v("PassPhrase", bsu.w());
			poxml.c("</CertifiedIntermediary>\r\n");

			poxml.v("MailClass", isIntl ? mailClass.i() : GetMailServiceName(serviceType));

			// Pricing, automation rate, sort type, entry facility and value are sent only on the
			// single-service request.
			if (!isIntl)
				poxml.v("Pricing", rateType.i());

			poxml.v("WeightOz", weight_tracker.i());
			k(poxml, package_tracker);

			TextBuffer length_tracker = new TextBuffer();
			TextBuffer width_tracker = new TextBuffer();
			TextBuffer height_tracker = new TextBuffer();

			length_tracker.Y(package_tracker.YB());
			width_tracker.Y(package_tracker.cX());
			height_tracker.Y(package_tracker.YR());

			if (length_tracker.e() > 0 || width_tracker.e() > 0 || height_tracker.e() > 0) {
				poxml.c("<MailpieceDimensions>\r\n");
				poxml.A("Length", length_tracker);
				poxml.A("Width", width_tracker);
				poxml.A("Height", height_tracker);
				poxml.c("</MailpieceDimensions>\r\n");
			}

			if (!isIntl)
				poxml.v("AutomationRate", automationRate == true ? "TRUE" : "FALSE");

			poxml.v("Machinable", doMachinable == true ? "TRUE" : "FALSE");

			if (!isIntl) {
				// For service types 81 and 79, sort type and entry facility are written through
				// the other writer method with its flag set to true; for every other type they are
				// written plainly.
				if (serviceType == 81 | serviceType == 79) {
					poxml.X("SortType", GetSortTypeName(sortType), true); // X
					// only required with standard/library mail
					poxml.X("EntryFacility", GetEntryFacilityName(entryFacility), true); // X
					// only required with standard/library mail	
				}
				else {
					poxml.v("SortType", GetSortTypeName(sortType));
					poxml.v("EntryFacility", GetEntryFacilityName(entryFacility));
				}
			}

			poxml.c("<Services");

			if ((specialServices & (1)) != 0) {
				poxml.c(" CertifiedMail=\"ON\"");
			}
			else {
				poxml.c(" CertifiedMail=\"OFF\"");
			}
			if ((specialServices & (2)) != 0 || Y(package_tracker.w()) > 0) {
				poxml.c(" COD=\"ON\"");
			}
			else {
				poxml.c(" COD=\"OFF\"");
			}
			// Having an insured value switches the insurance mode to 2, but only when the mode is
			// still 0, so a mode the caller chose is kept.
			if (bta == true && Y(package_tracker.Yw()) > 0 && bsq == 0) {
				bsq = 2;
			}
			if ((specialServices & (4)) != 0) {
				poxml.c(" InsuredMail=\"UspsOnline\"");
			}
			else {
				poxml.c(" InsuredMail=\"");
				poxml.c(Us(bsq));
				poxml.c("\"");
			}
			if ((specialServices & (1024)) != 0) {
				poxml.c(" DeliveryConfirmation=\"ON\"");
			}
			else {
				poxml.c(" DeliveryConfirmation=\"OFF\"");
			}
			if ((specialServices & (128)) != 0) {
				poxml.c(" ElectronicReturnReceipt=\"ON\"");
			}
			else {
				poxml.c(" ElectronicReturnReceipt=\"OFF\"");
			}
			// Bit 8192, or bit 8 together with a package setting of 1, turns on adult-signature
			// restricted delivery. Bit 8 on its own gives plain restricted delivery. Only the
			// "off" branch writes both attributes.
			if ((specialServices & (8)) != 0 || (specialServices & (8192)) != 0) {
				if (package_tracker.cs() == 1 || (specialServices & (8192)) != 0) {
					poxml.c(" AdultSignatureRestrictedDelivery=\"ON\"");
				}
				else {
					poxml.c(" RestrictedDelivery=\"ON\"");
				}
			}
			else {
				poxml.c(" RestrictedDelivery=\"OFF\"");
				poxml.c(" AdultSignatureRestrictedDelivery=\"OFF\"");
			}
			if ((specialServices & (32)) != 0) {
				poxml.c(" ReturnReceipt=\"ON\"");
			}
			else {
				poxml.c(" ReturnReceipt=\"OFF\"");
			}
			// Signature confirmation is turned on by bit 2048, or by any package setting other
			// than 0, 1 or 4.
			if ((specialServices & (2048)) != 0 || package_tracker.cs() != 1 && package_tracker.cs() != 0
				&& package_tracker.cs() != 4) {
				poxml.c(" SignatureConfirmation=\"ON\"");
			}
			else {
				poxml.c(" SignatureConfirmation=\"OFF\"");
			}
			if (package_tracker.cs() == 1 || (specialServices & (4096)) != 0) {
				poxml.c(" AdultSignature=\"ON\"");
			}
			else {
				poxml.c(" AdultSignature=\"OFF\"");
			}
			if ((specialServices & (16384)) != 0) {
				poxml.c(" AMDelivery=\"ON\"");
			}
			poxml.c("/>\r\n");

			if (!isIntl) {
				poxml.v("Value", valuesOfContents.w(0));
			}
			poxml.v("CODAmount", package_tracker.w());
			poxml.v("InsuredValue", package_tracker.Yw());

			poxml.v("FromPostalCode", sender.G());
			poxml.v("ToPostalCode", recipient.G());
			poxml.v("ToCountryCode", recipient.Y()); // X - use corrected value!
			poxml.c(isIntl ? "</PostageRatesRequest>\r\n" : "</PostageRateRequest>\r\n");

			if (isIntl) {
				N("postageRatesRequestXML", poxml.i(), "CalculatePostageRatesXML", false, "/Status",
					"/ErrorMessage");
			}
			else {
				N("postageRateRequestXML", poxml.i(), "CalculatePostageRateXML", false, "/Status",
					"/ErrorMessage");
			}

			// Results go into the existing group at index 0, which Reset always creates. This path
			// never adds a new group, and restriction results are left untouched.
			ItemList pList = ((ServiceRateGroup)ServicePackageResults.S(servicePackageIndex)).i();
			pList.Clear();

			if (isIntl) {
				String node = "/PostageRatesResponse";
				if (bss.Yg(node)) {
					bss.YE(node);
					int nCount = bss.EH();
					for (int i = 0; i < nCount; i++) {
						TextBuffer pNext = new TextBuffer();
						TextBuffer pTemp = new TextBuffer();

						pNext.Y(node);
						pNext.c("/[");
						pNext.D(i + 1);
						pNext.c("]");
						bss.YE(pNext.i());
						pTemp.Y(bss.Ec());
						// Only child nodes whose name contains "PostagePrice" are read; other
						// children of the response are skipped.
						if (pTemp.w("PostagePrice")) {
							pNext.c("/Postage");
							if (bss.Yg(pNext.i())) {
								PostageRate pt = new PostageRate();
								// Zone is written at index 0 for each price, so the last price
								// read wins.
								zones.p(0, E(pNext.i(), "/Zone"));
								pt.vQ(E(pNext.i(), "/MailService"));
								pt.vu(ParseMailServiceName(E(pNext.i(), "/MailService")));

								// get the rate
								bss.YE(pNext.i());
								pt.vg(bss.p("TotalAmount"));
								pList.Add(pt);
							}
						}
					}
				}
			}
			else { // old single rate request
				PostageRate pt = new PostageRate();
				zones.p(0, E("/PostageRateResponse", "/Zone"));
				pt.vQ(UJ("/PostageRateResponse/Postage/MailService"));
				pt.vu(ParseMailServiceName(UJ("/PostageRateResponse/Postage/MailService")));
				pt.vg(UJ("/PostageRateResponse/Postage/Rate"));
				pList.Add(pt);
			}
		}

		// ' <summary>
		// ' Acquires DomsticRate data for a stamps.com data acquisition
		// ' </summary>
		// ' <remarks>
		// ' </remarks>
		private void RequestStampsRates() {
			XmlWriter poxml = new XmlWriter();
			TextBuffer mLen = new TextBuffer();
			TextBuffer recType = new TextBuffer();

			// set restrictions to default
			RestrictionResults.Clear();

			// set rates to default
			ServicePackageResults.Clear();

			ResetList(restrictions);
			ResetList(zones);
			ResetList(prohibitions);
			ResetList(observations);

			recType.Y(Ux(GetServiceType()));

			// One call and one parse per package, in every mode. Each parse adds its own group, so
			// result indexes follow package order, but only for packages whose response contains
			// rates.
			for (int i = 0; i < Packages.p(); i++) { // for each .Rate call
				servicePackageIndex = i;
				PackageItem package_tracker = (PackageItem)Packages.S(servicePackageIndex);
				poxml.O(); //N
				poxml.i("Rate"); //tag
				CalculateRealWeight(package_tracker, mLen); //length

				poxml.X("FromZIPCode", sender.H(), false); // add fromzip: input valid, output valid

				if (Y(recipient.Y()) > 0 && d(recipient.Y(), "US") != 0) {
					poxml.X("ToCountry", GetRecipientCountry(), false); // add country
				}
				else {
					poxml.X("ToZIPCode", recipient.H(), false); // add tozip
				}
				l(poxml, shipDate, package_tracker, recType, mLen, IsRatesIncluded(), "");

				poxml.t("Rate");
				e("GetRates", poxml.i(), poxml.e());

				ParseStampsRates(); // do HTTP Request + parse domestic rates
			}
			servicePackageIndex = 0;
		}

		// ' <summary>
		// ' Gets rates from xml response buffer
		// ' </summary>
		// ' <remarks>
		// ' </remarks>
		private void ParseStampsRates() {
			String node = "/Envelope/Body/GetRatesResponse/Rates";
			// With no Rates node, nothing is added for this package, and later result indexes
			// shift away from package indexes.
			if (bss.Yg(node)) {
				ServiceRateGroup postageList = new ServiceRateGroup();
				ItemList pList = postageList.i();

				PackageItem package_tracker = (PackageItem)Packages.S(servicePackageIndex);

				TextBuffer pNext = new TextBuffer();
				TextBuffer addOnNext = new TextBuffer();

				bss.YE(node); //set to rate
				int nCount = bss.EH();
				RestrictionSet rList = new RestrictionSet();

				EnsureListSize(zones); EnsureListSize(restrictions); EnsureListSize(prohibitions); EnsureListSize(observations); //set optional info

				for (int i = 0; i < nCount; i++) {
					PostageRate pt = new PostageRate();
					TextBuffer pTemp = new TextBuffer();

					pNext.Y(node);
					pNext.c("/[");
					pNext.D(i + 1);
					pNext.c("]");
					bss.YE(pNext.i());

					pt.vu(UI(E(pNext.i(), "/ServiceType")));
					pt.vQ(Uw(pt.jN()));
					pt.vp(E(pNext.i(), "/PackageType"));
					pt.vv(E(pNext.i(), "/DeliverDate"));
					pt.vo(E(pNext.i(), "/Zone"));
					pt.vk(E(pNext.i(), "/MaxDimensions"));
					pt.vc(E(pNext.i(), "/MaxWeighting"));
					pt.vT(E(pNext.i(), "/ShipDate"));
					pt.vA(E(pNext.i(), "/DeliverDays"));
					pt.vg(E(pNext.i(), "/Amount")); //get the rate

					rList.b().F(E(pNext.i(), "/Restrictions"));
					// Zone, restrictions, prohibitions and observations are overwritten for each
					// rate, so the package slot ends up holding the values of the last rate
					// returned.
					zones.p(servicePackageIndex, pt.jl());
					restrictions.p(servicePackageIndex, E(pNext.i(), "/Restrictions"));
					prohibitions.p(servicePackageIndex, E(pNext.i(), "/Prohibitions"));
					observations.p(servicePackageIndex, E(pNext.i(), "/Observations"));

					// The package's dimensions and weight are overwritten with the values the
					// service returned, once for each rate, and the last rate wins.
					package_tracker.Mu(((ValueComparer)this).H(E(pNext.i(), "/Length")));
					package_tracker.sn(((ValueComparer)this).H(E(pNext.i(), "/Width")));
					package_tracker.ML(((ValueComparer)this).H(E(pNext.i(), "/Height")));

					// get package size - try to figure out the Usps size IDs
					l(E(pNext.i(), "/PackageType"), package_tracker);

					// weight is split up into 2 nodes and we have to recreate it with " lbs" and " oz" after the node values
					pTemp.D(((ValueComparer)this).H(E(pNext.i(), "/WeightLb")));
					pTemp.c(" lbs");
					pTemp.D(((ValueComparer)this).H(E(pNext.i(), "/WeightOz")));
					pTemp.c(" oz");
					package_tracker.st(pTemp.i());

					// get the addons
					addOnNext.Y(pNext.i());
					addOnNext.c("/AddOns");

					if (bss.Yg(addOnNext.i())) {
						bss.YE(addOnNext.i());
						int addOnCount = bss.EH();
						for (int j = 0; j < addOnCount; j++) {
							// The add-on path is rebuilt from the rate path on every pass, because
							// the path used for the Yg check above had no index.
							addOnNext.Y(pNext.i());
							addOnNext.c("/AddOns");
							addOnNext.c("/[");
							addOnNext.D(j + 1);
							addOnNext.c("]");
							bss.YE(addOnNext.i());
							v(addOnNext, pt);
						}
					}
					pList.Add(pt);
				}
				RestrictionResults.Add(rList);
				ServicePackageResults.Add(postageList);
			}
		}

		// ' <summary>
		// ' Requests service standard information (delivery days or commitment) for the current service type
		// ' </summary>
		public void BuildServiceLabelRequest() {
			// These two partner types are refused before any request is built.
			if (bsr == 1) { // do endicia
				throw new ServiceException(528, "Endicia does not support this functionality.");
			}
			else if (bsr == 2) { //do stamps.com
				throw new ServiceException(528, "Stamps.com does not support this functionality.");
			}

			XmlWriter poxml = new XmlWriter();
			String service = "";

			if (GetServiceType() == 72) { //priority mail
				service = "PriorityMailRequest";
			}
			else if (GetServiceType() == 70) { //express mail
				service = "ExpressMailCommitmentRequest";
			}
			else { //standard post
				service = "StandardBRequest";
			}

			poxml.c("<");
			poxml.c(service);
			poxml.c(" USERID=\"");
			poxml.c(bsu.R());
			poxml.c("\" PASSWORD=\"");
			poxml.c(bsu.w());
			poxml.c("\">");

			if (GetServiceType() == 70) { //express mail options
				poxml.v("OriginZIP", sender.H());
				poxml.v("DestinationZIP", recipient.H());
				poxml.c("<Date></Date>");
			}
			else { //rest
				poxml.v("OriginZip", sender.H());
				poxml.v("DestinationZip", recipient.H());
			}
			poxml.t(service);

			if (GetServiceType() == 72) { //priority mail
				g(poxml.i(), "PriorityMail");
			}
			else if (GetServiceType() == 70) { //express mail
				g(poxml.i(), "ExpressMailCommitment");
			}
			else { //standard post
				g(poxml.i(), "StandardB");
			}

			if (GetServiceType() == 70) { //express mail options
				// The zip codes echoed back by the service overwrite the sender and recipient
				// addresses.
				sender.w(E("", "/OriginZIP"));
				recipient.w(E("", "/DestinationZIP"));

				commitmentInfo.Y(E("", "/Commitment/CommitmentSequence"));
				// Only a slice of the returned commitment sequence is kept, taken from offsets 2
				// and 3 of the text.
				commitmentInfo.k(2, 3);
			}
			else { //rest
				sender.w(E("", "/OriginZip"));
				recipient.w(E("", "/DestinationZip"));

				commitmentInfo.Y(E("", "/Days"));
			}
		}

		// ' <summary>
		// ' Resets the object to its default values
		// ' </summary>
		// ' <remarks>
		// ' </remarks>
		public override void Reset() {
			ResetList(areasServed);
			automationRate = false;
			useDimensionalWeight = false;
			multipleRates = false;
			ResetList(customsForms);
			commitmentInfo.O();
			shipDate.O();
			ResetList(expressMail);
			servicePackageIndex = 0;

			//rate query results
			machinableFlags.E();
			// The default machinable flag is "True", which IsRatesIncluded reads as true.
			machinableFlags.F("True");

			// Set initial values for specialized class-level QueryLists
			ResetList(observations); // Observations
			Packages.Clear();
			ServicePackageResults.Clear();
			ResetList(zones); // Service Codes (Rates)
			ResetList(prohibitions); // Prohibitions
			specialServiceCodes.E();
			specialServiceCodes.i(0);

			recipient.p(); //recipient;
			serviceTypes.E();
			serviceTypes.i(0);

			ResetList(restrictions); // Restriction Codes
			sender.p(); //sender;
			sortType = 0;
			serviceIndex = 0;

			ResetList(valuesOfContents);

			ResetList(senderZipCodes);
			ResetList(recipientZipCodes);
			ResetList(recipientCountryCodes);
			// The default destination is "US", so a fresh object in multiple-rate mode takes the
			// domestic path.
			recipientCountryCodes.p(0, "US"); // default destin. country code

			ResetList(intlOriginZips);
			ResetList(intlDestinationPostalCodes);
			ResetList(intlAcceptanceDateTimes);

			// Exactly one empty result group is always kept, so result lookups at index 0 do not
			// fail before the first request.
			ServiceRateGroup emptySL = new ServiceRateGroup(); // there is always one service list
			ServicePackageResults.Add(emptySL);
			RestrictionResults.Clear();

			// The base reset runs after the local state is set up; the value below is assigned
			// after it, so the base reset cannot override it.
			base.Reset(); // call base member to reset headers + send client information

			//testing, a new basic default for service request
			bsm = true;
		}

		// ' <summary>
		// ' Provides USPS REST service return option conversion from QueryTool format to documented postal format 
		// ' </summary>
		// ' <param name="ae">
		// ' QueryTool styled service list
		// ' </param>
		private String GetMailServiceName(int ae) // convert mail service type from QueryTool format to usps format
		{
			switch (ae) {
				case 0:
					// For the "all services" type, the first partner gets an empty name while
					// other paths get "ALL".
					return (bsr == 1 ? "" : "ALL");
				case 70:
					if (bsr == 1) {
						return "Express";
					}
					else if (bb() == true && bP() == true) {
						return "EXPRESS SH COMMERCIAL";
					}
					else if (Q() == true && bP() == true) {
						return "EXPRESS HFP COMMERCIAL";
					}
					else if (bP() == true) {
						return "EXPRESS COMMERCIAL";
					}
					else if (bb() == true) {
						return "EXPRESS SH";
					}
					else if (Q() == true) {
						return "EXPRESS HFP";
					}
					else {
						return "EXPRESS";
					}
				case 72:
					if (bsr == 1) {
						return "Priority";
					}
					else if (bP() == true) {
						return Q() == true ? "PRIORITY HFP COMMERCIAL" : "PRIORITY COMMERCIAL";
					}
					else {
						return "PRIORITY";
					}
				case 71:
					if (bsr == 1) {
						return "First";
					}
					else if (bP() == true) {
						return Q() == true ? "FIRST CLASS HFP COMMERCIAL" : "FIRST CLASS COMMERCIAL";
					}
					else {
						return "FIRST CLASS";
					}
				case 73:
					// Type 73 has one name for partner 1 and one of two names on other paths,
					// chosen by the B flag.
					return bsr == 1 ? "ParcelPost" : (B == true ? "STANDARD POST" : "PARCEL");
				case 75:
					return bsr == 1 ? "MediaMail" : "MEDIA";
				case 76:
					return bsr == 1 ? "LibraryMail" : "LIBRARY";
				case 77:
					return bsr == 1 ? "" : "ONLINE";
				case 79:
					return bsr == 1 ? "ParcelSelect" : "";
				case 80:
					return bsr == 1 ? "CriticalMail" : "";
				case 81:
					return bsr == 1 ? "StandardMail" : "";
				case 82:
					return bsr == 1 ? "ExpressMailInternational" : "";
				case 84:
					return bsr == 1 ? "PriorityMailInternational" : "";
				case 83:
					return bsr == 1 ? "FirstClassMailInternational" : "";
				case 78:
					return bsr == 1 ? "GXG" : "";
				case 74:
					break;
			}
			return "";
		}

		// ' <summary>
		// ' Provides USPS REST service return option conversion from documented postal format to QueryTool format 
		// ' </summary>
		// ' <param name="ae">
		// ' returned service option from post office
		// ' </param> 
		private int ParseMailServiceName(String ae) // convert mail service type from usps format (value) to QueryTool format (id)
		{
			TextBuffer mailClass = new TextBuffer();
			mailClass.Y(ae);
			if (mailClass.w("Priority Mail") && !mailClass.w("Express") && !mailClass.w("International")) {
				return 72;
			}
			else if (mailClass.w("First-Class Mail")) {
				return 71;
			}
			else if (mailClass.w("Parcel Post")) {
				return 73;
			}
			else if (mailClass.w("Media Mail")) {
				return 75;
			}
			else if (mailClass.w("Library Mail")) {
				return 76;
			}
			else if ((mailClass.w("Express Mail") || mailClass.w("Priority Mail Express")) && !mailClass.w("International")) {
				return 70;
			}
			else if (mailClass.g("Express Mail International") ||
				mailClass.g("Priority Mail Express International")) {
				return 82;
			}
			else if (mailClass.g("Priority Mail International")) {
				return 84;
			}
			else if (mailClass.g("First Class Mail International") ||
				mailClass.g("First Class Package International")) {
				return 83;
			}
			else {
				return 0;
			}
		}

		// ' <summary>
		// ' Provides USPS RateV4 service return option conversion from numeric format to QueryTool format 
		// ' </summary>
		// ' <param name="ae">
		// ' returned service option from post office
		// ' </param> 
		private int MapRateClassId(int ae) // convert mail service type from usps format (value) to QueryTool format (id)
		{
			// Unlisted class IDs map to 0 (unknown) and are never rejected.
			switch (ae) {
				// priority-styled
				case 1:
					return 72;
				case 16:
				case 17:
				case 18:
				case 22:
				case 28:
				case 29:
				case 30:
				case 31:
				case 32:
				case 33:
				case 34:
				case 35:
				case 36:
				case 37:
				case 38:
				case 39:
				case 40:
				case 41:
				case 42:
				case 43:
				case 44:
				case 45:
				case 46:
				case 47:
				case 48:
				case 49:
				case 50:
				case 58:
				case 59:
					return 72;

				// first class
				case 0:
					return 71;
				case 12:
				case 19:
				case 53:
				case 61:
					return 71;

				// express styled 
				case 2:
					return 70;
				case 3:
				case 13:
				case 23:
				case 25:
				case 55:
				case 56:
				case 57:
				case 62:
				case 63:
				case 64:
					return 70;
				case 27:
					return 70;

				// parcel
				case 4:
					return 73;

				// media mail
				case 6:
					return 75;

				// library mail
				case 7:
					return 76;

				default:
					return 0;
			}
		}

		// ' <summary>
		// ' Provides USPS INTL. RATES service return option conversion from numeric format to QueryTool format 
		// ' </summary>
		// ' <param name="ae">
		// ' returned service option from post office
		// ' </param> 
		private int MapIntlServiceId(int ae) {
			switch (ae) {
				case 1:
					return 82; //express-usps
				case 2:
					return 84; //priority-usps
				case 4:
				case 5:
				case 6:
				case 7:
					return 78; //gxg
				case 11:
				case 16:
				case 18:
				case 19:
				case 20:
				case 22:
				case 23:
				case 24:
				case 25:
					return 84; //priority-usps
				case 9:
				case 8:
					return 84; //priority-usps
				case 10:
				case 17:
				case 26:
				case 27:
					return 82; //express-usps
				case 12:
					return 78; //gxg
				case 13:
				case 14:
				case 15:
				case 21:
					return 83; //first-class-usps
				default:
					return 0;
			}
		}

		// ' <summary>
		// ' Provides USPS service container type conversion back to about 47 documented possibilities 
		// ' </summary>
		// ' <param name="ae">
		// ' container id
		// ' </param> 
		private String GetContainerName(int ae) {
			switch (ae) {
				case 0:
					return ""; // key for none
				case 31:
					return "VARIABLE";
				case 4:
					return "FLAT RATE ENVELOPE";
				case 5:
					return "LEGAL FLAT RATE ENVELOPE";
				case 6:
					return "PADDED FLAT RATE ENVELOPE";
				case 7:
					return "GIFT CARD FLAT RATE ENVELOPE";
				case 8:
					return "WINDOW FLAT RATE ENVELOPE";
				case 10:
					return "SM FLAT RATE ENVELOPE";
				case 18:
					return "FLAT RATE BOX";
				case 19:
					return "SM FLAT RATE BOX";
				case 20:
					return "MD FLAT RATE BOX";
				case 21:
					return "LG FLAT RATE BOX";
				case 24:
					return "REGIONALRATEBOXA";
				case 25:
					return "REGIONALRATEBOXB";
				case 45:
					return "REGIONALRATEBOXC";
				case 26:
					return "RECTANGULAR";
				case 27:
					return "NONRECTANGULAR";
			}
			return "";
		}

		private String GetIntlContainer(int ae, int ah) {
			// A size that maps to "REGULAR" gets no container at all. Only type 26 counts as
			// rectangular; every other type is sent as non-rectangular.
			if (d(UV(ah), "REGULAR") == 0) {
				return "";
			}
			else {
				// international encoding + rates non-committal
				return ae == 26 ? "RECTANGULAR" : "NONRECTANGULAR";
			}
		}

		// ' <summary>
		// ' Provides USPS service mail type conversion back originally set categories 
		// ' </summary>
		// ' <param name="ae">
		// ' mail type id
		// ' </param>
		private String GetFirstClassMailType(int ae) {
			switch (ae) {
				case 2:
					return "LETTER";
				case 31:
					return "PARCEL";
				case 3:
					return "FLAT";
			}
			return "";
		}

		// ' <summary>
		// ' Provides USPS mail type conversion to basic 3 values
		// ' </summary>
		// ' <param name="ae">
		// ' mail type id
		// ' </param>
		// 
		private int ParseFirstClassMailType(String ae) {
			if (d(ae, "LETTER") == 0) {
				return 2;
			}
			else if (d(ae, "PARCEL") == 0) {
				return 31;
			}
			else if (d(ae, "FLAT") == 0) {
				return 3;
			}
			else {
				return 0;
			}
		}

		// ' <summary>
		// ' Provides USPS service mail type conversion back to documented values from internal keys
		// ' </summary>
		// ' <param name="ae">
		// ' mail type id
		// ' </param>
		private String GetIntlMailType(int ae) {
			switch (ae) {
				case 2:
					return "All";
				case 31:
					return "Package";
				case 1:
					return "Postcards or aerogrammes";
				case 3:
					return "LargeEnvelope";
				case 4:
					return "Envelope";
				case 18:
				case 19:
				case 20:
				case 21:
					return "FlatRate";
			}
			// Unknown types fall back to "All".
			return "All";
		}

		// ' <summary>
		// ' Provides USPS standard mail conversion back to documented string values from internal keys
		// ' </summary>
		// ' <param name="ae">
		// ' standard mail sort status
		// ' </param>
		private String GetSortTypeName(int ae) {
			switch (ae) {
				case 1:
					return "BMC";
				case 2:
					return "FiveDigit";
				case 3:
					return "MixedBMC";
				case 4:
					return "Nonpresorted";
				case 5:
					return "Presorted";
				case 6:
					return "SCF";
				case 7:
					return "SinglePiece";
				case 8:
					return "ThreeDigit";
			}
			return "";
		}

		// ' <summary>
		// ' Provides USPS standard mail conversion back to documented string values from internal keys
		// ' </summary>
		// ' <param name="ae">
		// ' standard mail entry id
		// ' </param> 
		private String GetEntryFacilityName(int ae) {
			switch (ae) {
				case 1:
					return "DBMC";
				case 2:
					return "DDU";
				case 3:
					return "DSCF";
				case 4:
					return "OBMC";
				case 5:
					return "Other";
			}
			return "";
		}

		// ' <summary>
		// ' Reads add-on details of the current service into a string buffer
		// ' </summary>
		// ' <param name="ae">
		// ' string buffer to write to
		// ' </param>
		// ' <param name="ah">
		// ' request string for addon details
		// ' </param> 
		// ' <param name="aj">
		// ' addon index
		// ' </param> 
		// 
		private void GetAddOnInfo(TextBuffer ae, String ah, int aj) // gets addon info
		{
			// validate param1 
			ItemList temp = ((ServiceRateGroup)ServicePackageResults.S(servicePackageIndex)).i(); //based off current package request

			// The bound uses ">" rather than ">=", so an index equal to the count passes this
			// check.
			if (serviceIndex > temp.p()) {
				throw new ServiceException(432, "Invalid ServiceIndex (out of bounds).");
			}
			PostageRate stemp = (PostageRate)temp.S(serviceIndex);

			// The add-on bound is likewise inclusive of the count.
			if (aj > stemp.xA()) {
				throw new ServiceException(432, "Invalid AddOnIndex (out of bounds).");
			}
			t(ae, ah, aj, stemp);
		}

		// ' <summary>
		// ' Provides USPS length/girth regular status testing
		// ' </summary>
		// ' <param name="ae">
		// ' package size tracker to compute with
		// ' </param>
		private int GetDimensionalWeight(PackageItem ae) {
			// Dimensional weight in ounces: length × width × height divided by 194, rounded up to
			// a whole pound, then times 16. For example, 12 × 12 × 12 = 1728, and 1728 / 194 ≈
			// 8.9, which rounds up to 9 pounds, or 144 ounces. The float division is what makes
			// the round-up test on the next lines meaningful.
			float gaps = ((float)(UU(ae.YB()) * UU(ae.cX()) * UU(ae.YR()))) / 194;
			int gt = (int)gaps;
			// Any fractional remainder bumps the result up one whole pound, so 8.01 pounds becomes
			// 9 and never 8.
			if (gaps - gt > 0) {
				gt += 1;
			}
			return (gt * 16);
		}

		// ' <summary>
		// ' Sets weight_tracker (helper function for calculating weights)
		// ' </summary>
		// ' <param name="ae">
		// ' package size tracker to compute from
		// ' </param> 
		// ' <param name="ah">
		// ' weight_tracker reference to store total ounces into
		// ' </param> 
		// 
		private void CalculateWeight(PackageItem ae, TextBuffer ah) // sets overall package wt
		{
			ah.O();
			//check for base weight
			int ozbase = Uh(ae.cw()); // get ounces from input scrap

			if (useDimensionalWeight == true) {
				int calcVol = GetDimensionalWeight(ae);
				//check for regular volume to favor
				if (calcVol > ozbase) {
					ozbase = calcVol; //favor
				}
			}
			ah.D(ozbase);
		}

		// ' <summary>
		// ' Sets weight_tracker (helper function for calculating weights)
		// ' </summary>
		// ' <param name="ae">
		// ' package size tracker to compute from
		// ' </param> 
		// ' <param name="ah">
		// ' weight_tracker reference to store total ounces into
		// ' </param> 
		// 
		private void CalculateRealWeight(PackageItem ae, TextBuffer ah) // sets overall package wt realistically
		{
			ah.O();

			//add real weight to fill schemes
			String rbase = ae.cw();
			ah.Y(rbase);

			if (useDimensionalWeight == true) {
				//retrocheck base, add values
				TextBuffer size = new TextBuffer();
				R(rbase, size);
				double calcVol = UU(size.i());
				X(rbase, size);
				calcVol += UU(ah.i()); // add new readings
				int calcRD = GetDimensionalWeight(ae); // get standard volume of package

				// The real weight is kept as text unless the dimensional weight is larger. Only in
				// that case is the buffer replaced by dimensional ounces.
				if (calcVol < calcRD) {
					ah.O();
					ah.D(calcRD);
				}
			}
		}

		// ' <summary>
		// ' helps in Rates, Rests, Service Times
		// ' sets all response information based upon key response pieces
		// ' combines Rates and Restrictions scraping into one point
		// ' </summary>
		// ' <remarks>
		// ' responsible for 	- Rating.Rates, Rating.Restrictions, Rating.Observations, Rating.Prohibitions,
		// '		  			  Rating.AreaServed, Rating.Commitments, Rating.DeliveryDate, Rating.ShipDate, 
		// '			  		  Rating.DeliveryDays, Rating.PackageTypeDescription, Rating.PackageMaxDimensions,
		// '		  			  Rating.PackageMaxWeight, Rating.PackageType, Rating.RateIndicator 
		// '							
		// ' </remarks>
		// ' <param name="ae">
		// ' core response
		// ' </param>
		// 
		protected internal override String GetResponseValue(RequestContext ae) {
			if (ae.w("CommercialRate")) {
				if (ae.v()) { // max index check
					int index = ae.b();
					ItemList pList = ((ServiceRateGroup)ServicePackageResults.S(servicePackageIndex)).i();
					// An out-of-range rate index returns "0.00" rather than throwing.
					if (index < 0 || index >= pList.p()) {
						return "0.00";
					}
					PostageRate pt = (PostageRate)pList.S(index); // get current postage
					return pt.jy();
				}
			}
			else if (ae.w("RateType")) {
				if (ae.v()) {
					return rateType.i();
				}
				else {
					rateType.Y(ae.A());
				}
			}
			else if (ae.w("SortType")) {
				if (ae.v()) {
					return "" + sortType;
				}
				else {
					sortType = ae.k();
				}
			}
			else if (ae.w("EntryFacility")) {
				if (ae.v()) {
					return "" + entryFacility;
				}
				else {
					entryFacility = ae.k();
				}
			}
			// read-write ranges for peers
			else if (ae.w("RatesSpecialServices")) {
				if (ae.v()) {
					return ValueComparer.O(((int)specialServiceCodes.X(servicePackageIndex)));
				}
				else {
					EnsureListSize(specialServiceCodes);
					specialServiceCodes.g(servicePackageIndex, ae.k());
				}
			}
			else if (ae.w("ServiceClassId")) {
				if (ae.v()) {
					ItemList pList = ((ServiceRateGroup)ServicePackageResults.S(servicePackageIndex)).i();
					// There is no bounds check here, unlike CommercialRate.
					return "" + ((PostageRate)pList.S(ae.b())).E();
				}
			}
			// read-only "atomic" values for peers
			else if (ae.w("DimensionalWeight")) {
				if (ae.v()) {
					int index = ae.b();
					if (index < 0 || index >= Packages.p()) {
						return "";
					}
					PackageItem package_tracker = (PackageItem)Packages.S(index);
					return "" + (int)GetDimensionalWeight(package_tracker) + "";
				}
			}
			// read-write with logic for peers
			else if (ae.w("UseDimensionalWeight")) {
				if (ae.v()) {
					return useDimensionalWeight == true ? "True" : "False";
				}
				else {
					useDimensionalWeight = ae.O();
				}
			}
			else if (ae.w("MultipleRates")) {
				if (ae.v()) {
					return multipleRates == true ? "True" : "False";
				}
				else {
					multipleRates = ae.O();
				}
			}
			else if (ae.w("ServicePackageIndex")) {
				if (ae.v()) {
					return "" + servicePackageIndex;
				}
				else {
					// Setting the index here performs no validation. Later getters use it as is,
					// and the next request resets it to 0.
					servicePackageIndex = ae.k();
				}
			}
				// handling the side effects of increasing lists --> should be included in _affected_
			else if (ae.w("SenderZipCode")) {
				// The list is grown even on a read, so reading a zip code at a new index can
				// enlarge the list.
				EnsureListSize(senderZipCodes);
				if (ae.v()) {
					return senderZipCodes.w(servicePackageIndex);
				}
				else {
					senderZipCodes.p(servicePackageIndex, ae.p());
				}
			}
			else if (ae.w("RecipientZipCode")) {
				EnsureListSize(recipientZipCodes);
				if (ae.v()) {
					return recipientZipCodes.w(servicePackageIndex);
				}
				else {
					recipientZipCodes.p(servicePackageIndex, ae.p());
				}
			}
			else if (ae.w("RecipientCountryCode")) {
				EnsureListSize(recipientCountryCodes);
				if (ae.v()) {
					return recipientCountryCodes.w(servicePackageIndex);
				}
				else {
					recipientCountryCodes.p(servicePackageIndex, ae.p());
				}
			}
			else if (ae.w("RestrictionsCount")) {
				if (ae.v()) {
					// A package with no restriction set reports 0 rather than failing.
					if (servicePackageIndex >= RestrictionResults.p()) {
						return "0";
					}
					else {
						return "" + ((RestrictionSet)RestrictionResults.S(servicePackageIndex)).b().t();
					}
				}
			}
			else if (ae.w("Restrictions")) {
				if (ae.v()) {
					if (servicePackageIndex >= RestrictionResults.p()) {
						return "";
					}
					HashStore rNode_Tracker = ((RestrictionSet)RestrictionResults.S(servicePackageIndex)).b();
					int ridx = ae.b();

					if (ridx >= rNode_Tracker.t()) {
						return "";
					}
					return rNode_Tracker.w(ridx);
				}
			}
			else if (ae.w("IntlDestinationPostalCode")) {
				EnsureListSize(intlDestinationPostalCodes);
				if (ae.v()) {
					return intlDestinationPostalCodes.w(servicePackageIndex);
				}
				else {
					intlDestinationPostalCodes.p(servicePackageIndex, ae.p());
				}
			}
			else if (ae.w("IntlAcceptanceDateTime")) {
				EnsureListSize(intlAcceptanceDateTimes);
				if (ae.v()) {
					return intlAcceptanceDateTimes.w(servicePackageIndex);
				}
				else {
					intlAcceptanceDateTimes.p(servicePackageIndex, ae.p());
				}
			}
			else if (ae.w("IntlOriginZip")) {
				EnsureListSize(intlOriginZips);
				if (ae.v()) {
					return intlOriginZips.w(servicePackageIndex);
				}
				else {
					intlOriginZips.p(servicePackageIndex, ae.p());
				}
			}
			else if (ae.w("ShipDate")) {
				if (ae.v()) {
					return shipDate.i();
				}
				else {
					shipDate.Y(ae.p());
				}
			}
				// handling all readers and single pass writers
			else if (ae.w("ServiceIndex")) {
				if (ae.v()) {
					return serviceIndex + "";
				}
				else {
					serviceIndex = ae.k();
				}
			}
			else if (ae.w("AddOnCount")) {
				if (ae.v()) {
					TextBuffer nt = new TextBuffer();
					GetAddOnInfo(nt, "AddOnCount", 0);
					return nt.i();
				}
			}
			else if (ae.w("AddOnType")) {
				if (ae.v()) {
					TextBuffer nt = new TextBuffer();
					GetAddOnInfo(nt, "AddOnType", ae.b());
					return nt.i();
				}
			}
			else if (ae.w("AddOnAmount")) {
				if (ae.v()) {
					TextBuffer nt = new TextBuffer();
					GetAddOnInfo(nt, "AddOnAmount", ae.b());
					return nt.i();
				}
			}
			else if (ae.w("AddOnTypeDescription")) {
				if (ae.v()) {
					TextBuffer nt = new TextBuffer();
					GetAddOnInfo(nt, "AddOnTypeDescription", ae.b());
					return nt.i();
				}
			}
			else if (ae.w("AddOnAggregate")) {
				if (ae.v()) {
					TextBuffer nt = new TextBuffer();
					GetAddOnInfo(nt, "AddOnAggregate", ae.b());
					return nt.i();
				}
			}
				// handling rates 
			else if (ae.w("PackageWidth")) {
				if (ae.v()) {
					return ((PackageItem)Packages.S(ae.b())).cB();
				}
				else {
					((PackageItem)Packages.S(ae.b())).sw(ae.p());
					// Setters return an empty string here, the same as the fall-through after the
					// if-chain.
					return "";
				}
			}
			else if (ae.w("PackageHeight")) {
				if (ae.v()) {
					return ((PackageItem)Packages.S(ae.b())).Yd();
				}
				else {
					((PackageItem)Packages.S(ae.b())).MM(ae.p());
					return "";
				}
			}
			else if (ae.w("PackageLength")) {
				if (ae.v()) {
					return ((PackageItem)Packages.S(ae.b())).Ya();
				}
				else {
					((PackageItem)Packages.S(ae.b())).Mn(ae.p());
					return "";
				}
			}
			else if (ae.w("PackageGirth")) {
				if (ae.v()) {
					return ((PackageItem)Packages.S(ae.b())).Ys();
				}
				else {
					((PackageItem)Packages.S(ae.b())).Z(ae.p());
					return "";
				}
			}
			else {
				// Unrecognized property names are passed to the base class.
				return base.GetResponseValue(ae);
			}
			return "";
		}
	}
}
