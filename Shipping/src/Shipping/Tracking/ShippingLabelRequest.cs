/*
 * Builds and sends USPS international label and customs-form requests as XML, then stores the
 * postage, tracking numbers and label images that come back. Customs, return-address and output
 * settings sit in private fields, set through the public setters or through ProcessCustomField and
 * restored to defaults by ResetState. RequestPostage picks one of three request builders from the
 * value of bsr. One writes a CreateIndicium request, one writes a LabelRequest or a file-based
 * request, and the default sends FirstClass, Priority or Express international requests through g.
 * The CN22 and CP72 submit methods build their own customs requests, and SaveLabelImages then
 * writes the returned form or label images to disk before handing off to the base class.
 */
using System;

namespace Shipping.Tracking
{
	/// <summary>
	/// Holds one international shipment's customs data and turns it into provider-specific request
	/// XML. Most address, package and account values come from inherited members, and this class
	/// adds the customs fields and the per-provider request shapes.
	/// </summary>
	internal sealed class ShippingLabelRequest : IShipDetails {
		/// <summary>
		/// The constructor loads the defaults through ResetState. Every value ResetState passes to
		/// a validating setter is inside that setter's range (0 for contents type, image layout and
		/// non-delivery option, 1 for customs form type), so those calls do not raise the caught
		/// ServiceException.
		/// </summary>
		public ShippingLabelRequest(Object initiator, Object initiatorInfo) : base(initiator, initiatorInfo) {
			try {
				ResetState();
			}
			catch ( ServiceException e ) {
			}
		}

		/// <summary>
		/// Index into the eight content-type names in GetContentTypeName. SetContentsType accepts
		/// only 0 through 7.
		/// </summary>
		private int contentsType;
		/// <summary>
		/// Unvalidated. GetDeliveryTypeName maps 0 to Airmail and 1 to Surface, and any other value
		/// becomes an empty string.
		/// </summary>
		private int deliveryType;
		/// <summary>
		/// Range 0 to 3, matching the four layout names in GetImageLayoutName.
		/// </summary>
		private int imageLayout;
		/// <summary>
		/// Range 0 to 2, meaning Return, Redirect or Abandon. Value 1 (Redirect) is what makes the
		/// request builders emit the alternate return or RedirectTo address.
		/// </summary>
		private int nonDeliveryOption;
		/// <summary>
		/// Limited by its setter to 78, 82, 83 or 84. ResetState assigns 82 directly, and
		/// RequestPostage and the mail-class lookups switch on this value.
		/// </summary>
		private int internationalServiceType;
		/// <summary>
		/// 1 or 2. The LabelRequest writes 1 as Form2976 and 2 as Form2976A.
		/// </summary>
		private int customsFormType;
		/// <summary>
		/// Set only through the APOFPOServiceType custom field, without validation. ResetState sets
		/// it to -1, which makes the LabelRequest choose the mail class from the package weight
		/// instead of GetDomesticMailClass.
		/// </summary>
		private int apoFpoServiceType;

		/// <summary>
		/// When true, WriteInternationalRequest swaps the two sender address lines it writes as
		/// FromAddress1 and FromAddress2.
		/// </summary>
		private bool standardizeAddress;
		/// <summary>
		/// Consulted only for Priority international requests (service 84) that carry a positive
		/// insured amount. It decides whether Insured is Y or N.
		/// </summary>
		private bool useInsurance;

		/// <summary>
		/// The customs line items. Each entry is cast to ShipmentItem wherever it is read, and the
		/// writers below treat an empty list differently from one another.
		/// </summary>
		private ItemList customsItems = new ItemList();
		private TextBuffer altReturnAddress1 = new TextBuffer();
		private TextBuffer altReturnAddress2 = new TextBuffer();
		private TextBuffer altReturnAddress3 = new TextBuffer();
		private TextBuffer altReturnAddress4 = new TextBuffer();
		private TextBuffer altReturnAddress5 = new TextBuffer();
		private TextBuffer altReturnAddress6 = new TextBuffer();
		private TextBuffer altReturnCountry = new TextBuffer();
		private TextBuffer certificateNumber = new TextBuffer();
		private TextBuffer contentsExplanation = new TextBuffer();
		private TextBuffer countryOfOrigin = new TextBuffer();
		private TextBuffer outputFilePath = new TextBuffer();
		private TextBuffer instructionsImage = new TextBuffer();
		private TextBuffer outputFileName = new TextBuffer();
		private TextBuffer customsSigner = new TextBuffer();
		private TextBuffer emcaAccount = new TextBuffer();
		private TextBuffer emcaPassword = new TextBuffer();
		private TextBuffer holdForManifest = new TextBuffer();
		private TextBuffer hsTariffNumber = new TextBuffer();
		private TextBuffer insuredNumber = new TextBuffer();
		private TextBuffer invoiceNumber = new TextBuffer();
		private TextBuffer licenseNumber = new TextBuffer();
		private TextBuffer otherContents = new TextBuffer();
		private TextBuffer poZipCode = new TextBuffer();
		private TextBuffer recipientAddress3 = new TextBuffer();
		private TextBuffer recipientAddress4 = new TextBuffer();
		private TextBuffer recipientAddress5 = new TextBuffer();
		private TextBuffer recipientAddress6 = new TextBuffer();
		private TextBuffer recipientApoFpoZip = new TextBuffer();
		private TextBuffer recipientApoFpoZip4 = new TextBuffer();
		private TextBuffer toCustomsReference = new TextBuffer();
		private TextBuffer sdrInsuredValue = new TextBuffer();
		private TextBuffer fromCustomsReference = new TextBuffer();
		private TextBuffer eelPfc = new TextBuffer();
		private TextBuffer gxgFedexTrackingNumber = new TextBuffer();
		private TextBuffer gxgUspsTrackingNumber = new TextBuffer();
		private TextBuffer recipientTaxId = new TextBuffer();

		/// <summary>
		/// Returns the live list rather than a copy, so callers add or edit customs items through
		/// it directly.
		/// </summary>
		public ItemList GetCustomsItems( ) {
			return customsItems;
		}

		public string GetAltReturnAddress1( ) {
			return altReturnAddress1.i( );
		}

		public string GetAltReturnAddress2( ) {
			return altReturnAddress2.i( );
		}

		public string GetAltReturnAddress3( ) {
			return altReturnAddress3.i( );
		}

		public string GetAltReturnAddress4( ) {
			return altReturnAddress4.i( );
		}

		public string GetAltReturnAddress5( ) {
			return altReturnAddress5.i( );
		}

		public string GetAltReturnAddress6( ) {
			return altReturnAddress6.i( );
		}

		public string GetAltReturnCountry( ) {
			return altReturnCountry.i( );
		}

		public string GetCustomsBarcodeNumber( ) {
			// This getter and the others like it have no backing field. Each one returns E called
			// with an empty first argument and a fixed path, so the value depends on the last
			// response rather than on anything set here.
			return E("" , "/CustomsBarcodeNumber");
		}

		public string GetCertificateNumber( ) {
			return certificateNumber.i( );
		}

		public string GetContentsExplanation( ) {
			return contentsExplanation.i( );
		}

		public int GetContentsType( ) {
			return contentsType;
		}

		public string GetCountryOfOrigin( ) {
			return countryOfOrigin.i( );
		}

		public string GetOutputFilePath( ) {
			return outputFilePath.i( );
		}

		/// <summary>
		/// Returns bytes via u() rather than a string, because this buffer is filled from the
		/// instructions image during SaveLabelImages.
		/// </summary>
		public byte[] GetInstructionsImage( ) {
			return instructionsImage.u( );
		}

		public string GetOutputFileName( ) {
			return outputFileName.i( );
		}

		public int GetDeliveryType( ) {
			return deliveryType;
		}

		public string GetEmcaAccount( ) {
			return emcaAccount.i( );
		}

		public string GetEmcaPassword( ) {
			return emcaPassword.i( );
		}

		public string GetHoldForManifest( ) {
			return holdForManifest.i( );
		}

		public string GetHsTariffNumber( ) {
			return hsTariffNumber.i( );
		}

		public int GetImageLayout( ) {
			return imageLayout;
		}

		public string GetParcelIndemnityCoverage( ) {
			return E("" , "/ParcelIndemnityCoverage");
		}

		public string GetInsuredNumber( ) {
			return insuredNumber.i( );
		}

		public string GetInvoiceNumber( ) {
			return invoiceNumber.i( );
		}

		public string GetLicenseNumber( ) {
			return licenseNumber.i( );
		}

		public int GetNonDeliveryOption( ) {
			return nonDeliveryOption;
		}

		public string GetNotes( ) {
			return E("" , "/Notes");
		}

		public string GetObservations( ) {
			return E("" , "/Observations");
		}

		public string GetOtherContents( ) {
			return otherContents.i( );
		}

		public string GetProhibitions( ) {
			return E("" , "/Prohibitions");
		}

		public string GetToCustomsReference( ) {
			return toCustomsReference.i( );
		}

		public string GetRegulations( ) {
			return E("" , "/Regulations");
		}

		public string GetCustomsForms( ) {
			return E("" , "/CustomsForms");
		}

		public string GetRestrictions( ) {
			return E("" , "/Restrictions");
		}

		public string GetSdrValue( ) {
			return E("" , "/SDRValue");
		}

		public string GetSdrInsuredValue( ) {
			return sdrInsuredValue.i( );
		}

		public string GetFromCustomsReference( ) {
			return fromCustomsReference.i( );
		}

		public int GetInternationalServiceType( ) {
			return internationalServiceType;
		}

		public string GetTotalValue( ) {
			return E("" , "/TotalValue");
		}

		public string GetEelPfc( ) {
			return eelPfc.i( );
		}

		public int GetCustomsFormType( ) {
			return customsFormType;
		}

		public void SetAltReturnAddress1( string value ) {
			altReturnAddress1.Y(value);
		}

		public void SetAltReturnAddress2( string value ) {
			altReturnAddress2.Y(value);
		}

		public void SetAltReturnAddress3( string value ) {
			altReturnAddress3.Y(value);
		}

		public void SetAltReturnAddress4( string value ) {
			altReturnAddress4.Y(value);
		}

		public void SetAltReturnAddress5( string value ) {
			altReturnAddress5.Y(value);
		}

		public void SetAltReturnAddress6( string value ) {
			altReturnAddress6.Y(value);
		}

		public void SetAltReturnCountry( string value ) {
			altReturnCountry.Y(value);
		}

		public void SetCertificateNumber( string value ) {
			certificateNumber.Y(value);
		}

		public void SetContentsExplanation( string value ) {
			contentsExplanation.Y(value);
		}

		public void SetContentsType( int value ) {
			
			// The ternary is a range test. A negative value yields false and anything else must be
			// below 8, so for example 7 passes, while 8 and -1 throw error 528.
			if( !( value < 0 ? false : value < 8 ) )
			{
				throw new ServiceException( 528, "Invalid value for contents type.");
			}
			contentsType = value;
			
		}

		public void SetCountryOfOrigin( string value ) {
			countryOfOrigin.Y(value);
		}

		public void SetOutputFilePath( string value ) {
			outputFilePath.Y(value);
		}

		public void SetOutputFileName( string value ) {
			outputFileName.Y(value);
		}

