/*
 * Builds and sends gateway requests in three formats and copies what comes back into the shared
 * response, session and custom-value state. The formats are a JSON/REST call whose URL, query and
 * body depend on the transaction-type code ay(), a hand-written XML order-form document, and a
 * SOAP envelope of name=value pairs collected with y(...). Each builder passes its finished body
 * to VY, sends it with ExecuteAndRecord (or ExecuteCapture in legacy mode), then reads the reply
 * through response and, for JSON, through awx. ApplyTransactionResponse needs awx to hold the
 * parsed JSON reply and relies on ut("/json/") as the base for its relative M(...) paths.
 * FinishTransaction is a shorter path that copies fields into the request, runs ExecuteConditional
 * and hands the reply to SendSingleValue.
 */
using PaymentGateway;
using System;

namespace PaymentGateway
{
	internal partial class PaymentGateway2 : BufferSet
	{
		/// <summary>
		/// Validates credentials and builds the request URL from M(), a test/live segment and an
		/// optional transaction ID. It then adds either a query string (type 3) or a JSON body
		/// (non-legacy, other types), sends the request and copies reply details into response.
		/// Setup errors throw GatewayException before anything is sent. A GatewayException from the
		/// send itself is caught, so reply handling still runs. Returns ao, which stays 0 or takes
		/// ApplyTransactionResponse's 0.
		/// </summary>
		protected internal int SubmitTransaction()
		{
			int ao = 0;
			TextBuilder bj = new TextBuilder();

			TextBuilder bu;
			TextBuilder cj;
			TextBuilder cn;
			JsonWriter ct;
			JsonWriter cz;
			TextBuilder ec;

			System.Exception ei;

			TextBuilder ej;

			// B of field 0 must be nonzero, otherwise a 511 naming MerchantLogin is thrown; field
			// 1 is checked the same way for MerchantPassword.
			bool em = !(((TextHelper)this).B(this.GetFieldValue(0)) == 0);
			if (!em)
			throw new GatewayException(511, "This Gateway requires the MerchantLogin property to be specified.");

			em = !(((TextHelper)this).B(this.GetFieldValue(1)) == 0);
			if (!em)
			throw new GatewayException(511, "This Gateway requires the MerchantPassword property to be specified.");

			bu = new TextBuilder();
			// bu is the transaction ID used in the URL path and the JSON body: GetApiPassword()
			// when B of it is nonzero, otherwise D().
			bu.H(((TextHelper)this).B(GetApiPassword()) != 0 ? GetApiPassword() : D());

			// Legacy mode and types 2, 5 and 3 need that ID, because it goes into the path
			// (legacy, 3) or the body (2, 5); other types pass with an empty one.
			em = !(this.UseLegacyMode || this.ay() == 2 || this.ay() == 5 || this.ay() == 3) || ((TextHelper)this).B(bu.G()) != 0;
			if (!em)
			throw new GatewayException(511, "A transaction ID is required for BlueSnap Captures, Voids (Auth Reversal), Refunds, and transaction retrievals.");

			bj.H(base.M());
			// The two OverflowSegment.P arguments swap between test mode and live mode, so the two
			// modes build different URLs.
			bj.H(OverflowSegment.P(this.IsTestMode() ? 0 : 1), OverflowSegment.P(this.IsTestMode() ? 1 : 0));

			// Type 3 gives base/{id}/refund; otherwise legacy mode appends only /{id} and
			// non-legacy keeps the base URL.
			em = !(this.ay() == 3);
			if (!em)
			{
				bj.m('/');
				bj.P(bu.G());
				bj.P("/refund");
			}
			else
			{
				em = !this.UseLegacyMode;
				if (!em)
				{
					bj.m('/');
					bj.P(bu.G());
				}
			}

			// cj is a scratch builder reused for each custom value read with c(...).
			cj = new TextBuilder();

			// Type 3 sends no JSON body: amount, reason and vendoramount travel as query pairs,
			// each written only when present and each with a leading '&'. The '?' and the pairs
			// are added only when cn.r() is above zero, after cn.v(1).
			em = !(this.ay() == 3);
			if (!em)
			{
				cn = new TextBuilder();

				em = ((TextHelper)this).B(this.u()) <= 0;
				if (!em)
				{
					cn.m('&');
					cn.P("amount=");
					cn.Pm(this.u());
				}

				cj.H(this.c("reason"));

				em = cj.r() <= 0;
				if (!em)
				{
					cn.m('&');
					cn.P("reason=");
					cn.Pm(cj.G());
				}

				cj.H(this.c("vendoramount"));

				em = cj.r() <= 0;
				if (!em)
				{
					cn.m('&');
					cn.P("vendoramount=");
					cn.Pm(cj.G());
				}

				em = cn.r() <= 0;
				if (!em)
				{
					cn.v(1);
					bj.m('?');
					bj.P(cn.G());
				}
			}
			else
			{
				// Only non-legacy types other than 3 get a JSON body; legacy mode sends none.
				// Field 35 is always the first member.
				em = this.UseLegacyMode;
				if (!em)
				{
					ct = new JsonWriter(null, this);
					ct.K();
					ct.O(this.GetFieldName(35), this.GetFieldValue(35), 2);

					// Types 0 and 1 build the full payment object, and types 2 and 5 add only
					// field 38 carrying the transaction ID. Any other type sends just field 35.
					switch (this.ay())
					{
					case 0:
					case 1:
						// cz and ec are reused for every nested object: each is opened with K,
						// filled, closed with O and taken into ec with L, then x and j run before
						// the next one. An object is added to ct only when ec.w("{}") is false,
						// which keeps a bare "{}" out of the body.
						cz = new JsonWriter(null, this);
						ec = new TextBuilder();

						ct.O("recurringTransaction", "ECOMMERCE", 2);
						this.G(ct, this.GetFieldName(36), this.u(), 3);
						this.G(ct, this.GetFieldName(37), base.F(), 2);
						this.G(ct, this.GetFieldName(40), this.GetMerchantReference(), 2);
						this.G(ct, this.GetFieldName(39), this.GetFieldValue(39), 2);
						this.G(ct, "vaultedShopperId", this.c("vaultedShopperId"), 3);
						this.G(ct, "pfToken", this.c("pfToken"), 2);
						this.G(ct, "transactionMetaData", this.kc(), 0);
						this.G(ct, "walletId", this.c("walletId"), 3);

						cz.K();
						// When cardReader.D() is true, the card number and security code go under
						// encryptedCardNumber and encryptedSecurityCode instead of the names of
						// fields 4 and 5.
						this.G(cz, cardReader.D() == true ? "encryptedCardNumber" : this.GetFieldName(4), ((CardData)cardReader).w(), 2);
						this.G(cz, cardReader.D() == true ? "encryptedSecurityCode" : this.GetFieldName(5), cardReader.H(), 2);
							
						// Field 8 is sent as an empty value whenever j compares it to "FILLER"
						// with result 0.
						this.G(cz, this.GetFieldName(8), this.j(this.GetFieldValue(8), "FILLER") == 0 ? "" : this.GetFieldValue(8), 2);

						this.G(cz, this.GetFieldName(2), this.FormatExpirationDate(2), 3);
						this.G(cz, this.GetFieldName(3), this.FormatExpirationDate(3), 3);
						this.G(cz, "cardLastFourDigits", this.c("cardLastFourDigits"), 2);
						this.G(cz, "securityCodePfToken", this.c("securityCodePfToken"), 2);
						cz.O();
						ec.H(cz.L());

						em = ec.w("{}");
						if (!em)
						{
							ct.O("creditCard", ec.G(), 0);
						}

						cz.x();
						ec.j();

						cz.K();
						this.G(cz, this.GetFieldName(14), this.GetFieldValue(14), 2);
						this.G(cz, this.GetFieldName(15), this.GetFieldValue(15), 2);
						this.G(cz, this.GetFieldName(22), this.GetFieldValue(22), 2);
						this.G(cz, this.GetFieldName(23), this.GetFieldValue(23), 2);
						this.G(cz, this.GetFieldName(16), this.GetFieldValue(16), 2);
						this.G(cz, this.GetFieldName(17), this.GetFieldValue(17), 2);
						this.G(cz, this.GetFieldName(18), this.GetFieldValue(18), 2);
						this.G(cz, this.GetFieldName(19), this.GetFieldValue(19), 2);
						this.G(cz, this.GetFieldName(20), this.GetFieldValue(20), 2);
						this.G(cz, this.GetFieldName(21), this.GetFieldValue(21), 2);
						this.G(cz, this.GetFieldName(13), this.GetFieldValue(13), 2);
						this.G(cz, "personalIdentificationNumber", this.c("personalIdentificationNumber"), 2);
						cz.O();
						ec.H(cz.L());

						em = ec.w("{}");
						if (!em)
						{
							ct.O("cardHolderInfo", ec.G(), 0);
						}

						cz.x();
						ec.j();

						cz.K();
						this.G(cz, this.GetFieldName(25), this.GetFieldValue(25), 2);
						this.G(cz, this.GetFieldName(26), this.GetFieldValue(26), 2);
						this.G(cz, this.GetFieldName(27), this.GetFieldValue(27), 2);
						this.G(cz, this.GetFieldName(28), this.GetFieldValue(28), 2);
						this.G(cz, this.GetFieldName(29), this.GetFieldValue(29), 2);
						this.G(cz, this.GetFieldName(30), this.GetFieldValue(30), 2);
						this.G(cz, this.GetFieldName(31), this.GetFieldValue(31), 2);
						this.G(cz, this.GetFieldName(32), this.GetFieldValue(32), 2);
						// The shipping object built here is held in ec; it is not added to ct but
						// nested below inside transactionFraudInfo.
						cz.O();
						ec.H(cz.L());
						cz.x();

						// cz is reopened for the fraud object, and shippingContactInfo is written
						// as its first member when ec is not "{}". ec.j() must follow, because ec
						// is reused for the fraud object's own text.
						cz.K();
						em = ec.w("{}");
						if (!em)
						{
							cz.O("shippingContactInfo", ec.G(), 0);
						}

						ec.j();

						this.G(cz, "fraudSessionId", this.c("fraudSessionId"), 2);
						this.G(cz, "company", this.c("company"), 2);
						this.G(cz, "enterpriseSiteId", this.c("enterpriseSiteId"), 2);
						this.G(cz, "shopperIpAddress", base.e(), 2);
						this.G(cz, "enterpriseUdfs", this.kH(), 0);
						cz.O();
						ec.H(cz.L());
						em = ec.w("{}");
						if (!em)
						{
							ct.O("transactionFraudInfo", ec.G(), 0);
						}

						cz.x();
						ec.j();

						cz.K();
						this.G(cz, "vendorId", this.c("vendorId"), 3);
						this.G(cz, "commissionPercent", this.c("commissionPercent"), 3);
						this.G(cz, "commissionAmount", this.c("commissionAmount"), 3);
						cz.O();
						ec.H(cz.L());

						em = ec.w("{}");
						if (!em)
						{
							ct.O("vendorInfo", ec.G(), 0);
						}

						// The wallet.applePay.encodedPaymentToken node is written only when B of
						// x() is above zero; the two O() calls close applePay and then wallet.
						em = ((TextHelper)this).B(this.x()) <= 0;
						if (!em)
						{
							ct.B("wallet");
							ct.K();

							ct.B("applePay");
							ct.K();

							ct.O("encodedPaymentToken", this.x(), 2);

							ct.O();
							ct.O();
						}

						break;
					case 2:
					case 5:
						ct.O(this.GetFieldName(38), bu.G(), 3);
						break;
					}

					// Closes the root object; the text is converted by ByteConverter.bj and handed
					// to VY as the body.
					ct.O();
					this.VY(PaymentGateway.ByteConverter.bj(ct.L()));
				}
			}

			// Both content types are set to application/json, and j() and base.u() go to Ve and
			// Vc. This runs for every type, including query-only type 3.
			this.VU("application/json");
			this.VT("application/json");

			this.Ve(this.j());
			this.Vc(base.u());

			this.L(bj.G());

			// Types 2, 5 and 3 are sent with PUT; every other type leaves mQ untouched.
			em = this.ay() != 2 && this.ay() != 5 && !(this.ay() == 3);
			if (!em)
			{
				this.mQ("PUT");
			}

			// Legacy mode sends with ExecuteCapture and the others use ExecuteAndRecord. A
			// GatewayException here does not stop the reply handling that follows.
			try
			{
				em = !this.UseLegacyMode;
				if (!em)
				this.ExecuteCapture();
				else
				this.ExecuteAndRecord();
			}
			catch (GatewayException ex)
			{

			}

			// For type 3, once the IProxyHost L() check passes, the method sets response enabled
			// and returns 0 without parsing the reply.
			em = this.ay() != 3 || !((IProxyHost)this).L();
			if (!em)
			{
				this.response.SetIsEnabled(true);
				return ao;
			}

			// The reply text is read from GetBillingCountry; when B of it is above zero, it is
			// passed to SendJsonValue, which the awx lookups below depend on.
			em = ((TextHelper)this).B(this.response.GetBillingCountry()) <= 0;
			if (!em)
			{
				this.SendJsonValue(this.response.GetBillingCountry());
			}

			// A billing state that is still empty is filled from QT(dm()).
			em = !(((TextHelper)this).B(this.response.GetBillingState()) == 0);
			if (!em)
			{
				this.response.SetBillingState(this.QT(this.dm()));
			}

			em = ((TextHelper)this).B(this.response.GetBillingCountry()) <= 0;
			if (!em)
			{
				// A /json/message node takes priority: the code at message/[1]/code replaces the
				// billing state, and any exception from that lookup is ignored.
				em = !this.awx.z("/json/message");
				if (!em)
				{
					try
					{
						this.awx.ut("/json/");
						this.response.SetBillingState(this.M("message/[1]/code"));
					}
					catch (System.Exception ta)
					{
						System.Exception sa = ta;

					}
				}
				else
				{
					// Non-legacy replies without a message node go through
					// ApplyTransactionResponse, whose return value becomes ao. Legacy mode takes
					// only the three AVS values, in name, address, zip order, into the billing
					// city.
					em = !this.UseLegacyMode;
					if (!em)
					{
						ao = this.ApplyTransactionResponse();
					}
					else
					{
						em = !this.awx.z("/json/processingInfo/avsResponseCodeName");
						if (!em)
						{
							try
							{
								ej = new TextBuilder();
								this.awx.ut("/json/");
								ej.H(this.M("processingInfo/avsResponseCodeName"));
								ej.P(this.M("processingInfo/avsResponseCodeAddress"));
								ej.P(this.M("processingInfo/avsResponseCodeZip"));
									
								this.response.SetBillingCity(ej.G());
							}
							catch (System.Exception tc)
							{
								System.Exception sa = tc;
							}
						}
					}
				}
			}
			return ao;
		}

