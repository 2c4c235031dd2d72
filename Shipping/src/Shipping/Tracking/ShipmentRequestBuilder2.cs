/*
 * Builds an international shipment request as XML and holds the data for its international forms:
 * the form bit mask, invoice and export filing details, CN22 values, the sold-to contact, the
 * duties payor and the tax ids. Callers fill this state through the setters or through
 * ReadElementText, which reads or writes one named property at a time. BuildRequest calls
 * ValidateForms, which turns formTypeFlags into the form booleans; it then sends the request and
 * keeps the form image from the response. WriteRequestHeader writes the request body, and
 * WriteInternationalForms is reached through WriteServiceOptions; both lean on those booleans.
 * Several writers fill blank contacts, addresses, tax ids and dates from other values and store
 * the result in fields, so later output in the same request sees the filled values. Initialize
 * clears this state between shipments.
 */
using System;

namespace Shipping.Tracking
{
  /// <summary>
  /// Builds on ShipmentRequest2, whose members (bna, bnc, bnd, box, BillingInfo, the address
  /// objects) shape much of the output below.
  /// </summary>
  internal sealed class ShipmentRequestBuilder2 : ShipmentRequest2
  {
    /// <summary>
    /// When set, WriteInternationalForms writes AdditionalDocumentIndicator and skips the
    /// BlanketPeriod block even for producer forms.
    /// </summary>
    private bool additionalDocumentIndicator;
    /// <summary>
    /// Must match isCn22Form once ValidateForms has run, or that method throws 528. In a request
    /// that IsMailInnovationsService accepts, it also adds MILabelCN22Indicator.
    /// </summary>
    private bool miLabelCn22;
    private bool overridePaperlessIndicator;
    /// <summary>
    /// Initialize sets this to true. When false, the payment branch in WriteRequestHeader can drop
    /// the duties charge, depending on the country test there.
    /// </summary>
    private bool sendDutiesPayor;
    /// <summary>
    /// Bit mask read by ValidateForms: 1 export form, 2 SED filing, 4 package count, 8 producer
    /// form, 16 CN22. For example, 5 sets isExportForm and needsPackageCount. Any positive value
    /// makes WriteInternationalForms write its block.
    /// </summary>
    protected internal int formTypeFlags;
    /// <summary>
    /// Passed to LookupProducerCode for each product's ProducerInfo on producer forms.
    /// </summary>
    protected internal int commodityIndex;
    /// <summary>
    /// A value of 0 makes WriteCn22Form use type 4, which also writes CN22OtherDescription.
    /// </summary>
    protected internal int cn22TypeCode;
    protected internal int cn22Quantity;
    /// <summary>
    /// Stays null when the constructor's context is not a ShipmentContext2.
    /// </summary>
    internal ShipmentContext2 shipmentContext;
    /// <summary>
    /// This field and the four flags after it are derived only in ValidateForms. Initialize does
    /// not reset them, so they keep their values until the next ValidateForms call.
    /// </summary>
    protected internal bool isExportForm;
    protected internal bool requiresSedFiling;
    protected internal bool isProducerForm;
    protected internal bool needsPackageCount;
    protected internal bool isCn22Form;

    private CustomsValue invoice = new CustomsValue();
    private PayorData dutiesPayor = new PayorData();
    /// <summary>
    /// Sold-to and ultimate consignee contact. WriteSoldToContact and WriteContacts may copy
    /// ship-to values into this object.
    /// </summary>
    private ContactAddress consignee = new ContactAddress();
    /// <summary>
    /// Sold-to address. WriteSoldToAddress replaces it with base.a when every line it checks is
    /// blank.
    /// </summary>
    private AddressInfo consigneeAddress = new AddressInfo();
    protected internal ExportDetails exportDetails = new ExportDetails();
    private TextBuffer exportDate = new TextBuffer();
    private TextBuffer exportingCarrier = new TextBuffer();
    private TextBuffer referenceText = new TextBuffer();
    private TextBuffer blanketPeriod = new TextBuffer();
    private TextBuffer preferenceCriteria = new TextBuffer();
    private TextBuffer shipmentReason = new TextBuffer();
    protected internal TextBuffer graphicImageData = new TextBuffer();
    private TextBuffer declarationStatement = new TextBuffer();
    private TextBuffer invoiceDiscount = new TextBuffer();
    private TextBuffer otherCharges = new TextBuffer();
    private TextBuffer otherChargesDescription = new TextBuffer();
    private TextBuffer accountTaxId = new TextBuffer();
    private TextBuffer senderTaxId = new TextBuffer();
    private TextBuffer recipientTaxId = new TextBuffer();
    private TextBuffer soldToTaxId = new TextBuffer();
    private TextBuffer cn22OtherDescription = new TextBuffer();
    private TextBuffer cn22FoldHereText = new TextBuffer();
    private TextBuffer cn22CountryOfOrigin = new TextBuffer();
    private TextBuffer cn22TariffNumber = new TextBuffer();
    private TextBuffer reasonForExportDescription = new TextBuffer();

    /// <summary>
    /// Calls Initialize so that every field starts in its reset state. A ServiceException from it
    /// is caught here, so construction still completes.
    /// </summary>
    public ShipmentRequestBuilder2(object context, object owner) : base(context, owner)
    {
      if (context is ShipmentContext2)
        shipmentContext = (ShipmentContext2)(context);
      try
      {
        Initialize();
      }
      catch (ServiceException)
      {
      }
    }

    /// <summary>
    /// Maps a license exception number to its code string. WriteExportFilingDetails uses it for
    /// ExceptionCode.
    /// </summary>
    public string LookupExceptionCode(int code)
    {
      return ShipmentCodes.GetSpecialServiceCode(code);
    }

    public string LookupExportType(int code)
    {
      return ShipmentCodes.GetDocumentTypeCode(code);
    }

    /// <summary>
    /// Stores nothing: it returns the hazmat code lookup for the number, which
    /// WriteExportFilingDetails writes as InBondCode.
    /// </summary>
    public string SetContainerType(int code)
    {
      return ShipmentCodes.GetHazmatCode(code);
    }

    /// <summary>
    /// Returns the yes/no answer string for the number. WriteProducts calls it with commodityIndex.
    /// </summary>
    public string LookupProducerCode(int code)
    {
      return ShipmentCodes.GetYesNoAnswer(code);
    }

    public string LookupReasonForExport(int code)
    {
      return ShipmentCodes.GetShipmentPurposeCode(code);
    }

    public string LookupTermsOfShipment(int code)
    {
      return ShipmentCodes.GetIncotermCode(code);
    }

    /// <summary>
    /// Returns box, the item list that WriteProducts walks and that ReadElementText indexes for
    /// NAFTAExcludeFromForm.
    /// </summary>
    public ItemList GetReturnAddress()
    {
      return box;
    }