		public void SetDeliveryType( int value ) {
			// No range check here, unlike the other integer setters. Out-of-range values reach the
			// request as an empty DeliveryType name.
			deliveryType = value;
		}

		public void SetHoldForManifest( string value ) {
			holdForManifest.Y(value);
		}

		public void SetHsTariffNumber( string value ) {
			hsTariffNumber.Y(value);
		}

		public void SetImageLayout( int value ) {
			
			if( !( value < 0 ? false : value < 4 ) )
			{
				throw new ServiceException( 528, "Invalid Image Layout.");
			}
			imageLayout = value;
			
		}

		public void SetInsuredNumber( string value ) {
			insuredNumber.Y(value);
		}

		public void SetInvoiceNumber( string value ) {
			invoiceNumber.Y(value);
		}

		public void SetLicenseNumber( string value ) {
			licenseNumber.Y(value);
		}

		public void SetNonDeliveryOption( int value ) {
			
			if( !( value < 0 ? false : value < 3 ) )
			{
				throw new ServiceException( 528, "Invalid Non Delivery Option.");
			}
			nonDeliveryOption = value;
			
		}

		public void SetOtherContents( string value ) {
			otherContents.Y(value);
		}

		public void SetToCustomsReference( string value ) {
			toCustomsReference.Y(value);
		}

		public void SetSdrInsuredValue( string value ) {
			sdrInsuredValue.Y(value);
		}

		public void SetFromCustomsReference( string value ) {
			fromCustomsReference.Y(value);
		}

		public void SetInternationalServiceType( int value ) {
			
			// Reads as value in {78, 82, 83, 84}. For example 82 is accepted and 70 throws 528,
			// even though other methods compare against 70.
			if( !( value == 78 ? true :  value == 82 ? true :  value == 83 ? true :  value == 84 ) )
			{
				throw new ServiceException( 528, "USPS international service type is invalid.");
			}
			internationalServiceType = value;
			
		}

		public void SetCustomsFormType( int value ) {
			
			// Only 1 or 2 pass. ProcessCustomField routes the CustomsFormType field through here,
			// so bad input from there also throws 528.
			if( !( value == 1 ? true :  value == 2 ) )
			{
				throw new ServiceException( 528, "USPS Endicia customs form type is invalid.");
			}
			customsFormType = value;
			
		}

		/// <summary>
		/// Builds a CN22 customs request and submits it through g. It is refused when bsr is 1 or
		/// 2, so it only runs on the default request path.
		/// </summary>
		public void SubmitCn22V2Request( ) {
			
			// The two bsr checks throw error 528, each with its own provider message, before any
			// XML is built.
			if( bsr == 1 )
			{
				throw new ServiceException( 528, "Endicia does not support this functionality.");
			}
			if( bsr == 2 )
			{
				throw new ServiceException( 528, "Stamps.com does not support this functionality.");
			}
			
			XmlWriter writer = new XmlWriter();
			
			string requestElement = "", apiName = "";
			// Uses the first package only. Its weight feeds GrossPounds and GrossOunces below.
			PackageItem package = (PackageItem)j.S(0);
			
			// When b() on the IShipPostageOptions view is true, both the element name and the API
			// name switch to the Certify variants. The closing tag written by t(requestElement)
			// matches whichever was chosen.
			if( ((IShipPostageOptions)this).b( ) )
			{
				requestElement = "CustomsCN22V2CertifyRequest";
				apiName = "CustomsCN22V2Certify";
			}
			else
			{
				requestElement = "CustomsCN22V2Request";
				apiName = "CustomsCN22V2";
			}
			
			//request element construction.
			writer.c("<" + requestElement + " USERID=\"" + bsu.R( ) +
				"\" PASSWORD=\"" + bsu.w( ) + "\">\n");
			// Field order follows the request layout expected by the receiving API. Reordering
			// these calls changes the XML element order.
			writer.X("Option", btj.i( ), true);
			writer.X("FromFirstName", btf.n(
				), true);
			writer.X("FromLastName", btf.l( ), 
				true);
			writer.X("FromFirm", btf.H( ), 
				true);
			writer.X("FromAddress1", base.W.Q( )
				, true);
			writer.X("FromAddress2", base.W.X( )
				, true);
			writer.X("FromUrbanization", q.i( ),
				 true);
			writer.X("FromCity", base.W.C( ),
				 true);
			writer.X("FromState", base.W.F( ),
				 true);
			writer.X("FromZip5", base.W.G( ),
				 true);
			writer.X("FromZip4", base.W.A( ),
				 true);
			writer.X("FromPhone", btf.R( ), 
				true);
			
			
			writer.X("ToFirstName", bte.n( ), 
				true);
			writer.X("ToLastName", bte.l( ), 
				true);
			writer.X("ToFirm", bte.H( ), true);
			writer.X("ToAddress3", btd.X( ), 
				true);
			writer.X("ToAddress4", btd.Q( ), 
				true);
			writer.X("ToAddress5", recipientAddress3.i( ), 
				true);
			writer.X("ToAddress6", recipientAddress4.i( ), 
				true);
			// The country value is passed through b() with the recipient country rather than
			// written raw. The same conversion is used for every ToCountry in this class except
			// the LabelRequest's ToCountryCode and the CreateIndicium Country.
			writer.X("ToCountry", ((IShipPostageOptions)this).b(btd.Y(
				)), true);
			
			// Written with v rather than X, so it gets no third argument, unlike its neighbours.
			writer.v("ToAPOFPOZip5", recipientApoFpoZip.i( ));
			writer.X("ToPhone", bte.R( ), 
				true);
			writer.X("ToFax", bte.t( ), true);
			writer.X("ToEmail", bte.d( ), true);
			
			
			// Passing false makes the HSTariffNumber and CountryOfOrigin of each item use false as
			// X's third argument. The CP72 request passes true.
			WriteItemDetails(writer, false);
			// UM and UN both derive their values from the same package weight, giving the pound
			// and ounce parts of GrossPounds and GrossOunces.
			writer.m("GrossPounds", UM(package.cw(
				)), true);
			writer.m("GrossOunces", UN(package.cw(
				)), true);
			writer.X("ImageType", rb(base.b(
				)), true);
			writer.X("ContentType", GetContentTypeName(GetContentsType(
				)), true);
			
			writer.X("HSTariffNumber", hsTariffNumber.i( ),
				 true);
			writer.X("CountryOfOrigin", countryOfOrigin.i( ),
				 true);
			writer.X("CustomerRefNo", btg.i( ),
				 true);
			writer.X("EELPFC", eelPfc.i( ), true);
			// Closes the element opened by the raw string above. The opening tag was written with
			// c, so this must use the same requestElement name.
			writer.t(requestElement);
			
			// The API name picked earlier travels with the XML, so a Certify element is always
			// sent under the Certify API name.
			g(writer.i(), apiName);
			
		}

		/// <summary>
		/// Builds the CP72 customs request. Compared with CN22 it adds sender and recipient customs
		/// references, the non-delivery option, alternate return address, insurance, postage,
		/// delivery type and licence, certificate and invoice numbers.
		/// </summary>
		public void SubmitCp72V3Request( ) {
			
			if( bsr == 1 )
			{
				throw new ServiceException( 528, "Endicia does not support this functionality.");
			}
			if( bsr == 2 )
			{
				throw new ServiceException( 528, "Stamps.com does not support this functionality.");
			}
			
			XmlWriter writer = new XmlWriter();
			
			string requestElement = "", apiName = "";
			PackageItem package = (PackageItem)j.S(0);
			
			// Same Certify switch as the CN22 request, yielding CustomsCP72V3CertifyRequest or
			// CustomsCP72V3Request.
			if( ((IShipPostageOptions)this).b( ) )
			{
				requestElement = "CustomsCP72V3CertifyRequest";
				apiName = "CustomsCP72V3Certify";
			}
			else
			{
				requestElement = "CustomsCP72V3Request";
				apiName = "CustomsCP72V3";
			}
			
			//request element construction.
			writer.c("<" + requestElement + " USERID=\"" + bsu.R( ) +
				"\" PASSWORD=\"" + bsu.w( ) + "\">\n");
			
			writer.X("Option", btj.i( ), true);
			writer.X("FromFirstName", btf.n(
				), true);
			writer.X("FromLastName", btf.l( ), 
				true);
			writer.X("FromFirm", btf.H( ), 
				true);
			writer.X("FromAddress1", base.W.Q( )
				, true);
			writer.X("FromAddress2", base.W.X( )
				, true);
			writer.X("FromUrbanization", q.i( ),
				 true);
			writer.X("FromCity", base.W.C( ),
				 true);
			writer.X("FromState", base.W.F( ),
				 true);
			writer.X("FromZip5", base.W.G( ),
				 true);
			writer.X("FromZip4", base.W.A( ),
				 true);
			writer.X("FromPhone", btf.R( ), 
				true);
			// Present here but not in CN22, together with ToReference further down.
			writer.X("FromCustomsReference", fromCustomsReference.i( ),
				 true);
			
			writer.X("ToFirstName", bte.n( ), 
				true);
			writer.X("ToLastName", bte.l( ), 
				true);
			writer.X("ToFirm", bte.H( ), true);
			writer.X("ToAddress3", btd.X( ), 
				true);
			writer.X("ToAddress4", btd.Q( ), 
				true);
			writer.X("ToAddress5", recipientAddress3.i( ), 
				true);
			writer.X("ToPostalCode", btd.H( ),
				 true);
			writer.X("ToCity", btd.C( ), true);
			writer.X("ToCountry", ((IShipPostageOptions)this).b(btd.Y(
				)), true);
			writer.X("ToAPOFPOZip5", recipientApoFpoZip.i( ),
				 true);
			writer.X("ToPhone", bte.R( ), 
				true);
			writer.X("ToFax", bte.t( ), true);
			writer.X("ToEmail", bte.d( ), true);
			writer.X("ToReference", toCustomsReference.i( ),
				 true);
			// Emits Return, Redirect or Abandon. Unlike the international request, the alternate
			// return lines below are written whatever option is chosen.
			writer.X("NonDeliveryOption", GetNonDeliveryOptionName(
				GetNonDeliveryOption( )), true);
			
			//AltReturn Address section
			writer.X("AltReturnAddress1", altReturnAddress1.i(
				), true);
			writer.X("AltReturnAddress2", altReturnAddress2.i(
				), true);
			writer.X("AltReturnAddress3", altReturnAddress3.i(
				), true);
			writer.X("AltReturnAddress4", altReturnAddress4.i(
				), true);
			writer.X("AltReturnAddress5", altReturnAddress5.i(
				), true);
			writer.X("AltReturnAddress6", altReturnAddress6.i(
				), true);
			writer.X("AltReturnCountry", altReturnCountry.i(
				), true);
			
			
			// true makes the per-item HSTariffNumber and CountryOfOrigin use true as X's third
			// argument for this form.
			WriteItemDetails(writer, true);
			writer.X("InsuredNumber", insuredNumber.i( ), 
				true);
			// The insured amount and postage come from the package rather than from this class's
			// insuredNumber or sdrInsuredValue fields.
			writer.X("InsuredAmount", package.Yw(
				), true);
			writer.X("SDRInsuredValue", sdrInsuredValue.i(
				), true);
			writer.X("Postage", package.YX(), 
				true);
			writer.m("GrossPounds", UM(package.cw(
				)), true);
			writer.m("GrossOunces", UN(package.cw(
				)), true);
			writer.X("DeliveryType", GetDeliveryTypeName(GetDeliveryType(
				)), true);
			writer.X("ContentType", GetContentTypeName(GetContentsType(
				)), true);
			writer.X("ContentTypeOther", otherContents.i(
				), true);
			writer.X("Comments", contentsExplanation.i( ), true);
			writer.X("LicenseNumber", licenseNumber.i( ),
				 true);
			writer.X("CertificateNumber", certificateNumber.i(
				), true);
			writer.X("InvoiceNumber", invoiceNumber.i( ),
				 true);
			writer.X("ImageType", rb(base.b(
				)), true);
			
			writer.X("CustomerRefNo", btg.i( ),
				 true);
			writer.X("EELPFC", eelPfc.i( ), true);
			writer.t(requestElement);
			
			g(writer.i(), apiName);
			
		}

