/*
 * Builds the pieces of a rate request and turns the rate reply into lists that callers can read.
 * Request settings live in the fields. The Write* helpers read those settings and the flag field
 * bdh, and pass element strings to an XmlWriter. ParseRateReply clears RatedServices and
 * PackageRates, then refills them from the reply: one PostageRate per RateReplyDetails when
 * ReplyMode is 0, otherwise a single PostageRate. ReplyMode also changes several request elements,
 * ResetState puts every setting back to its default, and ReadParameter exposes settings and parsed
 * results by name for reading or writing.
 */
using System;

namespace Shipping.Tracking
{
	/// <summary>
	///  Gets rates for a described shipment from the rate service.
	/// </summary>
	class RateReplyParser : BaseClient
	{
		/// <summary>
		/// Passed through E() to become the CollectionType element in WriteCodDetail; ResetState
		/// sets it back to 0.
		/// </summary>
		protected internal int CollectionTypeCode;
		protected internal int RequestedPackageCount;
		/// <summary>
		/// Chooses the optional children of HomeDeliveryPremiumDetail: 1 adds Date and PhoneNumber,
		/// 0 adds only PhoneNumber, and any other value adds neither.
		/// </summary>
		protected internal int HomeDeliveryPremiumType;
		protected internal int ServiceCount;
		/// <summary>
		/// A value of 0 selects multi-service parsing and allows shipment-level DRY_ICE; 15 and 16
		/// drop the COD collection amount; 15 also drops dangerous-goods Accessibility. In the
		/// single-rate branch of ParseRateReply, a nonzero value becomes the rate's service code.
		/// </summary>
		protected internal int ReplyMode;
		/// <summary>
		/// When true, ParseRateReply also fills PackageRates after RatedServices; the
		/// IncludePackageRates parameter sets it.
		/// </summary>
		protected internal bool IncludePackageRates;
		protected internal AddressInfo PayorParty = new AddressInfo();
		protected internal AddressInfo RecipientParty = new AddressInfo();
		/// <summary>
		/// Only its code (mapped through tr) and its text are used, as the Type and Date of
		/// FreightGuaranteeDetail.
		/// </summary>
		protected internal ResultStatus FreightGuaranteeDetail = new ResultStatus();
		protected internal PayorData PayorDetails = new PayorData();
		protected internal ItemList RatedServices = new ItemList();
		/// <summary>
		/// Receives one PackageRate per reply detail, and only while IncludePackageRates is true.
		/// </summary>
		protected internal ItemList PackageRates = new ItemList();
		protected internal TextBuffer CodAmount = new TextBuffer();
		/// <summary>
		/// ResetState sets this to "USD"; it supplies the Currency element for the COD amount, the
		/// insured value and the package COD amount.
		/// </summary>
		protected internal TextBuffer CurrencyCode = new TextBuffer();
		protected internal TextBuffer HomeDeliveryDate = new TextBuffer();
		protected internal TextBuffer PhoneNumber = new TextBuffer();
		protected internal TextBuffer DeclaredValue = new TextBuffer();
		protected internal TextBuffer CustomerTransactionId = new TextBuffer();
		/// <summary>
		/// ResetState sets this to "16"; it is read and written through the APIVersion parameter.
		/// </summary>
		protected internal TextBuffer ApiVersion = new TextBuffer();

		/// <summary>
		/// Both arguments go to the base constructor unchanged and no state of this class is
		/// touched here, so the fields keep their initialisers until ResetState runs.
		/// </summary>
		public RateReplyParser(object o, object ae) : base(o, ae)
		{

		}

		
		
		public ItemList GetRatedServices()
		{
			return this.RatedServices;
		}

		
		
		public AddressInfo GetRecipientParty()
		{
			return this.RecipientParty;
		}

		
		
		public AddressInfo GetPayorParty()
		{
			return this.PayorParty;
		}

		
		
		/// <summary>
		/// Replaces the held object; ResetState later calls p() on whichever AddressInfo is held at
		/// that time.
		/// </summary>
		public void SetRecipientParty(AddressInfo value)
		{
			this.RecipientParty = value;
		}

		
		
		public void SetPayorParty(AddressInfo value)
		{
			this.PayorParty = value;
		}

		
		
		public void SetFreightGuaranteeDetail(ResultStatus value)
		{
			this.FreightGuaranteeDetail = value;
		}

		
		
		public ResultStatus GetFreightGuaranteeDetail()
		{
			return FreightGuaranteeDetail;
		}

		
		
		public PayorData GetPayorDetails()
		{
			return this.PayorDetails;
		}

		
		
		public virtual void SetPayorDetails(PayorData value)
		{
			this.PayorDetails = value;
		}

		
		
		/// <summary>
		/// Text settings live in TextBuffer fields: getters return i() of the buffer, and setters
		/// pass the value to Y() on the same buffer rather than replacing the field.
		/// </summary>
		public string GetCodAmount()
		{
			return this.CodAmount.i();
		}

		
		
		public int GetCollectionTypeCode()
		{
			return this.CollectionTypeCode;
		}

		
		
		public string GetCurrencyCode()
		{
			return this.CurrencyCode.i();
		}

		
		
		public int GetRequestedPackageCount()
		{
			return this.RequestedPackageCount;
		}

		
		
		public string GetHomeDeliveryDate()
		{
			return this.HomeDeliveryDate.i();
		}

		
		
		public string GetPhoneNumber()
		{
			return this.PhoneNumber.i();
		}

		
		
		public int GetHomeDeliveryPremiumType()
		{
			return this.HomeDeliveryPremiumType;
		}

		
		
		public string GetDeclaredValue()
		{
			return this.DeclaredValue.i();
		}

		
		
		public int GetServiceCount()
		{
			return this.ServiceCount;
		}

		
		
		public int GetReplyMode()
		{
			return this.ReplyMode;
		}

		
		
		public string GetCustomerTransactionId()
		{
			return this.CustomerTransactionId.i();
		}

		
		
		public void SetCodAmount(string value)
		{
			this.CodAmount.Y(value);
		}

		
		
		public void SetCollectionTypeCode(int value)
		{
			this.CollectionTypeCode = value;
		}

		
		