		/// <summary>
		/// Copies a parsed JSON reply into gateway state: transaction fields, the cardholder
		/// session, response codes, card type, currency, metadata, and vault and vendor custom
		/// values. session, response and transactionState are reset along the way, so only values
		/// present in this reply survive. The exception is the raw reply text, which is saved
		/// before response.Reset() and put back. Always returns 0.
		/// </summary>
		private int ApplyTransactionResponse()
		{
			int ao = 0;
			TextBuilder bj = new TextBuilder();

			// Sets the base path that every relative M(...) path below resolves against; the
			// metadata branch moves it and restores it with the same call.
			this.awx.ut("/json/");

			this.billingAddress.H(this.M("transactionId"));

			this.amount.H(this.M("amount"));

			this.cardholderName.H(this.M("softDescriptor"));

			this.merchantReference.H(this.M("merchantTransactionId"));

			// Resetting first means a cardholder field missing from the reply cannot keep a value
			// from an earlier transaction.
			this.session.Reset();
			this.session.SetId(this.M("cardHolderInfo/merchantShopperId"));
			this.session.SetFirstName(this.M("cardHolderInfo/firstName"));
			this.session.SetLastName(this.M("cardHolderInfo/lastName"));
			this.session.SetAddress(this.M("cardHolderInfo/address"));
			this.session.SetAddress2(this.M("cardHolderInfo/address2"));
			this.session.SetCity(this.M("cardHolderInfo/city"));
			this.session.SetState(this.M("cardHolderInfo/state"));
			this.session.SetZip(this.M("cardHolderInfo/zip"));
			this.session.SetCountry(this.M("cardHolderInfo/country"));
			this.session.SetEmail(this.M("cardHolderInfo/email"));
			this.session.SetPhone(this.M("cardHolderInfo/phone"));

			// The reply text is copied to bj before response.Reset() and written back afterwards,
			// so the reset does not lose it.
			bj.H(this.response.GetBillingCountry());
			this.response.Reset();
			this.response.SetBillingCountry(bj.G());
			this.response.SetBillingState(this.M("processingInfo/processingStatus"));
			this.response.SetShippingCountry(this.M("transactionId"));
			this.response.SetBillingZip(this.M("processingInfo/cvvResponseCode"));
			this.response.SetShippingCity(this.M("merchantTransactionId"));

			// AVS values are set only when avsResponseCodeName exists; they are combined in bj in
			// name, address, zip order, as in SubmitTransaction's legacy branch.
			bool cj = !this.awx.z("/json/processingInfo/avsResponseCodeName");
			if (!cj)
			{
				bj.H(this.M("processingInfo/avsResponseCodeName"));
				bj.P(this.M("processingInfo/avsResponseCodeAddress"));
				bj.P(this.M("processingInfo/avsResponseCodeZip"));

				this.response.SetBillingCity(bj.G());
			}

			this.ApplyApprovalStatus();

			this.response.SetShippingState(this.M("cardTransactionType"));

			this.cardReader.w();

			// The card type comes from wallet/applePay/cardType, falling back to
			// creditCard/cardType when bj.r() is 0.
			bj.H(this.M("wallet/applePay/cardType"));

			cj = !(bj.r() == 0);
			if (!cj)
			{
				bj.H(this.M("creditCard/cardType"));
			}

			// A -1 from Committed.T is stored as 0, so VQ never receives a negative value.
			int bu = base.Committed.T(bj.G());						
			this.cardReader.VQ(bu == -1 ? 0 : bu);

			this.u(this.M("currency"));
			
			// When transactionMetaData exists, its text is read with awx.v(true) and stored
			// through kT; otherwise kT is given "". The /json/ base and v(false) are restored
			// afterwards, so the M lookups that follow still resolve.
			cj = !this.awx.uu("/json/transactionMetaData");
			if (!cj)
			{
				this.awx.v(true);
				bj.H(this.awx.Pe());
				bj.H();
				this.kT(bj.G());
				this.awx.ut("/json/");
				this.awx.v(false);
			}
			else
			{
				this.kT("");
			}

			this.ProcessWithReset();

			// The last four digits use the same wallet-then-creditCard fallback, and are stored
			// only when bj.r() is above zero.
			bj.H(this.M("wallet/applePay/cardLastFourDigits"));

			cj = !(bj.r() == 0);
			if (!cj)
			{
				bj.H(this.M("creditCard/cardLastFourDigits"));
			}
			
			cj = bj.r() <= 0;
			if (!cj)
			{
				this.A("cardLastFourDigits", bj.G());
			}

			// vaultedShopperId, the PIN and the three vendor values follow the same rule: a value
			// missing from the reply leaves the existing custom value as it was.
			bj.H(this.M("vaultedShopperId"));
			cj = bj.r() <= 0;
			if (!cj)
			{
				this.A("vaultedShopperId", bj.G());
			}

			bj.H(this.M("cardHolderInfo/personalIdentificationNumber"));
			cj = bj.r() <= 0;
			if (!cj)
			{
				this.A("personalIdentificationNumber", bj.G());
			}


			bj.H(this.M("vendorInfo/vendorId"));
			cj = bj.r() <= 0;
			if (!cj)
			{
				this.A("vendorId", bj.G());
			}

			bj.H(this.M("vendorInfo/commissionPercent"));
			cj = bj.r() <= 0;
			if (!cj)
			{
				this.A("commissionPercent", bj.G());
			}

			bj.H(this.M("vendorInfo/commissionAmount"));
			cj = bj.r() <= 0;
			if (!cj)
			{
				this.A("commissionAmount", bj.G());
			}

			// Ends by resetting transactionState and passing "" to kv.
			this.transactionState.Reset();
			this.kv("");

			return ao;
		}