		/// <summary>
		/// Entry point for buying postage. It dispatches on bsr, and the default branch also stores
		/// the returned postage on the first package.
		/// </summary>
		public void RequestPostage( ) {
			PackageItem package;
			
			// bsr 2 goes to the CreateIndicium path and bsr 1 to the LabelRequest or file-based
			// path. Any other value uses the USPS international request builders.
			if( bsr == 2 )
			{
				SubmitStampsIndicium(0);
			}
			else
			{
				if( bsr == 1 )
				{
					
					// The result of X on bsu.S() with "http" and 4 selects the LabelRequest
					// submission when it is zero. Otherwise a positive Y on the same value selects
					// the file-based request, and anything else is error 152.
					if( X(bsu.S(
						), "http", 4) == 0 )
					{
						SubmitEndiciaLabelRequest(0);
					}
					else
					{
						// Reached only when the X check above did not return zero.
						if( ((ValueComparer)this).Y(
							bsu.S()) > 0 )
						{
							WriteDazzleRequest(
								0, 0);
						}
						else
						{
							// Neither check matched, so there is no request type for this setting.
							throw new ServiceException( 152, "Invalid server.");
						}
					}
				}
				else
				{
					
					
					// Only 82, 83 and 84 submit anything. With 78, the setter's only other
					// accepted value, no case matches and no request is sent here, yet the Postage
					// read below still runs.
					switch( internationalServiceType )
					{
						case 82:
							SubmitExpressIntl();
							break;
						case 83:
							SubmitFirstClassIntl();
							break;
						case 84:
							SubmitPriorityIntl();
							break;
						
					}
					
					package = (PackageItem)j.S(0);
					package.Mf(E("" , "/Postage"));
				}
				
			}
			
		}

		/// <summary>
		/// Maps the international service code to the MailClass string for the LabelRequest. Codes
		/// outside 78, 82, 83 and 84 return an empty string.
		/// </summary>
		private string GetInternationalMailClass( int serviceType ) {
			
			switch( serviceType )
			{
				case 82:
					return ("ExpressMailInternational"
						);
				case 84:
					return ("PriorityMailInternational"
						);
				case 83:
					return ("FirstClassMailInternational"
						);
				case 78:
					return ("GXG");
				default:
					return ("");
				
			}
		}

		/// <summary>
		/// Maps the domestic codes 70 to 81 (except 74, 77 and 78) to MailClass names for APO/FPO
		/// shipments. Any other code, including the default -1, returns an empty string, but the
		/// caller handles -1 itself.
		/// </summary>
		private string GetDomesticMailClass( int serviceType ) {
			
			switch( serviceType )
			{
				case 70:
					return ("Express");
				case 72:
					return ("Priority");
				case 71:
					return ("First");
				case 73:
					return ("StandardPost");
				case 75:
					return ("MediaMail");
				case 76:
					return ("LibraryMail");
				case 79:
					return ("ParcelSelect");
				case 80:
					return ("CriticalMail");
				case 81:
					return ("StandardMail");
				default:
					return ("");
				
			}
		}

		/// <summary>
		/// Builds and sends a LabelRequest for one package, then reads back the label images,
		/// tracking number, final postage, transaction ID, postmark date and balance. The request
		/// is written fully before N sends it, and the response paths read afterwards all sit under
		/// /LabelRequestResponse.
		/// </summary>
		private void SubmitEndiciaLabelRequest( int packageIndex ) {
			
			XmlWriter writer = new XmlWriter();
			// The writer is primed with bsm before the raw LabelRequest tag is written.
			writer.S(bsm);
			
			PackageItem package = (PackageItem)j.S(packageIndex);
			
			//request element construction.
			writer.Y("<LabelRequest Test=\"");
			writer.c(((IShipPostageOptions)this).b() ? "YES" : "NO");
			
			// A positive e() on recipientApoFpoZip makes this a Domestic label. Otherwise it is
			// International. The same test later picks the postal code fields.
			if( recipientApoFpoZip.e( ) > 0 )
			{
				writer.c(
					"\" LabelType=\"Domestic\" LabelSubtype=\"Integrated\" LabelSize=\"");
			}
			else
			{
				
				writer.c(
					"\" LabelType=\"International\" LabelSubtype=\"Integrated\" LabelSize=\"");
			}
			// The attribute values come from converting btx, btw, btv and a. ImageResolution is
			// added only when btv is positive, and ResetState sets btx, btv and a to 0.
			writer.c(rL(btx));
			writer.c("\" ImageFormat=\"");
			writer.c(rb(btw));
			if( btv > 0 )
			{
				writer.c("\" ImageResolution=\"");
				writer.c(rD(btv));
			}
			writer.c("\" ImageRotation=\"");
			writer.c(rA(a));
			writer.c("\">\r\n");
			
			writer.v("RequesterID", bso.i());
			writer.v("AccountID", bsu.i());
			writer.v("PassPhrase", bsu.w());
			
			// Always use MailClass override if possible, otherwise calculate from other input.
			if( base.s.e( ) > 0 )
			{
				// A non-empty s from the base class overrides the calculated mail class entirely.
				writer.v("MailClass", base.s.i( )
					);
				
			}
			else
			{
				// Without an override, APO/FPO shipments use the domestic table and all others use
				// GetInternationalMailClass.
				if( recipientApoFpoZip.e( ) > 0 )
				{
					TextBuffer mailclassNN = new TextBuffer();
					mailclassNN.c(package.cw());
					
					// With the default -1, the class comes from comparing mailclassNN.m(), which
					// was built from the package weight value, with 13. At 13 or more it is
					// Priority, and below that First.
					if( apoFpoServiceType == -1 )
					{
						writer.v("MailClass", mailclassNN.m() >= 13 ? "Priority" : "First");
					}
					else
					{
						writer.v("MailClass", GetDomesticMailClass(apoFpoServiceType));
					}
				}
				else
				{
					writer.v("MailClass", GetInternationalMailClass(internationalServiceType)
						);
				}
			}
			
			// ro and k are called in the middle of the element list, so they write their parts of
			// the request at this position.
			ro(writer);
			writer.v("WeightOz", package.cw());
			
			k(writer, package);
			
			TextBuffer length = new TextBuffer();
			TextBuffer width = new TextBuffer();
			TextBuffer height = new TextBuffer();
			
			length.Y(package.YB());
			width.Y(package.cX());
			height.Y(package.YR());
			
			// The dimensions block is written only when at least one of length, width or height
			// has content, so a package with no dimensions omits it entirely.
			if( length.e( ) > 0 ||width.e( ) > 0 ||height.e( ) > 0 )
			{
				writer.c("<MailpieceDimensions>\r\n");
				writer.A("Length", length);
				writer.A("Width", width);
				writer.A("Height", height);
				writer.c("</MailpieceDimensions>\r\n");
			}
			
			// Machinable mirrors buc directly. ResetState sets buc to true, so the default is
			// TRUE.
			writer.v("Machinable", buc ? "TRUE" : "FALSE");
			writer.v("SortType", rv(base.f));
			writer.v("EntryFacility", rX(bty));
			
			// Signature waiver and the weekend and holiday flags are written only for service 82.
			if( internationalServiceType == 82 )
			{
				writer.v("SignatureWaiver", package.cs( ) == 4 ? "TRUE" : "FALSE");
				writer.v("NoWeekendDelivery", ((IShipPostageOptions)this).t() ? "TRUE" : "FALSE");
				writer.v("SundayHolidayDelivery", base.C() ? "TRUE" : "FALSE");
			}
			
			// This must run before Us(bsq) is written into the Services element below. When bta is
			// set, the insured value is positive and bsq is still 0, bsq becomes 2.
			if( bta && ((ValueComparer)this).Y(package.Yw()) > 0 && bsq == 0)
				bsq = 2;
			
			// buf takes priority over bua. With buf set, IncludePostage is FALSE and
			// PrintConsolidatorLabel TRUE. Without it, IncludePostage follows bua and
			// PrintConsolidatorLabel is empty.
			writer.v("IncludePostage", buf ? "FALSE" : bua ? "TRUE" : "FALSE"); 
			writer.v("PrintConsolidatorLabel", buf ? "TRUE" : "");
			
			// The hazardous material block appears only when Y on btu's value is positive.
			if( ((ValueComparer)this).Y(btu.i()) > 0)
			{
				writer.i("HazardousMaterial");
				writer.v("HazMatDescription", btu.i()); 
				writer.v("HazMatPhone", base.y.i()); 
				writer.t("HazardousMaterial");    
			}
			
			writer.v("Stealth", bub ? "TRUE" : "FALSE");
			writer.c("<Services InsuredMail=\"");
			writer.c(Us(bsq));
			writer.c("\"");
			// COD is added as an attribute only when Y on the package COD amount is positive.
			// CODAmount is still written as its own element below in every case.
			if( ((ValueComparer)this).Y(package.w()) > 0 )
			{
				writer.c(" COD=\"ON\"");
			}
			Y(writer, package.cs( ));
			writer.c("/>\r\n");
			
			writer.v("CODAmount", package.w());
			writer.v("InsuredValue", package.Yw());
			writer.v("TrackingNumber", package.cM());
			writer.v("BarcodeFormat", "");
			
			writer.v("CostCenterAlphaNumeric"
				, N.i( ));
			
			// WriteCustomsValue adds a Value element holding the sum of all customs item values,
			// formatted with two decimals.
			WriteCustomsValue(writer);
			
			writer.v("Description", package.YT());
			// Any customs form type other than 1 or 2 writes no IntegratedFormType. The setter
			// prevents that unless the field was never set through it.
			if( customsFormType == 1 )
				writer.v("IntegratedFormType", "Form2976");
			else if( customsFormType == 2 )
				writer.v("IntegratedFormType", "Form2976A");
			
			// The order of m, the partner IDs, the rubber stamps and POZipCode determines where
			// the later customs info lands in the XML.
			m(writer, package.Yi());
			writer.X("PartnerCustomerID", btg.i( ), true);
			writer.X("PartnerTransactionID", T.i( ), true);
			writer.v("BpodClientDunsNumber", "");
			writer.v("RubberStamp1", btl.i()); 
			writer.v("RubberStamp2", btm.i()); 
			writer.v("RubberStamp3", F.i()); 
			writer.X("POZipCode", poZipCode.i( ), 
				true);
			WriteCustomsInfo(writer);
			writer.v("FromName", btf.X()); 
			writer.v("FromCompany", btf.H()); 
			writer.v("ReturnAddress1", base.W.X()); 
			writer.v("ReturnAddress2", base.W.Q()); 
			writer.v("FromCity", base.W.C()); 
			writer.v("FromState", base.W.F());
			writer.v("FromPostalCode", base.W.G());
			writer.v("FromZIP4", base.W.A()); 
			writer.v("FromCountry", ((IShipPostageOptions)this).b( base.W.Y( ) ) ); 
			writer.v("FromPhone", btf.R()); 
			writer.v("FromEMail", btf.d());
			
			writer.v("ToName", bte.X()); 
			writer.v("ToCompany", bte.H()); 
			writer.v("ToAddress1", btd.X()); 
			writer.v("ToAddress2", btd.Q());
			writer.v("ToAddress3", recipientAddress3.i()); 
			writer.v("ToAddress4", recipientAddress4.i());
			writer.v("ToCity", btd.C());
			writer.v("ToState", btd.F());
			// APO/FPO shipments send the APO/FPO zip and, if present, its ZIP4, with no country
			// code. Other shipments send the recipient postal code and ToCountryCode.
			if( recipientApoFpoZip.e( ) > 0 )
			{
				writer.v("ToPostalCode", recipientApoFpoZip.i());
				
				if( recipientApoFpoZip4.e( ) > 0 )
				{
					writer.v("ToZIP4", recipientApoFpoZip4.i());
				}
			}
			else
			{
				writer.v("ToPostalCode", btd.G()); 
				writer.X("ToCountryCode", btd.Y(), true);
			}
			writer.v("ToPhone", bte.R());
			writer.v("ToEMail", bte.d()); 
			
			
			// The two tracking numbers are sent only for service 78.
			if( internationalServiceType == 78 )
			{
				// Set the tracking number information.
				writer.v("GXGFedexTrackingNumber", gxgFedexTrackingNumber.i());
				writer.v("GXGUSPSTrackingNumber", gxgUspsTrackingNumber.i());
			}
			
			rn(writer);
			
			//close XML structure.
			writer.c("</LabelRequest>");
			
			// The request goes out under the labelRequestXML name to GetPostageLabelXML, with
			// /Status and /ErrorMessage as the paths checked in the reply. The response handling
			// below runs after it returns.
			N("labelRequestXML", writer.i(), "GetPostageLabelXML", false, "/Status", "/ErrorMessage" );
			
			
			package.Nj();
			
			TextBuffer labelImage = new TextBuffer();
			TextBuffer fileName = new TextBuffer();
			
			// buf, which also set PrintConsolidatorLabel, decides the response shape. With it, a
			// single Base64LabelImage goes to the package file name. Without it, every Label entry
			// becomes its own page file.
			if( buf )
			{
				bss.YE("/LabelRequestResponse/Base64LabelImage");
				labelImage.Y(bss.EU());
				package.MQ(labelImage.i());
				labelImage.T();
				
				fileName.Y(package.cT());
				
				C(fileName.i(), labelImage);
				
			}
			else
			{
				bss.YE("/LabelRequestResponse/Label");
				// Pages are 1-based, matching the bracketed index in the path. The upper bound is
				// EH(), re-read on each pass.
				for(int index = 1; index <= bss.EH( ); index++)
				{
					TextBuffer indexPath = new TextBuffer();
					TextBuffer extension = new TextBuffer();
					TextBuffer pageFile = new TextBuffer();
					
					// Builds a path such as [2], selected relative to the Label list.
					indexPath.Y("["); indexPath.D(index); indexPath.c("]");
					
					bss.YE(indexPath.i());
					
					labelImage.Y(bss.EU());
					package.MQ(labelImage.i());
					labelImage.T();
					
					fileName.Y(package.cT());
					// When the name has a dot, the extension is split off so the page number goes
					// before it. For example, label.png gives page files label.page1.png and
					// label.page2.png, while a name without a dot gets no extension.
					int dotIndex = fileName.tc(".");
					
					if( dotIndex != -1 )
					{
						extension.Y(fileName.i().Substring(dotIndex));
						fileName.tU(dotIndex);
					}
					
					pageFile.Y(fileName.i());
					pageFile.c(".page");
					pageFile.D(index);
					pageFile.c(extension.i());
					C(pageFile.i(), labelImage);
					
					// Steps back up after reading one page, so the next bracketed index is
					// selected from the same level as the last.
					bss.YE("..");
					
				}
			}
			
			// The tracking number is taken from TrackingNumber when present, with PIC as the
			// fallback. If neither exists, MZ is not called.
			if( bss.Yg("/LabelRequestResponse/TrackingNumber"))
			{
				package.MZ(E("/LabelRequestResponse", "/TrackingNumber"));
			}
			else
			{
				if( bss.Yg("/LabelRequestResponse/PIC"))
				{
					package.MZ(E("/LabelRequestResponse", "/PIC"));
				}
			}
			
			package.Mf( E("/LabelRequestResponse", "/FinalPostage" ) );
			// These response values are copied into shared state (T, d and O), so T becomes the
			// PartnerTransactionID of the next request.
			T.Y( E("/LabelRequestResponse", "/TransactionID" ) );
			base.d.Y( E("/LabelRequestResponse", "/PostmarkDate" ) );
			base.O.Y( E("/LabelRequestResponse", "/PostageBalance" ) );
			
			
		}