		public void SetRequestedPackageCount(int value)
		{
			this.RequestedPackageCount = value;
		}

		
		
		public void SetCurrencyCode(string value)
		{
			this.CurrencyCode.Y(value);
		}

		
		
		public void SetHomeDeliveryDate(string value)
		{
			this.HomeDeliveryDate.Y(value);
		}

		
		
		public void SetPhoneNumber(string value)
		{
			this.PhoneNumber.Y(value);
		}

		
		
		public void SetHomeDeliveryPremiumType(int value)
		{
			this.HomeDeliveryPremiumType = value;
		}

		
		
		public void SetDeclaredValue(string value)
		{
			this.DeclaredValue.Y(value);
		}

		
		
		public void SetServiceCount(int value)
		{
			this.ServiceCount = value;
		}

		
		
		public void SetReplyMode(int value)
		{
			this.ReplyMode = value;
		}

		
		
		public void SetCustomerTransactionId(string value)
		{
			this.CustomerTransactionId.Y(value);
		}

		
		/// <summary>
		/// Checks each SpecialServiceFlags bit against bdh in a fixed order and passes one
		/// SpecialServiceTypes element string for every bit that is set, so several can appear. For
		/// example, with ayj and ayu set, COD comes before HOME_DELIVERY_PREMIUM.
		/// </summary>
		protected internal void WriteSpecialServiceTypes(XmlWriter writer)
		{
			if ((this.bdh & SpecialServiceFlags.H) != 0L)
			{
				writer.c("<SpecialServiceTypes>BROKER_SELECT_OPTION</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.ayi) != 0L)
			{
				writer.c("<SpecialServiceTypes>CALL_BEFORE_DELIVERY</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.ayj) != 0L)
			{
				writer.c("<SpecialServiceTypes>COD</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.ayk) != 0L)
			{
				writer.c("<SpecialServiceTypes>CUSTOM_DELIVERY_WINDOW</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.ayl) != 0L)
			{
				writer.c("<SpecialServiceTypes>DANGEROUS_GOODS</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.aym) != 0L)
			{
				writer.c("<SpecialServiceTypes>DO_NOT_BREAK_DOWN_PALLETS</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.N) != 0L)
			{
				writer.c("<SpecialServiceTypes>DO_NOT_STACK_PALLETS</SpecialServiceTypes>\r" + "\n");
			}
			// Shipment-level DRY_ICE is added only when ReplyMode is 0;
			// WriteRequestedPackageLineItem handles dry ice per package.
			if ((this.bdh & SpecialServiceFlags.ayn) != 0L && this.GetReplyMode() == 0)
			{
				writer.c("<SpecialServiceTypes>DRY_ICE</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.a) != 0L)
			{
				writer.c("<SpecialServiceTypes>EAST_COAST_SPECIAL</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.U) != 0L)
			{
				writer.c("<SpecialServiceTypes>ELECTRONIC_TRADE_DOCUMENTS</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.ayo) != 0L)
			{
				writer.c("<SpecialServiceTypes>EVENT_NOTIFICATION</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.ayq) != 0L)
			{
				writer.c("<SpecialServiceTypes>FOOD</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.ayr) != 0L)
			{
				writer.c("<SpecialServiceTypes>FREIGHT_GUARANTEE</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.ays) != 0L)
			{
				writer.c("<SpecialServiceTypes>FUTURE_DAY_SHIPMENT</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.ayt) != 0L)
			{
				writer.c("<SpecialServiceTypes>HOLD_AT_LOCATION</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.ayu) != 0L)
			{
				writer.c("<SpecialServiceTypes>HOME_DELIVERY_PREMIUM</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.ayv) != 0L)
			{
				writer.c("<SpecialServiceTypes>INSIDE_DELIVERY</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.ayw) != 0L)
			{
				writer.c("<SpecialServiceTypes>INSIDE_PICKUP</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.W) != 0L)
			{
				writer.c("<SpecialServiceTypes>INTERNATIONAL_CONTROLLED_EXPORT_SERVICE</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.mR) != 0L)
			{
				writer.c("<SpecialServiceTypes>INTERNATIONAL_TRAFFIC_IN_ARMS_REGULATIONS</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.ayx) != 0L)
			{
				writer.c("<SpecialServiceTypes>LIFTGATE_DELIVERY</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.ayy) != 0L)
			{
				writer.c("<SpecialServiceTypes>LIFTGATE_PICKUP</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.K) != 0L)
			{
				writer.c("<SpecialServiceTypes>LIMITED_ACCESS_DELIVERY</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.ayz) != 0L)
			{
				writer.c("<SpecialServiceTypes>LIMITED_ACCESS_PICKUP</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.aza) != 0L)
			{
				writer.c("<SpecialServiceTypes>PENDING_SHIPMENT</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.Z) != 0L)
			{
				writer.c("<SpecialServiceTypes>POISON</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.mH) != 0L)
			{
				writer.c("<SpecialServiceTypes>PROTECTION_FROM_FREEZING</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.mm) != 0L)
			{
				writer.c("<SpecialServiceTypes>RETURN_SHIPMENT</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.mf) != 0L)
			{
				writer.c("<SpecialServiceTypes>SATURDAY_DELIVERY</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.md) != 0L)
			{
				writer.c("<SpecialServiceTypes>SATURDAY_PICKUP</SpecialServiceTypes>\r" + "\n");
			}
			if ((this.bdh & SpecialServiceFlags.mQ) != 0L)
			{
				writer.c("<SpecialServiceTypes>TOP_LOAD</SpecialServiceTypes>\r" + "\n");
			}
		}

		
		/// <summary>
		/// Runs only when the COD bit ayj is set in bdh. This is the same bit that adds COD in
		/// WriteSpecialServiceTypes, so the two stay consistent.
		/// </summary>
		protected internal void WriteCodDetail(XmlWriter writer)
		{
			if ((this.bdh & SpecialServiceFlags.ayj) != 0L)
			{
				writer.c("<CodDetail>\r" + "\n");
				// The collection amount block is skipped when e() of CodAmount is not positive, or
				// when ReplyMode is 15 or 16. CollectionType, CodRecipient and ReferenceIndicator
				// are still passed in every case.
				if (this.CodAmount.e() > 0 && this.ReplyMode != 15 && this.ReplyMode != 16)
				{
					writer.c("<CodCollectionAmount>\r" + "\n");
					writer.v("Currency", this.GetCurrencyCode());
					writer.v("Amount", this.CodAmount.i());
					writer.c("</CodCollectionAmount>\r" + "\n");
				}
				writer.v("CollectionType", this.E(this.CollectionTypeCode));
				writer.c("<CodRecipient>");
				// The recipient address goes through q with the element name "Address", inside
				// CodRecipient.
				this.q(writer, this.RecipientParty, "Address");
				writer.c("</CodRecipient>");
				writer.v("ReferenceIndicator", this.rU(this.bdg));
				writer.c("</CodDetail>\r" + "\n");
			}
		}

		
		/// <summary>
		/// Runs only when the ayu bit is set in bdh. The type is mapped through A() before it is
		/// passed.
		/// </summary>
		protected internal void WriteHomeDeliveryPremiumDetail(XmlWriter writer)
		{
			if ((this.bdh & SpecialServiceFlags.ayu) != 0L)
			{
				writer.c("<HomeDeliveryPremiumDetail>\r" + "\n");
				writer.v("HomeDeliveryPremiumType", this.A(this.HomeDeliveryPremiumType));
				// Date belongs only to type 1, while PhoneNumber belongs to types 1 and 0; with
				// type 2, for example, only HomeDeliveryPremiumType is passed.
				if (this.HomeDeliveryPremiumType == 1)
				{
					writer.v("Date", this.HomeDeliveryDate.i());
				}
				if (this.HomeDeliveryPremiumType == 1 || this.HomeDeliveryPremiumType == 0)
				{
					writer.v("PhoneNumber", this.PhoneNumber.i());
				}
				writer.c("</HomeDeliveryPremiumDetail>\r" + "\n");
			}
		}

		
		/// <summary>
		/// Runs only when the ayr bit is set in bdh. The ResultStatus code is mapped through tr to
		/// give Type, and its text is passed unchanged as Date.
		/// </summary>
		protected internal void WriteFreightGuaranteeDetail(XmlWriter writer)
		{
			if ((this.bdh & SpecialServiceFlags.ayr) != 0L)
			{
				writer.c("<FreightGuaranteeDetail>\r" + "\n");
				writer.v("Type", this.tr(this.FreightGuaranteeDetail.GetCode()));
				writer.v("Date", this.FreightGuaranteeDetail.GetText());
				writer.c("</FreightGuaranteeDetail>\r\n");
			}
		}

		
		/// <summary>
		/// index is 0-based into bds, and SequenceNumber is index + 1, so index 0 gives sequence 1.
		/// Every call passes the whole RequestedPackageLineItems element for that one package,
		/// including its per-package special services.
		/// </summary>
		protected internal void WriteRequestedPackageLineItem(XmlWriter writer, int index)
		{
			writer.c("<RequestedPackageLineItems>\r\n");
			writer.S("SequenceNumber", index + 1);
			PackageItem package = (PackageItem)this.bds.S(index);
			writer.S("GroupPackageCount", package.cu());
			// InsuredValue is included only when Y() of the package's Yw() is nonzero and i(Yw(),
			// 2) is not 0.0. The amount is passed as the text Yw() returns.
			if (((ValueComparer)this).Y(package.Yw()) != 0 && this.i(package.Yw(), 2) != 0.0)
			{
				writer.c("<InsuredValue>\r\n");
				writer.v("Currency", this.GetCurrencyCode());
				writer.v("Amount", package.Yw());
				writer.c("</InsuredValue>\r\n");
			}
			writer.c("<Weight>\r\n");
			writer.v("Units", this.ee());
			// When bds.p() is 1 and el() is neither zero under Y() nor "0.0" under p(), the first
			// package's weight is replaced by el(). That happens if its own cw() compares to
			// "0.0", or if ReplyMode is 0. This change to the stored package happens before Value
			// is read at the next step, so for index 0 the replaced weight is what gets passed.
			if (this.bds.p() == 1 && ((ValueComparer)this).Y(this.el()) != 0 && ((ValueComparer)this).p(this.el(), "0.0") != 0)
			{
				PackageItem firstPackage = (PackageItem)this.bds.S(0);
				if (((ValueComparer)this).p(firstPackage.cw(), "0.0") == 0 || this.GetReplyMode() == 0)
				{
					firstPackage.st(this.el());
				}
			}
			writer.X("Value", package.cw(), true);
			writer.c("</Weight>\r\n");
			// Dimensions are passed only when Yu() of the package is 31, and they use the unit
			// from base.Z().
			if (package.Yu() == 31)
			{
				writer.c("<Dimensions>\r\n");
				writer.S("Length", package.Yp());
				writer.S("Width", package.ca());
				writer.S("Height", package.YK());
				writer.v("Units", base.Z());
				writer.c("</Dimensions>\r\n");
			}
			writer.c("<SpecialServicesRequested>\r\n");
			// services starts from cK() of the package. Bit 128 is added when cs() is neither 0
			// nor 4. Bit 4 is added when the dry-ice flag ayn is set in bdh and either bds.p() is
			// 1 or ReplyMode is 0. Each addition is also stored back through MV.
			long services = package.cK();
			if (package.cs() != 0 && package.cs() != 4)
			{
				services |= 128L;
				package.MV(services);
			}
			if ((this.bdh & SpecialServiceFlags.ayn) != 0L && (this.bds.p() == 1 || this.GetReplyMode() == 0))
			{
				services |= 4L;
				package.MV(services);
			}
			// Type bits are checked in this order: 256 ALCOHOL, 1 APPOINTMENT_DELIVERY, 2
			// DANGEROUS_GOODS, 4 DRY_ICE, 8 PRIORITY_ALERT, 16 NON_STANDARD_CONTAINER, 128
			// SIGNATURE_OPTION. For example, cK() of 0 with cs() of 2 gives services of 128 and
			// only SIGNATURE_OPTION.
			if ((services & 256L) != 0L)
			{
				writer.c("<SpecialServiceTypes>ALCOHOL</SpecialServiceTypes>\r\n");
			}
			if ((services & 1L) != 0L)
			{
				writer.c("<SpecialServiceTypes>APPOINTMENT_DELIVERY</SpecialServiceTypes>\r\n");
			}
			if ((services & 2L) != 0L)
			{
				writer.c("<SpecialServiceTypes>DANGEROUS_GOODS</SpecialServiceTypes>\r\n");
			}
			if ((services & 4L) != 0L)
			{
				writer.c("<SpecialServiceTypes>DRY_ICE</SpecialServiceTypes>\r\n");
			}
			if ((services & 8L) != 0L)
			{
				writer.c("<SpecialServiceTypes>PRIORITY_ALERT</SpecialServiceTypes>\r\n");
			}
			if ((services & 16L) != 0L)
			{
				writer.c("<SpecialServiceTypes>NON_STANDARD_CONTAINER</SpecialServiceTypes>\r\n");
			}
			if ((services & 128L) != 0L)
			{
				writer.c("<SpecialServiceTypes>SIGNATURE_OPTION</SpecialServiceTypes>\r\n");
			}
			// The detail blocks below test package.cK() again rather than the local services
			// value, so they follow whatever MV stored. Bit 32 appears only here, as COD with its
			// own CodDetail.
			if ((package.cK() & 32L) != 0L)
			{
				writer.c("<SpecialServiceTypes>COD</SpecialServiceTypes>\r\n");
				writer.c("<CodDetail><CodCollectionAmount>\r\n");
				writer.v("Currency", this.GetCurrencyCode());
				writer.X("Amount", package.w(), true);
				writer.c("</CodCollectionAmount>\r\n");
				writer.v("CollectionType", this.E(package.u()));
				// The COD amount is checked only after the opening CodDetail strings and the
				// amount have been passed. A package with the COD bit and a zero Y() of w() raises
				// ServiceException 530 part way through the element.
				if (((ValueComparer)this).Y(package.w()) == 0)
				{
					throw new ServiceException(530, "Package COD Amount is required to be provided for a COD package");
				}
				writer.c("</CodDetail>\r\n");
			}
			if ((package.cK() & 2L) != 0L)
			{
				writer.c("<DangerousGoodsDetail>\r\n");
				// Accessibility comes from i() of the package and is left out when ReplyMode is
				// 15, leaving an empty DangerousGoodsDetail.
				if (this.GetReplyMode() != 15)
				{
					writer.v("Accessibility", package.i() ? "ACCESSIBLE" : "INACCESSIBLE");
				}
				writer.c("</DangerousGoodsDetail>\r\n");
			}
			if ((package.cK() & 4L) != 0L)
			{
				// The dry-ice detail is delegated to d with the same package index.
				this.d(writer, index);
			}
			if ((package.cK() & 128L) != 0L)
			{
				writer.c("<SignatureOptionDetail>\r\n");
				// The signature OptionType is cs() mapped through rc, the same value that decided
				// whether bit 128 was added.
				writer.v("OptionType", this.rc(package.cs()));
				writer.c("</SignatureOptionDetail>\r\n");
			}
			writer.c("</SpecialServicesRequested>\r\n");
			writer.c("</RequestedPackageLineItems>\r\n");
		}

		
		/// <summary>
		/// Runs only when Y() of the payor account number is positive. PaymentType is always the
		/// literal SENDER, and the address passes two StreetLines elements, from Y() and F().
		/// </summary>
		protected internal void WriteShippingChargesPayor(XmlWriter writer)
		{
			if (((ValueComparer)this).Y(this.PayorDetails.X()) > 0)
			{
				writer.b("ShippingChargesPayment", true);
				writer.v("PaymentType", "SENDER");
				writer.c("<Payor>\r\n");
				writer.c("<ResponsibleParty>\r\n");
				writer.X("AccountNumber", this.PayorDetails.X(), true);
				writer.c("<Contact>\r\n");
				writer.X("PersonName", this.PayorDetails.A(), true);
				writer.c("</Contact>\r\n");
				writer.c("<Address>");
				writer.v("StreetLines", this.PayorDetails.Y());
				writer.v("StreetLines", this.PayorDetails.F());
				writer.v("City", this.PayorDetails.H());
				writer.v("StateOrProvinceCode", this.PayorDetails.G());
				writer.v("PostalCode", this.PayorDetails.C());
				writer.X("CountryCode", this.PayorDetails.Q(), true);
				writer.c("</Address>");
				writer.c("</ResponsibleParty>\r\n");
				writer.c("</Payor>\r\n");
				writer.t("ShippingChargesPayment");
			}
		}

		
		/// <summary>
		/// bdd chooses the root: false gives "/RateReply/" and true gives
		/// "/Envelope/Body/RateReply/". Every reply read in this class is built on one of these two
		/// roots.
		/// </summary>
		protected internal string GetRateReplyPath()
		{
			if (!this.bdd)
			{
				return "/RateReply/";
			}
			return "/Envelope/Body/RateReply/";
		}

		
		/// <summary>
		/// Same bdd choice as GetRateReplyPath, with RateReplyDetails/ appended to either root.
		/// </summary>
		protected internal string GetRatedShipmentDetailsPath()
		{
			if (!this.bdd)
			{
				return "/RateReply/RateReplyDetails/";
			}
			return "/Envelope/Body/RateReply/RateReplyDetails/";
		}

		
		/// <summary>
		/// detailIndex and shipmentIndex are 0-based element indexes, as ParseRateReply computes
		/// them from 1-based positions minus one.
		/// </summary>
		protected internal string ReadRateReplyValue(int detailIndex, int shipmentIndex, string path)
		{
			return this.f(this.GetRateReplyPath(), detailIndex, shipmentIndex, path);
		}

		
		protected internal string ReadRateReplyString(int detailIndex, string path)
		{
			return this.D(this.GetRateReplyPath(), detailIndex, path);
		}

		
		/// <summary>
		/// q finds the element for the (shipmentIndex + 1)-th RatedShipmentDetails under the
		/// details path, and the result minus one is the 0-based index passed to D. For example,
		/// shipmentIndex 0 calls q(..., 1) and reads from q's result minus one.
		/// </summary>
		protected internal string ReadRatedShipmentValue(string path, int detailIndex, int shipmentIndex)
		{
			return this.D(this.GetRatedShipmentDetailsPath(), this.q(this.GetRatedShipmentDetailsPath(), "RatedShipmentDetails", shipmentIndex + 1) - 1, path);
		}

		
		/// <summary>
		/// Starts at the element that q finds for position shipmentIndex + 1 and checks at most
		/// four consecutive elements. It returns the 1-based position (1 to 4) of the first one
		/// whose value at path compares to rateType with p() returning 0, or 0 if none does. For
		/// example, a match on the third element returns 3.
		/// </summary>
		protected internal int FindRatedShipmentIndex(string rateType, string path, int shipmentIndex)
		{
			TextBuffer detailsPath = new TextBuffer();
			detailsPath.c(this.GetRatedShipmentDetailsPath());
			int position = 1;
			TextBuffer value = new TextBuffer();
			int elementIndex = this.q(detailsPath.i(), "RatedShipmentDetails", shipmentIndex + 1);
			FaultDetector.YE(detailsPath.i());
			for (position = 1; position <= 4; position++)
			{
				value.Y(this.D(detailsPath.i(), elementIndex - 1, path));
				if (((ValueComparer)this).p(value.i(), rateType) == 0)
				{
					return position;
				}
				elementIndex++;
			}
			return 0;
		}

		
		/// <summary>
		/// Both lookups always run. The PACKAGE rate type wins whenever it is found, and the result
		/// is 0 when neither is present.
		/// </summary>
		protected internal int FindPayorAccountRateIndex()
		{
			int packageIndex = this.FindRatedShipmentIndex("PAYOR_ACCOUNT_PACKAGE", "/ShipmentRateDetail/RateType", 0);
			int shipmentIndex = this.FindRatedShipmentIndex("PAYOR_ACCOUNT_SHIPMENT", "/ShipmentRateDetail/RateType", 0);
			if (packageIndex != 0)
			{
				return packageIndex;
			}
			return shipmentIndex;
		}

		
		/// <summary>
		/// Same preference as FindPayorAccountRateIndex, for the list rate types.
		/// </summary>
		protected internal int FindPayorListRateIndex()
		{
			int packageIndex = this.FindRatedShipmentIndex("PAYOR_LIST_PACKAGE", "/ShipmentRateDetail/RateType", 0);
			int shipmentIndex = this.FindRatedShipmentIndex("PAYOR_LIST_SHIPMENT", "/ShipmentRateDetail/RateType", 0);
			if (packageIndex != 0)
			{
				return packageIndex;
			}
			return shipmentIndex;
		}

		
		/// <summary>
		/// Reads the reply that the base class holds into RatedServices and, optionally,
		/// PackageRates. The three TextBuffers carry transit and delivery values within a single
		/// rate and are refilled for each rate.
		/// </summary>
		protected internal void ParseRateReply()
		{
			TextBuffer deliveryTimestamp = new TextBuffer();
			TextBuffer deliveryDayOfWeek = new TextBuffer();
			TextBuffer transitTime = new TextBuffer();
			// Both lists are cleared first, so calling this again replaces earlier results instead
			// of adding to them.
			this.RatedServices.Clear();
			this.PackageRates.Clear();
			if (this.ReplyMode == 0)
			{
				// One PostageRate is built for each of the detailCount RateReplyDetails elements.
				// q maps the 1-based service position to an element index, and one is subtracted
				// for the 0-based readers.
				int detailCount = this.p(this.GetRateReplyPath(), "RateReplyDetails");
				int detailIndex = 0;
				int service = 0;
				while (service < detailCount)
				{
					PostageRate rate = new PostageRate();
					detailIndex = this.q(this.GetRateReplyPath(), "RateReplyDetails", service + 1) - 1;
					rate.vQ(this.ReadRateReplyString(detailIndex, "/ServiceType"));
					// The numeric service code is derived from the service type string through ti.
					rate.vu(this.ti(rate.jH()));
					rate.vf(this.ReadRateReplyString(detailIndex, "/RatedShipmentDetails/ShipmentRateDetail/RateScale"));
					rate.vo(this.ReadRateReplyString(detailIndex, "/RatedShipmentDetails/ShipmentRateDetail/RateZone"));
					transitTime.Y(this.ReadRateReplyString(detailIndex, "/TransitTime"));
					deliveryDayOfWeek.Y(this.ReadRateReplyString(detailIndex, "/DeliveryDayOfWeek"));
					deliveryTimestamp.Y(this.ReadRateReplyString(detailIndex, "/DeliveryTimestamp"));
					rate.vl(this.ReadRateReplyString(detailIndex, "/SignatureOption"));
					int i = 0;
					TextBuffer rateType = new TextBuffer();
					FaultDetector.YE(this.GetRateReplyPath());
					int shipmentIndex = 0;
					// -1 marks a rate type not seen for this detail, so later steps can tell found
					// from missing.
					int accountPackageIndex = -1;
					int accountShipmentIndex = -1;
					int listPackageIndex = -1;
					int listShipmentIndex = -1;
					int accountIndex = -1;
					int listIndex = -1;
					// Checks five RatedShipmentDetails positions (i from 0 to 4). A rate type seen
					// twice keeps the later index, and types other than the four PAYOR_* values
					// are ignored.
					for (i = 0; i <= 4; i++)
					{
						FaultDetector.YE(this.GetRateReplyPath());
						shipmentIndex = this.O(this.GetRateReplyPath(), detailIndex + 1, "RatedShipmentDetails", i + 1) - 1;
						rateType.Y(this.ReadRateReplyValue(detailIndex, shipmentIndex, "/ShipmentRateDetail/RateType"));
						if (((ValueComparer)this).p(rateType.i(), "PAYOR_ACCOUNT_PACKAGE") == 0)
						{
							accountPackageIndex = shipmentIndex;
						}
						else if (((ValueComparer)this).p(rateType.i(), "PAYOR_ACCOUNT_SHIPMENT") == 0)
						{
							accountShipmentIndex = shipmentIndex;
						}
						else if (((ValueComparer)this).p(rateType.i(), "PAYOR_LIST_PACKAGE") == 0)
						{
							listPackageIndex = shipmentIndex;
						}
						else if (((ValueComparer)this).p(rateType.i(), "PAYOR_LIST_SHIPMENT") == 0)
						{
							listShipmentIndex = shipmentIndex;
						}
					}
					// A PACKAGE rate is preferred over a SHIPMENT rate. If both are -1, the
					// matching block below is skipped and the rate keeps whatever those setters
					// left unset.
					accountIndex = ((accountPackageIndex == -1) ? accountShipmentIndex : accountPackageIndex);
					listIndex = ((listPackageIndex == -1) ? listShipmentIndex : listPackageIndex);
					FaultDetector.YE(this.GetRateReplyPath());
					if (accountIndex != -1)
					{
						// Only the account block reads EffectiveNetDiscount; both blocks read
						// base, net, discount, surcharge and exchange-rate fields.
						rate.vW(this.ReadRateReplyValue(detailIndex, accountIndex, "/EffectiveNetDiscount/Amount"));
						rate.d(this.ReadRateReplyValue(detailIndex, accountIndex, "/ShipmentRateDetail/TotalBaseCharge/Amount"));
						rate.X(this.ReadRateReplyValue(detailIndex, accountIndex, "/ShipmentRateDetail/TotalNetCharge/Amount"));
						rate.E(this.ReadRateReplyValue(detailIndex, accountIndex, "/ShipmentRateDetail/TotalFreightDiscounts/Amount"));
						rate.k(this.ReadRateReplyValue(detailIndex, accountIndex, "/ShipmentRateDetail/TotalSurcharges/Amount"));
						rate.Av(this.ReadRateReplyValue(detailIndex, accountIndex, "/ShipmentRateDetail/CurrencyExchangeRate/FromCurrency"));
						rate.AA(this.ReadRateReplyValue(detailIndex, accountIndex, "/ShipmentRateDetail/CurrencyExchangeRate/IntoCurrency"));
						rate.AS(this.ReadRateReplyValue(detailIndex, accountIndex, "/ShipmentRateDetail/CurrencyExchangeRate/Rate"));
					}
					if (listIndex != -1)
					{
						rate.vX(this.ReadRateReplyValue(detailIndex, listIndex, "/ShipmentRateDetail/TotalBaseCharge/Amount"));
						rate.vg(this.ReadRateReplyValue(detailIndex, listIndex, "/ShipmentRateDetail/TotalNetCharge/Amount"));
						rate.vE(this.ReadRateReplyValue(detailIndex, listIndex, "/ShipmentRateDetail/TotalFreightDiscounts/Amount"));
						rate.vj(this.ReadRateReplyValue(detailIndex, listIndex, "/ShipmentRateDetail/TotalSurcharges/Amount"));
						rate.AW(this.ReadRateReplyValue(detailIndex, listIndex, "/ShipmentRateDetail/CurrencyExchangeRate/FromCurrency"));
						rate.Ah(this.ReadRateReplyValue(detailIndex, listIndex, "/ShipmentRateDetail/CurrencyExchangeRate/IntoCurrency"));
						rate.Ay(this.ReadRateReplyValue(detailIndex, listIndex, "/ShipmentRateDetail/CurrencyExchangeRate/Rate"));
					}
					// Missing values are filled in order, each with base.r. Transit comes from the
					// timestamp, then the timestamp from transit, then the day of week from
					// transit. So a reply with only a timestamp first gains a transit time, and
					// the day-of-week step then runs on that derived transit.
					if (transitTime.e() == 0 && deliveryTimestamp.e() > 0)
					{
						this.P(transitTime, base.r, deliveryTimestamp);
					}
					if (deliveryTimestamp.e() == 0 && transitTime.e() > 0)
					{
						this.O(deliveryTimestamp, base.r, transitTime);
					}
					if (deliveryDayOfWeek.e() == 0 && transitTime.e() > 0)
					{
						this.i(deliveryDayOfWeek, base.r, transitTime);
					}
					rate.vv(deliveryTimestamp.i());
					rate.vA(deliveryDayOfWeek.i());
					rate.vZ(transitTime.i());
					TextBuffer detailXml = new TextBuffer();
					// y is given the same 1-based RateReplyDetails position as the loop, fills
					// detailXml, and the result is stored on the rate through p.
					this.y(this.GetRateReplyPath(), detailXml, this.q(this.GetRateReplyPath(), "RateReplyDetails", service + 1));
					rate.p(detailXml.i());
					this.RatedServices.Add(rate);
					service++;
				}
			}
			else
			{
				// With a nonzero ReplyMode only one rate is built. Its service type comes from
				// tL(ReplyMode), and ReplyMode itself becomes the service code.
				PostageRate rate = new PostageRate();
				rate.vl(this.n(this.GetRateReplyPath(), "RateReplyDetails/SignatureOption"));
				transitTime.Y(this.n(this.GetRateReplyPath(), "RateReplyDetails/TransitTime"));
				deliveryTimestamp.Y(this.n(this.GetRateReplyPath(), "RateReplyDetails/DeliveryTimestamp"));
				deliveryDayOfWeek.Y(this.n(this.GetRateReplyPath(), "RateReplyDetails/DeliveryDayOfWeek"));
				if (transitTime.e() == 0 && deliveryTimestamp.e() > 0)
				{
					this.P(transitTime, base.r, deliveryTimestamp);
				}
				if (deliveryTimestamp.e() == 0 && transitTime.e() > 0)
				{
					this.O(deliveryTimestamp, base.r, transitTime);
				}
				if (deliveryDayOfWeek.e() == 0 && transitTime.e() > 0)
				{
					this.i(deliveryDayOfWeek, base.r, transitTime);
				}
				// The Find* helpers return 1-based positions, and subtracting one makes them
				// 0-based for ReadRatedShipmentValue, so a missing rate type arrives there as -1.
				int accountIndex = this.FindPayorAccountRateIndex() - 1;
				int listIndex = this.FindPayorListRateIndex() - 1;
				rate.vv(deliveryTimestamp.i());
				rate.vA(deliveryDayOfWeek.i());
				rate.vZ(transitTime.i());
				rate.vQ(this.tL(this.ReplyMode));
				rate.vu(this.ReplyMode);
				rate.vf(this.ReadRatedShipmentValue("/ShipmentRateDetail/RateScale", 0, accountIndex));
				rate.vo(this.ReadRatedShipmentValue("/ShipmentRateDetail/RateZone", 0, accountIndex));
				rate.vl(this.n(this.GetRateReplyPath(), "RateReplyDetails/SignatureOption"));
				rate.vo(this.ReadRatedShipmentValue("/ShipmentRateDetail/RateZone", 0, accountIndex));
				rate.vf(this.ReadRatedShipmentValue("/ShipmentRateDetail/RateScale", 0, accountIndex));
				rate.vW(this.ReadRatedShipmentValue("/EffectiveNetDiscount/Amount", 0, accountIndex));
				rate.X(this.ReadRatedShipmentValue("/ShipmentRateDetail/TotalNetCharge/Amount", 0, accountIndex));
				rate.E(this.ReadRatedShipmentValue("/ShipmentRateDetail/TotalFreightDiscounts/Amount", 0, accountIndex));
				rate.d(this.ReadRatedShipmentValue("/ShipmentRateDetail/TotalBaseCharge/Amount", 0, accountIndex));
				rate.k(this.ReadRatedShipmentValue("/ShipmentRateDetail/TotalSurcharges/Amount", 0, accountIndex));
				rate.vg(this.ReadRatedShipmentValue("/ShipmentRateDetail/TotalNetCharge/Amount", 0, listIndex));
				rate.vE(this.ReadRatedShipmentValue("/ShipmentRateDetail/TotalFreightDiscounts/Amount", 0, listIndex));
				rate.vX(this.ReadRatedShipmentValue("/ShipmentRateDetail/TotalBaseCharge/Amount", 0, listIndex));
				rate.vj(this.ReadRatedShipmentValue("/ShipmentRateDetail/TotalSurcharges/Amount", 0, listIndex));
				rate.Av(this.ReadRatedShipmentValue("/ShipmentRateDetail/CurrencyExchangeRate/FromCurrency", 0, accountIndex));
				rate.AA(this.ReadRatedShipmentValue("/ShipmentRateDetail/CurrencyExchangeRate/IntoCurrency", 0, accountIndex));
				rate.AS(this.ReadRatedShipmentValue("/ShipmentRateDetail/CurrencyExchangeRate/Rate", 0, accountIndex));
				rate.AW(this.ReadRatedShipmentValue("/ShipmentRateDetail/CurrencyExchangeRate/FromCurrency", 0, listIndex));
				rate.Ah(this.ReadRatedShipmentValue("/ShipmentRateDetail/CurrencyExchangeRate/IntoCurrency", 0, listIndex));
				rate.Ay(this.ReadRatedShipmentValue("/ShipmentRateDetail/CurrencyExchangeRate/Rate", 0, listIndex));
				this.RatedServices.Add(rate);
			}
			// Package rates are gathered for every reply detail in mode 0 and for exactly one
			// detail otherwise.
			if (this.IncludePackageRates)
			{
				int replyDetailCount = (this.ReplyMode == 0) ? this.p(this.GetRateReplyPath(), "RateReplyDetails") : 1;
				TextBuffer path = new TextBuffer();
				for (int detail = 1; detail <= replyDetailCount; detail++)
				{
					PackageRate packageRate = new PackageRate();
					// The path is rebuilt for each detail as the root plus RateReplyDetails[n],
					// using 1-based XPath-style positions.
					path.Y(this.GetRateReplyPath());
					path.c("/RateReplyDetails[");
					path.D(detail);
					path.c("]");
					// The lengths are recorded with e() and passed to tU before each deeper
					// segment is appended, so each shipment and package segment is added to the
					// same prefix.
					int detailLength = path.e();
					int shipmentCount = this.p(path.i(), "RatedShipmentDetails");
					for (int shipment = 1; shipment <= shipmentCount; shipment++)
					{
						path.tU(detailLength);
						path.c("/RatedShipmentDetails[");
						path.D(shipment);
						path.c("]");
						int shipmentLength = path.e();
						int packageCount = this.p(path.i(), "RatedPackages");
						for (int package = 1; package <= packageCount; package++)
						{
							path.tU(shipmentLength);
							path.c("/RatedPackages[");
							path.D(package);
							path.c("]");
							// The same PackageRate receives every package of every shipment under
							// this detail. A() goes up by one per package, v is set to A() - 1,
							// and G gets the 0-based package position.
							packageRate.w(packageRate.A() + 1);
							packageRate.v(packageRate.A() - 1);
							packageRate.G(package - 1);
							packageRate.C(this.n(path.i(), "/PackageRateDetail/RateType"));
							packageRate.p(this.n(path.i(), "/PackageRateDetail/BaseCharge/Amount"));
							packageRate.t(this.n(path.i(), "/PackageRateDetail/NetCharge/Amount"));
							packageRate.Q(this.n(path.i(), "/PackageRateDetail/TotalSurcharges/Amount"));
							packageRate.d(this.n(path.i(), "/PackageRateDetail/TotalFreightDiscounts/Amount"));
						}
					}
					// After the loops, v is set back to 0 whenever at least one package was
					// counted. The entry is added even when no package was found.
					if (packageRate.A() > 0)
					{
						packageRate.v(0);
					}
					this.PackageRates.Add(packageRate);
				}
			}
		}

		
		/// <summary>
		/// The base reset runs first, then every setting of this class returns to its default:
		/// numbers to 0, IncludePackageRates to false, CurrencyCode "USD", DeclaredValue "0.00",
		/// ApiVersion "16", and both result lists cleared. It also calls O() on base.r and ro(0).
		/// </summary>
		public override void ResetState()
		{
			base.ResetState();
			this.CodAmount.O();
			this.CollectionTypeCode = 0;
			this.ReplyMode = 0;
			this.RequestedPackageCount = (this.ServiceCount = 0);
			this.IncludePackageRates = false;
			this.CurrencyCode.Y("USD");
			this.HomeDeliveryDate.O();
			this.PhoneNumber.O();
			this.HomeDeliveryPremiumType = 0;
			this.PayorParty.p();
			this.RecipientParty.p();
			base.r.O();
			this.DeclaredValue.Y("0.00");
			this.ApiVersion.Y("16");
			this.RatedServices.Clear();
			this.PackageRates.Clear();
			this.CustomerTransactionId.O();
			this.FreightGuaranteeDetail.Reset();
			this.ro(0);
		}

		
		/// <summary>
		/// Each branch matches a name with w(). When v() is true, the branch returns the current
		/// value as text; otherwise it applies the value and falls through to return "". Names not
		/// handled here go to base.ReadParameter.
		/// </summary>
		protected internal override string ReadParameter(RequestContext parameter)
		{
			if (parameter.w("DryIceCount"))
			{
				if (parameter.v())
				{
					return "" + this.bdj.m();
				}
				this.bdj.Y(parameter.p());
			}
			else if (parameter.w("DryIceWeight"))
			{
				if (parameter.v())
				{
					return this.ef();
				}
				rx(parameter.p());
			}
			else if (parameter.w("CurrencyCode"))
			{
				if (parameter.v())
				{
					return this.GetCurrencyCode();
				}
				this.SetCurrencyCode(parameter.p());
			}
			else if (parameter.w("CustomerTransactionId"))
			{
				if (parameter.v())
				{
					return this.GetCustomerTransactionId();
				}
				// Unlike the other setters in this method, this one takes its value from A() of
				// the parameter rather than p().
				this.SetCustomerTransactionId(parameter.A());
			}
			else if (parameter.w("AccountFromCurrency"))
			{
				if (parameter.v())
				{
					return ((PostageRate)this.RatedServices.S(parameter.b())).jZ();
				}
			}
			else if (parameter.w("AccountIntoCurrency"))
			{
				if (parameter.v())
				{
					return ((PostageRate)this.RatedServices.S(parameter.b())).xp();
				}
			}
			else if (parameter.w("AccountExchangeRate"))
			{
				if (parameter.v())
				{
					return ((PostageRate)this.RatedServices.S(parameter.b())).xj();
				}
			}
			else if (parameter.w("ListFromCurrency"))
			{
				if (parameter.v())
				{
					return ((PostageRate)this.RatedServices.S(parameter.b())).xx();
				}
			}
			else if (parameter.w("ListIntoCurrency"))
			{
				if (parameter.v())
				{
					return ((PostageRate)this.RatedServices.S(parameter.b())).xG();
				}
			}
			else if (parameter.w("ListExchangeRate"))
			{
				if (parameter.v())
				{
					return ((PostageRate)this.RatedServices.S(parameter.b())).xv();
				}
			}
			else if (parameter.w("APIVersion"))
			{
				if (parameter.v())
				{
					return this.ApiVersion.i();
				}
				this.ApiVersion.Y(parameter.p());
			}
			else if (parameter.w("IncludePackageRates"))
			{
				if (parameter.v())
				{
					// Concatenating a bool gives "True" or "False"; the write path sets the flag
					// from O() and returns "" at once.
					return "" + this.IncludePackageRates;
				}
				this.IncludePackageRates = parameter.O();
				return "";
			}
			else if (parameter.w("PackageRateDetails.Count"))
			{
				// Every PackageRateDetails name returns "" when b() is negative or not below
				// PackageRates.p(), before it casts the entry to PackageRate.
				int index = parameter.b();
				if (index < 0 || index >= this.PackageRates.p())
				{
					return "";
				}
				PackageRate packageRate = (PackageRate)this.PackageRates.S(index);
				if (parameter.v())
				{
					return "" + packageRate.A();
				}
				return "";
			}
			else if (parameter.w("PackageRateDetails.Index"))
			{
				int index = parameter.b();
				if (index < 0 || index >= this.PackageRates.p())
				{
					return "";
				}
				PackageRate packageRate = (PackageRate)this.PackageRates.S(index);
				if (parameter.v())
				{
					return "" + packageRate.v();
				}
				// PackageRateDetails.Index is the only package name that accepts a write, setting
				// v from k(); the other package names ignore writes and return "".
				packageRate.v(parameter.k());
				return "";
			}
			else if (parameter.w("PackageRateDetails.BaseCharge"))
			{
				int index = parameter.b();
				if (index < 0 || index >= this.PackageRates.p())
				{
					return "";
				}
				PackageRate packageRate = (PackageRate)this.PackageRates.S(index);
				if (parameter.v())
				{
					return packageRate.X();
				}
				return "";
			}
			else if (parameter.w("PackageRateDetails.NetCharge"))
			{
				int index = parameter.b();
				if (index < 0 || index >= this.PackageRates.p())
				{
					return "";
				}
				PackageRate packageRate = (PackageRate)this.PackageRates.S(index);
				if (parameter.v())
				{
					return packageRate.E();
				}
				return "";
			}
			else if (parameter.w("PackageRateDetails.TotalSurcharges"))
			{
				int index = parameter.b();
				if (index < 0 || index >= this.PackageRates.p())
				{
					return "";
				}
				PackageRate packageRate = (PackageRate)this.PackageRates.S(index);
				if (parameter.v())
				{
					return packageRate.k();
				}
				return "";
			}
			else if (parameter.w("PackageRateDetails.TotalDiscount"))
			{
				int index = parameter.b();
				if (index < 0 || index >= this.PackageRates.p())
				{
					return "";
				}
				PackageRate packageRate = (PackageRate)this.PackageRates.S(index);
				if (parameter.v())
				{
					return packageRate.p();
				}
				return "";
			}
			else if (parameter.w("PackageRateDetails.RateType"))
			{
				int index = parameter.b();
				if (index < 0 || index >= this.PackageRates.p())
				{
					return "";
				}
				PackageRate packageRate = (PackageRate)this.PackageRates.S(index);
				if (parameter.v())
				{
					return "" + packageRate.S();
				}
				return "";
			}
			else
			{
				// Any name not matched above, other than PackageRateDetails.PackageIndex, is
				// handed to the base class unchanged.
				if (!parameter.w("PackageRateDetails.PackageIndex"))
				{
					return base.ReadParameter(parameter);
				}
				int index = parameter.b();
				if (index < 0 || index >= this.PackageRates.p())
				{
					return "";
				}
				PackageRate packageRate = (PackageRate)this.PackageRates.S(index);
				if (parameter.v())
				{
					return "" + packageRate.d();
				}
				return "";
			}
			return "";
		}
	}
}
