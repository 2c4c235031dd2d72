/*
 * Runs one configured gateway transaction. Execute checks the shared request state and resets the
 * response, billing and caches. It then dispatches on the code from L() to one builder or sender,
 * and restores the saved terminal id and URL afterwards, both on normal return and when a
 * GatewayException escapes. The subscription and customer-profile builders write AnetApi XML by
 * hand, send it with ExecuteCapture and pass the raw reply to PostPathRequest. The profile builder
 * then reads ids and entries back through ParseCustomerProfileIds, LoadPaymentProfile and
 * LoadShippingAddress, which share the index and count fields it resets first.
 */
using System.Reflection.Emit;

namespace PaymentGateway
{
	internal sealed partial class GatewayClient2: PaymentGatewayProfile
	{
		/// <summary>Processes the previously configured transaction.</summary>
		private int Execute()
		{
			int result = 0;
			
			// The current terminal id is copied here so it can be put back after dispatch, since
			// the check below may blank it for this call.
			TextBuilder savedTerminalId = new TextBuilder();
			TextBuilder pending, savedUrl;
			savedTerminalId.H(GetTerminalId());
			// When B reports a positive value for the login id and a gateway code is set, the
			// terminal id is cleared for this call if H over request fields 60 and 56 returns 0.
			if (((TextHelper) this).B(GetLoginId()) > 0 && L() > 0)
			{
				if (H(this.RequestFields.P(60), this.RequestFields.P(56)) == 0)
				{
					SetTerminalId("");
				}
			}
			
			// A zero awo stops the call with error 510 before any shared state is reset, so a
			// failed call here leaves earlier results untouched.
			if (awo == 0)
				throw new GatewayException(510, "Must specify gateway");
			// When IsExpirationInvalid is true, cardData.w() runs before the amounts are
			// validated, so the card state is already adjusted when ValidateRequestAmounts reads
			// it.
			if (IsExpirationInvalid())
				this.cardData.w();
			ValidateRequestAmounts();
			Gk(awq);
			pending = new TextBuilder();
			savedUrl = new TextBuilder();
			// The response, billing and cache state is reset before the request is built, so that
			// values from an earlier call do not show up in this call's results.
			this.gatewayResponse.Reset();
			this.billing.Reset();
			ConnectionPool.A();
			CacheStore.A();
			base.X.A();
			
			// For transaction type 3 the address is cleared, except for gateway codes 61 and 88,
			// whose handlers keep the address already loaded.
			if (GetTransactionType() == 3 && L() != 61 && L() != 88)
				this.address.Reset();
			TokenStore.n();
			w(0);
			// pending holds the dG() value until the invoice number and flags are set, and is then
			// handed to Vj.
			pending.H(dG());
			((IInterruptible) this).H(2);
			Vn(GetInvoiceNumber());
			y(0);
		    Vj(pending.G());
            // The URL from base.M() is saved because some handlers replace it with L(string). For
            // example, SubmitBeanstreamTransaction switches to a recurring-billing address, and
            // the restore below keeps that switch from lasting past this call.
            savedUrl.H(base.M());
            try
            {
                // Each gateway code maps to exactly one handler, and several codes share one
                // handler (24, 33, 34 and 41 all go to BuildDirectPaymentRequest). A code with no
                // case does nothing, and the method still restores the saved state and returns 0.
                switch (L())
                {
					case 1:
					case 96:
						BuildSubscriptionRequest();
						break;
					case 2:
						ParseRebillResponse();
						break;
					case 4:
					case 42:
						SetStatusFromResult();
						break;
					case 6:
						SendNameValueRequest();
						break;
					case 7:
						ProcessUmTransaction();
						break;
					case 8:
						AppendExpiry();
						break;
					case 9:
						BuildRecurringXmlRequest();
						break;
					case 15:
					case 30:
					case 44:
						SendRecurringRequest();
						break;
					case 16:
						BuildRecurringRequest();
						break;
					case 21:
					case 66:
						BuildOrderFormXml();
						break;
					case 23:
						SendProfileRequest();
						break;
					case 24:
					case 33:
					case 34:
					case 41:
						BuildDirectPaymentRequest();
						break;
					case 25:
					case 52:
						BuildMonerisRequest();
						break;
					case 28:
					case 54:
					case 74:
					case 83:
						ReleaseResources();
						break;
					case 31:
					case 87:
						BuildTransactionCatalog();
						break;
					case 35:
					case 36:
						SendPaymentRequest();
						break;
					case 37:
						ExecuteSubscription();
						break;
					case 38:
						BuildRebillSoapBody();
						break;
					case 49:
					case 93:
						ExecuteSslTransaction();
						break;
					case 53:
						SubmitBeanstreamTransaction();
						break;
					case 61:
						BuildCustomerRequest();
						break;
					case 63:
						BuildLitleRequest();
						break;
					case 70:
						BuildParmList();
						break;
					case 73:
						BuildSoapRequest();
						break;
					case 85:
                        BuildCustomerProfileRequest();
						break;
                    case 88:
						SendSoapRequest();
						break;
					case 90:
						BuildRecurringSoapEnvelope();
						break;
					case 97:
					case 98:
                        BuildCustomerRequest2();
						break;
					case 100:
                        BuildRecurringRequest2();
						break;
					case 104:
						ExecuteTransaction();
						break;
				}
            }
            catch (GatewayException ex)
            {
                // The URL and terminal id are restored and the login id is blanked before the
                // exception is rethrown, so a failed transaction leaves the same state as a
                // successful one.
                L(savedUrl.G());
                SetTerminalId(savedTerminalId.G());
				SetLoginId("");
				throw ex;
            }
            // The login id is blanked after every call, so a caller that needs it must set it
            // again before the next transaction.
            L(savedUrl.G());
            SetTerminalId(savedTerminalId.G());
			SetLoginId("");
			// result is never changed, so Execute returns 0 and reports failures only by throwing.
			return result;
		}
		/// <summary>
		/// Builds a subscription request whose root element is named by field 54, adds
		/// authentication and fields 56 and 60, and for transaction types 0 and 1 adds the full
		/// subscription body. It then sends the request and hands the reply to PostPathRequest.
		/// </summary>
		private int BuildSubscriptionRequest()
		{
			int result = 0;
			
			TextBuilder request = new TextBuilder();
			TextBuilder section = new TextBuilder();
			
			// Field 54 names both the opening tag here and the closing tag at the end, so the two
			// always match.
			request.P("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n");
			request.P("<");
			request.P(GetFieldValue(54));
			request.P(" xmlns=\"AnetApi/xml/v1/schema/AnetApiSchema.xsd\">\n");
			request.P("<merchantAuthentication>\n");
			// Each d.r call writes one field under GetRequestFieldName(n) with the value
			// GetFieldValue(n); the field numbers pick entries from the request-field table.
			this.d.r(request, GetRequestFieldName(0), GetFieldValue(0));
			this.d.r(request, GetRequestFieldName(1), GetFieldValue(1));
			request.P("\n</merchantAuthentication>\n");
			this.d.r(request, GetRequestFieldName(56), GetFieldValue(56));
			this.d.r(request, GetRequestFieldName(60), GetFieldValue(60));
			
			// Only types 0 and 1 carry a subscription element. Any other type sends just the
			// authentication block and fields 56 and 60.
			if (this.GetTransactionType() == 0 || this.GetTransactionType() == 1)
			{
				request.P("<subscription>\n");
				this.d.r(request, GetRequestFieldName(57), GetFieldValue(57));
				request.P("\n<paymentSchedule>\n");
				
				// Type 1 leaves out the interval block, and type 0 writes it with fields 48 and
				// 47.
				if (this.GetTransactionType() != 1)
				{
					request.P("<interval>\n");
					this.d.r(request, GetRequestFieldName(48), GetFieldValue(48));
					this.d.r(request, GetRequestFieldName(47), GetFieldValue(47));
					request.P("\n</interval>\n");
				}
				
				this.d.r(request, GetRequestFieldName(50), GetFieldValue(50));
				this.d.r(request, GetRequestFieldName(49), GetFieldValue(49));
				this.d.r(request, GetRequestFieldName(53), GetFieldValue(53));
				request.P("\n</paymentSchedule>\n");
				this.d.r(request, GetRequestFieldName(46), GetFieldValue(46));
				this.d.r(request, GetRequestFieldName(52), GetFieldValue(52));
				request.P("\n<payment>\n");
				
				// Bank account elements are written when B reports a positive value for the
				// routing number; otherwise the credit card elements are written.
				if (((TextHelper) this).B(this.bankAccount.GetRoutingNumber()) > 0)
				{
					request.P("<bankAccount>\n");
					// Account type 0 with account class 1 overrides field 16 with a literal value.
					// This builder writes "businessChecking", the same value as the profile builder.
					if (this.bankAccount.GetAccountType() == 0 && this.bankAccount.GetAccountClass() == 1)
					{
						this.d.r(request, GetRequestFieldName(16), "businessChecking");
					}
					else
					{
						this.d.r(request, GetRequestFieldName(16), GetFieldValue(16));
					}
					
					this.d.r(request, GetRequestFieldName(13), GetFieldValue(13));
					this.d.r(request, GetRequestFieldName(14), GetFieldValue(14));
					this.d.r(request, GetRequestFieldName(18), GetFieldValue(18));
					this.d.r(request, GetRequestFieldName(63), GetFieldValue(63));
					this.d.r(request, GetRequestFieldName(17), GetFieldValue(17));
					request.P("\n</bankAccount>\n");
				}
				else
				{
					request.P("<creditCard>\n");
					this.d.r(request, GetRequestFieldName(4), GetFieldValue(4));
					// The expiration is written through FormatExpirationDate(2) instead of the raw
					// field value.
					this.d.r(request, GetRequestFieldName(2), FormatExpirationDate(2));
					this.d.r(request, GetRequestFieldName(5), GetFieldValue(5));
					request.P("\n</creditCard>\n");
				}
				
				request.P("</payment>\n");
				// The section builder is reused for order, customer, billTo and shipTo. j()
				// empties it before each group; without that call, one group's fields would be
				// nested into the next.
				section.j();
				this.d.r(section, GetRequestFieldName(59), GetFieldValue(59));
				this.d.r(section, GetRequestFieldName(58), GetFieldValue(58));
				this.d.r(request, "order", section.G());
				section.j();
				this.d.r(section, GetRequestFieldName(24), GetFieldValue(24));
				this.d.r(section, GetRequestFieldName(33), GetFieldValue(33));
				this.d.r(section, GetRequestFieldName(34), GetFieldValue(34));
				this.d.r(section, GetRequestFieldName(35), GetFieldValue(35));
				this.d.r(request, "customer", section.G());
				section.j();
				this.d.r(section, GetRequestFieldName(25), GetFieldValue(25));
				this.d.r(section, GetRequestFieldName(26), GetFieldValue(26));
				this.d.r(section, GetRequestFieldName(27), GetFieldValue(27));
				this.d.r(section, GetRequestFieldName(29), GetFieldValue(29));
				this.d.r(section, GetRequestFieldName(30), GetFieldValue(30));
				this.d.r(section, GetRequestFieldName(31), GetFieldValue(31));
				this.d.r(section, GetRequestFieldName(32), GetFieldValue(32));
				this.d.r(request, "billTo", section.G());
				section.j();
				this.d.r(section, GetRequestFieldName(36), GetFieldValue(36));
				this.d.r(section, GetRequestFieldName(37), GetFieldValue(37));
				this.d.r(section, GetRequestFieldName(38), GetFieldValue(38));
				this.d.r(section, GetRequestFieldName(40), GetFieldValue(40));
				this.d.r(section, GetRequestFieldName(41), GetFieldValue(41));
				this.d.r(section, GetRequestFieldName(42), GetFieldValue(42));
				this.d.r(section, GetRequestFieldName(43), GetFieldValue(43));
				this.d.r(request, "shipTo", section.G());
				request.P("</subscription>\n");
			}
			
			request.P("</");
			request.P(GetFieldValue(54));
			request.P(">");
			// The content type is set before the body from request.K() is handed over, and both
			// are in place before ExecuteCapture sends.
			VU("text/xml");
			VY(request.K());
			
			try
			{
				// PostPathRequest runs on the reply comments in both branches, so an error reply
				// is still parsed before the exception is rethrown.
				ExecuteCapture();
				PostPathRequest(this.gatewayResponse.GetComments());
			}
			catch (GatewayException ex)
			{
				PostPathRequest(this.gatewayResponse.GetComments());
				throw ex;
			}
			return result;
		}