		/// <summary>
		/// Builds a CreateIndicium request for one package, with Rate, AddOns, From, To, customs
		/// lines and image options, then sends it through e and calls Xo.
		/// </summary>
		private void SubmitStampsIndicium( int packageIndex ) {
			
			// The data structure that we send to be information that will be 
			// packaged into an XML request for CreateIndicium.
			XmlWriter writer = new XmlWriter();
			TextBuffer mailClass = new TextBuffer();
			TextBuffer weight = new TextBuffer();
			
			PackageItem package = (PackageItem)j.S(packageIndex);
			
			// bsy is filled through Q only when it is empty, so an existing IntegratorTxID is
			// reused on later calls.
			if( bsy.e( ) <= 0 )
			{
				this.Q(bsy);
				
			}
			
			// The mail class comes from Ux on internationalServiceType, and the weight from the
			// package. Both are handed to l as buffers.
			mailClass.c(Ux( internationalServiceType ));
			weight.c(package.cw());
			
			writer.v("IntegratorTxID", bsy.i());
			
			// AddOns is nested inside Rate, so the t("AddOns") call must come before t("Rate").
			writer.i("Rate");
			writer.X("FromZIPCode", base.W.H(), false);
			writer.X("ToCountry", base.p(), false);
			
			l(writer, base.d, package, mailClass, weight,buc ,rU(btx));

			writer.i("AddOns");
			
			// An insurance add-on code from Ug(bsq) is added when Y on the insured value is
			// non-zero. The other add-ons are fixed codes, each guarded by its own option check.
			if( ((ValueComparer)this).Y( package.Yw( ) ) != 0 )
			{
				X(writer, Ug( bsq ) );
			}
			
			if( J( ) )
			{
				X(writer, "US-A-COD");
			}
			
			if( F( ) )
			{
				X(writer, "US-A-REG");
			}
			
			if( ((IShipPostageOptions)this).G( ) )
			{
				X(writer, "US-A-RD");
			}
			
			if( ((IShipPostageOptions)this).H( ) )
			{
				X(writer, "US-A-RR");
			}
			
			if( bA( ) )
			{
				X(writer, "US-A-DC");
			}
			
			if( base.C( ) )
			{
				X(writer, "US-A-ESH");
			}
			
			if( ((IShipPostageOptions)this).t( ) )
			{
				X(writer, "US-A-NDW");
			}
			
			
			// Q writes any further add-ons from base.c before the AddOns element closes.
			Q(writer, base.c);
			
			writer.t("AddOns");
			
			writer.t("Rate");
			
			
			writer.i("From");
			writer.X("FirstName", btf.n(), true);
			writer.X("MiddleName", btf.i(), false);
			writer.X("LastName", btf.l(), true);
			writer.X("Company", btf.H(), false);
			writer.X("Address1", base.W.X(), true);
			writer.X("Address2", base.W.Q(), false);
			writer.X("City", base.W.C(), false);
			writer.X("State", base.W.F(), false);
			writer.X("ZIPCode", base.W.G(), false);
			writer.X("ZIPCodeAddOn", base.W.A(), false);
			writer.X("PhoneNumber", btf.R(), false);
			writer.t("From");
			
			writer.i("To");
			writer.X("FirstName", bte.n(), true);
			writer.X("MiddleName", bte.i(), false);
			writer.X("LastName", bte.l(), true);
			writer.X("Company", bte.H(), false);
			writer.X("Address1", btd.X(), true);
			writer.X("Address2", btd.Q(), false);
			writer.X("City", btd.C(), false);
			writer.X("State", btd.F(), false);
			writer.X("PostalCode", btd.H(), false);
			writer.X("Country", btd.Y(), true);
			writer.X("PhoneNumber", bte.R(), false);
			writer.X("CleanseHash", btn.i(), false);
			writer.X("OverrideHash", l.i(), false);
			writer.t("To");
			
			// The third argument of X differs between fields here: name parts, first address line
			// and country pass true, the rest false.
			writer.X("CustomerID", u(), false);
			
			// Customs data for this path uses the Customs and CustomsLines layout rather than
			// ShippingContents.
			WriteCustomsLines(writer);
			
			// SampleOnly is written only when b() is true and is otherwise left out rather than
			// set to false.
			if( ((IShipPostageOptions)this).b( ) )
			{
				writer.v("SampleOnly", "true");
			}
			
			writer.X("ImageType", rw(btw), false);
			
			// Only the first entry of base.M is used, cast to StatusRecord2. Its GetTitle value is
			// sent as the notification email.
			if( base.M.p( ) > 0 )
			{
				StatusRecord2 notification;
				notification = (StatusRecord2)base.M.S(0);
				
				writer.i("ShipmentNotification");
				writer.v("Email", notification.GetTitle());
				writer.t("ShipmentNotification");
			}
			
			writer.X("rotationDegrees", rA(a),
				 false);
			writer.X("nonDeliveryOption", GetNonDeliveryOptionName(
				nonDeliveryOption), false);
			
			// RedirectTo, with two address lines and a country, is sent only for non-delivery
			// option 1 (Redirect).
			if( nonDeliveryOption == 1 )
			{
				writer.i("RedirectTo");
				writer.X("Address1", GetAltReturnAddress1(),
					true);
				writer.X("Address2", GetAltReturnAddress2(),
					false);
				writer.X("Country", GetAltReturnCountry(),
					false);
				writer.t("RedirectTo");
			}
			
			// ReturnImageData is requested only when btw is non-zero.
			if( btw != 0 )
			{
				writer.v("ReturnImageData", "true");
			}
			
			
			// Xo runs after e, so it sees the state left by the CreateIndicium call.
			e("CreateIndicium", writer.i(), writer.e());
			Xo();
			
			
		}