		/// <summary>
		/// Types 3, 5 and 2 first clear the card reader, session and transaction state and call
		/// e(""), and all of them except 2 also call x(""). Every type then copies request and
		/// level-2 fields, adds taxexempt when GetTaxExempt() is 1, runs ExecuteConditional, sends
		/// the reply to SendSingleValue and finishes with response.CollectFields(). Always returns
		/// 0.
		/// </summary>
		protected internal int FinishTransaction()
		{
			int ao = 0;

			bool bj = this.ay() != 3 && this.ay() != 5 && this.ay() != 2;
			if (!bj)
			{
				this.cardReader.w();

				this.session.Reset();

				this.transactionState.Reset();

				this.e("");
				
				bj = this.ay() == 2;
				if (!bj)
				this.x("");
			}

			this.CopyFieldsToRequest(false);
			this.CopyLevel2Fields(false);

			bj = !(this.level2Data.GetTaxExempt() == 1);
			if (!bj)
			{
				this.y("taxexempt", this.FormatLevel2Boolean(true));
			}

			this.ExecuteConditional();

			this.SendSingleValue(this.response.GetBillingCountry());

			this.response.CollectFields();

			return ao;
		}

		/// <summary>
		/// Writes an EngineDocList XML order-form document line by line, sends it with
		/// ExecuteAndRecord, and forwards the reply to SendSlashedValue. AppendXmlElement drops
		/// empty values, so optional elements appear only when set. Always returns 0.
		/// </summary>
		protected internal int BuildOrderFormXml()
		{
			int ao = 0;

			TextBuilder bj = new TextBuilder();

			bj.P("<?xml version=\"1.0\" encoding=\"UTF-8\" ?> \n");
			bj.P("<EngineDocList>\n");
			bj.P("  <DocVersion DataType=\"String\">1.0</DocVersion>\n");
			bj.P("  <EngineDoc>\n");
			bj.P("    <ContentType DataType=\"String\">OrderFormDoc</ContentType>\n");
			bj.P("    <User>");
			this.AppendXmlElement(bj, "Alias", A(), "String");
			this.AppendXmlElement(bj, "ClientId", base.c(), "S32");
			this.AppendXmlElement(bj, this.GetFieldName(0), this.GetFieldValue(0), "String");
			this.AppendXmlElement(bj, this.GetFieldName(1), this.GetFieldValue(1), "String");
			bj.P("    </User>\n");
			bj.P("    <Instructions>\n");
			bj.P("      <Pipeline DataType=\"String\">Payment</Pipeline>\n");
			bj.P("    </Instructions>\n");
			bj.P("    <OrderFormDoc>\n");
			TextBuilder bu = new TextBuilder();
			// Field 44's value is replaced by the custom "Mode" value when B of that value is
			// above zero.
			bu.H(this.GetFieldValue(44));

			bool cj = ((TextHelper)this).B(this.c("Mode")) <= 0;
			if (!cj)
			bu.H(this.c("Mode"));

			this.AppendXmlElement(bj, this.GetFieldName(44), bu.G(), "String");

			int cn;
			TextBuilder ct;
			
			// Types 2, 5 and 3 carry only field 42. Every other type carries field 38 and the full
			// Consumer block with the card and any addresses.
			cj = this.ay() != 2 && this.ay() != 5 && !(this.ay() == 3);
			if (!cj)
			{
				this.AppendXmlElement(bj, this.GetFieldName(42), this.GetFieldValue(42), "String"); 
			}
			else
			{					
				this.AppendXmlElement(bj, this.GetFieldName(38), this.GetFieldValue(38), "String");
				bj.P("      <Consumer>\n");
				this.AppendXmlElement(bj, this.GetFieldName(22), this.GetFieldValue(22), "String");
				bj.P("        <PaymentMech>\n");
				bj.P("          <Type DataType=\"String\">CreditCard</Type>\n");
				bj.P("          <CreditCard>\n");

				// When cardReader.y() is false, fields 9 and 10 stand in for the card details.
				// When it is true, the card number, expiry, fields 6, 5 and 8, and IssueNum are
				// sent. This is the same flag that selects swiped or keyed entry mode in
				// BuildSoapRequest2.
				cj = ((CardData)this.cardReader).y();
				if (!cj)
				{
					this.AppendXmlElement(bj, this.GetFieldName(9), this.GetFieldValue(9), "String");
					this.AppendXmlElement(bj, this.GetFieldName(10), this.GetFieldValue(10), "String");
				}
				else
				{
					this.AppendXmlElement(bj, this.GetFieldName(4), this.GetFieldValue(4), "String");
					this.AppendXmlElement(bj, this.GetFieldName(2), this.FormatExpirationDate(2), "ExpirationDate");
					this.AppendXmlElement(bj, this.GetFieldName(6), this.GetFieldValue(6), "String");
					this.AppendXmlElement(bj, this.GetFieldName(5), this.GetFieldValue(5), "String");
					this.AppendXmlElement(bj, this.GetFieldName(8), this.GetFieldValue(8), "S32");
					this.AppendXmlElement(bj, "IssueNum", this.Gq(), "String");
				}

				// StartDate is written as GH()/Gc() only when both are set; for example, 01 and 25
				// give 01/25.
				cj = ((TextHelper)this).B(this.GH()) <= 0 || !(((TextHelper)this).B(this.Gc()) > 0);
				if (!cj)
				{
					ct = new TextBuilder();
					ct.H(this.GH());
					ct.P("/");
					ct.P(this.Gc());
					this.AppendXmlElement(bj, "StartDate", ct.G(), "StartDate");
				}

				bj.P("          </CreditCard>\n");
				bj.P("        </PaymentMech>\n");

				// BillTo is written unless both the contact group and the address group are empty,
				// and its Address element needs at least one of the nine address fields.
				cj = this.IsBillToContactEmpty() && this.IsBillingAddressEmpty();
				if (!cj)
				{
					bj.P("        <BillTo>\n");
					bj.P("          <Location>\n");
					this.AppendXmlElement(bj, this.GetFieldName(22), this.GetFieldValue(22), "String");
					this.AppendXmlElement(bj, this.GetFieldName(13), this.GetFieldValue(13), "String");
					this.AppendXmlElement(bj, this.GetFieldName(24), this.GetFieldValue(24), "String");
					this.AppendXmlElement(bj, this.GetFieldName(23), this.GetFieldValue(23), "String");

					cj = this.IsBillingAddressEmpty();
					if (!cj)
					{
						bj.P("            <Address>\n");
						this.AppendXmlElement(bj, this.GetFieldName(16), this.GetFieldValue(16), "String");
						this.AppendXmlElement(bj, this.GetFieldName(17), this.GetFieldValue(17), "String");
						this.AppendXmlElement(bj, this.GetFieldName(20), this.GetFieldValue(20), "String");
						this.AppendXmlElement(bj, this.GetFieldName(18), this.GetFieldValue(18), "String");
						this.AppendXmlElement(bj, this.GetFieldName(19), this.GetFieldValue(19), "String");
						this.AppendXmlElement(bj, this.GetFieldName(14), this.GetFieldValue(14), "String");
						this.AppendXmlElement(bj, this.GetFieldName(15), this.GetFieldValue(15), "String");
						this.AppendXmlElement(bj, this.GetFieldName(7), this.GetFieldValue(7), "String");
						this.AppendXmlElement(bj, this.GetFieldName(21), this.GetFieldValue(21), "String");
						bj.P("            </Address>\n");
					}

					bj.P("          </Location>\n");
					bj.P("        </BillTo>\n");
				}

				// ShipTo follows the same rule, using fields 33 and 34 for the contact and the
				// ship-to address fields.
				cj = this.IsShipToContactEmpty() && this.IsShipToAddressEmpty();
				if (!cj)
				{
					bj.P("        <ShipTo>\n");
					bj.P("          <Location>\n");
					this.AppendXmlElement(bj, this.GetFieldName(33), this.GetFieldValue(33), "String");
					this.AppendXmlElement(bj, this.GetFieldName(34), this.GetFieldValue(34), "String");

					cj = this.IsShipToAddressEmpty();
					if (!cj)
					{
						bj.P("            <Address>\n");
						this.AppendXmlElement(bj, this.GetFieldName(27), this.GetFieldValue(27), "String");
						this.AppendXmlElement(bj, this.GetFieldName(28), this.GetFieldValue(28), "String");
						this.AppendXmlElement(bj, this.GetFieldName(31), this.GetFieldValue(31), "String");
						this.AppendXmlElement(bj, this.GetFieldName(29), this.GetFieldValue(29), "String");
						this.AppendXmlElement(bj, this.GetFieldName(30), this.GetFieldValue(30), "String");
						this.AppendXmlElement(bj, this.GetFieldName(25), this.GetFieldValue(25), "String");
						this.AppendXmlElement(bj, this.GetFieldName(26), this.GetFieldValue(26), "String");
						this.AppendXmlElement(bj, this.GetFieldName(32), this.GetFieldValue(32), "String");
						bj.P("            </Address>\n");
					}

					bj.P("          </Location>\n");
					bj.P("        </ShipTo>\n");
				}

				bj.P("      </Consumer>\n");
			}

			// Line items are loaded by passing GetOrderNumber() to lineItems.hc. Each item writes
			// its level-3 fields in a fixed order, with field 10 sent as Y or N from lineItems.j.
			cj = ((TextHelper)this).B(this.GetOrderNumber()) <= 0;
			if (!cj)
			{
				bj.P("      <OrderItemList>\n");

				this.lineItems.hc(this.GetOrderNumber());

				for (cn = 0; cn < this.lineItems.M(); cn++)
				{
					bj.P("        <OrderItem>\n");
					this.AppendXmlElement(bj, this.GetLevel3FieldName(1), this.GetLevel3FieldValue(cn, 1), "String");
					this.AppendXmlElement(bj, this.GetLevel3FieldName(3), this.GetLevel3FieldValue(cn, 3), "String");
					this.AppendXmlElement(bj, this.GetLevel3FieldName(7), this.GetLevel3FieldValue(cn, 7), "Money");
					this.AppendXmlElement(bj, this.GetLevel3FieldName(8), this.GetLevel3FieldValue(cn, 8), "Numeric");
					this.AppendXmlElement(bj, this.GetLevel3FieldName(2), this.GetLevel3FieldValue(cn, 2), "String");
					this.AppendXmlElement(bj, this.GetLevel3FieldName(6), this.GetLevel3FieldValue(cn, 6), "String");
					this.AppendXmlElement(bj, this.GetLevel3FieldName(0), this.GetLevel3FieldValue(cn, 0), "S32");
					this.AppendXmlElement(bj, this.GetLevel3FieldName(10), this.lineItems.j(cn) == true ? "Y" : "N", "String");
					this.AppendXmlElement(bj, this.GetLevel3FieldName(11), this.GetLevel3FieldValue(cn, 11), "Money");
					this.AppendXmlElement(bj, this.GetLevel3FieldName(12), this.GetLevel3FieldValue(cn, 12), "Numeric");
					this.AppendXmlElement(bj, this.GetLevel3FieldName(13), this.GetLevel3FieldValue(cn, 13), "String");
					this.AppendXmlElement(bj, this.GetLevel3FieldName(9), this.GetLevel3FieldValue(cn, 9), "Money");
					this.AppendXmlElement(bj, this.GetLevel3FieldName(5), this.GetLevel3FieldValue(cn, 5), "Money");
					this.AppendXmlElement(bj, this.GetLevel3FieldName(4), this.GetLevel3FieldValue(cn, 4), "String");
					bj.P("        </OrderItem>\n");
				}

				bj.P("      </OrderItemList>\n");
			}

			bj.P("      <Transaction>\n");
			this.AppendXmlElement(bj, this.GetFieldName(40), this.GetFieldValue(40), "String");
			this.AppendXmlElement(bj, this.GetFieldName(35), this.GetFieldValue(35), "String");
			this.AppendXmlElement(bj, this.GetFieldName(39), this.GetFieldValue(39), "String");

			// Field 41 is written only for type 6.
			cj = !(this.ay() == 6);
			if (!cj)
			{
				this.AppendXmlElement(bj, this.GetFieldName(41), this.GetFieldValue(41), "String");
			}

			// Card-present requests send Gk() when set, otherwise "14" when cardReader.y() is
			// false and "1" when it is true. Card-not-present requests send Gk(), which
			// AppendXmlElement drops when empty.
			cj = !this.isCardPresent;
			if (!cj)
			{
				cj = ((TextHelper)this).B(this.Gk()) <= 0;
				if (!cj)
				{
					this.AppendXmlElement(bj, "CardholderPresentCode", this.Gk(), "S32");
				}
				else
				{
					cj = !((CardData)this.cardReader).y();
					if (!cj)
					{
						this.AppendXmlElement(bj, "CardholderPresentCode", "14", "S32");
					}
					else
					{
						this.AppendXmlElement(bj, "CardholderPresentCode", "1", "S32");
					}
				}
			}
			else
			{
				this.AppendXmlElement(bj, "CardholderPresentCode", this.Gk(), "S32");
			}
					
			// The Totals block needs an amount; the level-2 fields 5, 6 and 1 are added only after
			// level2Data is loaded from a non-empty FlushAll().
			cj = ((TextHelper)this).B(this.u()) <= 0;
			if (!cj)
			{
				bj.P("        <CurrentTotals>\n");
				bj.P("          <Totals>\n");
				this.AppendXmlElement(bj, this.GetFieldName(36), this.GetFieldValue(36), "Money");
					
				cj = ((TextHelper)this).B(this.FlushAll()) <= 0;
				if (!cj)
				{
					this.level2Data.LoadFromXml(this.FlushAll());
					this.AppendXmlElement(bj, this.GetLevel1FieldName(5), this.GetLevel2FieldValue(5), "Money");
					this.AppendXmlElement(bj, this.GetLevel1FieldName(6), this.GetLevel2FieldValue(6), "Money");
					this.AppendXmlElement(bj, this.GetLevel1FieldName(1), this.GetLevel2FieldValue(1), "Money");
				}

				bj.P("          </Totals>\n");
				bj.P("        </CurrentTotals>\n");
			}

			// Level-2 fields 0 and 2 sit outside Totals, so they are written whenever FlushAll()
			// is set, even with no amount. Field 2 passes through ParseBooleanValue first.
			cj = ((TextHelper)this).B(this.FlushAll()) <= 0;
			if (!cj)
			{
				this.AppendXmlElement(bj, this.GetLevel1FieldName(0), this.GetLevel2FieldValue(0), "String");
				this.AppendXmlElement(bj, this.GetLevel1FieldName(2), this.ParseBooleanValue(this.GetLevel2FieldValue(2)), "S32");
			}

			bj.P("      </Transaction>\n");
			bj.P("    </OrderFormDoc>\n");
			bj.P("  </EngineDoc>\n");
			bj.P("</EngineDocList>\n");
			this.VY(bj.K());
			this.ExecuteAndRecord();

			this.SendSlashedValue(this.response.GetBillingCountry());

			// When ShippingName.w("1") and ShippingAddress.w("Approved.") both hold, both values
			// are blanked.
			cj = !this.response.ShippingName.w("1") || !this.response.ShippingAddress.w("Approved.");
			if (!cj)
			{
				this.response.SetShippingName("");
				this.response.SetShippingAddress("");
			}

			return ao;
		}
		