		/// <summary>
		/// Builds a customer profile, payment profile or shipping address request. The root name is
		/// chosen from the transaction type (0 create, 1 update, 2 delete, 3 get) and the request
		/// type (0, 1 or 2). After sending, ids or entries are read back from the reply.
		/// </summary>
		private int BuildCustomerProfileRequest()
		{
			int result = 0;

			const int profileRequest = 0;
			const int paymentProfileRequest = 1;
			const int shippingAddressRequest = 2;
			// These fields are reset on every call because ParseCustomerProfileIds counts upward
			// from the zero values, and later lookups read the one-based values.
			paymentProfileIndex = 0;
			paymentProfileStep = 1;
			rank = 0;
			depth = 1;

			TextBuilder requestName = new TextBuilder();
			TextBuilder request, section;

			// For example, transaction type 1 with request type 2 gives
			// "updateCustomerShippingAddressRequest", and that name opens and closes the document.
			if (GetTransactionType() == 0)
			{
				if (GetAuthNetRequestType() == profileRequest)
					requestName.H("createCustomerProfileRequest");
				else if (GetAuthNetRequestType() == paymentProfileRequest)
					requestName.H("createCustomerPaymentProfileRequest");
				else if (GetAuthNetRequestType() == shippingAddressRequest)
					requestName.H("createCustomerShippingAddressRequest");
			}
			else if (GetTransactionType() == 1)
			{
				if (GetAuthNetRequestType() == profileRequest)
					requestName.H("updateCustomerProfileRequest");
				else if (GetAuthNetRequestType() == paymentProfileRequest)
					requestName.H("updateCustomerPaymentProfileRequest");
				else if (GetAuthNetRequestType() == shippingAddressRequest)
					requestName.H("updateCustomerShippingAddressRequest");
			}
			else if (GetTransactionType() == 2)
			{
				if (GetAuthNetRequestType() == profileRequest)
					requestName.H("deleteCustomerProfileRequest");
				else if (GetAuthNetRequestType() == paymentProfileRequest)
					requestName.H("deleteCustomerPaymentProfileRequest");
				else if (GetAuthNetRequestType() == shippingAddressRequest)
					requestName.H("deleteCustomerShippingAddressRequest");
			}
			else if (GetTransactionType() == 3)
			{
				if (GetAuthNetRequestType() == profileRequest)
				{
					// For a get with no login id (B returns 0), all profile ids are listed; with a
					// login id, one profile is fetched.
					if (((TextHelper) this).B(GetLoginId()) == 0)
						requestName.H("getCustomerProfileIdsRequest");
					else
						requestName.H("getCustomerProfileRequest");
				}
				else if (GetAuthNetRequestType() == paymentProfileRequest)
					requestName.H("getCustomerPaymentProfileRequest");
				else if (GetAuthNetRequestType() == shippingAddressRequest)
					requestName.H("getCustomerShippingAddressRequest");
			}

			request = new TextBuilder();
			section = new TextBuilder();

			request.P("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n");
			request.P("<");
			request.P(requestName.G());
			request.P(" xmlns=\"AnetApi/xml/v1/schema/AnetApiSchema.xsd\">\n");
			request.P("<merchantAuthentication>\n");
			this.d.r(request, GetRequestFieldName(0), GetFieldValue(0));
			this.d.r(request, GetRequestFieldName(1), GetFieldValue(1));
			request.P("\n</merchantAuthentication>\n");
			this.d.r(request, GetRequestFieldName(56), GetFieldValue(56));

			if (GetTransactionType() == 0)
			{
				if (GetAuthNetRequestType() == profileRequest)
				{
					request.P("\n<profile>\n");
					this.d.r(request, GetRequestFieldName(24), GetFieldValue(24));
					this.d.r(request, GetRequestFieldName(58), GetFieldValue(58));
					this.d.r(request, GetRequestFieldName(33), GetFieldValue(33));
					request.P("\n<paymentProfiles>\n");
				}
				else if (GetAuthNetRequestType() == paymentProfileRequest)
				{
					this.d.r(request, GetRequestFieldName(57), GetFieldValue(57));
					request.P("\n<paymentProfile>\n");
				}
				else if (GetAuthNetRequestType() == shippingAddressRequest)
				{
					this.d.r(request, GetRequestFieldName(57), GetFieldValue(57));
				}

				// Profile and payment-profile requests (types 0 and 1) both carry customerType,
				// billTo and payment. A shipping-address request skips them.
				if (GetAuthNetRequestType() < shippingAddressRequest)
				{
					this.d.r(request, "customerType", base.c("customerType"));
					section.j();
					this.d.r(section, GetRequestFieldName(25), GetFieldValue(25));
					this.d.r(section, GetRequestFieldName(26), GetFieldValue(26));
					this.d.r(section, GetRequestFieldName(23), GetFieldValue(23));
					this.d.r(section, GetRequestFieldName(27), GetFieldValue(27));
					this.d.r(section, GetRequestFieldName(29), GetFieldValue(29));
					this.d.r(section, GetRequestFieldName(30), GetFieldValue(30));
					this.d.r(section, GetRequestFieldName(31), GetFieldValue(31));
					this.d.r(section, GetRequestFieldName(32), GetFieldValue(32));
					this.d.r(section, GetRequestFieldName(34), GetFieldValue(34));
					this.d.r(section, GetRequestFieldName(35), GetFieldValue(35));
					this.d.r(request, "billTo", section.G());
					request.P("\n<payment>\n");

					// Here IsExpirationInvalid, not the routing number, decides between bank
					// account and credit card elements.
					if (IsExpirationInvalid())
					{
						request.P("<bankAccount>\n");
						if (bankAccount.GetAccountType() == 0 && bankAccount.GetAccountClass() == 1)
						{
							this.d.r(request, GetRequestFieldName(16), "businessChecking");
						}
						else
						{
							this.d.r(request, GetRequestFieldName(16), GetFieldValue(16));
						}

						this.d.r(request, GetRequestFieldName(13), GetFieldValue(13));
						this.d.r(request, GetRequestFieldName(14), GetFieldValue(14));
						this.d.r(request, GetRequestFieldName(18), GetFieldValue(18));
						this.d.r(request, GetRequestFieldName(63), GetFieldValue(63));
						this.d.r(request, GetRequestFieldName(17), GetFieldValue(17));
						request.P("\n</bankAccount>\n");
					}
					else
					{
						request.P("<creditCard>\n");
						this.d.r(request, GetRequestFieldName(4), GetFieldValue(4));
						this.d.r(request, GetRequestFieldName(2), FormatExpirationDate(2));
						this.d.r(request, GetRequestFieldName(5), GetFieldValue(5));
						request.P("\n</creditCard>\n");
					}

					request.P("</payment>\n");
				}

				// These closers match the paymentProfiles and paymentProfile wrappers opened above
				// for the same request type.
				if (GetAuthNetRequestType() == profileRequest)
				{
					request.P("\n</paymentProfiles>\n");
				}
				else if (GetAuthNetRequestType() == paymentProfileRequest)
				{
					request.P("\n</paymentProfile>\n");
				}

				// The ship-to group is written for profile and shipping-address requests. Its
				// element is named "address" for a shipping request and "shipToList" for a
				// profile.
				if (GetAuthNetRequestType() == profileRequest || GetAuthNetRequestType() == shippingAddressRequest)
				{
					section.j();
					this.d.r(section, GetRequestFieldName(36), GetFieldValue(36));
					this.d.r(section, GetRequestFieldName(37), GetFieldValue(37));
					// The company element is added only when companyName.r() is positive, and it
					// takes its value from GetSubscriptionId.
					if (companyName.r() > 0)
						this.d.r(section, "company", GetSubscriptionId());
					this.d.r(section, GetRequestFieldName(38), GetFieldValue(38));
					this.d.r(section, GetRequestFieldName(40), GetFieldValue(40));
					this.d.r(section, GetRequestFieldName(41), GetFieldValue(41));
					this.d.r(section, GetRequestFieldName(42), GetFieldValue(42));
					this.d.r(section, GetRequestFieldName(43), GetFieldValue(43));
					this.d.r(request, (GetAuthNetRequestType() == shippingAddressRequest ? "address" : "shipToList"), section.G());
				}

				if (GetAuthNetRequestType() == profileRequest)
				{
					request.P("\n</profile>\n");
				}

				if (GetAuthNetRequestType() < shippingAddressRequest)
				{
					// validationMode is sent only for profile and payment-profile creates,
					// matching the requests that carry payment data.
					this.d.r(request, "validationMode", base.c("validationMode"));
				}
			}
			else if (GetTransactionType() == 1)
			{
				if (GetAuthNetRequestType() == profileRequest)
				{
					request.P("\n<profile>\n");
					this.d.r(request, GetRequestFieldName(24), GetFieldValue(24));
					this.d.r(request, GetRequestFieldName(58), GetFieldValue(58));
					this.d.r(request, GetRequestFieldName(33), GetFieldValue(33));
					this.d.r(request, GetRequestFieldName(60), GetFieldValue(60));
					request.P("\n</profile>\n");
				}
				else if (GetAuthNetRequestType() == paymentProfileRequest)
				{
					this.d.r(request, GetRequestFieldName(60), GetFieldValue(60));
					request.P("\n<paymentProfile>\n");
					this.d.r(request, "customerType", base.c("customerType"));
					section.j();
					this.d.r(section, GetRequestFieldName(25), GetFieldValue(25));
					this.d.r(section, GetRequestFieldName(26), GetFieldValue(26));
					this.d.r(section, GetRequestFieldName(23), GetFieldValue(23));
					this.d.r(section, GetRequestFieldName(27), GetFieldValue(27));
					this.d.r(section, GetRequestFieldName(29), GetFieldValue(29));
					this.d.r(section, GetRequestFieldName(30), GetFieldValue(30));
					this.d.r(section, GetRequestFieldName(31), GetFieldValue(31));
					this.d.r(section, GetRequestFieldName(32), GetFieldValue(32));
					this.d.r(section, GetRequestFieldName(34), GetFieldValue(34));
					this.d.r(section, GetRequestFieldName(35), GetFieldValue(35));
					this.d.r(request, "billTo", section.G());
					request.P("\n<payment>\n");

					if (IsExpirationInvalid())
					{
						request.P("<bankAccount>\n");
						if (bankAccount.GetAccountType() == 0 && bankAccount.GetAccountClass() == 1)
						{
							this.d.r(request, GetRequestFieldName(16), "businessChecking");
						}
						else
						{
							this.d.r(request, GetRequestFieldName(16), GetFieldValue(16));
						}

						this.d.r(request, GetRequestFieldName(13), GetFieldValue(13));
						this.d.r(request, GetRequestFieldName(14), GetFieldValue(14));
						this.d.r(request, GetRequestFieldName(18), GetFieldValue(18));
						this.d.r(request, GetRequestFieldName(63), GetFieldValue(63));
						this.d.r(request, GetRequestFieldName(17), GetFieldValue(17));
						request.P("\n</bankAccount>\n");
					}
					else
					{
						request.P("<creditCard>\n");
						this.d.r(request, GetRequestFieldName(4), GetFieldValue(4));
						this.d.r(request, GetRequestFieldName(2), FormatExpirationDate(2));
						this.d.r(request, GetRequestFieldName(5), GetFieldValue(5));
						request.P("\n</creditCard>\n");
					}

					request.P("</payment>\n");
					this.d.r(request, "customerPaymentProfileId", GetCustomerId());
					request.P("\n</paymentProfile>\n");
					this.d.r(request, "validationMode", base.c("validationMode"));
				}
				else if (GetAuthNetRequestType() == shippingAddressRequest)
				{
					this.d.r(request, GetRequestFieldName(60), GetFieldValue(60));
					section.j();
					this.d.r(section, GetRequestFieldName(36), GetFieldValue(36));
					this.d.r(section, GetRequestFieldName(37), GetFieldValue(37));
					this.d.r(section, GetRequestFieldName(38), GetFieldValue(38));
					this.d.r(section, GetRequestFieldName(40), GetFieldValue(40));
					this.d.r(section, GetRequestFieldName(41), GetFieldValue(41));
					this.d.r(section, GetRequestFieldName(42), GetFieldValue(42));
					this.d.r(section, GetRequestFieldName(43), GetFieldValue(43));
					this.d.r(section, "customerAddressId", this.GetReportId());
					// In this branch the request type is always the shipping address type, so the
					// element is named "address".
					this.d.r(request, (GetAuthNetRequestType() == shippingAddressRequest ? "address" : "shipTo"), section.G());
				}
			}
			else if (GetTransactionType() == 2 || GetTransactionType() == 3)
			{
				this.d.r(request, GetRequestFieldName(60), GetFieldValue(60));

				if (GetAuthNetRequestType() == paymentProfileRequest)
				{
					this.d.r(request, "customerPaymentProfileId", GetCustomerId());
				}
				else if (GetAuthNetRequestType() == shippingAddressRequest)
				{
					this.d.r(request, "customerAddressId", this.GetReportId());
				}
			}

			request.P("</");
			request.P(requestName.G());
			request.P(">");
			VU("text/xml");
			VY(request.K());

			try
			{
				ExecuteCapture();
				PostPathRequest(this.gatewayResponse.GetComments());
			}
			catch (GatewayException ex)
			{
				PostPathRequest(this.gatewayResponse.GetComments());
				throw ex;
			}

			// After a create, new ids are read from the reply with M. "[1]" selects the first
			// child of the root, and the first entry of each id list is kept as the customer and
			// report id.
			if (GetTransactionType() == 0)
			{
				if (GetAuthNetRequestType() == profileRequest)
				{
					ParseCustomerProfileIds();
					SetCustomerId(M("/[1]/customerPaymentProfileIdList/[1]"));
					SetReportId(M("/[1]/customerShippingAddressIdList/[1]"));
				}
				else if (GetAuthNetRequestType() == paymentProfileRequest)
				{
					SetCustomerId(M("/[1]/customerPaymentProfileId"));
				}
				else if (GetAuthNetRequestType() == shippingAddressRequest)
				{
					SetReportId(M("/[1]/customerAddressId"));
				}
			}
			else if (GetTransactionType() == 3)
			{
				// After a get, the profile path counts entries first and then loads the selected
				// payment profile and shipping address; the single-entry gets load directly
				// without an index.
				if (GetAuthNetRequestType() == profileRequest)
				{
					ParseCustomerProfileIds();
					LoadPaymentProfile("/getCustomerProfileResponse/profile/paymentProfiles");
					LoadShippingAddress("/getCustomerProfileResponse/profile/shipToList");
				}
				else if (GetAuthNetRequestType() == paymentProfileRequest)
				{
					LoadPaymentProfile("/getCustomerPaymentProfileResponse/paymentProfile");
				}
				else if (GetAuthNetRequestType() == shippingAddressRequest)
				{
					LoadShippingAddress("/getCustomerShippingAddressResponse/address");
				}
			}

			return result;
		}