		/// <summary>
		/// Writes the CustomsInfo block for the LabelRequest, and after it the signer fields.
		/// Several sub-elements are always sent empty, and NonDeliveryOption is left blank here.
		/// </summary>
		private void WriteCustomsInfo( XmlWriter writer ) {
			
			writer.i("CustomsInfo");
			writer.v("RecipientTaxID", recipientTaxId.i());
			writer.v("ContentsType", GetContentTypeName(GetContentsType()));
			writer.v("ContentsExplanation", contentsExplanation.i());
			writer.v("RestrictionType", "");
			writer.v("RestrictionComments", "");
			writer.v("SendersCustomsReference", btg.i());
			writer.v("ImportersCustomsReference", "");
			writer.v("LicenseNumber", licenseNumber.i());
			writer.v("CertificateNumber", certificateNumber.i());
			writer.v("InvoiceNumber", invoiceNumber.i());
			writer.v("NonDeliveryOption", "");
			writer.v("InsuredNumber", insuredNumber.i());
			writer.v("EelPfc", eelPfc.i());
			
			// Each item's Description, Quantity, Weight and Value pass true as the third argument
			// of X or m. HSTariffNumber, CountryOfOrigin and ItemCode pass false.
			if( customsItems.p() > 0 )
			{
				writer.c("<CustomsItems>\r\n");
				for ( int index = 0; index < customsItems.p( ); index++)
				{
					ShipmentItem item;
					item = (ShipmentItem)customsItems.S(index);
					
					writer.c("<CustomsItem>\r\n");
					writer.X("Description", item.senderName(), true);
					writer.m("Quantity", item.serviceLevel(), true);
					writer.X("Weight", item.amount2(), true);
					writer.X("Value", item.tag2(), true);
					writer.X("HSTariffNumber", item.address(), false);
					writer.X("CountryOfOrigin", item.currency2(), false);
					writer.X("ItemCode", item.summary(), false);
					
					writer.c("</CustomsItem>\r\n");
					
				}
				writer.c("</CustomsItems>\r\n");
			}
			else
			{
				// With no items an empty CustomsItems element is still written, so the block
				// always contains one.
				writer.c("<CustomsItems/>\r\n");
			}
			
			writer.t("CustomsInfo");
			
			// CustomsSigner and CustomsCertify come after the CustomsInfo close, as siblings
			// rather than children, and only when a signer is set.
			if( customsSigner.e( ) > 0 )
			{
				writer.v("CustomsSigner", customsSigner.i());
				writer.v("CustomsCertify", "TRUE");
			}
			
		}

		/// <summary>
		/// Writes a request file instead of calling a service: a single Package element with ID 1
		/// is written to the path from bsu.S(). RequestPostage always passes 0 for both arguments,
		/// so the customs form type there is None.
		/// </summary>
		private void WriteDazzleRequest( int packageIndex, int formType ) {
			
			XmlWriter writer = new XmlWriter();
			
			// Primed with bsm, as in the LabelRequest.
			writer.S(bsm);
			
			PackageItem package = (PackageItem)j.S(packageIndex);
			
			//request element construction.
			writer.Y("<DAZzle ");
			writer.c("Prompt=\"NO\" AbortOnError=\"NO\" Test=\"");
			writer.c(((IShipPostageOptions)this).b() ? "YES" : "NO");
			writer.c("\" Start=\"PRINTING\" OutputFile=\"");
			// The OutputFile attribute is derived from the same bsu.S() path, with .out.xml
			// appended after k adjusts the buffer using the position of .xml.
			TextBuffer outputFile = new TextBuffer();
			outputFile.Y(bsu.S());
			outputFile.k(0, outputFile.i(".xml"));
			outputFile.c(".out.xml");
			writer.c(outputFile.i());
			writer.c("\" SkipUnverified=\"NO\" AutoClose=\"YES\" AutoPrintCustomsForms=\"YES\">\r\n");
			writer.c("<Package ID=\"1\">\r\n");
			
			// Always use MailClass override if possible, otherwise calculate from other input.
			if( base.s.e( ) == 0 )
			{
				// Only codes 0, 78, 82, 83 and 84 write a MailClass. Cases 79 to 81, and any other
				// code, write none, leaving the element out.
				switch( internationalServiceType )
				{
					case 0:
						writer.v
							("MailClass", "NONE");
						break;
					case 83:
						writer.v
							("MailClass", "INTLFIRST");
						break;
					case 82:
						writer.v
							("MailClass", "INTLEXPRESS");
						break;
					case 84:
						writer.v
							("MailClass", "INTLPRIORITY");
						break;
					case 78:
						writer.v
							("MailClass", "INTLGXG");
						break;
					case 79:
						break;
					case 80:
						break;
					case 81:
						break;
				}
				
			}
			else
			{
				// A non-empty override from base.s is written as-is.
				writer.v
					("MailClass", base.s.i()
					);
			}
			
			ro(writer);
			
			// Package types with no case here produce no PackageType element.
			switch( package.Yu( ) )
			{
				case 1:
					writer.v
						("PackageType", "POSTCARD");
					break;
				case 2:
					writer.v
						("PackageType", "ENVELOPE");
					break;
				case 3:
					writer.v
						("PackageType", "FLAT");
					break;
				case 18:
					writer.v
						("PackageType", "FLATRATEBOX");
					break;
				case 4:
					writer.v
						("PackageType", "FLATRATEENVELOPE");
					break;
				case 21:
					writer.v
						("PackageType", "FLATRATELARGEBOX");
					break;
				case 26:
					writer.v
						("PackageType", "RECTPARCEL");
					break;
				case 27:
					writer.v
						("PackageType", "NONRECTPARCEL");
					break;
			}
			
			writer.v("WeightOz", package.cw());
			writer.v("Width", package.cX());
			writer.v("Length", package.YB());
			writer.v("Depth", package.YR());
			// The inverse of buc. With ResetState's buc = true this writes FALSE.
			writer.v("NonMachinable", buc ? "FALSE" : "TRUE");
			writer.v("OversizeRate", package.cL() == 2 ? "TRUE" : "FALSE");
			writer.v("Stealth", bub ? "TRUE" : "FALSE");
			
			// SignatureWaiver here and SignatureConfirmation in Services below are opposites for
			// the same cs() == 4 test. A waiver means confirmation OFF.
			writer.v("SignatureWaiver", package.cs( ) == 4 ? "TRUE" : "FALSE");
			
			// Compares with 70, a value the international service setter does not accept.
			if( internationalServiceType == 70 )
			{
				writer.v("ExpressMailPremiumService",
					 bb() ? "TRUE" : "FALSE");
				writer.v("NoHolidayDelivery",
					 base.C() ? "TRUE" : "FALSE");
				writer.v("NoWeekendDelivery",
					 ((IShipPostageOptions)this).t() ? "TRUE" : "FALSE");
			}
			
			if( internationalServiceType == 78 )
			{
				writer.v("ReturnToSender", "TRUE");
			}
			
			// Every service flag is written as ON or OFF. CertifiedMail is fixed at OFF.
			writer.c("<Services RegisteredMail=\"");
			writer.c(F( ) ? "ON" : "OFF");
			writer.c("\" InsuredMail=\"");
			writer.c(Us(bsq));
			writer.c("\" CertifiedMail=\"");
			writer.c("OFF");
			writer.c("\" RestrictedDelivery=\"");
			writer.c(((IShipPostageOptions)this).G( ) ? "ON" : "OFF");
			writer.c("\" CertificateOfMailing=\"");
			writer.c(((IShipPostageOptions)this).u() ? "ON" : "OFF");
			writer.c("\" ReturnReceipt=\"");
			writer.c(((IShipPostageOptions)this).H( ) ? "ON" : "OFF");
			writer.c("\" SignatureConfirmation=\"");
			writer.c(package.cs( ) == 4 ? "OFF" : "ON");
			writer.c("\" COD=\"");
			writer.c(J( ) ? "ON" : "OFF");
			writer.c("\" />");
			
			writer.v("CostCenter", N.i());
			writer.v("Value", "");
			writer.v("Description", package.YT());
			
			// formType values outside 0 to 3 write no CustomsFormType.
			switch( formType )
			{
				case 0://NoCustomsForms
					writer.v("CustomsFormType", "None");
					break;
				case 1://CN22
					writer.v("CustomsFormType", "CN22");
					break;
				case 2://CP72
					writer.v("CustomsFormType", "CP72");
					break;
				case 3://GEM
					writer.v("CustomsFormType", "GEM");
					break;
				
			}
			
			
			// Populate the customs form fields here.
			for ( int index = 0; index < customsItems.p( ); index++)
			{
				ShipmentItem item;
				item = (ShipmentItem)customsItems.S(index);
				
				TextBuffer fieldName = new TextBuffer();
				fieldName.Y("CustomsQuantity");
				// Field names are numbered from 1, so the first item writes CustomsQuantity1,
				// CustomsWeight1 and so on. Quantity is written with S rather than v.
				fieldName.D(index+1);
				writer.S(fieldName.i(), item.serviceLevel());
				
				fieldName.Y("CustomsWeight");
				fieldName.D(index+1);
				writer.v(fieldName.i(), item.amount2());
				
				fieldName.Y("CustomsDescription");
				fieldName.D(index+1);
				writer.v(fieldName.i(), item.senderName());
				
				fieldName.Y("CustomsValue");
				fieldName.D(index+1);
				writer.v(fieldName.i(), item.tag2());
				
				fieldName.Y("CustomsCountry");
				fieldName.D(index+1);
				writer.v(fieldName.i(), item.currency2());
			}
			
			writer.v("ContentsType", GetContentTypeName(GetContentsType()));
			
			// Same signer rule as WriteCustomsInfo: both fields appear only when a signer is set.
			if( customsSigner.e( ) > 0 )
			{
				writer.v("CustomsSigner", customsSigner.i());
				writer.v("CustomsCertify", "TRUE");
			}
			
			writer.v("EndorsementLine", "");
			m(writer, package.Yi());
			
			writer.v("ToName", bte.X());
			writer.v("ToTitle", "");
			writer.v("ToCompany", bte.H());
			
			writer.v("ToAddress1", btd.X());
			writer.v("ToAddress2", btd.Q());
			writer.v("ToCity", btd.C());
			writer.v("ToState", btd.F());
			writer.v("ToPostalCode", btd.G());
			writer.v("ToZIP4", btd.A());
			writer.v("ToCountry", ((IShipPostageOptions)this).b(btd.Y()));
			
			writer.v("ToDeliveryPoint", "");
			
			writer.v("ToCarrierRoute", "");
			writer.v("ToReturnCode", "");
			writer.v("ToEMail", bte.d());
			writer.v("ToPhone", bte.R());
			writer.v("RubberStamp1", "");
			writer.v("RubberStamp2", "");
			writer.v("RubberStamp3", "");
			writer.v("ReturnAddress1", "");
			writer.v("ReturnAddress2", "");
			writer.v("ReturnAddress3", "");
			writer.v("ReturnAddress4", "");
			writer.v("ReturnAddress5", "");
			writer.v("ReturnAddress6", "");
			
			writer.c("</Package>\r\n");// Package ID 1
			writer.c("</DAZzle>");//XML closure
			
			// The finished XML goes to the file at bsu.S() through C. Nothing in this method sends
			// it.
			C(bsu.S(), writer);
			
		}