		/// <summary>
		/// Appends &lt;name DataType="type"&gt;value&lt;/name&gt; to ao, adding a Currency
		/// attribute for Money. That attribute is base.F(), or "840" when B of F() is 0. A value
		/// with B of 0 adds nothing. Always returns 0. For example, ("Total", "12.50", "Money")
		/// with F() empty gives &lt;Total DataType="Money" Currency="840"&gt;12.50&lt;/Total&gt;.
		/// </summary>
		private int AppendXmlElement(TextBuilder ao, string bj, string bu, string cj)
		{
			int cn = 0;

			TextBuilder ct;

			bool cz = !(((TextHelper)this).B(bu) == 0);
			if (!cz)
			return 0;

			ct = new TextBuilder();
			ct.H("<");
			ct.P(bj);
			ct.P(" DataType=\"");
			ct.P(cj);

			cz = !(this.H(cj, "Money") == 0);
			if (!cz)
			{
				ct.P("\" Currency=\"");
				ct.P(((TextHelper)this).B(base.F()) == 0 ? "840" : base.F());
			}

			ct.P("\">");
			// SecurityElement.Escape turns characters such as & and < into XML entities, so A&B
			// becomes A&amp;B; the element name and the type are written unescaped.
			ct.P(System.Security.SecurityElement.Escape(bu));
			ct.P("</");
			ct.P(bj);
			ct.P(">\n");
			ao.P(ct.G());
			return cn;
		}