    public ContactAddress GetConsignee()
    {
      return consignee;
    }

    public void SetConsignee(ContactAddress value)
    {
      consignee = value;
    }

    public AddressInfo GetAddress()
    {
      return consigneeAddress;
    }

    public void SetAddress(AddressInfo value)
    {
      consigneeAddress = value;
    }

    /// <summary>
    /// Returns the duties payor, the object that SetPaymentParty replaces and that is written with
    /// charge type 02.
    /// </summary>
    public PayorData GetHighValueReport()
    {
      return dutiesPayor;
    }

    public void SetPaymentParty(PayorData value)
    {
      dutiesPayor = value;
    }

    public CustomsValue GetInvoice()
    {
      return invoice;
    }

    public void SetInvoice(CustomsValue value)
    {
      invoice = value;
    }

    /// <summary>
    /// Returns exportDetails, the object behind the SED filing output.
    /// </summary>
    public ExportDetails GetHighValueReportFileName()
    {
      return exportDetails;
    }

    public void SetExportDetails(ExportDetails value)
    {
      exportDetails = value;
    }

    public string GetExportDate()
    {
      return exportDate.i();
    }

    /// <summary>
    /// Returns the exporting carrier text, which WriteInternationalForms writes as
    /// ExportingCarrier.
    /// </summary>
    public string GetShipperEmail()
    {
      return exportingCarrier.i();
    }

    /// <summary>
    /// Returns the formTypeFlags bit mask.
    /// </summary>
    public int GetNotificationList()
    {
      return formTypeFlags;
    }

    /// <summary>
    /// Returns the form image buffer that BuildRequest fills from the response.
    /// </summary>
    public byte[] GetShipToAddress()
    {
      return graphicImageData.u();
    }

    /// <summary>
    /// Returns referenceText, which BuildRequest passes to d together with the form image.
    /// </summary>
    public string GetShipFromAddress()
    {
      return referenceText.i();
    }

    public string GetBlanketPeriod()
    {
      return blanketPeriod.i();
    }

    /// <summary>
    /// Returns the preference criteria text written into each producer-form product.
    /// </summary>
    public string GetContainerType()
    {
      return preferenceCriteria.i();
    }

    /// <summary>
    /// Returns commodityIndex.
    /// </summary>
    public int GetBillingInfo()
    {
      return commodityIndex;
    }

    public string GetShipmentReason()
    {
      return shipmentReason.i();
    }

    public void SetExportDate(string value)
    {
      exportDate.Y(value);
    }

    public void SetExportingCarrier(string value)
    {
      exportingCarrier.Y(value);
    }

    public void SetFormTypeFlags(int value)
    {
      formTypeFlags = value;
    }

    /// <summary>
    /// Besides storing the value, calls T() on the buffer. BuildRequest feeds the response image
    /// through here.
    /// </summary>
    public void SetGraphicImage(string value)
    {
      graphicImageData.Y(value);
      graphicImageData.T();
    }

    public void SetReferenceText(string value)
    {
      referenceText.Y(value);
    }

    public void SetBlanketPeriod(string value)
    {
      blanketPeriod.Y(value);
    }

    public void SetPreferenceCriteria(string value)
    {
      preferenceCriteria.Y(value);
    }

    public void SetCommodityIndex(int value)
    {
      commodityIndex = value;
    }

    /// <summary>
    /// Accepts only 37–48, 50–60 and 62–65, so 49 and 61 are rejected. An accepted value such as 62
    /// is stored in bnc; 62 through 65 later add PoBoxIndicator, and 37 through 39 count for
    /// IsMailInnovationsService. A rejected value throws 528 and leaves bnc unchanged.
    /// </summary>
    public void SetServiceType(int value)
    {
      if (value != 40 && value != 41 && value != 42 && value != 43 && value != 44 && value != 45 && value != 46 && value != 47 && value != 48 && value != 50 && value != 51 && value != 52 && value != 53 && value != 54 && value != 55 && value != 56 && value != 57 && value != 58 && value != 59 && value != 60 && value != 38 && value != 39 && value != 37 && value != 63 && value != 64 && value != 62 && value != 65)
        throw new ServiceException(528, "UPS International service type is invalid.");
      bnc = value;
    }

    public void SetShipmentReason(string value)
    {
      shipmentReason.Y(value);
    }

    /// <summary>
    /// Used for the Shipper block when SED filing is required. When Y of exportDetails.S() is
    /// nonzero, that value overwrites accountTaxId before it is written.
    /// </summary>
    private void WriteExportShipper(XmlWriter writer)
    {
      if (Y(exportDetails.S()) != 0)
        accountTaxId.Y(exportDetails.S());
      writer.v("Name", ShipFromAddress.company());
      writer.v("AttentionName", ShipFromAddress.FormatFullName());
      writer.X("ShipperNumber", bmr.m(), true);
      J(ShipFromAddress.suffix(), writer);
      writer.v("EMailAddress", ShipFromAddress.email2());
      writer.X("TaxIdentificationNumber", accountTaxId.i(), true);
    }

    /// <summary>
    /// The ShipFrom counterpart of WriteExportShipper. A nonzero Y of exportDetails.S() overwrites
    /// senderTaxId the same way, and the company element is named Name when bna is set.
    /// </summary>
    private void WriteExportShipFrom(XmlWriter writer)
    {
      if (Y(exportDetails.S()) != 0)
        senderTaxId.Y(exportDetails.S());
      writer.v(!bna ? "CompanyName" : "Name", ShipFromAddress.company());
      writer.v("AttentionName", ShipFromAddress.FormatFullName());
      J(ShipFromAddress.suffix(), writer);
      writer.v("EMailAddress", ShipFromAddress.email2());
      writer.X("TaxIdentificationNumber", senderTaxId.i(), true);
    }

    /// <summary>
    /// Called from WriteRequestHeader when bna is unset, and from WriteContacts when it is set. In
    /// the bna path, the UltimateConsignee step may already have filled the company, and then the
    /// whole-contact copy below does not run.
    /// </summary>
    private void WriteSoldToContact(XmlWriter writer)
    {
      // If the sold-to contact is entirely blank, it falls back to the ship-to contact. The values
      // are copied, so the two contacts stay separate.
      if (Y(consignee.company()) == 0 && Y(consignee.FormatFullName()) == 0 && Y(consignee.suffix()) == 0 && Y(consignee.email2()) == 0)
      {
        consignee.company(ReturnAddress.company());
        consignee.email2(ReturnAddress.email2());
        consignee.title2(ReturnAddress.title2());
        consignee.firstName2(ReturnAddress.firstName2());
        consignee.lastName2(ReturnAddress.lastName2());
        consignee.middleName(ReturnAddress.middleName());
        consignee.suffix(ReturnAddress.suffix());
      }
      // An empty sold-to tax id falls back to the recipient tax id. The value is copied, so the
      // two buffers stay separate.
      if (Y(soldToTaxId.i()) == 0)
        soldToTaxId.Y(recipientTaxId.i());
      writer.X(!bna ? "CompanyName" : "Name", consignee.company(), true);
      writer.X("AttentionName", consignee.FormatFullName(), !bna);
      J(consignee.suffix(), writer);
      writer.v("EMailAddress", consignee.email2());
      writer.v("TaxIdentificationNumber", soldToTaxId.i());
    }

