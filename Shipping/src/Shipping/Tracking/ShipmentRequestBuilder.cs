/*
 * Builds the XML body of a UPS ship or ship-confirm request from the shipment state held by its
 * base class, and maps two extra property names onto that state. The constructor stores the owner
 * when it implements IShipComponent2, then runs Initialize, which clears the invoice line total
 * before the base reset. WriteRequestHeader writes the whole envelope. For some service and
 * packaging types it changes the shared RequestProfile, then restores it when done. IsShipRequest
 * picks the envelope name and decides whether freight pricing options are written.
 */
namespace Shipping.Tracking
{
	internal sealed class ShipmentRequestBuilder : ShipmentRequest2
	{
			internal IShipComponent2 Owner;

			 public ShipmentRequestBuilder(object owner, object settings) : base(owner, settings)
			{
				// Owner stays null when the object passed in does not implement IShipComponent2,
				// but the base constructor still receives that object as given.
				if (owner is IShipComponent2)
				{
					Owner = (IShipComponent2)owner;
				}
				// A ServiceException from Initialize is caught here, so construction still
				// finishes.
				try
				{
					Initialize();
				}
				catch (ServiceException)
				{
				}
			}

			public void SetServiceType(int serviceType)
			{
				// Only the fifteen listed codes pass. For example, 41 throws while 62 is stored.
				bool isValid = (((((((((((((serviceType == 40 || serviceType == 42) || serviceType == 43) || serviceType == 48) || serviceType == 49) || serviceType == 51) || serviceType == 55) || serviceType == 50) || serviceType == 63) || serviceType == 64) || serviceType == 62) || serviceType == 65) || serviceType == 35) || serviceType == 36) || serviceType == 37;
				if (!isValid)
				{
					throw new ServiceException(528, "UPS domestic service type is invalid.");
				}
				// ServiceType is left unchanged whenever the check above throws.
				ServiceType = serviceType;
			}

			public override void Initialize()
			{
				// Clearing before base.Initialize means the invoice line total starts empty after
				// each reset.
				InvoiceLineTotal.Clear();
				base.Initialize();
			}

			public void GetBillingInfo()
			{
				// Delegates entirely to SendShipmentRequest and reads no billing state here.
				SendShipmentRequest();
			}