		/// <summary>
		/// True only when B is 0 for all nine billing address fields, which are the same fields the
		/// BillTo Address element writes.
		/// </summary>
		private bool IsBillingAddressEmpty()
		{
			return ((TextHelper)this).B(this.GetFieldValue(16)) == 0 && ((TextHelper)this).B(this.GetFieldValue(17)) == 0 && ((TextHelper)this).B(this.GetFieldValue(20)) == 0 && ((TextHelper)this).B(this.GetFieldValue(18)) == 0 && ((TextHelper)this).B(this.GetFieldValue(19)) == 0 && ((TextHelper)this).B(this.GetFieldValue(14)) == 0 && ((TextHelper)this).B(this.GetFieldValue(15)) == 0 && ((TextHelper)this).B(this.GetFieldValue(7)) == 0 && ((TextHelper)this).B(this.GetFieldValue(21)) == 0;
		}

		/// <summary>
		/// Checks the four BillTo contact fields 22, 13, 24 and 23.
		/// </summary>
		private bool IsBillToContactEmpty()
		{
			return ((TextHelper)this).B(this.GetFieldValue(22)) == 0 && ((TextHelper)this).B(this.GetFieldValue(13)) == 0 && ((TextHelper)this).B(this.GetFieldValue(24)) == 0 && ((TextHelper)this).B(this.GetFieldValue(23)) == 0;
		}

