using System;
using System.Collections.Generic;

namespace Shipping.Tracking
{
    /// <summary>
    /// <para>Validates and looks up addresses using USPS.</para>
    /// </summary>
    /// <remarks>
    /// <para>Provides a <c>List</c> of addresses returned from USPS
    /// whereby the caller may process the returned addresses further, if desired.</para>
    /// </remarks>

    internal sealed class AddressVerifier : IShipPostageOptions
    {
        private bool addressMatch;
        private bool cityStateZipOk;
        private bool isPOBox;
        private AddressInfo address = new AddressInfo();
        private ItemList results = new ItemList();
        private TextBuffer firmName = new TextBuffer();
        private HashStore cleanseHashes = new HashStore();
        private HashStore overrideHashes = new HashStore();
        private int residentialFlag;

        private TextBuffer fullName = new TextBuffer();
        public AddressVerifier(object owner, object context) : base(owner, context) {
          // Reset runs here so every field starts empty; a service error during construction is
          // swallowed, leaving the object usable.
          try
          {
            Reset();
          }
          catch (ServiceException)
          {
          }
        }

    /// <summary>
    /// <para>List of addresses returned from USPS.</para>
    /// </summary>
    /// <remarks>
    /// <para>Usually the user needs to drill into this list using a <c>foreach</c> loop and access each item as a <see cref="NoteRecord"/> object.</para>
    /// </remarks>
    public ItemList GetResults(){return results;}

    /// <summary>
    /// <para>The original address sent in the request.</para>
    /// </summary>
    public AddressInfo GetAddress(){return address;}
    /// <summary>
    /// <para>Sets the original address.</para>
    /// </summary>
    public void SetAddress(AddressInfo value){ address = value;}
    /// <summary>
    /// <para>The firm name sent in the request.</para>
    /// </summary>

    public string GetFirmName(){ return firmName.i();}
    /// <summary>
    /// <para>The text message returned from USPS.</para>
    /// </summary>
    /// <remarks>
    /// <para>This value typically contains messages from the USPS.</para>
    /// </remarks>
    public string GetReturnText() { return E("", "/[1]/ReturnText");}

    /// <summary>
    /// <para>Sets the firm name sent in the request.</para>
    /// </summary>
    public void SetFirmName(string value){ firmName.Y(value);}

    private void VerifyAddress()
    {
      // In test mode the endpoint is switched to the test server and the address is replaced with
      // a fixed sample, so caller input is ignored.
      if (bsl)
      {
        Credentials.Y("http://testing.shippingapis.com/ShippingAPITest.dll");
        // specifiy a known good address
        address.t("6406 Ivy Lane");
        address.O("");
        address.H("Greenbelt");
        address.i("MD");
      }
      XmlWriter sb = new XmlWriter();
      sb.c("<AddressValidateRequest USERID=\"");
      sb.c(Credentials.R());
      sb.c("\" PASSWORD=\"");
      sb.c(Credentials.w());
      sb.c("\">\r\n<Address ID=\"0\">\r\n");
      sb.X("FirmName", firmName.i(), true);
      sb.X("Address1", address.Q(), true);
      sb.X("Address2", address.X(), true);
      sb.X("City", address.C(), true);
      sb.X("State", address.F(), true);
      sb.X("Zip5", address.G(), true);
      sb.X("Zip4", address.A(), true);
      sb.c("</Address>\r\n</AddressValidateRequest>");
      g(sb.i(), "Verify");
    }

    private void LookupZipCode()
    {
      if (bsl)
      {
        Credentials.Y("http://testing.shippingapis.com/ShippingAPITest.dll");
        // specifiy a known good address
        address.t("6406 Ivy Lane");
        address.O("");
        address.H("Greenbelt");
        address.i("MD");
      }
      XmlWriter sb = new XmlWriter();
      sb.c("<ZipCodeLookupRequest USERID=\"");
      sb.c(Credentials.R());
      sb.c("\" PASSWORD=\"");
      sb.c(Credentials.w());
      sb.c("\">\r\n<Address ID=\"0\">\r\n");
      sb.X("FirmName", firmName.i(), true);
      sb.X("Address1", address.Q(), true);
      sb.X("Address2", address.X(), true);
      sb.X("City", address.C(), true);
      sb.X("State", address.F(), true);
      sb.c("</Address>\r\n</ZipCodeLookupRequest>");
      g(sb.i(), "ZipCodeLookup");
    }