    /// <summary>
    /// Called up to twice per request: once for UltimateConsignee and once for SoldTo. After the
    /// first call has replaced the field, the second call writes the same address.
    /// </summary>
    private void WriteSoldToAddress(XmlWriter writer)
    {
      // An entirely blank sold-to address falls back to the ship-to address. The field is reassigned
      // to that object, so later calls see it too.
      if (Y(consigneeAddress.X()) == 0 && Y(consigneeAddress.C()) == 0 && Y(consigneeAddress.F()) == 0 && Y(consigneeAddress.H()) == 0)
        consigneeAddress = base.a;
      writer.c("<Address>\r\n");
      writer.X(!bna ? "AddressLine1" : "AddressLine", consigneeAddress.X(), true);
      writer.v(!bna ? "AddressLine2" : "AddressLine", consigneeAddress.Q());
      writer.X("City", consigneeAddress.C(), true);
      writer.v("StateProvinceCode", consigneeAddress.F());
      writer.v("PostalCode", consigneeAddress.H());
      writer.X("CountryCode", consigneeAddress.Y(), true);
      writer.c("</Address>\r\n");
    }

    /// <summary>
    /// Chooses the billing element from payor.m(): 0 bills the shipper, 1 the receiver, 2 a third
    /// party, and 4 writes a consignee-billed marker. Any other value, such as 3, leaves only the
    /// Type element inside ShipmentCharge.
    /// </summary>
    private void WriteShipmentChargeItem(XmlWriter writer, PayorData payor, string chargeType)
    {
      writer.c("<ShipmentCharge>\r\n");
      writer.v("Type", chargeType);
      if (payor.m() == 0)
      {
        // Stores bmr.m() on the payor object itself, so the shipper account stays on it after this
        // call.
        payor.v(bmr.m());
        writer.c("<BillShipper>\r\n");
        writer.v("AccountNumber", bmr.m());
        writer.c("</BillShipper>\r\n");
      }
      else
        if (payor.m() == 1)
      {
        writer.c("<BillReceiver>\r\n");
        writer.X("AccountNumber", payor.X(), true);
        // The receiver's Address element is written only when Y of payor.C() is nonzero.
        if (Y(payor.C()) != 0)
        {
          writer.c("<Address>\r\n");
          writer.v("PostalCode", payor.C());
          writer.c("</Address>\r\n");
        }
        writer.c("</BillReceiver>\r\n");
      }
      else
          if (payor.m() == 2)
      {
        writer.c("<BillThirdParty>\r\n<BillThirdPartyShipper>\r\n");
        writer.X("AccountNumber", payor.X(), true);
        writer.c("<ThirdParty>\r\n<Address>\r\n");
        writer.v("PostalCode", payor.C());
        writer.X("CountryCode", payor.Q(), true);
        writer.c("</Address>\r\n</ThirdParty>\r\n");
        writer.c("</BillThirdPartyShipper>\r\n</BillThirdParty>\r\n");
      }
      else
            if (payor.m() == 4)
        writer.c(!bna ? "<ConsigneeBilled/>\r\n" : "<ConsigneeBilledIndicator/>\r\n");
      writer.c("</ShipmentCharge>\r\n");
    }

    /// <summary>
    /// Runs the option writers in a fixed order, so elements come out in this order inside
    /// ShipmentServiceOptions. International forms come after label delivery and before delivery
    /// confirmation.
    /// </summary>
    private void WriteServiceOptions(XmlWriter writer)
    {
      mg(writer);
      A(writer, -1);
      WriteNotifications(writer);
      WriteLabelDelivery(writer);
      WriteInternationalForms(writer);
      WriteDeliveryConfirmation(writer);
    }

    /// <summary>
    /// Depends on the booleans set by ValidateForms, so that method must run first, as it does in
    /// BuildRequest. When formTypeFlags is 0 or negative, nothing is written.
    /// </summary>
    protected internal void WriteInternationalForms(XmlWriter writer)
    {
      if (formTypeFlags > 0)
      {
        string ns;
        // When bna is set, each top-level form element carries this namespace attribute; otherwise
        // the attribute is empty.
        if (bna)
          ns = " xmlns=\"http://www.ups.com/XMLSchema/XOLTWS/IF/v1.0\"";
        else
          ns = "";
        writer.c("<InternationalForms>\r\n");
        // For return shipments with an export form, only FormType 05 is written and the individual
        // codes, including 09 for CN22, are not. ValidateForms has already rejected returns that
        // also ask for SED, package count or producer forms.
        if (isExportForm && (ReturnPrintAndMail || ReturnServiceFirstAttempt || ReturnServiceThirdAttempt || ElectronicReturnLabel || (bnd & SpecialServiceFlags.mm) != 0L))
        {
          writer.c("<FormType" + ns + ">05</FormType>\r\n");
        }
        else
        {
          if (isExportForm)
            writer.c("<FormType" + ns + ">01</FormType>\r\n");
          if (requiresSedFiling)
            writer.c("<FormType" + ns + ">02</FormType>\r\n");
          if (needsPackageCount)
            writer.c("<FormType" + ns + ">03</FormType>\r\n");
          if (isProducerForm)
            writer.c("<FormType" + ns + ">04</FormType>\r\n");
          if (isCn22Form)
            writer.c("<FormType" + ns + ">09</FormType>\r\n");
        }
        if (additionalDocumentIndicator)
          writer.c("<AdditionalDocumentIndicator" + ns + "/>\r\n");
        if (requiresSedFiling)
        {
          // The filing option is 02 when exportDetails.H() is true and 01 otherwise.
          if (exportDetails.H())
          {
            writer.c("<SEDFilingOption" + ns + ">02</SEDFilingOption>\r\n");
          }
          else
          {
            writer.c("<SEDFilingOption" + ns + ">01</SEDFilingOption>\r\n");
          }
        }
        if (isCn22Form)
        {
          WriteCn22Form(writer, ns);
        }
        // Contacts and Products are written for every form type; the blocks after them depend on
        // the flags.
        WriteContacts(writer, ns);
        WriteProducts(writer, ns);
        if (isExportForm)
        {
          WriteInvoiceDetails(writer, ns);
        }
        if (isProducerForm && !additionalDocumentIndicator)
        {
          WriteBlanketPeriod(writer, ns);
        }
        if (requiresSedFiling || needsPackageCount)
        {
          // An empty export date takes the pickup date, which is stored back into exportDate.
          // GetExportDate therefore returns it afterwards.
          if (Y(GetExportDate()) == 0)
          {
            SetExportDate(GetPickupDate());
          }
          writer.c("<ExportDate" + ns + ">" + GetExportDate() + "</ExportDate>\r\n");
          writer.c("<ExportingCarrier" + ns + ">" + GetShipperEmail() + "</ExportingCarrier>\r\n");
          if (requiresSedFiling)
          {
            WriteExportFilingDetails(writer, ns);
          }
        }
        if (overridePaperlessIndicator)
          writer.c("<OverridePaperlessIndicator" + ns + "/>\r\n");
        writer.c("</InternationalForms>\r\n");
      }
    }