		private int ParseCustomerProfileIds()
		{
			int result = 0;

			// A separate reader parses the raw reply comments, so gatewayResponse keeps its own
			// parsed fields.
			GatewayResponse2 reader = new GatewayResponse2(null, new object());
			try
			{
				reader.v(true);
				reader.D(gatewayResponse.GetComments());
				// When j returns 0 for the PoNumber against "Error", the customer code and order
				// id are copied into the industry and reference code, and no counting is done.
				if (j(this.gatewayResponse.GetPoNumber(), "Error") == 0)
				{
					this.gatewayResponse.SetIndustry(this.gatewayResponse.GetCustomerCode());
					this.gatewayResponse.SetReferenceCode(this.gatewayResponse.GetOrderId());
				}
				else
				{
					if (GetTransactionType() == 0)
					{
						// For a create, Cr selects each id list and Dc gives its count, which is
						// stored through SetQuantity and SetRank.
						reader.Cr("/createCustomerProfileResponse/customerPaymentProfileIdList");
						SetQuantity(reader.Dc());
						reader.Cr("/createCustomerProfileResponse/customerShippingAddressIdList");
						SetRank(reader.Dc());
					}
					else if (GetTransactionType() == 3)
					{
						TextBuilder path;
						path = new TextBuilder();
						// For a get, paths paymentProfiles[1], [2], and so on are probed while CC
						// finds them, and paymentProfileIndex ends at the number found. For
						// example, with two profiles: [1] found gives 1, [2] found gives 2, and
						// [3] missing stops the loop at 2.
						path.H("/getCustomerProfileResponse/profile/paymentProfiles[");
						path.e(paymentProfileIndex + 1);
						path.P("]");

						while (reader.CC(path.G()))
						{
							paymentProfileIndex++;
							// The last two characters, the digit and the closing bracket, are cut
							// off before the next index and bracket are appended.
							path.T(0, path.r() - 2);
							path.e(paymentProfileIndex + 1);
							path.P("]");
						}

						// The shipping list is counted the same way, with rank as the counter.
						path.H("/getCustomerProfileResponse/profile/shipToList[");
						path.e(rank + 1);
						path.P("]");
		
						while (reader.CC(path.G()))
						{
							rank++;
							path.T(0, path.r() - 2);
							path.e(rank + 1);
							path.P("]");
						}
					}
				}
			}
			catch (GatewayException)
			{
				// Any GatewayException raised while reading becomes error 513, so callers see a
				// single parse failure code.
				throw new GatewayException(513, "Unable to parse response: Invalid XML");
			}

			return result;
		}