			protected internal override void WriteRequestHeader(XmlWriter writer)
			{
				// The current profile is copied so it can be put back at the end, because the
				// branches below overwrite it for this request only.
				TextBuffer savedProfile = new TextBuffer();
				savedProfile.SetValue(((ApiClientBase) this).RequestProfile.GetValue());
				PackageItem firstPackage;
				// Codes 62 and 35 always switch the profile. Code 37 switches it only when the
				// first package's packaging type is 38, 39 or 44.
				bool flag = (int) ServiceType == 62 || ServiceType == 35;
				if (flag)
				{
					((ApiClientBase) this).RequestProfile.SetValue("OZS");
				}
				else
				{
					flag = ServiceType == 37;
					if (flag)
					{
						// GetItem(0) requires at least one package whenever ServiceType is 37.
						firstPackage = (PackageItem) this.Packages.GetItem(0);
						flag = ((int) firstPackage.GetPackagingType() == 38 || (int) firstPackage.GetPackagingType() == 39) || firstPackage.GetPackagingType() == 44;
						if (flag)
						{
							((ApiClientBase) this).RequestProfile.SetValue("OZS");
						}
					}
				}
				this.WriteEnvelopeStart(writer, IsShipRequest ? "ShipmentRequest" : "ShipmentConfirmRequest", "http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0");
				// Only the confirm form carries a RequestAction element, and it is written as raw
				// text.
				writer.WriteRaw(IsShipRequest ? "" : "<RequestAction>ShipConfirm</RequestAction>\r\n");
				writer.WriteStartElement("RequestOption");
				writer.WriteRaw(GetValidationMode());
				writer.WriteEndElement("RequestOption");
				writer.WriteOptionalElement("SubVersion", GetSubVersion(), false);
				writer.WriteStartElement("TransactionReference");
				writer.WriteElement("CustomerContext", IsShipRequest ? "Shipment Request" : "Ship Confirm Request");
				writer.WriteEndElement("TransactionReference");
				writer.WriteEndElement("Request");
				writer.WriteStartElement("Shipment");
				// Description is written only when the ship-from and ship-to country codes differ
				// by the comparer. For example, US to CA includes it and US to US omits it.
				flag = ((ValueComparer) this).Compare(ShipFromLocation.GetCountryCode(), this.ShipToLocation.GetCountryCode()) != 0;
				if (flag)
				{
					writer.WriteOptionalElement("Description", GetClientVersion(), false);
				}
				// Any of the four return flags, or the ReturnService bit in SpecialServices, adds
				// the return service block.
				flag = (((ReturnPrintAndMail || ReturnServiceFirstAttempt) || ReturnServiceThirdAttempt) || ElectronicReturnLabel) || (SpecialServices & SpecialServiceFlags.ReturnService) != 0L;
				if (flag)
				{
					this.WriteReturnService(writer);
				}
				// When company, person, phone and email of ShipFromAddress are all empty, it is
				// replaced with ShipToAddress. The replacement stays on the object after this
				// call.
				flag = ((((ValueComparer) this).GetLength(ShipFromAddress.GetCompanyName()) == 0 && ((ValueComparer) this).GetLength(ShipFromAddress.GetPersonName()) == 0) && ((ValueComparer) this).GetLength(ShipFromAddress.GetPhoneNumber()) == 0) && ((ValueComparer) this).GetLength(ShipFromAddress.GetEmailAddress()) == 0;
				if (flag)
				{
					ShipFromAddress = ShipToAddress;
				}
				flag = ((((ValueComparer) this).GetLength(ShipperLocation.GetAddressLine1()) == 0 && ((ValueComparer) this).GetLength(ShipperLocation.GetCity()) == 0) && ((ValueComparer) this).GetLength(ShipperLocation.GetPostalCode()) == 0) && ((ValueComparer) this).GetLength(ShipperLocation.GetStateCode()) == 0;
				if (flag)
				{
					ShipperLocation = ShipFromLocation;
				}
				writer.WriteStartElement("Shipper");
				WriteContactDetails(writer, ShipFromAddress, true);
				WriteAddress(writer, ShipperLocation, AccountAddress3.GetValue());
				writer.WriteEndElement("Shipper");
				writer.WriteStartElement("ShipTo");
				WriteContact(writer, ReturnAddress);
				WriteAddressBody(writer, this.ShipToLocation, true, ShipToAddressLine3.GetValue());
				// Codes 63, 65, 62 and 64 mark the destination with an empty PoBoxIndicator.
				flag = ((ServiceType == 63 || ServiceType == 65) || ServiceType == 62) || ServiceType == 64;
				if (flag)
				{
					writer.WriteEmptyElement("PoBoxIndicator");
				}
				writer.WriteEndElement("ShipTo");
				writer.WriteStartElement("ShipFrom");
				WriteContact(writer, ShipToAddress);
				WriteAddress(writer, ShipFromLocation, ShipFromAddressLine3.GetValue());
				writer.WriteEndElement("ShipFrom");
				// With ReturnFreightPrices set on a ship request, FRS payment replaces the
				// standard PaymentInformation block. On a confirm request the flag has no effect
				// here.
				flag = IsShipRequest && ReturnFreightPrices;
				if (flag)
				{
					this.WriteFrsPayment(writer);
				}
				else
				{
					writer.WriteStartElement("PaymentInformation");
					WriteShipmentCharge(writer, BillingInfo, "01");
					writer.WriteEndElement("PaymentInformation");
				}
				// The wrapper's name depends on the request kind, and it is written only when it
				// will hold at least one indicator.
				flag = ((ApiClientBase) this).NegotiatedRates || (IsShipRequest && ReturnFreightPrices);
				if (flag)
				{
					writer.WriteStartElement(IsShipRequest ? "ShipmentRatingOptions" : "RateInformation");
					flag = ((ApiClientBase) this).NegotiatedRates;
					if (flag)
					{
						writer.WriteEmptyElement("NegotiatedRatesIndicator");
					}
					flag = IsShipRequest && ReturnFreightPrices;
					if (flag)
					{
						writer.WriteEmptyElement("FRSShipmentIndicator");
					}
					writer.WriteEndElement(IsShipRequest ? "ShipmentRatingOptions" : "RateInformation");
				}
				writer.WriteStartElement("Service");
				WriteServiceCode(writer);
				writer.WriteEndElement("Service");
				this.WriteInvoiceLineTotal(writer, false);
				writer.WriteIntElement("NumPiecesInShipment", this.Packages.GetCount());
				// Codes 35, 36 and 37 add the USPS fields. IrregularIndicator appears only when
				// Machineable is false, which is also when SubClassification is IR.
				flag = ((int) ServiceType == 35 || ServiceType == 36) || ServiceType == 37;
				if (flag)
				{
					writer.WriteElement("USPSEndorsement", this.FormatValue(UspsEndorsement, false));
					writer.WriteElement("SubClassification", Machineable ? "MA" : "IR");
					writer.WriteElement("CostCenter", MiCostCenter.GetValue());
					writer.WriteElement("PackageID", MiPackageId.GetValue());
					flag = !Machineable;
					if (flag)
					{
						writer.WriteElement("IrregularIndicator", FormatIndicator(IrregularIndicator));
					}
				}
				writer.WriteStartElement("ShipmentServiceOptions");
				WriteShipmentServiceOptions(writer);
				writer.WriteEndElement("ShipmentServiceOptions");
				this.WritePackages(writer);
				WriteSurePostShipment(writer);
				writer.WriteEndElement("Shipment");
				this.WriteLabelSpecification(writer);
				// After the envelope end is written, the saved profile is written back so later
				// requests see the original value.
				this.WriteEnvelopeEnd(writer, IsShipRequest ? "ShipmentRequest" : "ShipmentConfirmRequest");
				((ApiClientBase) this).RequestProfile.SetValue(savedProfile.GetValue());
			}

			private void WriteShipmentServiceOptions(XmlWriter writer)
			{
				// The five groups are written in a fixed sequence, and that sequence is the child
				// element order inside ShipmentServiceOptions.
				this.WriteCommonServiceOptions(writer);
				WritePackageServiceOptions(writer, -1);
				WriteNotifications(writer);
				this.WriteLabelDelivery(writer);
				this.WriteDeliveryConfirmation(writer);
			}

			protected internal override string ReadElementText(RequestContext context)
			{
				// A set returns an empty string, and names other than the two handled here fall
				// through to the base implementation.
				bool matches = context.IsElement("TotalCustomsValue");
				if (matches)
				{
					matches = context.IsGet();
					if (matches)
					{
						return GetInvoiceLineTotal();
					}
					else
					{
						SetInvoiceLineTotal(context.GetValue());
						return "";
					}
				}
				else
				{
					matches = context.IsElement("ShipmentDescription");
					if (matches)
					{
						matches = context.IsGet();
						if (matches)
						{
							// ShipmentDescription reads and writes the same client version value
							// that WriteRequestHeader emits as Description when the countries
							// differ.
							return GetClientVersion();
						}
						else
						{
							this.SetClientVersion(context.GetValue());
							return "";
						}
					}
					else
					{
						return base.ReadElementText(context);
					}
				}
			}
	}
}
