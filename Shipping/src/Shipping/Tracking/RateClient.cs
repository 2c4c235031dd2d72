/*
 * Builds a versioned rate-request XML document from the shipment state inherited from
 * RateReplyParser, sends it, then parses the reply into rated services. GetHomeDeliveryPremiumType
 * drives the whole flow: it checks the package list, calls ValidateServiceAndPackaging (which may
 * rewrite packaging and raise notifications), writes the request, and throws ServiceException on
 * input errors or on a fault reply.
 */
namespace Shipping.Tracking
{
	internal sealed class RateClient : RateReplyParser
	{
		/// <summary>
		/// Set by the constructor when its first argument implements NotificationHandler; null
		/// otherwise, which silences OnNotification.
		/// </summary>
		internal NotificationHandler Notifier;
		private ResultStatus resultStatus = new ResultStatus();
		private ItemList rateOptions = new ItemList();
		
		public RateClient(object o, object ae) : base(o, ae)
		{
			if (o is NotificationHandler)
				Notifier = (NotificationHandler)o;
			try
			{
				// A ServiceException from ResetState is swallowed, so construction still succeeds
				// when resetting fails.
				ResetState();
			}
			catch (ServiceException)
			{
			}
		}
		
		public ResultStatus GetHomeDeliveryDate()
		{
			return this.resultStatus;
		}
		
		public TrackingResult GetPayorDetails()
		{
			return bdq;
		}
		
		public ItemList GetRateOptions()
		{
			return rateOptions;
		}

		public void SetPackages(ResultStatus o)
		{
			this.resultStatus = o;
		}
		
		public void SetShipmentDetails(TrackingResult o)
		{
			bdq = o;
		}

		protected internal void ValidateServiceAndPackaging()
		{
			PackageItem o;
			int ae;
			// ReplyMode passes only if it is one of 0, 17, 18, 19, 23, 24, 28, 30 or 31; any other
			// value throws 528.
			bool ah = !(ReplyMode != 17 && ReplyMode != 18 && ReplyMode != 19 && ReplyMode != 28 && ReplyMode != 30 && ReplyMode != 31 && ReplyMode != 24) || ReplyMode == 23 || ReplyMode == 0;
			if (!ah)
				throw new ServiceException(528, "FedEx Freight service type is invalid.");
			// Modes 23 and 24 are rejected when the comparer's p returns 0 for the payor's and
			// recipient's Y values; other modes pass regardless.
			ah = ((ValueComparer)this).p(PayorParty.Y(), RecipientParty.Y()) != 0 || ReplyMode != 24 && !(ReplyMode == 23);
			if (!ah)
				throw new ServiceException(528, "The selected service type is not valid for domestic shipments.");
			o = (PackageItem)bds.S(0);
			// For modes 23, 24 and 28, packaging other than code 31 is replaced with 31 and a
			// notification is raised instead of an error.
			ah = !(ReplyMode == 28 || ReplyMode == 24 || ReplyMode == 23) || o.Yu() == 31;
			if (!ah)
			{
				for (ae = 0; ae < bds.p(); ae++)
					o.Mx(31);
				Logger.c("Packaging type was automatically changed to 'Your Packaging' type as the only option for selected service type. \r\r\n");
				OnNotification(Logger.i());
			}
			// When the shipment's special-service flags include ayn, the first package's packaging
			// is forced to 31 in the same way.
			ah = (bdh & SpecialServiceFlags.ayn) == 0L || o.Yu() == 31;
			if (!ah)
			{
				o.Mx(31);
				Logger.c("Packaging type was automatically changed to 'Your Packaging' type as the only option for Dry Ice shipment(s). \r\n");
				OnNotification(Logger.i());
			}
		}
		
		public override void ResetState()
		{
			base.ResetState();
		}
		