		private int LoadPaymentProfile(string basePath)
		{
			int result = 0;
			TextBuilder prefix, path, accountType;
			
			// For a profile request there is nothing to load when the quantity is 0 or less, and
			// the sequence must be one-based within the quantity. For example, quantity 2 with
			// sequence 3 raises error 593.
			if (GetAuthNetRequestType() == 0)
			{
				if (GetQuantity() <= 0)
					return 0;
				if (GetSequence() < 1 || GetSequence() > GetQuantity())
					throw new GatewayException(593, "AuthNetCIMPaymentProfileIndex must be greater than 0 and less than or equal to AuthNetCIMPaymentProfileCount.");
			}
						
			prefix = new TextBuilder();
			path = new TextBuilder();
			accountType = new TextBuilder();
			address.Reset();

			prefix.H(basePath);
			// Only a profile request adds an index, giving for example ".../paymentProfiles[2]/".
			// A payment-profile reply has a single entry, so its path has none.
			if (GetAuthNetRequestType() == 0)
			{
				prefix.P("[");
				prefix.e(GetSequence());
				prefix.P("]");
			}
			prefix.P("/");
			// The response fields in ProfileResponseFields are filled from the reply under this
			// prefix before the individual elements below are read.
			this.x(base.ProfileResponseFields, gatewayResponse.GetComments(), prefix.G(), 20);
			
			path.H(prefix.G());
			path.P("customerPaymentProfileId");
			SetCustomerId(M(path.G()));

			// bankAccount is reset first, so elements missing from the reply leave the reset
			// values instead of earlier ones.
			bankAccount.Reset();
				
			path.H(prefix.G());
			path.P("payment/bankAccount/accountType");
			accountType.H(M(path.G()));
			// The account type becomes 0 or 1 when its text matches AccountTypes entry 0 or 1; any
			// other text leaves the value set by the reset.
			if (accountType.n(base.AccountTypes.P(0)))
				bankAccount.SetAccountType(0);
			else if (accountType.n(base.AccountTypes.P(1)))
				bankAccount.SetAccountType(1);

			// Each element is read by its own full path, built from the prefix, and stored in the
			// bankAccount setter paired with it here.
			path.H(prefix.G());
			path.P("payment/bankAccount/routingNumber");
			bankAccount.SetAccountHolder(M(path.G()));
						
			path.H(prefix.G());
			path.P("payment/bankAccount/accountNumber");
			bankAccount.SetRoutingNumber(M(path.G()));

			path.H(prefix.G());
			path.P("payment/bankAccount/nameOnAccount");
			bankAccount.SetAccountNumber(M(path.G()));
						
			path.H(prefix.G());
			path.P("payment/bankAccount/bankName");
			bankAccount.SetCheckNumber(M(path.G()));

			return result;
		}