    /// <summary>
    /// Writes one Product per entry in box, in list order. The flags choose which elements each
    /// product gets, and several writer calls pass a flag as their last argument. Each entry is
    /// cast to ShipmentItem.
    /// </summary>
    private void WriteProducts(XmlWriter writer, string ns)
    {
      for (int index = 0; index < box.p(); index++)
      {
        ShipmentItem item = (ShipmentItem)(box.S(index));
        writer.c("<Product" + ns + ">\r\n");
        writer.X("Description", item.senderName(), true);
        if (isExportForm || isCn22Form)
        {
          writer.c("<Unit>\r\n");
          writer.m("Number", item.serviceLevel(), isExportForm);
          writer.c("<UnitOfMeasurement>\r\n");
          writer.X("Code", item.unit2(), true);
          writer.c("</UnitOfMeasurement>\r\n");
          writer.X("Value", item.price(), isExportForm);
          writer.c("</Unit>\r\n");
        }
        writer.X("CommodityCode", item.address(), isProducerForm || isExportForm);
        if (isExportForm || needsPackageCount || isProducerForm)
        {
          writer.X("OriginCountryCode", item.currency2(), true);
        }
        if (isProducerForm)
        {
          // Producer forms always get NetCostCode NC and this fixed BeginDate/EndDate pair,
          // whatever the item holds.
          writer.v("NetCostCode", "NC");
          writer.i("NetCostDateRange");
          writer.v("BeginDate", "00010101");
          writer.v("EndDate", "29990101");
          writer.t("NetCostDateRange");
          writer.v("PreferenceCriteria", preferenceCriteria.i());
          writer.v("ProducerInfo", LookupProducerCode(commodityIndex));
        }
        if (needsPackageCount)
        {
          writer.m("NumberOfPackagesPerCommodity", item.pieceCount2(), needsPackageCount);
        }
        if (needsPackageCount || requiresSedFiling)
        {
          writer.c("<ProductWeight>\r\n");
          writer.c("<UnitOfMeasurement>\r\n");
          writer.X("Code", Xn(), true);
          writer.X("Description", Xn(), true);
          writer.c("</UnitOfMeasurement>\r\n");
          writer.X("Weight", item.amount2(), true);
          writer.c("</ProductWeight>\r\n");
        }
        if (requiresSedFiling)
        {
          writer.c("<ScheduleB>\r\n");
          writer.X("Number", item.origin(), true);
          writer.c("<UnitOfMeasurement>\r\n");
          writer.v("Code", "X");
          writer.v("Description", "No quantity required");
          writer.c("</UnitOfMeasurement>\r\n");
          writer.c("</ScheduleB>\r\n");
          // The export type comes from LookupExportType on item.packageCount().
          writer.X("ExportType", LookupExportType(item.packageCount()), true);
          // SEDTotalValue is the unit price scaled by item.serviceLevel(): i of a price buffer is
          // multiplied by the level and C writes the product back. For example, 25 and 4 give 100.
          // The temporary buffer keeps the item's own price unchanged.
          TextBuffer totalValue = new TextBuffer();
          totalValue.Y(item.price());
          int total = i(totalValue) * item.serviceLevel();
          C(total, totalValue);
          writer.X("SEDTotalValue", totalValue.i(), true);
        }
        // Items flagged through NAFTAExcludeFromForm are excluded from FormType 04.
        if (item.isHazardous())
        {
          writer.c("<ExcludeFromForm>\r\n<FormType>04</FormType>\r\n</ExcludeFromForm>\r\n");
        }
        writer.c("<PackagingListInfo>\r\n");
        writer.c("<PackageAssociated>\r\n");
        writer.v("PackageNumber", item.category());
        writer.S("ProductAmount", item.pieceCount2());
        writer.c("</PackageAssociated>\r\n");
        writer.c("</PackagingListInfo>\r\n");
        writer.c("</Product>\r\n");
      }
    }

    /// <summary>
    /// Called only for export forms. Invoice number, purchase order number, comments, declaration
    /// and charges appear only when present. The invoice date and currency code are always written.
    /// </summary>
    private void WriteInvoiceDetails(XmlWriter writer, string ns)
    {
      if (Y(invoice.v()) > 0)
      {
        writer.c("<InvoiceNumber" + ns + ">" + invoice.v() + "</InvoiceNumber>\r\n");
      }
      // An empty invoice date takes the pickup date, which is stored on the invoice through E.
      if (Y(invoice.m()) == 0)
      {
        invoice.E(GetPickupDate());
      }
      writer.c("<InvoiceDate" + ns + ">" + invoice.m() + "</InvoiceDate>\r\n");
      if (Y(invoice.R()) > 0)
      {
        writer.c("<PurchaseOrderNumber" + ns + ">" + invoice.R() + "</PurchaseOrderNumber>\r\n");
      }
      writer.c("<TermsOfShipment" + ns + ">" + LookupTermsOfShipment(invoice.Y()) + "</TermsOfShipment>\r\n");
      writer.c("<ReasonForExport" + ns + ">");
      // Free text in reasonForExportDescription takes precedence over the coded reason. The text
      // is XML-escaped with SecurityElement.Escape; the coded reason is written as looked up.
      if (reasonForExportDescription.e() > 0)
      {
        writer.c(System.Security.SecurityElement.Escape(reasonForExportDescription.i()));
      }
      else
      {
        writer.c(LookupReasonForExport(invoice.i()));
      }
      writer.c("</ReasonForExport>\r\n");
      if (Y(invoice.l()) > 0)
      {
        writer.c("<Comments" + ns + ">" + System.Security.SecurityElement.Escape(invoice.l()) + "</Comments>\r\n");
      }
      if (Y(declarationStatement.i()) > 0)
      {
        writer.c("<DeclarationStatement" + ns + ">" + System.Security.SecurityElement.Escape(declarationStatement.i()) + "</DeclarationStatement>\r\n");
      }
      // Freight charges are written only when p of the value against "0.00" is nonzero and the
      // value is not empty.
      if (p(invoice.C(), "0.00") != 0 && Y(invoice.C()) > 0)
      {
        writer.c("<FreightCharges" + ns + ">\r\n");
        writer.X("MonetaryValue", invoice.C(), true);
        writer.c("</FreightCharges>\r\n");
      }
      // Insurance charges need a non-empty value whose i(..., 2) result is not 0.0.
      if (Y(invoice.A()) > 0 && i(invoice.A(), 2) != 0.0)
      {
        writer.c("<InsuranceCharges" + ns + ">\r\n");
        writer.X("MonetaryValue", invoice.A(), true);
        writer.c("</InsuranceCharges>\r\n");
      }
      if (Y(otherCharges.i()) != 0)
      {
        writer.c("<OtherCharges" + ns + ">\r\n");
        writer.X("MonetaryValue", otherCharges.i(), true);
        writer.X("Description", otherChargesDescription.i(), true);
        writer.c("</OtherCharges>\r\n");
      }
      if (Y(invoiceDiscount.i()) != 0)
      {
        writer.c("<Discount" + ns + ">\r\n");
        writer.X("MonetaryValue", invoiceDiscount.i(), true);
        writer.c("</Discount>\r\n");
      }
      // Uses the same currency code that ReadElementText reads back for CurrencyCode.
      writer.c("<CurrencyCode" + ns + ">" + ((ApiClientBase)(this)).n() + "</CurrencyCode>\r\n");
    }