		/// <summary>
		/// Sums all customs item values as whole cents to avoid floating point, then writes the
		/// total with exactly two decimal digits.
		/// </summary>
		private void WriteCustomsValue( XmlWriter writer ) {
			
			// Stays 0 with no items, which is written as 0.00 because the remainder 0 is below 10
			// and gets a leading 0.
			int totalCents = 0;
			
			for ( int index = 0; index < customsItems.p( ); index++)
			{
				ShipmentItem item;
				item = (ShipmentItem)customsItems.S(index);
				
				// The whole-number part is scaled to cents here. The fraction, if any, is added
				// separately below.
				totalCents += ((ValueComparer)this).H(item.tag2()) * 100;
				
				TextBuffer fraction = new TextBuffer();
				fraction.Y(item.tag2());
				
				// Only text after the first dot is kept as the fraction. Items without a dot add
				// no fractional cents.
				if( fraction.Z('.') > -1 )
				{
					fraction.m(fraction.Z('.') + 1);
					// Padding with two zeros and keeping two characters normalises the fraction. 5
					// becomes 50 and 567 becomes 56, so digits beyond cents are dropped, not
					// rounded.
					totalCents += ((ValueComparer)this).H((fraction.i() + "00").Substring(0, 2));
				}
			}
			
			// Splits the cents back apart. For 1205 the whole part is (1205 - 5) / 100 = 12 and
			// the remainder is 5.
			TextBuffer total = new TextBuffer();
			total.D(((totalCents - totalCents % 100)/100));
			total.c(".");
			// A remainder below 10 gets a leading zero, so 1205 is written as 12.05 rather than
			// 12.5.
			if( totalCents % 100 < 10 )
				total.D(0);
			total.D(totalCents % 100);
			
			writer.v("Value", total.i());
			
		}

		/// <summary>
		/// These three Submit methods differ only in the service code and API names. Each builds
		/// the body through WriteInternationalRequest and sends it through g.
		/// </summary>
		private void SubmitFirstClassIntl( ) {
			
			XmlWriter writer = new XmlWriter();
			
			// The code given here must match the API name chosen below. WriteInternationalRequest
			// derives the element name from the same code.
			WriteInternationalRequest(writer, 83);
			
			// b() picks the Certify API name, matching the Certify suffix
			// WriteInternationalRequest adds under the same condition.
			if( ((IShipPostageOptions)this).b() )
			{
				
				g(writer.i(), "FirstClassMailIntlCertify");
				
			}
			else
			{
				g(writer.i(), "FirstClassMailIntl");
			}
			
		}

		/// <summary>
		/// Service 84, PriorityMailIntl or PriorityMailIntlCertify.
		/// </summary>
		private void SubmitPriorityIntl( ) {
			
			
			XmlWriter writer = new XmlWriter();
			
			WriteInternationalRequest(writer, 84);
			
			if( ((IShipPostageOptions)this).b() )
			{
				
				g(writer.i(), "PriorityMailIntlCertify");
				
			}
			else
			{
				g(writer.i(), "PriorityMailIntl");
			}
			
		}

		/// <summary>
		/// Service 82, ExpressMailIntl or ExpressMailIntlCertify.
		/// </summary>
		private void SubmitExpressIntl( ) {
			
			XmlWriter writer = new XmlWriter();
			
			WriteInternationalRequest(writer, 82);
			
			if( ((IShipPostageOptions)this).b() )
			{
				
				g(writer.i(), "ExpressMailIntlCertify");
				
			}
			else
			{
				g(writer.i(), "ExpressMailIntl");
			}
			
		}

		/// <summary>
		/// Fills the writer with a complete international request for service 83, 84 or 82. Service
		/// 83 leaves out the customs references, non-delivery and alternate return data, insured
		/// number and amount, comments and numbers, POZipCode and CommercialPrice, and writes
		/// Container near the end instead.
		/// </summary>
		private void WriteInternationalRequest( XmlWriter writer, int serviceType ) {
			
			// See which type of request we're processing in order to 
			// determine the request element.
			TextBuffer requestName = new TextBuffer();
			// The element name is assembled in parts. For example, 84 with b() true gives
			// PriorityMailIntlCertifyRequest, and 83 with b() false gives
			// FirstClassMailIntlRequest.
			switch( serviceType )
			{
				case 83:
					requestName.Y("FirstClassMailIntl");
					break;
				case 84:
					requestName.Y("PriorityMailIntl");
					break;
				case 82:
					requestName.Y("ExpressMailIntl");
					break;
				// Any other code, including 78, throws error 508 before anything is written.
				default:
					throw new ServiceException
						( 508, "Invalid Request Type." );
			}
			
			PackageItem package = (PackageItem)j.S(0);
			
			if( ((IShipPostageOptions)this).b( ) )
			{
				requestName.c("Certify");
			}
			
			// Request is always the last part of the name, so the closing tag at the end matches
			// the opening one.
			requestName.c("Request");
			
			writer.c("<");
			writer.c(requestName.i());
			writer.c(" USERID=\"");
			writer.c(bsu.R());
			writer.c("\" PASSWORD=\"");
			writer.c(bsu.w());
			writer.c("\">\n");
			
			writer.v("Revision", "2");
			
			writer.v("Option", base.n());
			writer.v("ImageParameters", base.m());
			
			writer.X("FromFirstName", btf.n(), true);
			writer.v("FromMiddleInitial", btf.i());
			writer.X("FromLastName", btf.l(), true);
			writer.v("FromFirm", btf.H());
			// With standardizeAddress true, the two base address lines swap places between
			// FromAddress1 and FromAddress2.
			writer.X("FromAddress1", standardizeAddress ? base.W.Q() : base.W.X(), true);
			writer.X("FromAddress2", standardizeAddress ? base.W.X() : base.W.Q(), true);
			writer.v("FromUrbanization", R());
			writer.X("FromCity", base.W.C(), true);
			writer.X("FromState", base.W.F(), true);
			writer.X("FromZip5", base.W.G(), true);
			writer.v("FromZip4", base.W.A());
			writer.X("FromPhone", btf.R(), true);
			
			// First Class (83) skips the sender customs reference.
			if( serviceType != 83 )
				writer.v("FromCustomsReference", GetFromCustomsReference());
			
			writer.X("ToFirstName", bte.n(), true);
			writer.X("ToLastName", bte.l(), true);
			writer.X("ToFirm", bte.H(), true);
			writer.X("ToAddress1", btd.X(), true);
			writer.v("ToAddress2", btd.Q());
			writer.v("ToAddress3", recipientAddress3.i());
			writer.X("ToCity", btd.C(), true);
			
			writer.v("ToProvince", btd.F());
			writer.X("ToCountry", ((IShipPostageOptions)this).b(btd.Y()), true);
			writer.X("ToPostalCode", btd.H(), true);
			writer.v("ToPOBoxFlag", btd.b() ? "Y" : "N");
			writer.v("ToPhone", bte.R());
			writer.v("ToFax", bte.t());
			writer.v("ToEmail", bte.d());
			
			if( serviceType != 83 )
			{
				writer.v("ToCustomsReference", GetToCustomsReference());
				writer.v("NonDeliveryOption", GetNonDeliveryOptionName(GetNonDeliveryOption()));
				
				// The alternate return lines are sent only for Redirect (option 1).
				if( GetNonDeliveryOption() == 1 )
				{
					writer.v("AltReturnAddress1", GetAltReturnAddress1());
					writer.v("AltReturnAddress2", GetAltReturnAddress2());
					writer.v("AltReturnAddress3", GetAltReturnAddress3());
					writer.v("AltReturnAddress4", GetAltReturnAddress4());
					writer.v("AltReturnAddress5", GetAltReturnAddress5());
					writer.v("AltReturnAddress6", GetAltReturnAddress6());
					writer.v("AltReturnCountry", GetAltReturnCountry());
				}
				
				// For non-83 services Container is written here. Service 83 writes it later, near
				// the end of the request.
				writer.v("Container", GetContainerName( package.Yu( ) ));
			}
			
			WriteShippingContents(writer);
			
			// Insured is written only for Priority (84), and only when Y on the insured amount is
			// positive and p compares it as different from 0.00.
			if( serviceType == 84 &&
				((ValueComparer)this).Y( package.Yw() ) > 0 && (p(package.Yw(), "0.00" ) != 0))
			{
				if( useInsurance )
				{
					writer.v("Insured", "Y");
				}
				else
				{
					writer.v("Insured", "N");
				}
			}
			
			if( serviceType != 83 )
			{
				writer.v("InsuredNumber", GetInsuredNumber());
				writer.v("InsuredAmount", package.Yw());
			}
			
			writer.X
				("Postage", package.YX(), true);
			writer.S("GrossPounds", UM(package.cw()));
			writer.S("GrossOunces", UN(package.cw()));
			writer.v("ContentType", GetContentTypeName(GetContentsType()));
			// Type 4 maps to Other or OTHER in every GetContentTypeName table, so the free-text
			// description accompanies only that type.
			if( GetContentsType() == 4 )
				writer.v("ContentTypeOther", GetOtherContents());
			
			writer.v("Agreement", "Y");
			
			if( serviceType != 83 )
			{
				writer.v("Comments", GetContentsExplanation());
				writer.v("LicenseNumber", GetLicenseNumber());
				writer.v("CertificateNumber", GetCertificateNumber());
				writer.v("InvoiceNumber", GetInvoiceNumber());
			}
			
			writer.v("ImageType", rb(base.b()));
			writer.v("ImageLayout", GetImageLayoutName(GetImageLayout()));
			
			writer.v("CustomerRefNo", u());
			
			if( serviceType != 83 )
			{
				writer.v("POZipCode", G());
			}
			
			writer.v("LabelDate", Xv());
			writer.v("EMCAAccount", GetEmcaAccount());
			writer.v("EMCAPassword", GetEmcaPassword());
			writer.v("HoldForManifest", GetHoldForManifest());
			writer.v("EELPFC", GetEelPfc());
			// The final branch gives 83 its Container element and the other services
			// CommercialPrice from btz.
			if( serviceType != 83 )
			{
				writer.v("CommercialPrice", btz ? "true" : "false");
			}
			else
			{
				writer.v("Container", GetContainerName( package.Yu( ) ));
			}
			// O adds its package-specific part just before the element closes.
			O(package, writer);
			
			writer.t(requestName.i());
			
		}

		/// <summary>
		/// Always passes true, so the HSTariffNumber and CountryOfOrigin of each item use true as
		/// X's third argument.
		/// </summary>
		public void WriteShippingContents( XmlWriter writer ) {WriteItemDetails(writer, true);}

		/// <summary>
		/// Writes a ShippingContents block with one ItemDetail per customs item, splitting each
		/// item weight into pounds and ounces through UM and UN. The required flag applies only to
		/// the tariff number and country of origin.
		/// </summary>
		public void WriteItemDetails( XmlWriter writer, bool required ) {
			
			
			if( customsItems.p() > 0 )
			{
				writer.c("<ShippingContents>\r\n");
				for ( int index = 0; index < customsItems.p( ); index++)
				{
					ShipmentItem item;
					item = (ShipmentItem)customsItems.S(index);
					
					writer.c("<ItemDetail>\r\n");
					writer.X("Description", item.senderName(), true);
					writer.m("Quantity", item.serviceLevel(), true);
					writer.X("Value", item.tag2(), true);
					writer.m("NetPounds", UM(item.amount2()), true);
					writer.m("NetOunces", UN(item.amount2()), true);
					// Only these two fields follow required. Every other item field passes true.
					writer.X("HSTariffNumber", item.address(), required);
					writer.X("CountryOfOrigin", ((IShipPostageOptions)this).b(item.currency2()), required);
					writer.c("</ItemDetail>\r\n");
				}
				writer.c("</ShippingContents>\r\n");
			}
			else
			{
				// An empty item list still produces an empty ShippingContents element.
				writer.c("<ShippingContents/>\r\n");
			}
			
		}