		private int LoadShippingAddress(string basePath)
		{
			int result = 0;
			TextBuilder prefix, path;

			if (GetAuthNetRequestType() == 0)
			{
				// For a profile request there is nothing to load when rank is 0 or less, and the
				// depth must be one-based within rank, or error 593 is raised.
				if (GetRank() <= 0)
					return 0;
				if (GetDepth() < 1 || GetDepth() > GetRank())
					throw new GatewayException(593, "AuthNetCIMShippingAddressIndex must be greater than 0 and less than or equal to AuthNetCIMShippingAddressCount.");
			}

			prefix = new TextBuilder();
			path = new TextBuilder();
			// closer is reset before any value is read, so absent elements leave reset values.
			closer.Reset();

			prefix.H(basePath);
			if (GetAuthNetRequestType() == 0)
			{
				prefix.P("[");
				prefix.e(GetDepth());
				prefix.P("]");
			}
			prefix.P("/");

			// The address id is stored with SetReportId, the same slot a create or update of a
			// shipping address uses.
			path.H(prefix.G());
			path.P("customerShippingAddressId");
			SetReportId(M(path.G()));

			// Each address element is read by its full path and stored in the closer setter paired
			// with it here.
			path.H(prefix.G());
			path.P("firstName");
			closer.SetItemName(M(path.G()));

			path.H(prefix.G());
			path.P("lastName");
			closer.SetItemDescription(M(path.G()));

			path.H(prefix.G());
			path.P("address");
			closer.SetItemCode(M(path.G()));

			path.H(prefix.G());
			path.P("city");
			closer.SetQuantity(M(path.G()));

			path.H(prefix.G());
			path.P("state");
			closer.SetUnitOfMeasure(M(path.G()));

			path.H(prefix.G());
			path.P("zip");
			closer.SetTaxRate(M(path.G()));

			path.H(prefix.G());
			path.P("country");
			closer.SetDiscountAmount(M(path.G()));

			path.H(prefix.G());
			path.P("phoneNumber");
			closer.SetTotalAmount(M(path.G()));

			return result;
		}