    private void LookupCityState(string value)
    {
      // The Zip# must be set seperately (since default address entry is by street and city)
      address.w(value);
      // In test mode the ZIP is replaced after the caller's value is stored, so the request always
      // carries the test value.
      if (bsl)
      {
        Credentials.Y("http://testing.shippingapis.com/ShippingAPITest.dll");
        address.w("90210");
      }

      XmlWriter sb = new XmlWriter();
      sb.c("<CityStateLookupRequest USERID=\"");
      sb.c(Credentials.R());
      sb.c("\" PASSWORD=\"");
      sb.c(Credentials.w());
      sb.c("\">\r\n<ZipCode ID=\"0\">\r\n");
      sb.X("Zip5", address.G(), true);
      sb.c("</ZipCode>\r\n</CityStateLookupRequest>");
      g(sb.i(), "CityStateLookup");
    }
    private void CleanseAddress()
    {
      XmlWriter sb = new XmlWriter();
      sb.i("Address");
      sb.X("FullName", fullName.i(), true);
      sb.v("Company", firmName.i());
      sb.X("Address1", address.X(), true);
      sb.v("Address2", address.Q());
      sb.X("City", address.C(), true);
      sb.X("State", address.F(), true);
      sb.X("ZIPCode", address.H(), true);
      sb.t("Address");
      // Unlike the other requests, this is sent through a separate call and the response is parsed
      // immediately rather than routed through the usual send.
      e("CleanseAddress", sb.i(), sb.e());
      ParseValidateResponse();
  }

    /// <summary>
    /// Maps the service's yes/no text to 0 for yes, 1 for no and 2 for anything else, including an
    /// empty or missing indicator.
    /// </summary>
    private int GetIndicatorFlag(string value)
    {
      TextBuffer temp = new TextBuffer();

      temp.c(value);
      if (temp.n("yes") == true)
      {
        return 0;
      }
      if (temp.n("no") == true)
      {
        return 1;
      }

      return 2;
    }

    public void RouteRequest()
    {
      // Mode 2 selects the cleanse service regardless of which address fields are filled;
      // otherwise the filled fields choose the lookup.
      if (bsr == 2)
      {
        CleanseAddress();
      }
      else
      if (Y(address.X()) > 0)
      {
        // default to verify address if client supplies a street address
        VerifyAddress();
      }
      else
      if (Y(address.H()) == 0)
      {
        // look up the zip code if none is given
        LookupZipCode();
      }
      else//look up city and state by the zip code
      {
        LookupCityState(address.H());
      }
    }



    /// <summary>
    /// <para>Resets all properties and events to their default values.</para>
    /// </summary>
    public override void Reset()
    {
      address.t("");
      address.O("");
      address.H("");
      address.i("");
      address.w("");
      SetFirmName("");
      this.addressMatch = false;
      this.cityStateZipOk = false;
      this.isPOBox = false;
      cleanseHashes.E();
      overrideHashes.E();
      fullName.O();
      residentialFlag=0;
      // Local fields are cleared before the base reset so the base state is reset last.
      base.Reset();
    }