		/// <summary>
		/// Checks the eight fields written inside the ShipTo Address element.
		/// </summary>
		private bool IsShipToAddressEmpty()
		{
			return ((TextHelper)this).B(this.GetFieldValue(27)) == 0 && ((TextHelper)this).B(this.GetFieldValue(28)) == 0 && ((TextHelper)this).B(this.GetFieldValue(31)) == 0 && ((TextHelper)this).B(this.GetFieldValue(29)) == 0 && ((TextHelper)this).B(this.GetFieldValue(30)) == 0 && ((TextHelper)this).B(this.GetFieldValue(25)) == 0 && ((TextHelper)this).B(this.GetFieldValue(26)) == 0 && ((TextHelper)this).B(this.GetFieldValue(32)) == 0;
		}

		/// <summary>
		/// Like IsShipToAddressEmpty, but cF(), cx() and field 34 must also be empty.
		/// </summary>
		private bool IsExtendedAddressEmpty()
		{
			return ((TextHelper)this).B(this.GetFieldValue(27)) == 0 && ((TextHelper)this).B(this.GetFieldValue(28)) == 0 && ((TextHelper)this).B(this.GetFieldValue(31)) == 0 && ((TextHelper)this).B(this.GetFieldValue(29)) == 0 && ((TextHelper)this).B(this.GetFieldValue(30)) == 0 && ((TextHelper)this).B(this.cF()) == 0 && ((TextHelper)this).B(this.cx()) == 0 && ((TextHelper)this).B(this.GetFieldValue(25)) == 0 && ((TextHelper)this).B(this.GetFieldValue(26)) == 0 && ((TextHelper)this).B(this.GetFieldValue(34)) == 0 && ((TextHelper)this).B(this.GetFieldValue(32)) == 0;
		}