		/// <summary>
		/// Writes the Customs block for the CreateIndicium request. Unlike the other customs
		/// writers, it omits the item container entirely when there are no items.
		/// </summary>
		public void WriteCustomsLines( XmlWriter writer ) {
			
			writer.i("Customs");
			writer.v("ContentType", GetContentTypeName(GetContentsType()));
			writer.X("Comments", contentsExplanation.i(), false);
			writer.X("LicenseNumber", licenseNumber.i(), false);
			writer.X("CertificateNumber", certificateNumber.i(), false);
			writer.X("InvoiceNumber", invoiceNumber.i(), false);
			
			// Other Contents.
			if( GetContentsType() == 4 )
				writer.v("OtherDescribe", GetOtherContents());
			
			// With no items, no CustomsLines element is written at all, not even an empty one.
			if( customsItems.p() > 0 )
			{
				writer.i("CustomsLines");
				for ( int index = 0; index < customsItems.p( ); index++)
				{
					ShipmentItem item;
					item = (ShipmentItem)customsItems.S(index);
					
					writer.i("CustomsLine");
					writer.X("Description", item.senderName(), true);
					writer.m("Quantity", item.serviceLevel(), true);
					writer.v("Value", item.tag2());
					writer.m("WeightLb", UM(item.amount2()), false);
					writer.m("WeightOz", UN(item.amount2()), false);
					writer.t("CustomsLine");
					
				}
				writer.t("CustomsLines");
			}
			
			writer.t("Customs");
			
		}

		/// <summary>
		/// Reads postage and label or customs-form images from the current response and writes them
		/// to files, then calls the base implementation. The LabelImage branch handles labels, and
		/// the other branch handles CN22 or CP72 form images.
		/// </summary>
		public override void SaveLabelImages( ) {
			
			
			TextBuffer root = new TextBuffer();
			
			PackageItem package = (PackageItem)j.S(0);
			
			bss.YE("/");
			
			// The root is '/' followed by Ec(), read after positioning at "/". Paths such as
			// /Postage are looked up under it.
			root.v('/');
			root.c(bss.Ec());
			
			package.Mf(E(root.i(), "/Postage"));
			
			bss.YE("/");
			
			package.Nj();
			
			// A LabelImage element selects the label branch. Otherwise the form-image branch is
			// tried.
			if( bss.Yg("LabelImage") )
			{
				TextBuffer labelImage = new TextBuffer();
				int pageCount;
				
				package.MZ(E(root.i(), "/BarcodeNumber"));
				
				labelImage.Y(E(root.i(), "/LabelImage"));
				package.MQ(labelImage.i());
				labelImage.T();
				
				// pageCount stays 0 when the main image is empty, so no extra page files are
				// written.
				pageCount = 0;
				if( labelImage.e() > 0 )
				{
					// Searches from page 6 down to page 2 and stops at the first one with data.
					// For example, if Page3Image and Page2Image exist, pageCount is 3.
					for ( int index = 6; index > 1; index--)
					{
						TextBuffer pageElement = new TextBuffer();
						pageElement.Y("/Page"); 
						pageElement.D(index); 
						pageElement.c("Image");
						
						if( ((ValueComparer)this).Y(E(root.i(), pageElement.i())) > 0 )
						{
							pageCount = index;
							break;
						}
					}
				}
				
				// Files are written only when Y on the package file name is positive.
				if( ((ValueComparer)this).Y(package.cT( ) )>0 )
				{
					TextBuffer baseName = new TextBuffer();
					TextBuffer extension = new TextBuffer();
					TextBuffer pageFile = new TextBuffer();
					baseName.Y(package.cT( ));
					// Same naming as the label loop: the extension is split off so pages become
					// name.page2.ext and so on.
					int dotIndex = baseName.tc(".");
					
					if( dotIndex != -1 )
					{
						extension.Y(baseName.i().Substring(dotIndex));
						baseName.tU(dotIndex);
					}
					
					// The first image goes to the unmodified file name. Only pages 2 onward get
					// the .pageN suffix.
					C(package.cT(), labelImage);
					// Runs from 2 to pageCount, so with pageCount 0 or 1 the loop body never runs.
					for(int index = 2; index <= pageCount; index++)
					{
						TextBuffer pageElement = new TextBuffer();
						pageFile.Y(baseName.i());
						pageFile.c(".page"); 
						pageFile.D(index);
						pageFile.c(extension.i());
						pageElement.Y("/Page"); pageElement.D(index); pageElement.c("Image");
						// Page images are read with an empty root, not root.i() as above.
						labelImage.Y(E("",pageElement.i()));
						package.MQ(labelImage.i());
						labelImage.T();
						C(pageFile.i(), labelImage);
					}
				}
				
			}
			else
			{
				if( bss.Yg("CN22V2FormImage") || bss.Yg(""))
				{
					TextBuffer formImage = new TextBuffer();
					TextBuffer page1 = new TextBuffer();
					TextBuffer page2 = new TextBuffer();
					TextBuffer page3 = new TextBuffer();
					
					TextBuffer page4 = new TextBuffer();
					TextBuffer page5 = new TextBuffer();
					
					formImage.Y(E(root.i(), "/CN22V2FormImage"));
					package.MQ(formImage.i());
					formImage.T();
					
					// A non-empty CN22V2 form image chooses the CN22V2 instructions. Otherwise the
					// CP72V3 instructions are loaded into the instructionsImage field.
					if( formImage.e() > 0 )
					{
						instructionsImage.Y(E(root.i(), "/CN22V2InstructionsImage"));
						instructionsImage.T();
					}
					else
					{
						instructionsImage.Y(E(root.i(), "/CP72V3InstructionsImage"));
						instructionsImage.T();
					}
					
					// All five CP72V3 page images are read whichever form came back, and are used
					// below only when the CN22V2 image is empty.
					page1.Y(E(root.i(), "/CP72V3Page1Image"));
					package.MQ(page1.i());
					page1.T();
					page2.Y(E(root.i(), "/CP72V3Page2Image"));
					package.MQ(page2.i());
					page2.T();
					page3.Y(E(root.i(), "/CP72V3Page3Image"));
					package.MQ(page3.i());
					page3.T();
					page4.Y(E(root.i(), "/CP72V3Page4Image"));
					package.MQ(page4.i());
					page4.T();
					page5.Y(E(root.i(), "/CP72V3Page5Image"));
					package.MQ(page5.i());
					page5.T();
					
					// Form files are written only when an output path is set. A CN22V2 image
					// becomes one file, and otherwise five page files path.page1.ext to
					// path.page5.ext are written.
					if( outputFilePath.e( ) > 0 )
					{
						if( formImage.e() > 0 )
						{
							C(GetOutputFilePath(), formImage);
						}
						else
						{
							TextBuffer baseName = new TextBuffer();
							TextBuffer extension = new TextBuffer();
							TextBuffer pageFile = new TextBuffer();
							baseName.Y(GetOutputFilePath());
							int dotIndex = baseName.tc(".");
							
							if( dotIndex != -1 )
							{
								extension.Y(baseName.i().Substring(dotIndex));
								baseName.tU( dotIndex );
							}
							for( int index = 1; index <= 5; index++)
							{
								pageFile.Y(baseName.i());
								pageFile.c(".page"); 
								pageFile.D(index);
								pageFile.c(extension.i());
								
								switch( index )
								{
									case 1:
										C(pageFile.i(), page1);
										break;
									case 2:
										C(pageFile.i(), page2);
										break;
									case 3:
										C(pageFile.i(), page3);
										break;
									case 4:
										C(pageFile.i(), page4);
										break;
									case 5:
										C(pageFile.i(), page5);
										break;
								}
							}
						}
					}
					// The instructions image is written to the output file name whether or not an
					// output path was set.
					C(GetOutputFileName(), instructionsImage);
				}
			}
			// The base class handling runs after this class's files are written, in both branches.
			base.SaveLabelImages();
		}

		/// <summary>
		/// Restores every customs, address and output field to its default, then resets the base
		/// class last. It runs from the constructor and sets several inherited values (btx, btv, a,
		/// buc and w(3)) as well.
		/// </summary>
		public override void ResetState( ) {
			customsItems.Clear();
			customsSigner.O();
			SetAltReturnAddress1("");
			SetAltReturnAddress2("");
			SetAltReturnAddress3("");
			SetAltReturnAddress4("");
			SetAltReturnAddress5("");
			SetAltReturnAddress6("");
			SetAltReturnCountry("");
			SetCertificateNumber("");
			SetContentsExplanation("");
			// 0, 0, 0 and 1 are within the ranges of the validating setters used here, so none of
			// these calls throw.
			SetContentsType(0);
			countryOfOrigin.O();
			outputFilePath.O();
			instructionsImage.O();
			outputFileName.O();
			deliveryType = 0;
			hsTariffNumber.O();
			SetImageLayout(0);
			SetInsuredNumber("");
			SetInvoiceNumber("");
			btx = 0;
			btv = 0;
			a = 0;
			SetLicenseNumber("");
			// Inherited state is reset here alongside this class's own fields: btx, btv and a go
			// to 0, buc to true, and w receives 3.
			w(3);
			buc = true;
			SetNonDeliveryOption(0);
			SetOtherContents("");
			SetToCustomsReference("");
			recipientAddress3.O();
			recipientAddress4.O();
			recipientAddress5.O();
			recipientAddress6.O();
			recipientApoFpoZip.O();
			recipientApoFpoZip4.O();
			SetFromCustomsReference("");
			// Assigned directly instead of through the setter. 82 is one of the accepted codes.
			internationalServiceType = 82;
			sdrInsuredValue.O();
			eelPfc.O();
			standardizeAddress = false;
			useInsurance = true;
			// Form type 1 is the default, which the LabelRequest writes as Form2976.
			SetCustomsFormType(1);
			// -1 makes the LabelRequest choose Priority or First from the package weight.
			apoFpoServiceType = -1;
			gxgFedexTrackingNumber.O();
			gxgUspsTrackingNumber.O();
			// Called last, so the base class can reset its own state after this class has cleared
			// its fields.
			base.ResetState();
		}

		/// <summary>
		/// Maps layout 0 to 3 to the ImageLayout name. Any other value gives an empty string,
		/// though the setter prevents that.
		/// </summary>
		private string GetImageLayoutName(int layout) {
			
			switch( layout )
			{
				case 0:
					return ("ONEPERFILE");
				case 1:
					return ("ALLINONEFILE");
				case 2:
					return ("TRIMONEPERFILE");
				case 3:
					return ("TRIMALLINONEFILE");
				default:
					return ("");
				
			}
		}