    /// <summary>
    /// Splits blanketPeriod at separatorIndex: beginDate keeps the part passed to k(0,
    /// separatorIndex), and endDate keeps what m(separatorIndex + 1) leaves. blanketPeriod itself
    /// is only read.
    /// </summary>
    private void WriteBlanketPeriod(XmlWriter writer, string ns)
    {
      TextBuffer beginDate = new TextBuffer();
      TextBuffer endDate = new TextBuffer();
      int separatorIndex = blanketPeriod.i("-");
      beginDate.tt(blanketPeriod);
      beginDate.k(0, separatorIndex);
      endDate.tt(blanketPeriod);
      endDate.m(separatorIndex + 1);
      writer.c("<BlanketPeriod" + ns + ">\r\n");
      writer.X("BeginDate", beginDate.i(), true);
      writer.X("EndDate", endDate.i(), true);
      writer.c("</BlanketPeriod>\r\n");
    }

    /// <summary>
    /// Called only when SED filing is required. EntryNumber appears only for a nonzero in-bond
    /// code, and PartiesToTransaction is always the literal N.
    /// </summary>
    private void WriteExportFilingDetails(XmlWriter writer, string ns)
    {
      writer.c("<InBondCode" + ns + ">\r\n");
      writer.c(SetContainerType(exportDetails.u()));
      writer.c("</InBondCode>\r\n");
      if (exportDetails.u() != 0)
      {
        writer.c("<EntryNumber" + ns + ">\r\n");
        writer.c(exportDetails.O());
        writer.c("</EntryNumber>\r\n");
      }
      writer.c("<PointOfOrigin" + ns + ">\r\n");
      writer.c(exportDetails.C());
      writer.c("</PointOfOrigin>\r\n");
      writer.c("<ModeOfTransport" + ns + ">\r\n");
      writer.c(exportDetails.R());
      writer.c("</ModeOfTransport>\r\n");
      writer.c("<PartiesToTransaction" + ns + ">\r\n");
      writer.c("N");
      writer.c("</PartiesToTransaction>\r\n");
      writer.c("<License" + ns + ">\r\n");
      // A license exception value of 0 writes the license number and date. Any other value writes
      // the looked-up ExceptionCode instead, plus ECCNNumber for 6, 7, 8, 12 and 13.
      if (exportDetails.p() == 0)
      {
        writer.c("<Number" + ns + ">\r\n");
        writer.c(exportDetails.w());
        writer.c("</Number>\r\n");
        writer.c("<Date" + ns + ">\r\n");
        writer.c(exportDetails.i());
        writer.c("</Date>\r\n");
      }
      else
      {
        writer.c("<ExceptionCode" + ns + ">" + LookupExceptionCode(exportDetails.p()) + "</ExceptionCode>\r\n");
        if (exportDetails.p() == 6 || exportDetails.p() == 7 || exportDetails.p() == 8 || exportDetails.p() == 12 || exportDetails.p() == 13)
        {
          writer.c("<ECCNNumber" + ns + ">\r\n");
          writer.c(exportDetails.t());
          writer.c("</ECCNNumber>\r\n");
        }
      }
      writer.c("</License>\r\n");
    }

    private void WriteCn22Form(XmlWriter writer, string ns)
    {
      // Reads the first package, so base.c must hold at least one entry when a CN22 form is
      // requested. Its description and weight fill the content fields.
      PackageItem package = (PackageItem)(base.c.S(0));
      int cn22Type = cn22TypeCode == 0 ? 4 : cn22TypeCode;
      TextBuffer totalValue = new TextBuffer();
      // Works on a copy of the invoice line total. When InvoiceLineTotal.i(".") is positive, k
      // trims the copy at that position, and InvoiceLineTotal itself is left unchanged.
      totalValue.Y(GetInvoiceLineTotal());
      if (InvoiceLineTotal.i(".") > 0)
      {
        totalValue.k(0, InvoiceLineTotal.i("."));
      }
      writer.c("<CN22Form" + ns + ">\r\n");
      // LabelSize 0 writes 6 and LabelSize 2 writes 1. Any other value omits the LabelSize
      // element.
      if (LabelSize == 0)
      {
        writer.v("LabelSize", "6");
      }
      else
      {
        if (LabelSize == 2)
        {
          writer.v("LabelSize", "1");
        }
      }
      writer.v("PrintsPerPage", "1");
      writer.v("LabelPrintType", base.Y(LabelFormat));
      writer.S("CN22Type", cn22Type);
      if (cn22Type == 4)
      {
        writer.v("CN22OtherDescription", cn22OtherDescription.i());
      }
      if (cn22FoldHereText.e() > 0)
      {
        writer.v("CN22FoldHereText", cn22FoldHereText.i());
      }
      writer.i("CN22Content");
      writer.S("CN22ContentQuantity", cn22Quantity);
      writer.v("CN22ContentDescription", package.YT());
      writer.i("CN22ContentWeight");
      writer.i("UnitOfMeasurement");
      writer.v("Code", Xn());
      writer.t("UnitOfMeasurement");
      writer.X("Weight", package.cw(), true);
      writer.t("CN22ContentWeight");
      writer.v("CN22ContentTotalValue", totalValue.i());
      writer.v("CN22ContentCurrencyCode", ((ApiClientBase)(this)).n());
      if (cn22CountryOfOrigin.e() > 0)
      {
        writer.v("CN22ContentCountryOfOrigin", cn22CountryOfOrigin.i());
      }
      if (cn22TariffNumber.e() > 0)
      {
        writer.v("CN22ContentTariffNumber", cn22TariffNumber.i());
      }
      writer.t("CN22Content");
      writer.t("CN22Form");
    }