		public void GetHomeDeliveryPremiumType()
		{
			XmlWriter o = new XmlWriter();
			PackageItem ae;
			TextBuffer ah;
			int aj;
			PackageItem ao;
			// Checked before validation because ValidateServiceAndPackaging reads package 0
			// without a bounds check.
			bool aq = !(bds.p() == 0);
			if (!aq)
				throw new ServiceException(530, "Please add and specify at least one package before calling GetRates method.");
			ValidateServiceAndPackaging();
			// A positive Q.e() overrides ReplyMode with 26 after validation, so 26 never has to
			// pass the allowed-mode check.
			aq = ((BaseClient)this).Q.e() <= 0;
			if (!aq)
				ReplyMode = 26;
			ae = (PackageItem)bds.S(0);
			ah = new TextBuffer();
			ah.c("http://fedex.com/ws/rate/v");
			ah.c(this.ApiVersion.i());
			this.R(o, "RateRequest", ah.i());
			ri(o);
			o.b("TransactionDetail", true);
			// With no customer transaction id set, the literal "test rates" is sent instead.
			o.v("CustomerTransactionId", CustomerTransactionId.e() > 0 ? GetCustomerTransactionId() : "test rates");
			o.t("TransactionDetail");
			o.b("Version", true);
			o.v("ServiceId", "crs");
			o.v("Major", this.ApiVersion.i());
			o.v("Intermediate", "0");
			o.v("Minor", "0");
			o.t("Version");
			o.v("ReturnTransitAndCommit", "true");
			o.b("RequestedShipment", true);
			n(o, "ShipTimestamp", false);
			o.v("DropoffType", this.m(GetRequestedPackageCount()));
			o.v("ServiceType", tL(ReplyMode));
			o.v("PackagingType", tw(ae.Yu()));
			o.b("TotalWeight", true);
			o.X("Units", ee(), true);
			o.X("Value", el(), true);
			o.t("TotalWeight");
			o.i("TotalInsuredValue");
			o.X("Currency", CurrencyCode.i(), true);
			o.Q("Amount", DeclaredValue, true);
			o.t("TotalInsuredValue");
			o.v("PreferredCurrency", CurrencyCode.i());
			o.b("Shipper", true);
			q(o, PayorParty, "Address");
			o.t("Shipper");
			o.b("Recipient", true);
			q(o, RecipientParty, "Address");
			o.t("Recipient");
			WriteShippingChargesPayor(o);
			o.i("SpecialServicesRequested");
			WriteSpecialServiceTypes(o);
			WriteCodDetail(o);
			Dr(o);
			WriteFreightGuaranteeDetail(o);
			o.t("SpecialServicesRequested");
			this.E(o, ReplyMode, rateOptions);
			o.v("RateRequestTypes", this.m(this.GetServiceCount(), (this.H(this.ApiVersion.i()) >= 16)));
			o.m("PackageCount", bds.p(), true);
			for (aj = 0; aj < bds.p(); aj++)
				this.WriteRequestedPackageLineItem(o, aj);
			o.c("</RequestedShipment>");
			i(o, "RateRequest");
			aq = !(bds.p() == 0);
			if (!aq)
				throw new ServiceException(530, "Please add and specify at least one package before calling GetRates method.");
			// Outside mode 0, packages from index 1 on must have a weight that the comparer's Y
			// does not map to 0; package 0 is not checked here.
			aq = ReplyMode == 0;
			if (!aq)
			{
				for (aj = 1; aj < bds.p(); aj++)
				{
					ao = (PackageItem)bds.S(aj);
					aq = !(((ValueComparer)this).Y(ao.cw()) == 0);
					if (!aq)
						throw new ServiceException(528, "In a MPS request, package weight is required to be provided for each package contained in the shipment being rated.");
				}
			}
			DE(o.i());
			// Which fault path is registered depends on the bdd flag.
			DY(bdd ? "/Envelope/Body/Fault/" : "/soapenv:Fault/");
			// The reply is parsed only when the fault detector reports no fault at the reply path.
			aq = !FaultDetector.Yg(GetRateReplyPath());
			if (!aq)
			{
				DP(GetRateReplyPath());
				ParseRateReply();
			}
			// Throws 527 with C's text only when nothing was rated and C holds text; an empty
			// result with empty C returns normally.
			aq = RatedServices.p() != 0 || !(((BaseClient)this).C.e() > 0);
			if (!aq)
				throw new ServiceException(527, ((BaseClient)this).C.i());
		}
		
		protected internal override string ReadParameter(RequestContext o)
		{
			return base.ReadParameter(o);
		}

		public override void OnNotification(string o)
		{
			// Notifications are forwarded only while xi is null and a handler is set.
			if (!(xi != null || Notifier == null))
				Notifier.FireNotification(o);
		}
	}
}