    public void ParseCleanseResponse()
    {

      int matchInd;
      TextBuffer path = new TextBuffer();
      // reset results
      addressMatch = false;
      cityStateZipOk = false;
      cleanseHashes.E();
      overrideHashes.E();
      results.Clear();
      path.c("/Envelope/Body/CleanseAddressResponse");
      // The cleanse response is read under a fixed SOAP envelope path, so every field below is
      // resolved relative to this prefix; the match flag, candidate list and both hash stores are
      // cleared first so a response lacking a node never reports values from a previous request.
      addressMatch = this.d(this.E(path.i(), "/AddressMatch"), "true")==0;
      cityStateZipOk = this.p(this.E(path.i() , "/CityStateZipOK"),"true")==0;
      isPOBox = this.p(this.E(path.i() , "/IsPOBox"),"true")==0;
      residentialFlag = this.GetIndicatorFlag(this.E(path.i() , "/ResidentialDeliveryIndicator"));
      NoteRecord itemEntity;



    if (XmlResponse.Yg("/Envelope/Body/CleanseAddressResponse/Address")==true)
    {
		itemEntity = new NoteRecord();
        XmlResponse.YE("/Envelope/Body/CleanseAddressResponse/Address");
        itemEntity.SetNote11(XmlResponse.Ev());
		itemEntity.SetNote05(this.E(path.i() , "/Address/Company"));
		itemEntity.SetNote01(this.E(path.i() , "/Address/Address1"));
		itemEntity.SetNote02(this.E(path.i() , "/Address/Address2"));
		itemEntity.SetNote04(this.E(path.i() , "/Address/City"));
		itemEntity.SetNote09(this.E(path.i() , "/Address/State"));
		itemEntity.SetNote10(this.E(path.i() , "/Address/ZIPCode"));
		results.Add(itemEntity);
        cleanseHashes.F(this.E(path.i() , "/Address/CleanseHash"));
        overrideHashes.F(this.E(path.i() , "/Address/OverrideHash"));

    }

    // Candidates are appended after the matched address, so result index and hash index stay
    // aligned: entry 0 is the match, when present, and entries 1..n are candidates in response
    // order.
    if (XmlResponse.Yg("/Envelope/Body/CleanseAddressResponse/CandidateAddresses")==true)
    {
        XmlResponse.YE("/Envelope/Body/CleanseAddressResponse/CandidateAddresses");
        matchInd = XmlResponse.EH();
        for (int candidateInd = 0; candidateInd < matchInd; candidateInd++)
        {
		  itemEntity = new NoteRecord(); // Candidate Address where multi-match occured on cleanseaddress
          path.Y("/Envelope/Body/CleanseAddressResponse/CandidateAddresses");
          path.c("/[");
          // XPath-style positions here are 1-based, so loop index 0 selects "/[1]"; for three
          // candidates the paths run "/[1]" to "/[3]".
          path.D(candidateInd + 1);
          path.c("]");
          XmlResponse.YE(path.i());
          itemEntity.SetNote11(XmlResponse.Ev());
          itemEntity.SetNote05(this.E(path.i() , "/Company"));
          itemEntity.SetNote01(this.E(path.i() , "/Address1"));
          itemEntity.SetNote02(this.E(path.i() , "/Address2"));
          itemEntity.SetNote04(this.E(path.i() , "/City"));
          itemEntity.SetNote09(this.E(path.i() , "/State"));
          itemEntity.SetNote10(this.E(path.i() , "/ZIPCode"));
          results.Add(itemEntity);
          // Hashes are added in the same order as results so GetValue can look up a hash by the
          // index of the result it belongs to.
          cleanseHashes.F(this.E(path.i() , "/CleanseHash"));
          overrideHashes.F(this.E(path.i() , "/OverrideHash"));
        }
    }
   }
    /// <summary>
    /// Parses the response of the last request.
    /// </summary>
		public override void ParseValidateResponse()
		{
      if (bsr == 2)
      {
        ParseCleanseResponse();
      }
      else
      {
        PathBuilder xm = new PathBuilder();
        // reset results
        results.Clear();
        //revert to the doc root
        XmlResponse.YE("/");
        xm.g("/");
        xm.g(XmlResponse.Ec());

        PathBuilder xm2 = new PathBuilder();
		    TextBuffer local1 = new TextBuffer();
		    NoteRecord itemEntity = new NoteRecord();
        xm2.g(xm.E());
        xm2.g("/[1]/Error");
        // Any Error node under the first response element is handled before the address fields are
        // read.
        Z(xm2.E());
       	itemEntity.SetNote05(this.E(xm.E() , "/[1]/FirmName"));
        // The request sends Address1 and Address2 in the service's order, and this maps the
        // response's Address2 into Note01 and Address1 into Note02; the cleanse parser maps them
        // the other way, so keep the two consistent when changing either.
        itemEntity.SetNote01(this.E(xm.E() , "/[1]/Address2"));
        itemEntity.SetNote02(this.E(xm.E() , "/[1]/Address1"));
        itemEntity.SetNote04(this.E(xm.E() , "/[1]/City"));
        itemEntity.SetNote09(this.E(xm.E() , "/[1]/State"));
        local1.Y(this.E(xm.E() , "/[1]/Zip5"));
        String localZip4 = this.E(xm.E() , "/[1]/Zip4");
        // Zip4 is appended only when non-empty, giving "20770-1441" style values; a lone
        // five-digit code is stored unchanged.
        if (Y(localZip4) > 0)
        {
          local1.c("-");
          local1.c(localZip4);
        };
        itemEntity.SetNote10(local1.i());
        results.Add(itemEntity);
      }

		}

		/// <summary>
	/// Resolves short terms from the response
	/// </summary>
	/// <returns>String</returns>
	/// <param name="term">RequestContext</param>
	protected internal override string GetValue(RequestContext term)
	{
    if (term.w("AddressMatch"))
    {
      if (term.v())
      {
        return "" + (addressMatch);
      }
    }
    else
    if (term.w("CityStateZipOK"))
    {
      if (term.v())
      {
        return "" + (cityStateZipOk);
      }
    }
    else
    if (term.w("CleanseHash"))
    {
      if (term.v())
      {
        // The term's index selects which stored hash is returned, matching the position of the
        // corresponding result.
        return cleanseHashes.w(term.b());
      }
    }
    else
    if (term.w("OverrideHash"))
    {
      if (term.v())
      {
        return overrideHashes.w(term.b());
      }
    }
    else
    if (term.w("FullName"))
    {
      if (term.v())
      {
        return fullName.i();
      }
      // FullName is the only term here that can be set; the other terms are read-only and a write
      // falls through to an empty string.
      fullName.Y(term.p());
    }
    else
    if (term.w("IsPOBox"))
    {
      if (term.v())
      {
        return  "" + (isPOBox);
      }
    }
    else
    if (term.w("ResidentialDeliveryIndicator"))
    {
      if (term.v())
      {
        return residentialFlag + "";
      }
    }
    else
    {
      return base.GetValue(term);
    }

    // Reached when a known term is written rather than read, or when a read-only term is given a
    // value.
    return "";
	}
}
}