    /// <summary>
    /// UltimateConsignee appears only for SED filing and Producer only for producer forms. SoldTo
    /// appears here only when bna is set; without bna, WriteRequestHeader writes SoldTo directly
    /// under Shipment.
    /// </summary>
    private void WriteContacts(XmlWriter writer, string ns)
    {
      writer.c("<Contacts" + ns + ">\r\n");
      if (requiresSedFiling)
      {
        writer.c("<UltimateConsignee>\r\n");
        // The company name is filled in two steps: first from ReturnAddress.company(), then, if
        // still empty, from ReturnAddress's full name. Both results are stored on consignee.
        if (Y(consignee.company()) == 0)
        {
          consignee.company(ReturnAddress.company());
        }
        if (Y(consignee.company()) == 0)
        {
          consignee.company(ReturnAddress.FormatFullName());
        }
        writer.X("CompanyName", consignee.company(), true);
        WriteSoldToAddress(writer);
        writer.c("</UltimateConsignee>\r\n");
      }
      if (isProducerForm)
      {
        writer.c("<Producer>\r\n");
        writer.v("Option", "01");
        writer.c("</Producer>\r\n");
      }
      if (bna)
      {
        writer.c("<SoldTo>\r\n");
        WriteSoldToContact(writer);
        WriteSoldToAddress(writer);
        writer.c("</SoldTo>\r\n");
      }
      writer.c("</Contacts>\r\n");
    }

    /// <summary>
    /// Recomputes all five form booleans from formTypeFlags and then enforces the combination
    /// rules. Each violation throws ServiceException 528 before any request is written.
    /// </summary>
    private void ValidateForms()
    {
      isExportForm = requiresSedFiling = isProducerForm = needsPackageCount = isCn22Form = false;
      if ((formTypeFlags & 1) != 0)
      {
        isExportForm = true;
      }
      if ((formTypeFlags & 2) != 0)
      {
        requiresSedFiling = true;
      }
      if ((formTypeFlags & 4) != 0)
      {
        needsPackageCount = true;
      }
      if ((formTypeFlags & 8) != 0)
      {
        isProducerForm = true;
      }
      if ((formTypeFlags & 16) != 0)
      {
        isCn22Form = true;
      }
      // The same return-shipment test as WriteInternationalForms and WriteRequestHeader. Returns
      // may carry only export or CN22 forms.
      if ((ReturnPrintAndMail || ReturnServiceFirstAttempt || ReturnServiceThirdAttempt || ElectronicReturnLabel || (bnd & SpecialServiceFlags.mm) != 0L) && (requiresSedFiling || isProducerForm || needsPackageCount))
      {
        throw new ServiceException(528, "The selected international form type(s) are not valid for return shipments.");
      }
      // A payor type of 1 or 2 needs a non-empty account number. This applies to both the shipment
      // payor here and the duties payor in the next check.
      if ((BillingInfo.m() == 1 || BillingInfo.m() == 2) && Y(BillingInfo.X()) == 0)
      {
        throw new ServiceException(528, "UPS Account Number is missing for the selected Payor type.");
      }
      if ((dutiesPayor.m() == 1 || dutiesPayor.m() == 2) && Y(dutiesPayor.X()) == 0)
      {
        throw new ServiceException(528, "UPS Account Number is missing for the selected Duties Payor type.");
      }
      // A CN22 form bit without MILabelCN22, or MILabelCN22 without the bit, both throw.
      if (miLabelCn22 != isCn22Form)
      {
        throw new ServiceException(528, "Using CN22 data, both FormType and MILabelCN22 config should be set.");
      }
    }

    /// <summary>
    /// Resets everything a request uses except the form booleans, which ValidateForms derives
    /// later. Called by the constructor and, as an override, also wherever the base class calls it.
    /// </summary>
    public override void Initialize()
    {
      base.Initialize();
      formTypeFlags = 0;
      shipmentReason.O();
      exportDate.O();
      exportingCarrier.O();
      consignee.Reset();
      consigneeAddress.p();
      dutiesPayor.t();
      referenceText.O();
      graphicImageData.O();
      invoice.ml();
      exportDetails.E();
      miLabelCn22 = false;
      blanketPeriod.O();
      preferenceCriteria.O();
      commodityIndex = 0;
      // The invoice line total starts as 1 rather than empty.
      InvoiceLineTotal.Y("1");
      box.Clear();
      declarationStatement.O();
      additionalDocumentIndicator = false;
      overridePaperlessIndicator = false;
      // Duties payor output is on by default and can be turned off through the SendDutiesPayor
      // property.
      sendDutiesPayor = true;
      invoiceDiscount.O();
      otherCharges.O();
      otherChargesDescription.O();
      accountTaxId.O();
      soldToTaxId.O();
      recipientTaxId.O();
      senderTaxId.O();
      cn22OtherDescription.O();
      cn22FoldHereText.O();
      cn22CountryOfOrigin.O();
      cn22TariffNumber.O();
      cn22TypeCode = 0;
      cn22Quantity = 0;
      reasonForExportDescription.O();
    }

    /// <summary>
    /// The steps must stay in this order. Validation throws before anything is sent, and the form
    /// image can only be taken from the response after SendShipmentRequest.
    /// </summary>
    public void BuildRequest()
    {
      ValidateForms();
      EnsurePickupDate();
      SendShipmentRequest();
      SetGraphicImage(ExtractResponseValue("/Form/Image/GraphicImage"));
      d(GetShipFromAddress(), graphicImageData);
    }