		/// <summary>
		/// Checks the two ShipTo contact fields 33 and 34.
		/// </summary>
		private bool IsShipToContactEmpty()
		{
			return ((TextHelper)this).B(this.GetFieldValue(33)) == 0 && ((TextHelper)this).B(this.GetFieldValue(34)) == 0;
		}
		/// <summary>
		/// Collects request values as named fields with y(...) and writes every field as a
		/// name=value line inside a SOAP envelope with a WS-Security username and password. It
		/// sends the envelope, then passes either the nvpReply text from a SOAP reply or the raw
		/// reply to SendSingleValue. If the send fails, the reply is forwarded to SendSlashedValue
		/// and the exception is rethrown. Otherwise returns 0.
		/// </summary>
		private int BuildSoapRequest2()
		{
			int ao = 0;
			TextBuilder bj = new TextBuilder();

			int bu;
			int cj;
			int cn;
			TextBuilder ct;
			FormField cz;
			GatewayException ec;
			GatewayResponse2 eg;
			
			// Types 0, 1 and 4 add the issue number, start month and start year when set; a
			// subscription ID from kO() also clears the card reader first.
			bool ej = this.ay() != 0 && this.ay() != 1 && this.ay() != 4;
			if (!ej)
			{
				ej = ((TextHelper)this).B(this.Gq()) <= 0;
				if (!ej)
				this.y("card_issueNumber", this.Gq());

				ej = ((TextHelper)this).B(this.GH()) <= 0;
				if (!ej)
				this.y("card_startMonth", this.GH());

				ej = ((TextHelper)this).B(this.Gc()) <= 0;
				if (!ej)
				this.y("card_startYear", this.Gc());

				ej = ((TextHelper)this).B(this.kO()) <= 0;
				if (!ej)
				{
					this.cardReader.w();
					this.y("recurringSubscriptionInfo_subscriptionID", this.kO());
				}
			}
			else
			{
				// Other types clear the card reader, and type 5 also resets the session and
				// transaction state.
				this.cardReader.w();
				ej = !(this.ay() == 5);
				if (!ej)
				{
					this.session.Reset();
					this.transactionState.Reset();
				}
			}

			this.AppendFormFields();

			// Card-present requests add POS fields: entry mode is swiped when cardReader.y() is
			// false and keyed when it is true. Terminal capability is aB() when set, otherwise "3"
			// when cardReader.L() is 4 and "2" in other cases.
			ej = !isCardPresent;
			if (!ej)
			{
				this.y("pos_cardPresent", "Y");
				this.y("pos_entryMode", !((CardData)cardReader).y() ? "swiped" : "keyed");
						
				ej = ((TextHelper)this).B(this.aB()) <= 0;
				if (!ej)
				{
					this.y("pos_terminalCapability", this.aB());
				}
				else
				{
					this.y("pos_terminalCapability", cardReader.L() == 4 ? "3" : "2");
				}
			}

			bj.j();

			// A table entry of "NULL" for this type adds no _run flag. Type 5 with SkipValidation
			// is sent as ccAuthReversalService_run instead of its table entry.
			ej = this.H(base.Active.P(this.ay()), "NULL") == 0;
			if (!ej)
			{
				ej = this.ay() != 5 || !this.SkipValidation;
				if (!ej)
				bj.H("ccAuthReversalService");
				else
				bj.H(base.Active.P(this.ay()));

				bj.P("_run");
				this.y(bj.G(), this.FormatLevel2Boolean(true));


				// Type 0 also turns on capture. Type 6 also turns on auth and sets both auth types
				// to verbal.
				ej = !(this.ay() == 0);
				if (!ej)
				{
					this.y("ccCaptureService_run", this.FormatLevel2Boolean(true));
				}
				else
				{
					ej = !(this.ay() == 6);
					if (!ej)
					{
						this.y("ccAuthService_run", this.FormatLevel2Boolean(true));
						this.y("ccAuthService_authType", "verbal");
						this.y("ccCaptureService_authType", "verbal");
					}
				}
			}

			// The kL() token goes to a field chosen by type: 2 capture, 4 credit, and 5 either
			// auth reversal (with SkipValidation) or void. Other types do not send it.
			ej = ((TextHelper)this).B(this.kL()) <= 0;
			if (!ej)
			{
				ej = !(this.ay() == 2);
				if (!ej)
				this.y("ccCaptureService_authRequestToken", this.kL());
				else
				{
					ej = !(this.ay() == 4);
					if (!ej)
					this.y("ccCreditService_captureRequestToken", this.kL());
					else
					{
						ej = !(this.ay() == 5);
						if (!ej)
						{
							ej = !this.SkipValidation;
							if (!ej)
							this.y("ccAuthReversalService_authRequestToken", this.kL());
							else
							this.y("voidService_voidRequestToken", this.kL());
						}
					}
				}
			}

			// Level-2 and level-3 data apply only to types 0, 1, 2 and 4, and the taxable flag
			// only to types 2 and 4. GetTaxExempt() 1 sends "false", 2 sends "true" and 0 sends
			// nothing.
			ej = this.ay() != 0 && this.ay() != 1 && this.ay() != 2 && this.ay() != 4;
			if (!ej)
			{
				ej = ((TextHelper)this).B(this.FlushAll()) <= 0 || this.ay() != 2 && !(this.ay() == 4);
				if (!ej)
				{
					this.CopyLevel2Fields(false);

					ej = ((TextHelper)this).B(this.FlushAll()) <= 0;
					if (!ej)
					{
						switch (this.level2Data.GetTaxExempt())
						{
						case 1:
							this.y("invoiceHeader_taxable", "false");
							break;
						case 2:
							this.y("invoiceHeader_taxable", "true");
							break;
						case 0:
							break;
						}
					}
				}

				// Each level-3 value with B above zero becomes a field named item_{index}_{name};
				// for example, item 0's field 3 is named item_0_ followed by
				// GetLevel3FieldName(3). The hF/he pairs from lineItems follow.
				ej = this.lineItemData.r() <= 0;
				if (!ej)
				{
					ej = this.ay() != 2 && !(this.ay() == 4);
					if (!ej)
					this.y(this.ay() == 4 ? "ccCreditService_purchasingLevel" : "ccCaptureService_purchasingLevel", "3");

					bj.j();
							
					this.lineItems.hc(this.lineItemData.G());
					for (bu = 0; bu < this.lineItems.M(); bu++)
					{
						for (cj = 0; cj < base.Pending.P(); cj++)
						{
							ej = ((TextHelper)this).B(this.GetLevel3FieldValue(bu, cj)) <= 0;
							if (!ej)
							{
								bj.H("item_");
								bj.e(bu);
								bj.P("_");
								bj.P(this.GetLevel3FieldName(cj));
								this.y(bj.G(), this.GetLevel3FieldValue(bu, cj));
							}
						}
					}

					for (cn = 0; cn < this.lineItems.R(); cn++)
					{
						this.y(this.lineItems.hF(cn), this.lineItems.he(cn));
					}
				}
			}

			ct = new TextBuilder();
			ct.P("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n");
			ct.P("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">\n");
			ct.P("  <soap:Header>\n");
			ct.P("    <wsse:Security mustUnderstand=\"1\" xmlns:wsse=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\">\n");
			ct.P("");

			base.d.r(ct, "wsse:Username", this.j());

			ct.P("        <wsse:Password Type=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText\">");
			ct.P(base.u());
			ct.P("</wsse:Password>\n");
			ct.P("      </wsse:UsernameToken>\n");
			ct.P("    </wsse:Security>\n");
			ct.P("  </soap:Header>\n");
			ct.P("  <soap:Body Id=\"MsgBody\">\n");
			ct.P("    <nvpRequest xmlns=\"urn:schemas-cybersource-com:transaction-data-1.28\">\n");

			// Every collected field becomes one name=value line, with no newline after the last.
			// IsDuplicateCheck selects Pu instead of P for the value.
			for (cn = 0; cn < this.K(); cn++)
			{
				cz = this.K(cn);
				ct.P(cz.n());
				ct.P("=");

				ej = !this.IsDuplicateCheck();
				if (!ej)
				ct.Pu(cz.O());
				else
				ct.P(cz.O());

				ej = cn >= this.K() - 1;
				if (!ej)
				{
					ct.P("\n");
				}
			}

			ct.P("</nvpRequest>");
			ct.P("</soap:Body></soap:Envelope>");
			this.VY(ct.K());
			try
			{
				this.ExecuteAndRecord();
			}
			catch (GatewayException lc)
			{
				ec = lc;
				this.SendSlashedValue(this.response.GetBillingCountry());
				throw ec;
			}

			eg = new GatewayResponse2(null, new object());
			bj.j();

			// When BillingCountry.PS("soap:Envelope") holds, the text at /Envelope/Body/nvpReply
			// is used, and a GatewayException while parsing becomes a 513. Otherwise the raw reply
			// is used.
			ej = !this.response.BillingCountry.PS("soap:Envelope");
			if (!ej)
			{
				try
				{
					eg.v(true);
					eg.D(this.response.GetBillingCountry());
					eg.Cr("/Envelope/Body/nvpReply");

					ej = !this.IsDuplicateCheck();
					if (!ej)
					bj.Pu(eg.Dt());
					else
					bj.H(eg.Dt());
				}
				catch (GatewayException li)
				{
					ec = li;
					throw new GatewayException(513, "Unable to parse response: Invalid XML");
				}
			}
			else
			{
				ej = !this.IsDuplicateCheck();
				if (!ej)
				bj.Pu(this.response.GetBillingCountry());
				else
				bj.H(this.response.GetBillingCountry());
			}
			this.SendSingleValue(bj.G());
			this.AppendReasonText(this.response.ShippingZip.n());
			return ao;
		}
	}
}