		private int SubmitBeanstreamTransaction()
		{
			int result = 0;

			// PopulateFields(false) runs before the extra fields below are added to the same
			// request.
			this.PopulateFields(false);

			// Types 1 and 2 use the recurring-billing field names. They switch the URL only when
			// it equals the default processing address; Execute puts the saved URL back
			// afterwards.
			if (GetTransactionType() == 1 || GetTransactionType() == 2)
			{
				y("merchantId", GetFieldValue(0));
				y("passCode", GetFieldValue(1));
				y("Amount", GetFieldValue(46));
				this.y("serviceVersion", "1.0");
				if (H(base.M(), "https://www.beanstream.com/scripts/process_transaction.asp") == 0)
					L("https://www.beanstream.com/scripts/recurring_billing.asp");
			}
			else
			{
				// All other types send a purchase ("P") with trnRecurring set to the true form
				// from FormatTrueFalse.
				y("merchant_id", GetFieldValue(0));
				y("username", GetBankRoutingNumber());
				y("password", GetFieldValue(1));
				this.y("trnAmount", GetFieldValue(46));
				y("trnType", "P");
				y("trnRecurring", FormatTrueFalse(true));
			}

			// ExecuteVoid sends the request. Its reply is parsed as XML for types 1 and 2 and as a
			// posted transaction for the others.
			ExecuteVoid();

			if (GetTransactionType() == 1 || GetTransactionType() == 2)
			{
				try
				{
					// The account id, code and message from the XML reply are stored before
					// UpdateApprovalStatus runs, and any parse failure becomes error 513.
					PostPathRequest(this.gatewayResponse.GetComments());
					this.gatewayResponse.SetCustom(base.F("/response/accountId"));
					this.gatewayResponse.SetPoNumber(base.F("/response/code"));
					this.gatewayResponse.SetCustomerCode(base.F("/response/message"));
					UpdateApprovalStatus();
				}
				catch (GatewayException)
				{
					throw new GatewayException(513, "Unable to parse response: Invalid XML");
				}
			}
			else
			{
				// For purchases the reply goes to PostTransaction, and CollectFields then gathers
				// the response fields.
				PostTransaction(this.gatewayResponse.GetComments());
				this.gatewayResponse.CollectFields();
			}

			return result;
		}
	}
}