    /// <summary>
    /// Writes the full request, switching element names on bna. M's value is saved first because
    /// service type 62 temporarily replaces it with OZS, and it is restored at the end.
    /// </summary>
    protected internal override void WriteRequestHeader(XmlWriter writer)
    {
      TextBuffer savedValue = new TextBuffer();
      savedValue.Y(((ApiClientBase)(this)).M.i());
      if (bnc == 62)
      {
        ((ApiClientBase)(this)).M.Y("OZS");
      }
      p(writer, !bna ? "ShipmentConfirmRequest" : "ShipmentRequest", "http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0");
      writer.v("RequestAction", "ShipConfirm");
      writer.v("RequestOption", GetValidationMode());
      writer.X("SubVersion", GetSubVersion(), false);
      writer.i("TransactionReference");
      writer.v("CustomerContext", !bna ? "Ship Confirm Request" : "Shipment Request");
      writer.t("TransactionReference");
      writer.t("Request");
      writer.b("Shipment", true);
      // Description is written when p of bmt.Y() against base.a.Y() is nonzero.
      if (p(bmt.Y(), base.a.Y()) != 0)
      {
        writer.v("Description", GetClientVersion());
      }
      if (ReturnPrintAndMail || ReturnServiceFirstAttempt || ReturnServiceThirdAttempt || ElectronicReturnLabel || (bnd & SpecialServiceFlags.mm) != 0L)
        WriteReturnService(writer);
      if (((ApiClientBase)(this)).G())
        writer.H(!bna ? "DocumentsOnly" : "DocumentsOnlyIndicator");
      writer.i("Shipper");
      // A blank ship-from contact is replaced by the ShipToAddress object itself, and a blank bms
      // by bmt, so later writes in this request see the replacement.
      if (Y(ShipFromAddress.company()) == 0 && Y(ShipFromAddress.FormatFullName()) == 0 && Y(ShipFromAddress.suffix()) == 0 && Y(ShipFromAddress.email2()) == 0)
        ShipFromAddress = ShipToAddress;
      if (Y(bms.X()) == 0 && Y(bms.C()) == 0 && Y(bms.F()) == 0 && Y(bms.H()) == 0)
        bms = bmt;
      // An empty account tax id falls back to the sender tax id by copying its value.
      if (Y(accountTaxId.i()) == 0)
        accountTaxId.Y(senderTaxId.i());
      // SED filing routes the Shipper contact through WriteExportShipper, which may first
      // overwrite accountTaxId from exportDetails.
      if (requiresSedFiling)
        WriteExportShipper(writer);
      else
      {
        WriteContactDetails(writer, ShipFromAddress, true);
        writer.v("TaxIdentificationNumber", accountTaxId.i());
      }
      WriteAddress(writer, bms, AccountAddress3.i());
      writer.t("Shipper");
      writer.i("ShipTo");
      WriteContact(writer, ReturnAddress);
      writer.v("TaxIdentificationNumber", recipientTaxId.i());
      WriteAddressBody(writer, base.a, true, boo.i());
      if (bnc == 63 || bnc == 65 || bnc == 62 || bnc == 64)
        writer.H("PoBoxIndicator");
      writer.t("ShipTo");
      writer.i("ShipFrom");
      if (requiresSedFiling)
        WriteExportShipFrom(writer);
      else
      {
        WriteContact(writer, ShipToAddress);
        writer.v("TaxIdentificationNumber", senderTaxId.i());
      }
      WriteAddress(writer, bmt, bop.i());
      writer.t("ShipFrom");
      // Without bna, SoldTo goes here for export or producer forms. With bna, WriteContacts writes
      // it inside InternationalForms.
      if (!bna && (isExportForm || isProducerForm))
      {
        writer.i("SoldTo");
        WriteSoldToContact(writer);
        WriteSoldToAddress(writer);
        writer.t("SoldTo");
      }
      // Chooses the payment block. Freight pricing with bna uses WriteFrsPayment.
      // IsMailInnovationsService, or sendDutiesPayor off with the p-based test on bmt.Y() and
      // base.a.Y() true, gives the transportation charge 01 only. Otherwise, if the test holds and
      // the payors differ or the duties payor is not 1, both 01 and 02 are written; else only 01.
      // For example, payors 0 and 1 with the test true give two charges, and both payors at 1 give
      // one.
      if (bna && ReturnFreightPrices)
      {
        WriteFrsPayment(writer);
      }
      else
        if (IsMailInnovationsService() || !sendDutiesPayor && (p(bmt.Y(), base.a.Y()) != 0 || p(bmt.Y(), "US") == 0 && p(base.a.Y(), "PR") != 0 || p(bmt.Y(), "PR") == 0 && p(base.a.Y(), "US") != 0))
      {
        if (bna)
        {
          writer.i("PaymentInformation");
          WriteShipmentCharge(writer, BillingInfo, "01");
          writer.c(!PendingFlag ? "" : "<SplitDutyVATIndicator/>\r\n");
          writer.t("PaymentInformation");
        }
        else
        {
          writer.i("ItemizedPaymentInformation");
          WriteShipmentChargeItem(writer, BillingInfo, "01");
          writer.c(!PendingFlag ? "" : "<SplitDutyVATIndicator/>\r\n");
          writer.t("ItemizedPaymentInformation");
        }
      }
      else
      {
        if ((BillingInfo.m() != dutiesPayor.m() || dutiesPayor.m() != 1) && (p(bmt.Y(), base.a.Y()) != 0 || p(bmt.Y(), "US") == 0 && p(base.a.Y(), "PR") != 0 || p(bmt.Y(), "PR") == 0 && p(base.a.Y(), "US") != 0))
        {
          if (bna)
          {
            writer.i("PaymentInformation");
            WriteShipmentCharge(writer, BillingInfo, "01");
            WriteShipmentCharge(writer, dutiesPayor, "02");
            writer.c(!PendingFlag ? "" : "<SplitDutyVATIndicator/>\r\n");
            writer.t("PaymentInformation");
          }
          else
          {
            writer.i("ItemizedPaymentInformation");
            WriteShipmentChargeItem(writer, BillingInfo, "01");
            WriteShipmentChargeItem(writer, dutiesPayor, "02");
            writer.c(!PendingFlag ? "" : "<SplitDutyVATIndicator/>\r\n");
            writer.t("ItemizedPaymentInformation");
          }
        }
        else
        {
          writer.i("PaymentInformation");
          WriteShipmentCharge(writer, BillingInfo, "01");
          // In this last branch SplitDutyVATIndicator is written only when bna and PendingFlag are
          // both set.
          writer.c(!bna || !PendingFlag ? "" : "<SplitDutyVATIndicator/>\r\n");
          writer.t("PaymentInformation");
        }
      }
      // The rating block appears for negotiated rates or for freight pricing with bna, and each
      // indicator is added separately.
      if (((ApiClientBase)(this)).j || bna && ReturnFreightPrices)
      {
        writer.i(!bna ? "RateInformation" : "ShipmentRatingOptions");
        if (((ApiClientBase)(this)).j)
        {
          writer.H("NegotiatedRatesIndicator");
        }
        if (bna && ReturnFreightPrices)
        {
          writer.H("FRSShipmentIndicator");
        }
        writer.t(!bna ? "RateInformation" : "ShipmentRatingOptions");
      }
      if (Y(GetShipmentReason()) > 0)
      {
        WriteReferenceNumbers(writer, GetShipmentReason());
      }
      writer.i("Service");
      WriteServiceCode(writer);
      writer.t("Service");
      WriteInvoiceLineTotal(writer, true);
      // The piece count comes from base.c.p(), the package list.
      writer.S("NumPiecesInShipment", base.c.p());
      // Requests that IsMailInnovationsService accepts get the endorsement, sub-classification and
      // identifiers. IrregularIndicator is added only when Machineable is false.
      if (IsMailInnovationsService())
      {
        writer.v("USPSEndorsement", d(UspsEndorsement, false));
        if (miLabelCn22)
        {
          writer.H("MILabelCN22Indicator");
        }
        writer.v("SubClassification", Machineable ? "MA" : "IR");
        writer.v("CostCenter", MiCostCenter.i());
        writer.v("PackageID", MiPackageId.i());
        if (!Machineable)
        {
          writer.v("IrregularIndicator", v(IrregularIndicator));
        }
      }
      writer.i("ShipmentServiceOptions");
      WriteServiceOptions(writer);
      writer.t("ShipmentServiceOptions");
      WritePackages(writer);
      WriteSurePostShipment(writer);
      writer.t("Shipment");
      WriteLabelSpecification(writer);
      H(writer, !bna ? "ShipmentConfirmRequest" : "ShipmentRequest");
      ((ApiClientBase)(this)).M.Y(savedValue.i());
    }