		/// <summary>
		/// The same 0 to 7 codes get different spellings per request path. For example, 3 is
		/// Returned Goods for bsr 2, ReturnedGoods or RETURNEDGOODS for bsr 1 depending on the X
		/// check, and RETURN otherwise.
		/// </summary>
		private string GetContentTypeName( int type ) {
			
			// The bsr 2 table uses spaced words, matching the CreateIndicium request.
			if ( bsr == 2 )
			{
				switch( type )
				{
					case 0:
						return ("Commercial Sample");
					case 1:
						return ("Gift");
					case 2:
						return ("Document");
					case 3:
						return ("Returned Goods");
					case 4:
						return ("Other");
					case 5:
						return ("Merchandise");
					case 6:
						return ("Humanitarian Donation");
					case 7:
						return ("Dangerous Goods");
					default:
						return ("");
				}
			}
			else if ( bsr == 1 )
			{
				// Uses the same X check as RequestPostage, so the spelling matches the request
				// type that check selected.
				if( X(bsu.S( ), "http", 4) == 0 )
				{
					switch( type )
					{
						case 0:
							return ("Sample");
						case 1:
							return ("Gift");
						case 2:
							return ("Documents");
						case 3:
							return ("ReturnedGoods");
						case 4:
							return ("Other");
						case 5:
							return ("Merchandise");
						case 6:
							return ("HumanitarianDonation");
						case 7:
							return ("DangerousGoods");
						default:
							return ("");
					}
				}
				else {
					switch( type )
					{
						case 0:
							return ("SAMPLE");
						case 1:
							return ("GIFT");
						case 2:
							return ("DOCUMENTS");
						case 3:
							return ("RETURNEDGOODS");
						case 4:
							return ("OTHER");
						case 5:
							return ("MERCHANDISE");
						case 6:
							return ("HUMANITARIANDONATION");
						case 7:
							return ("DANGEROUSGOODS");
						default:
							return ("");
					}
				}
			}
			else {
				// The default table's 3 and 6 are RETURN and HUMANITARIAN, shorter than the forms
				// used for bsr 1.
				switch( type )
				{
					case 0:
						return ("SAMPLE");
					case 1:
						return ("GIFT");
					case 2:
						return ("DOCUMENTS");
					case 3:
						return ("RETURN");
					case 4:
						return ("OTHER");
					case 5:
						return ("MERCHANDISE");
					case 6:
						return ("HUMANITARIAN");
					case 7:
						return ("DANGEROUSGOODS");
					default:
						return ("");
				}
			}
		}

		/// <summary>
		/// Maps package type codes to Container names for the international requests. The listed
		/// break cases and any unlisted codes give an empty string, the same as code 0.
		/// </summary>
		private string GetContainerName( int packagingType ) {
			switch( packagingType )
			{
				case 0:
					return ("");
				// These types fall out of the switch to the final empty-string return.
				case 1: case 2: case 3: case 9: case 11:
				case 12: case 13: case 14: case 15: case 16:
				case 17: case 24: case 25:
					break;
				case 4:
					return ("FLATRATEENV");
				case 5:
					return ("LEGALFLATRATEENV");
				case 6:
					return ("PADDEDFLATRATEENV");
				case 18:
					return ("FLATRATEBOX");
				case 21:
					return ("LGFLATRATEBOX");
				case 20:
					return ("MDFLATRATEBOX");
				case 19:
					return ("SMFLATRATEBOX");
				case 23:
					return ("LGVIDEOBOX");
				case 22:
					return ("DVDBOX");
				case 8:
					return ("WINDOWFLATRATEENV");
				case 10:
					return ("SMFLATRATEENV");
				case 7:
					return ("GIFTCARDFLATRATEENV");
				case 26:
					return ("RECTANGULAR");
				case 27:
					return ("NONRECTANGULAR");
				case 31:
					return ("VARIABLE");
			}
			return ("");
		}

		/// <summary>
		/// 0 is Return, 1 is Redirect and 2 is Abandon. Option 1 is the one that makes the builders
		/// add alternate return or redirect addresses.
		/// </summary>
		private string GetNonDeliveryOptionName( int option ) {
			
			switch( option )
			{
				case 0:
					return ("Return");
				case 1:
					return ("Redirect");
				case 2:
					return ("Abandon");
				default:
					return ("");
				
			}
		}

		/// <summary>
		/// Only 0 and 1 have names, and other values give an empty string, since SetDeliveryType
		/// does not validate.
		/// </summary>
		private string GetDeliveryTypeName( int type ) {
			
			switch( type )
			{
				case 0:
					return ("Airmail");
				case 1:
					return ("Surface");
				default:
					return ("");
				
			}
		}

		/// <summary>
		/// Handles this class's named fields, one branch per name. v() chooses between returning
		/// the current value and storing the value from p(), k() or O(). A set always falls through
		/// to the empty-string return, and unknown names go to the base class.
		/// </summary>
		protected internal override string ProcessCustomField( RequestContext field ) {
			
			if( field.w( "AltReturnAddress1" ) )
			{
				if( field.v() )
				{
					return(GetAltReturnAddress1());
				}
				else
				{
					SetAltReturnAddress1( field.p( ) );
				}
				
			}
			else if( field.w( "AltReturnAddress2" ) )
			{
				if( field.v() )
				{
					return(GetAltReturnAddress2());
				}
				else
				{
					SetAltReturnAddress2( field.p( ) );
				}
				
			}
			else if( field.w( "AltReturnAddress3" ) )
			{
				if( field.v() )
				{
					return(GetAltReturnAddress3());
				}
				else
				{
					SetAltReturnAddress3( field.p( ) );
				}
				
			}
			else if( field.w( "AltReturnAddress4" ) )
			{
				if( field.v() )
				{
					return(GetAltReturnAddress4());
				}
				else
				{
					SetAltReturnAddress4( field.p( ) );
				}
				
			}
			else if( field.w( "AltReturnAddress5" ) )
			{
				if( field.v() )
				{
					return(GetAltReturnAddress5());
				}
				else
				{
					SetAltReturnAddress5( field.p( ) );
				}
				
			}
			else if( field.w( "AltReturnAddress6" ) )
			{
				if( field.v() )
				{
					return(GetAltReturnAddress6());
				}
				else
				{
					SetAltReturnAddress6( field.p( ) );
				}
				
			}
			else if( field.w( "AltReturnCountry" ) )
			{
				if( field.v() )
				{
					return(GetAltReturnCountry());
				}
				else
				{
					SetAltReturnCountry( field.p( ) );
				}
				
			}
			else if( field.w( "OtherContents" ) )
			{
				if( field.v() )
				{
					return(GetOtherContents());
				}
				else
				{
					SetOtherContents( field.p( ) );
				}
				
			}
			else if( field.w( "HoldForManifest" ) )
			{
				if( field.v() )
				{
					return(GetHoldForManifest());
				}
				else
				{
					SetHoldForManifest( field.p( ) );
				}
				
			}
			else if( field.w( "SenderUrbanization" ) )
			{
				if( field.v() )
				{
					// SenderUrbanization is read through R and written through base.X rather than
					// through a field of this class.
					return(R());
				}
				else
				{
					base.X( field.p( ) );
				}
				
			}
			else if( field.w( "RecipientAddress3" ) )
			{
				if( field.v() )
				{
					return(recipientAddress3.i());
				}
				else
				{
					recipientAddress3.Y( field.p( ) );
				}
				
			}
			else if( field.w( "POZipCode" ) )
			{
				if( field.v() )
				{
					return(poZipCode.i());
				}
				else
				{
					poZipCode.Y( field.p( ) );
				}
				
			}
			else if( field.w( "RecipientAddress4" ) )
			{
				if( field.v() )
				{
					return(recipientAddress4.i());
				}
				else
				{
					recipientAddress4.Y( field.p( ) );
				}
				
			}
			else if( field.w( "RecipientAddress5" ) )
			{
				if( field.v() )
				{
					return(recipientAddress5.i());
				}
				else
				{
					recipientAddress5.Y( field.p( ) );
				}
				
			}
			else if( field.w( "RecipientAddress6" ) )
			{
				if( field.v() )
				{
					return(recipientAddress6.i());
				}
				else
				{
					recipientAddress6.Y( field.p( ) );
				}
				
			}
			else if( field.w( "RecipientAPOFPOZip" ) )
			{
				if( field.v() )
				{
					return(recipientApoFpoZip.i());
				}
				else
				{
					recipientApoFpoZip.Y( field.p( ) );
				}
				
			}
			else if( field.w( "CustomsSigner" ) )
			{
				if( field.v() )
				{
					return(customsSigner.i());
				}
				else
				{
					customsSigner.Y( field.p( ) );
				}
				
			}
			else if( field.w( "EELPFC" ) )
			{
				if( field.v() )
				{
					return(GetEelPfc());
				}
				else
				{
					eelPfc.Y( field.p( ) );
				}
				
			}
			else if( field.w( "CustomsFormType" ) )
			{
				if( field.v() )
				{
					return("" + GetCustomsFormType());
				}
				else
				{
					// Goes through the validating setter, so a value other than 1 or 2 throws
					// error 528.
					SetCustomsFormType( field.k( ) );
				}
				
			}
			else if( field.w( "StandardizeAddress" ) )
			{
				if( field.v() )
				{
					return(standardizeAddress ? "True" : "False");
				}
				else
				{
					standardizeAddress = field.O( );
				}
				
			}
			else if( field.w( "UseInsurance" ) )
			{
				if( field.v() )
				{
					return(useInsurance ? "True" : "False");
				}
				else
				{
					useInsurance = field.O( );
				}
				
			}
			else if( field.w( "RecipientAPOFPOZip4" ) )
			{
				if( field.v() )
				{
					return(recipientApoFpoZip4.i());
				}
				else
				{
					recipientApoFpoZip4.Y( field.p( ) );
				}
				
			}
			else if( field.w( "APOFPOServiceType" ) )
			{
				if( field.v() )
				{
					return("" + apoFpoServiceType);
				}
				else
				{
					// Stored without validation. An unmapped code gives an empty MailClass in the
					// LabelRequest.
					apoFpoServiceType = field.k( );
				}
				
			}
			else if( field.w( "GXGFedexTrackingNumber" ) )
			{
				if( field.v() )
				{
					return(gxgFedexTrackingNumber.i());
				}
				else
				{
					gxgFedexTrackingNumber.Y( field.p( ) );
				}
				
			}
			else if( field.w( "GXGUSPSTrackingNumber" ) )
			{
				if( field.v() )
				{
					return(gxgUspsTrackingNumber.i());
				}
				else
				{
					gxgUspsTrackingNumber.Y( field.p( ) );
				}
				
			}
			else if( field.w( "RecipientTaxId" ) )
			{
				if( field.v() )
				{
					return(recipientTaxId.i());
				}
				else
				{
					recipientTaxId.Y( field.p( ) );
				}
				
			}
			else if( field.w( "CommodityItemCode" ) )
			{
				if( field.v() )
				{
					ShipmentItem item;
					// The item is picked by field.b() as an index into customsItems, for both get
					// and set, and cast to ShipmentItem.
					item = (ShipmentItem)customsItems.S(field.b());
					return(item.summary());
				}
				else
				{
					ShipmentItem item;
					item = (ShipmentItem)customsItems.S(field.b());
					item.summary( field.p( ) );
				}
				
			}
			else
			{
				// Names not matched above go to the base class, whose result is returned directly.
				return(base.ProcessCustomField( field ));
			}
			
			// Reached after every successful set and returns an empty string in place of a value.
			return("");
		}
	}
}