    /// <summary>
    /// True only for stored service types 37, 38 and 39.
    /// </summary>
    private bool IsMailInnovationsService()
    {
      return bnc == 38 || bnc == 39 || bnc == 37;
    }

    /// <summary>
    /// Gets or sets one named property. When context.v() is true, the current value is returned,
    /// with booleans as True or False. Otherwise the value is taken from context and stored, and
    /// the method returns an empty string. Names not matched here go to the base class.
    /// </summary>
    protected internal override string ReadElementText(RequestContext context)
    {
      if (context.w("Documents"))
      {
        if (context.v())
        {
          return bmz ? "True" : "False";
        }
        bmz = context.O();
      }
      else
        if (context.w("ExportDate"))
      {
        if (context.v())
        {
          return GetExportDate();
        }
        SetExportDate(context.p());
      }
      else
          if (context.w("ExportingCarrier"))
      {
        if (context.v())
        {
          return GetShipperEmail();
        }
        SetExportingCarrier(context.p());
      }
      else
            if (context.w("CurrencyCode"))
      {
        if (context.v())
        {
          return ((ApiClientBase)(this)).n();
        }
        ms(context.p());
      }
      else
              if (context.w("DeclarationStatement"))
      {
        if (context.v())
        {
          return declarationStatement.i();
        }
        declarationStatement.Y(context.p());
      }
      else
                if (context.w("NAFTAExcludeFromForm"))
      {
        // The item index comes from context.b(), so that entry must already exist in box, and it
        // is cast to ShipmentItem.
        ShipmentItem item = (ShipmentItem)(box.S(context.b()));
        if (context.v())
        {
          return item.isHazardous() ? "True" : "False";
        }
        item.isHazardous(context.O());
      }
      else
                  if (context.w("AdditionalDocumentIndicator"))
      {
        if (context.v())
        {
          return additionalDocumentIndicator ? "True" : "False";
        }
        additionalDocumentIndicator = context.O();
      }
      else
                    if (context.w("OverridePaperlessIndicator"))
      {
        if (context.v())
        {
          return overridePaperlessIndicator ? "True" : "False";
        }
        overridePaperlessIndicator = context.O();
      }
      else
                      if (context.w("SplitDutyVATIndicator"))
      {
        if (context.v())
        {
          return PendingFlag ? "True" : "False";
        }
        PendingFlag = context.O();
      }
      else
                        if (context.w("SendDutiesPayor"))
      {
        if (context.v())
        {
          return sendDutiesPayor ? "True" : "False";
        }
        sendDutiesPayor = context.O();
      }
      else
                          if (context.w("InvoiceDiscount"))
      {
        if (context.v())
        {
          return invoiceDiscount.i();
        }
        invoiceDiscount.Y(context.p());
      }
      else
                            if (context.w("OtherCharges"))
      {
        if (context.v())
        {
          return otherCharges.i();
        }
        otherCharges.Y(context.p());
      }
      else
                              if (context.w("OtherChargesDescription"))
      {
        if (context.v())
        {
          return otherChargesDescription.i();
        }
        otherChargesDescription.Y(context.p());
      }
      else
                                if (context.w("AccountTaxId"))
      {
        if (context.v())
        {
          return accountTaxId.i();
        }
        accountTaxId.Y(context.p());
      }
      else
                                  if (context.w("SenderTaxId"))
      {
        if (context.v())
        {
          return senderTaxId.i();
        }
        senderTaxId.Y(context.p());
      }
      else
                                    if (context.w("RecipientTaxId"))
      {
        if (context.v())
        {
          return recipientTaxId.i();
        }
        recipientTaxId.Y(context.p());
      }
      else
                                      if (context.w("SoldToTaxId"))
      {
        if (context.v())
        {
          return soldToTaxId.i();
        }
        soldToTaxId.Y(context.p());
      }
      else
                                        if (context.w("MILabelCN22"))
      {
        if (context.v())
        {
          return miLabelCn22 ? "True" : "False";
        }
        miLabelCn22 = context.O();
      }
      else
                                          if (context.w("CN22Type"))
      {
        // Numeric properties are returned as decimal text and set through context.k().
        if (context.v())
        {
          return "" + (cn22TypeCode);
        }
        cn22TypeCode = context.k();
      }
      else
                                            if (context.w("CN22OtherDescription"))
      {
        if (context.v())
        {
          return cn22OtherDescription.i();
        }
        cn22OtherDescription.Y(context.p());
      }
      else
                                              if (context.w("CN22FoldHereText"))
      {
        if (context.v())
        {
          return cn22FoldHereText.i();
        }
        cn22FoldHereText.Y(context.p());
      }
      else
                                                if (context.w("CN22CountryOfOrigin"))
      {
        if (context.v())
        {
          return cn22CountryOfOrigin.i();
        }
        cn22CountryOfOrigin.Y(context.p());
      }
      else
                                                  if (context.w("CN22TariffNumber"))
      {
        if (context.v())
        {
          return cn22TariffNumber.i();
        }
        cn22TariffNumber.Y(context.p());
      }
      else
                                                    if (context.w("CN22Quantity"))
      {
        if (context.v())
        {
          return "" + (cn22Quantity);
        }
        cn22Quantity = context.k();
      }
      else
                                                      if (context.w("CIPONumber"))
      {
        // Reads back invoice.R(), the value WriteInvoiceDetails writes as PurchaseOrderNumber, and
        // writes through invoice.d.
        if (context.v())
        {
          return "" + (invoice.R());
        }
        invoice.d(context.p());
      }
      else
                                                        if (context.w("ReasonForExportDescription"))
      {
        if (context.v())
        {
          return reasonForExportDescription.i();
        }
        // Setting a non-empty value here makes WriteInvoiceDetails write this text as
        // ReasonForExport instead of the coded reason.
        reasonForExportDescription.Y(context.p());
      }
      else
      {
        return base.ReadElementText(context);
      }
      return "";
    }
  }
}
