/*
 * Builds, sends and reads back requests for three flows on one shared gateway client: JSON calls
 * that create, fetch or update a stored shopper profile with card or bank-account payment sources;
 * an XML EngineDocList order form; and a SOAP envelope that carries name=value subscription
 * fields. ExecuteTransaction writes the JSON body from request fields and, for updates, from the
 * stored profile that AddCustomerFields reads or FetchVaultedShopper downloads into jsonReader.
 * After a retrieve, LoadFromRequest and SelectCard copy that profile back into address, closer,
 * cardData and bankAccount, using blueSnapCardIndex to choose a card. BuildOrderFormXml and
 * ExecuteSubscription each build their full payload, hand it to VY, call ExecuteCapture, then
 * parse the raw reply held in gatewayResponse comments.
 */
using System;
using System.Web;

namespace PaymentGateway {
	internal sealed partial class GatewayClient2: PaymentGatewayProfile {

		/// <summary>
		/// Sends one JSON request, chosen by the BlueSnapRequestType value and the transaction
		/// type. Request type 0 creates a shopper, type 1 is a retrieve or update, and types 2 and
		/// 3 add card or bank-account sources to an existing shopper. Transaction type 3 sends no
		/// body and goes through ExecuteAuthorize. Type 1 is sent as PUT, and every other type goes
		/// through ExecuteCapture. The reply's shopper id is written back through SetAuthCode.
		/// </summary>
		private int ExecuteTransaction() {
			int retVal = 0;
			TextBuilder url;
			JsonWriter xml;

			// Both credential fields must pass the B check before anything is built; each failure
			// throws code 511.
			if (this.B(this.GetFieldValue(0)) == 0) throw new GatewayException(511, "This Gateway requires the MerchantLogin property to be specified.");
			if (this.B(this.GetFieldValue(1)) == 0) throw new GatewayException(511, "This Gateway requires the MerchantPassword property to be specified.");
			// Request type 0 is allowed only with transaction type 0, and request types above 0
			// only with transaction types 1 or 3; any other pairing throws 593.
			if (this.GetBlueSnapRequestType() == 0 && this.GetTransactionType() != 0) throw new GatewayException(593, "Use the CreateSubscription method when BlueSnapRequestType is 0.");
			if (this.GetBlueSnapRequestType() > 0 && this.GetTransactionType() != 1 && this.GetTransactionType() != 3) throw new GatewayException(593, "Use either the GetSubscriptionStatus or the UpdateSubscription method when BlueSnapRequestType is 1, 2, or 3.");
			// Retrieve (3) and update (1) address a single stored shopper, so the id returned by
			// GetAuthCode is required here and is appended to the URL below.
			if ((this.GetTransactionType() == 1 || this.GetTransactionType() == 3) && this.B(this.GetAuthCode()) == 0) throw new GatewayException(511, "The BlueSnapVaultedShopperId configuration setting is required to retrieve or update a BlueSnap vaulted shopper profile.");

			url = new TextBuilder();
			url.H(base.M());
			// Test mode swaps which ConfirmationFlags entry goes first, so the live and sandbox
			// paths come from the same two entries at indices 0 and 1.
			url.H(ConfirmationFlags.P(this.GetTestMode() ? 0 : 1), ConfirmationFlags.P(this.GetTestMode() ? 1 : 0));
			// For retrieve and update, "/" and the shopper id are appended to the base path. The
			// create path has no id segment.
			if (this.GetTransactionType() == 1 || this.GetTransactionType() == 3) {
				url.m('/');
				url.P(this.GetAuthCode());
			}

			// Retrieve (transaction type 3) skips the whole body, so none of the fragments below
			// are built for it.
			if (this.GetTransactionType() != 3) {
				// This one writer is reused for several fragments. Each fragment opens with K and
				// closes with O, and its L output is copied into a TextBuilder before x is called
				// for the next one. Dropping the x call would let fragments run together.
				xml = new JsonWriter(null, this);
				TextBuilder billingContactInfo = new TextBuilder();
				// Billing contact is only built when a payment source is being added (request
				// types 2 and 3). For any other request type it stays empty and is left out
				// further down.
				if (this.GetBlueSnapRequestType() == 2 || this.GetBlueSnapRequestType() == 3) {
					xml.K();
					// Billing values come from fields 25–32 but are written under the request
					// names of fields 36–43. Billing and shipping contact objects therefore share
					// one key set.
					this.G(xml, this.GetRequestFieldName(36), this.GetFieldValue(25), 2);
					this.G(xml, this.GetRequestFieldName(37), this.GetFieldValue(26), 2);
					this.G(xml, this.GetRequestFieldName(38), this.GetFieldValue(27), 2);
					this.G(xml, this.GetRequestFieldName(39), this.GetFieldValue(28), 2);
					this.G(xml, this.GetRequestFieldName(40), this.GetFieldValue(29), 2);
					this.G(xml, this.GetRequestFieldName(41), this.GetFieldValue(30), 2);
					this.G(xml, this.GetRequestFieldName(42), this.GetFieldValue(31), 2);
					this.G(xml, this.GetRequestFieldName(43), this.GetFieldValue(32), 2);
					this.G(xml, "personalIdentificationNumber", base.c("personalIdentificationNumber"), 2);
					xml.O();
					billingContactInfo.H(xml.L());
					xml.x();
				}

				// The shipping contact fragment is built for every request type. It comes from
				// fields 36–43 under their own names.
				TextBuilder shippingContactInfo = new TextBuilder();
				xml.K();
				this.G(xml, this.GetRequestFieldName(36), this.GetFieldValue(36), 2);
				this.G(xml, this.GetRequestFieldName(37), this.GetFieldValue(37), 2);
				this.G(xml, this.GetRequestFieldName(38), this.GetFieldValue(38), 2);
				this.G(xml, this.GetRequestFieldName(39), this.GetFieldValue(39), 2);
				this.G(xml, this.GetRequestFieldName(40), this.GetFieldValue(40), 2);
				this.G(xml, this.GetRequestFieldName(41), this.GetFieldValue(41), 2);
				this.G(xml, this.GetRequestFieldName(42), this.GetFieldValue(42), 2);
				this.G(xml, this.GetRequestFieldName(43), this.GetFieldValue(43), 2);
				xml.O();
				shippingContactInfo.H(xml.L());
				xml.x();

				TextBuilder tfi = new TextBuilder();
				// Fraud info is only sent with request types 2 and 3. It wraps the shipping
				// contact together with the session, company, site and IP values, and puts the
				// account number under enterpriseUdfs.
				if (this.GetBlueSnapRequestType() == 2 || this.GetBlueSnapRequestType() == 3) {
					xml.K();
					// A fragment that compares equal to "{}" has no fields, so it is omitted
					// rather than sent as an empty object. The same test guards every nested
					// object below.
					if (!shippingContactInfo.w("{}")) {
						xml.O("shippingContactInfo", shippingContactInfo.G(), 0);
					}
					this.G(xml, "fraudSessionId", base.c("fraudSessionId"), 2);
					this.G(xml, "company", base.c("company"), 2);
					this.G(xml, "enterpriseSiteId", base.c("enterpriseSiteId"), 2);
					this.G(xml, "shopperIpAddress", base.e(), 2);
					this.G(xml, "enterpriseUdfs", this.GetAccountNumber(), 0);
					xml.O();
					tfi.H(xml.L());
					xml.x();
				}

				// root is a separate writer for the top-level object. The fragments captured above
				// are inserted into it as raw JSON strings.
				JsonWriter root = new JsonWriter(null, this);
				TextBuilder storebrand = new TextBuilder();
				TextBuilder softDescriptor = new TextBuilder();
				root.K();
				switch (this.GetBlueSnapRequestType()) {
					// Create and update send the shopper's own fields taken straight from the
					// request fields. The nested shipping contact is included when present.
					case 0 :
					case 1 :
						this.G(root, this.GetRequestFieldName(25), this.GetFieldValue(25), 2);
						this.G(root, this.GetRequestFieldName(26), this.GetFieldValue(26), 2);
						this.G(root, this.GetRequestFieldName(33), this.GetFieldValue(33), 2);
						this.G(root, this.GetRequestFieldName(34), this.GetFieldValue(34), 2);
						this.G(root, this.GetRequestFieldName(27), this.GetFieldValue(27), 2);
						this.G(root, this.GetRequestFieldName(28), this.GetFieldValue(28), 2);
						this.G(root, this.GetRequestFieldName(29), this.GetFieldValue(29), 2);
						this.G(root, this.GetRequestFieldName(30), this.GetFieldValue(30), 2);
						this.G(root, this.GetRequestFieldName(31), this.GetFieldValue(31), 2);
						this.G(root, this.GetRequestFieldName(32), this.GetFieldValue(32), 2);
						this.G(root, this.GetRequestFieldName(24), this.GetFieldValue(24), 2);
						this.G(root, this.GetRequestFieldName(23), this.GetFieldValue(23), 2);
						this.G(root, this.GetRequestFieldName(55), this.GetFieldValue(55), 2);
						this.G(root, "walletId", base.c("walletId"), 3);
						this.G(root, "personalIdentificationNumber", base.c("personalIdentificationNumber"), 2);
						if (!shippingContactInfo.w("{}")) {
							root.O("shippingContactInfo", shippingContactInfo.G(), 0);
						}
						break;
					// Adding a card starts from the stored profile, which AddCustomerFields may
					// fetch. The current settings are copied in first, so the request carries the
					// existing shopper data alongside the new card.
					case 2 :
						this.AddCustomerFields(root);
						this.G(root, "softDescriptor", base.c("softDescriptor"), 2);

						xml.K();
						// When cardData.D() is true, the number and security code go under the
						// encrypted key names. Otherwise they use the request field names for
						// fields 4 and 5.
						this.G(xml, this.cardData.D() ? "encryptedCardNumber" : this.GetRequestFieldName(4), ((CardData)this.cardData).w(), 2);
						this.G(xml, this.cardData.D() ? "encryptedSecurityCode" : this.GetRequestFieldName(5), this.cardData.H(), 2);
						// When j reports a match between field 8 and "FILLER", field 8 is sent as
						// an empty value instead.
						this.G(xml, this.GetRequestFieldName(8), this.j(this.GetFieldValue(8), "FILLER") == 0 ? "" : this.GetFieldValue(8), 2);
						this.G(xml, this.GetRequestFieldName(2), this.FormatExpirationDate(2), 3);
						this.G(xml, this.GetRequestFieldName(3), this.FormatExpirationDate(3), 3);
						xml.O();
						storebrand.H(xml.L());
						// In this branch the softDescriptor builder holds the pfToken config
						// value. It is not a soft descriptor.
						softDescriptor.H(base.c("pfToken"));
						// paymentSources is written only if there is a token, card data or billing
						// contact to send. creditCardInfo holds a single object that brings these
						// together, and each part is left out when it is empty.
						if(this.B(softDescriptor.G()) > 0 || !storebrand.w("{}") || !billingContactInfo.w("{}")) {
							root.B("paymentSources");
							root.K();
							root.B("creditCardInfo");
							root.w();
							root.K();
							this.G(root, "pfToken", softDescriptor.G(), 2);
							if (!storebrand.w("{}")) {
								root.O("creditCard", storebrand.G(), 0);
							}
							if (!billingContactInfo.w("{}")) {
								root.O("billingContactInfo", billingContactInfo.G(), 0);
							}
							root.O();
							root.s();
							root.O();
						}
						if (!tfi.w("{}")) {
							root.O("transactionFraudInfo", tfi.G(), 0);
						}
						break;
					// Adding a bank account also starts from the stored profile. Company comes
					// from request field 23, because AddCustomerFields skips companyName for
					// request type 3.
					case 3 :
						this.AddCustomerFields(root);
						this.G(root, this.GetRequestFieldName(23), this.GetFieldValue(23), 2);

						xml.K();
						// Fields 14 and 13 are written first. When the partial output does not
						// compare as "{", the values of fields 15 and 16 are joined and written
						// under field 16's name.
						this.G(xml, this.GetRequestFieldName(14), this.GetFieldValue(14), 2);
						this.G(xml, this.GetRequestFieldName(13), this.GetFieldValue(13), 2);
						storebrand.H(xml.L());
						if (!storebrand.w("{")) {
							storebrand.j();
							storebrand.H(this.GetFieldValue(15));
							storebrand.P(this.GetFieldValue(16));
							this.G(xml, this.GetRequestFieldName(16), storebrand.G(), 2);
						}
						storebrand.j();
						xml.O();
						storebrand.H(xml.L());
						// Same shape as the card branch. ecpInfo nests the ecp object and the
						// billing contact, and each is left out when empty.
						if (!storebrand.w("{}") || !billingContactInfo.w("{}")) {
							root.B("paymentSources");
							root.K();
							root.B("ecpInfo");
							root.K();
							if (!storebrand.w("{}")) {
								root.O("ecp", storebrand.G(), 0);
							}
							if (!billingContactInfo.w("{}")) {
								root.O("billingContactInfo", billingContactInfo.G(), 0);
							}
							root.O();
							root.O();
						}
						if (!tfi.w("{}")) {
							root.O("transactionFraudInfo", tfi.G(), 0);
						}
						break;
				}
				// The root object is closed and converted to bytes before being handed to VY as
				// the request body.
				root.O();
				this.VY(PaymentGateway.ByteConverter.bj(root.L()));
			}

			TextBuilder rH = new TextBuilder();
			this.VU("application/json");
			this.VT("application/json");
			// Every call carries the version header. A non-empty invoice number is appended after
			// a CRLF, so it is sent as a complete extra header line.
			rH.H("bluesnap-version: 2.0");
			if (this.B(GetInvoiceNumber()) > 0) {
				rH.P("\r\n");
				rH.P(GetInvoiceNumber());
			}
			this.Vn(rH.G());
			this.Ve(this.j());
			this.Vc(base.u());
			this.L(url.G());
			// Only update uses PUT. The empty string leaves the client's default method in place
			// for the other types.
			this.mQ(this.GetTransactionType() == 1 ? "PUT" : "");
			// Gateway exceptions from the HTTP call are swallowed here. An error reply still has
			// its body parsed below, where its message code is read.
			try {
				if (this.GetTransactionType() == 3) this.ExecuteAuthorize();
				else this.ExecuteCapture();
			}
			catch (GatewayException) {
			}
			this.gatewayResponse.SetPoNumber(this.QT(this.dm()));
			this.PostJsonRequest(this.gatewayResponse.GetComments());
			// An error reply holds a message list. The code of the first entry replaces the PO
			// number, and any failure reading it is ignored.
			if (this.awx.z("/json/message")) {
				try {
					this.awx.ut("/json/");
					this.gatewayResponse.SetPoNumber(this.M("message/[1]/code"));
				}
				catch (Exception) {}
			}
			else if (this.awx.z("/json/vaultedShopperId")) {
				this.awx.ut("/json/");
				this.SetAuthCode(this.M("vaultedShopperId"));
				// The reply becomes the cached profile in jsonReader, except after an add-card
				// update (request type 2 with transaction type 1), where the earlier cached
				// profile is kept.
				if (this.GetBlueSnapRequestType() != 2 || this.GetTransactionType() != 1) {
					this.jsonReader.R();
					this.jsonReader.u(true);
					this.jsonReader.x(true);
					this.jsonReader.ua(this.gatewayResponse.GetComments());
				}
				// After a retrieve, the card index is reset to the first card, or to -1 when there
				// are none. The profile is then copied into the object's fields.
				if (this.GetTransactionType() == 3) {
					this.blueSnapCardIndex = this.GetCreditCardIndex() > 0 ? 0 : -1;
					this.LoadFromRequest();
				}
			}
			return retVal;
		}

		/// <summary>
		/// Clears everything that LoadFromRequest fills, so a profile never inherits values from
		/// the one loaded before it. The currency goes back to "USD" rather than being left empty.
		/// </summary>
		private int ResetState2() {
			int retVal = 0;
			this.address.Reset();
			this.customerCompany.j();
			this.closer.Reset();
			this.cardData.w();
			this.bankAccount.Reset();
			this.resultBuffer.j();
			this.gatewayResponse.SetDescription("");
			this.gatewayResponse.SetInvoiceNumber("");
			this.u("USD");
			this.T("");
			this.ReadFieldCount();
			return retVal;
		}

		/// <summary>
		/// Copies the cached profile in jsonReader into the object's fields. Which block is read
		/// depends on the request type: shopper fields for 1, the selected card for 2 and bank
		/// account data for 3. ResetState2 runs first, so any field missing from the JSON ends up
		/// cleared.
		/// </summary>
		private int LoadFromRequest() {
			int retVal = 0;
			TextBuilder value = new TextBuilder();
			this.ResetState2();
			switch (this.GetBlueSnapRequestType()) {
				case 0:
					// Request type 0 returns here, so the shopper id at the end is not re-read for
					// it.
					return retVal;
				case 1:
					this.address.SetFirstName(this.BuildRequestUrl(this.jsonReader, "firstName"));
					this.address.SetLastName(this.BuildRequestUrl(this.jsonReader, "lastName"));
					this.address.SetEmail(this.BuildRequestUrl(this.jsonReader, "email"));
					this.address.SetPhone(this.BuildRequestUrl(this.jsonReader, "phone"));
					this.address.SetAddress(this.BuildRequestUrl(this.jsonReader, "address"));
					this.address.SetAddress2(this.BuildRequestUrl(this.jsonReader, "address2"));
					this.address.SetCity(this.BuildRequestUrl(this.jsonReader, "city"));
					this.address.SetState(this.BuildRequestUrl(this.jsonReader, "state"));
					this.address.SetZip(this.BuildRequestUrl(this.jsonReader, "zip"));
					this.address.SetCountry(this.BuildRequestUrl(this.jsonReader, "country"));
					this.address.SetId(this.BuildRequestUrl(this.jsonReader, "merchantShopperId"));
					// Shipping contact values are stored through closer's item setters. For
					// example, first name goes to SetItemName and country to SetDiscountAmount.
					this.closer.SetItemName(this.BuildRequestUrl(this.jsonReader, "shippingContactInfo/firstName"));
					this.closer.SetItemDescription(this.BuildRequestUrl(this.jsonReader, "shippingContactInfo/lastName"));
					this.closer.SetItemCode(this.BuildRequestUrl(this.jsonReader, "shippingContactInfo/address1"));
					this.closer.SetUnitPrice(this.BuildRequestUrl(this.jsonReader, "shippingContactInfo/address2"));
					this.closer.SetQuantity(this.BuildRequestUrl(this.jsonReader, "shippingContactInfo/city"));
					this.closer.SetUnitOfMeasure(this.BuildRequestUrl(this.jsonReader, "shippingContactInfo/state"));
					this.closer.SetTaxRate(this.BuildRequestUrl(this.jsonReader, "shippingContactInfo/zip"));
					this.closer.SetDiscountAmount(this.BuildRequestUrl(this.jsonReader, "shippingContactInfo/country"));
					this.u(this.BuildRequestUrl(this.jsonReader, "shopperCurrency"));
					// companyName is stored through SetLastName.
					this.SetLastName(this.BuildRequestUrl(this.jsonReader, "companyName"));
					// Optional config values are written only when the read value has content (r()
					// > 0). A missing key therefore doesn't set the config value to empty.
					value.H(this.BuildRequestUrl(this.jsonReader, "softDescriptor"));
					if (value.r() > 0) {
						this.A("softDescriptor", value.G());
					}
					value.H(this.BuildRequestUrl(this.jsonReader, "walletId"));
					if (value.r() > 0) {
						this.A("walletId", value.G());
					}
					value.H(this.BuildRequestUrl(this.jsonReader, "personalIdentificationNumber"));
					if (value.r() > 0) {
						this.A("personalIdentificationNumber", value.G());
					}
					break;
				case 2:
					// Keeps the index inside the card list. With 2 cards, an index of 2 becomes 0.
					// With no cards, it becomes -1 and the card fields are skipped, but the
					// shopper id is still re-read.
					if (this.blueSnapCardIndex >= this.GetCreditCardIndex()) this.blueSnapCardIndex = this.GetCreditCardIndex() > 0 ? 0 : -1;
					if (this.blueSnapCardIndex == -1) {
						break;
					}
					TextBuilder prefix = new TextBuilder();
					TextBuilder path = new TextBuilder();
					// JSON array paths here are 1-based. Index 0 gives the prefix
					// "/json/paymentSources/creditCardInfo/[1]/", which is reused for each
					// sub-path below.
					prefix.H("/json/paymentSources/creditCardInfo/[");
					prefix.e(this.blueSnapCardIndex + 1);
					prefix.P("]/");
					path.H(prefix.G());
					path.P("creditCard/cardType");
					value.H(this.BuildRequestUrl(this.jsonReader, path.G()));
					// The card type name is looked up through CardTypes.T. An unknown name (-1) is
					// stored as 0.
					int cardType = base.CardTypes.T(value.G());
					this.cardData.VQ(cardType == -1 ? 0 : cardType);
					path.H(prefix.G());
					path.P("creditCard/expirationMonth");
					value.H(this.BuildRequestUrl(this.jsonReader, path.G()));
					if (value.r() > 0) {
						this.cardData.j(this.M(value.G()));
					}
					path.H(prefix.G());
					path.P("creditCard/expirationYear");
					value.H(this.BuildRequestUrl(this.jsonReader, path.G()));
					if (value.r() > 0) {
						this.cardData.c(this.M(value.G()));
					}
					path.H(prefix.G());
					path.P("creditCard/cardLastFourDigits");
					value.H(this.BuildRequestUrl(this.jsonReader, path.G()));
					if (value.r() > 0) {
						this.A("cardLastFourDigits", value.G());
					}
					path.H(prefix.G());
					path.P("processingInfo/cvvResponseCode");
					// The CVV result code is stored as the response description.
					this.gatewayResponse.SetDescription(this.BuildRequestUrl(this.jsonReader, path.G()));
					path.H(prefix.G());
					path.P("processingInfo/avsResponseCodeName");
					// When the AVS name code exists, it is joined with the address and zip codes
					// and stored as the invoice number. For example, "M", "N" and "Y" become
					// "MNY".
					if (this.jsonReader.z(path.G())) {
						value.H(this.BuildRequestUrl(this.jsonReader, path.G()));
						path.H(prefix.G());
						path.P("processingInfo/avsResponseCodeAddress");
						value.P(this.BuildRequestUrl(this.jsonReader, path.G()));
						path.H(prefix.G());
						path.P("processingInfo/avsResponseCodeZip");
						value.P(this.BuildRequestUrl(this.jsonReader, path.G()));
						this.gatewayResponse.SetInvoiceNumber(value.G());
					}
					path.H(prefix.G());
					path.P("billingContactInfo/firstName");
					this.address.SetFirstName(this.BuildRequestUrl(this.jsonReader, path.G()));
					path.H(prefix.G());
					path.P("billingContactInfo/lastName");
					this.address.SetLastName(this.BuildRequestUrl(this.jsonReader, path.G()));
					path.H(prefix.G());
					path.P("billingContactInfo/address1");
					this.address.SetAddress(this.BuildRequestUrl(this.jsonReader, path.G()));
					path.H(prefix.G());
					path.P("billingContactInfo/address2");
					this.address.SetAddress2(this.BuildRequestUrl(this.jsonReader, path.G()));
					path.H(prefix.G());
					path.P("billingContactInfo/city");
					this.address.SetCity(this.BuildRequestUrl(this.jsonReader, path.G()));
					path.H(prefix.G());
					path.P("billingContactInfo/state");
					this.address.SetState(this.BuildRequestUrl(this.jsonReader, path.G()));
					path.H(prefix.G());
					path.P("billingContactInfo/zip");
					this.address.SetZip(this.BuildRequestUrl(this.jsonReader, path.G()));
					path.H(prefix.G());
					path.P("billingContactInfo/country");
					this.address.SetCountry(this.BuildRequestUrl(this.jsonReader, path.G()));
					path.H(prefix.G());
					path.P("billingContactInfo/personalIdentificationNumber");
					value.H(this.BuildRequestUrl(this.jsonReader, path.G()));
					if (value.r() > 0) {
						this.A("personalIdentificationNumber", value.G());
					}
					break;
				case 3:
					// The ECP accountNumber is stored through SetRoutingNumber and routingNumber
					// through SetAccountHolder.
					this.bankAccount.SetRoutingNumber(this.BuildRequestUrl(this.jsonReader, "paymentSources/ecpInfo/ecp/accountNumber"));
					this.bankAccount.SetAccountHolder(this.BuildRequestUrl(this.jsonReader, "paymentSources/ecpInfo/ecp/routingNumber"));
					value.H(this.BuildRequestUrl(this.jsonReader, "paymentSources/ecpInfo/ecp/accountType"));
					if (value.r() > 0) {
						// Account class is 0 when the accountType text passes the PS check for
						// "CONSUMER", otherwise 1. Account type is 0 for "CHECKING", otherwise 1.
						this.bankAccount.SetAccountClass(value.PS("CONSUMER") ? 0 : 1);
						this.bankAccount.SetAccountType(value.PS("CHECKING") ? 0 : 1);
					}
					this.address.SetFirstName(this.BuildRequestUrl(this.jsonReader, "paymentSources/ecpInfo/billingContactInfo/firstName"));
					this.address.SetLastName(this.BuildRequestUrl(this.jsonReader, "paymentSources/ecpInfo/billingContactInfo/lastName"));
					this.address.SetAddress(this.BuildRequestUrl(this.jsonReader, "paymentSources/ecpInfo/billingContactInfo/address1"));
					this.address.SetAddress2(this.BuildRequestUrl(this.jsonReader, "paymentSources/ecpInfo/billingContactInfo/address2"));
					this.address.SetCity(this.BuildRequestUrl(this.jsonReader, "paymentSources/ecpInfo/billingContactInfo/city"));
					this.address.SetState(this.BuildRequestUrl(this.jsonReader, "paymentSources/ecpInfo/billingContactInfo/state"));
					this.address.SetZip(this.BuildRequestUrl(this.jsonReader, "paymentSources/ecpInfo/billingContactInfo/zip"));
					this.address.SetCountry(this.BuildRequestUrl(this.jsonReader, "paymentSources/ecpInfo/billingContactInfo/country"));
					this.SetLastName(this.BuildRequestUrl(this.jsonReader, "companyName"));
					value.H(this.BuildRequestUrl(this.jsonReader, "paymentSources/ecpInfo/billingContactInfo/personalIdentificationNumber"));
					if (value.r() > 0) {
						this.A("personalIdentificationNumber", value.G());
					}
					break;
			}
			// Re-reads the shopper id from the loaded profile. This runs for every request type
			// except 0.
			this.SetAuthCode(this.BuildRequestUrl(this.jsonReader, "vaultedShopperId"));
			return retVal;
		}

		/// <summary>
		/// Selects which stored card LoadFromRequest reads, then reloads all fields. A negative
		/// index gives -1, which loads no card. An index at or above the card count throws 503.
		/// </summary>
		private int SelectCard(int index) {
			int retVal = 0;
			if (index < 0) this.blueSnapCardIndex = -1;
			else if (index < this.GetCreditCardIndex()) this.blueSnapCardIndex = index;
			else throw new GatewayException(503, "Invalid index; must be less than BlueSnapCardCount.");
			this.LoadFromRequest();
			return retVal;
		}

		/// <summary>
		/// Writes the stored shopper fields into an add-source request. When jsonReader does not
		/// already hold a profile with a vaultedShopperId, FetchVaultedShopper loads one first.
		/// Values are read from the profile, not from the request fields.
		/// </summary>
		private int AddCustomerFields(JsonWriter writer) {
			int retVal = 0;
			if (!(this.jsonReader.e() && this.jsonReader.z("/json/vaultedShopperId"))) {
				this.FetchVaultedShopper();
			}
			this.G(writer, this.GetRequestFieldName(25), this.BuildRequestUrl(this.jsonReader, "firstName"), 2);
			this.G(writer, this.GetRequestFieldName(26), this.BuildRequestUrl(this.jsonReader, "lastName"), 2);
			this.G(writer, this.GetRequestFieldName(33), this.BuildRequestUrl(this.jsonReader, "email"), 2);
			this.G(writer, this.GetRequestFieldName(34), this.BuildRequestUrl(this.jsonReader, "phone"), 2);
			this.G(writer, this.GetRequestFieldName(27), this.BuildRequestUrl(this.jsonReader, "address"), 2);
			this.G(writer, this.GetRequestFieldName(28), this.BuildRequestUrl(this.jsonReader, "address2"), 2);
			this.G(writer, this.GetRequestFieldName(29), this.BuildRequestUrl(this.jsonReader, "city"), 2);
			this.G(writer, this.GetRequestFieldName(30), this.BuildRequestUrl(this.jsonReader, "state"), 2);
			this.G(writer, this.GetRequestFieldName(31), this.BuildRequestUrl(this.jsonReader, "zip"), 2);
			this.G(writer, this.GetRequestFieldName(32), this.BuildRequestUrl(this.jsonReader, "country"), 2);
			this.G(writer, this.GetRequestFieldName(24), this.BuildRequestUrl(this.jsonReader, "merchantShopperId"), 2);
			this.G(writer, this.GetRequestFieldName(55), this.BuildRequestUrl(this.jsonReader, "shopperCurrency"), 2);
			this.G(writer, "softDescriptor", this.BuildRequestUrl(this.jsonReader, "softDescriptor"), 2);
			this.G(writer, "personalIdentificationNumber", this.BuildRequestUrl(this.jsonReader, "personalIdentificationNumber"), 2);
			this.G(writer, "walletId", this.BuildRequestUrl(this.jsonReader, "walletId"), 3);
			// Request type 3 omits companyName here. ExecuteTransaction writes that key itself
			// from request field 23.
			if (this.GetBlueSnapRequestType() != 3) {
				this.G(writer, this.GetRequestFieldName(23), this.BuildRequestUrl(this.jsonReader, "companyName"), 2);
			}
			// The stored shipping contact is copied as raw JSON, captured between the v(true) and
			// v(false) calls.
			if (this.jsonReader.uu("/json/shippingContactInfo")) {
				TextBuilder shippingContactInfo = new TextBuilder();
				this.jsonReader.v(true);
				shippingContactInfo.H(this.jsonReader.Pe());
				shippingContactInfo.H();
				writer.O("shippingContactInfo", shippingContactInfo.G(), 0);
				this.jsonReader.v(false);
			}
			return retVal;
		}

		/// <summary>
		/// Downloads the shopper profile on its own HTTP client, using the same credentials. The
		/// host follows test mode and the path ends with the id from GetAuthCode. The reply is
		/// loaded into jsonReader the same way ExecuteTransaction loads replies.
		/// </summary>
		private int FetchVaultedShopper() {
			int retVal = 0;
			IProxyHost client = new IProxyHost(null, new object());
			client.af();
			client.Ve(this.j());
			client.Vc(base.u());
			client.VU("application/json");
			client.VT("application/json");
			TextBuilder url = new TextBuilder();
			url.P("");
			url.P(this.GetTestMode() ? "sandbox" : "ws");
			url.P(".bluesnap.com/services/2/vaulted-shoppers/");
			url.P(this.GetAuthCode());
			string data;
			// Any exception in the request, the load or the ut step is turned into a 593 that asks
			// for GetSubscriptionStatus to be called first.
			try {
				client.e(url.G());
				data = ((TextHelper)client).T("TransferredData");
				this.jsonReader.R();
				this.jsonReader.u(true);
				this.jsonReader.x(true);
				this.jsonReader.ua(data);
				this.jsonReader.ut("/json/vaultedShopperId");
			}
			catch (Exception) {
				throw new GatewayException(593, "Please call GetSubscriptionStatus to retrieve the vaulted shopper profile before attempting to add or update a payment method.");
			}
			return retVal;
		}

		/// <summary>
		/// Builds the EngineDocList XML order document, sends it through ExecuteCapture and parses
		/// the reply with PostPathRequest. Empty values are dropped by AppendXmlElement, so only
		/// the elements that have content appear.
		/// </summary>
		private int BuildOrderFormXml() {
			int retVal = 0;
			TextBuilder doc = new TextBuilder();
			doc.P("<?xml version=\"1.0\" encoding=\"UTF-8\" ?> \n");
			doc.P("<EngineDocList>\n");
			doc.P("  <DocVersion DataType=\"String\">1.0</DocVersion>\n");
			doc.P("  <EngineDoc>\n");
			doc.P("    <ContentType DataType=\"String\">OrderFormDoc</ContentType>\n");

			doc.P("    <User>");
			this.AppendXmlElement(doc, "Alias", this.A(), "String");
			this.AppendXmlElement(doc, "ClientId", base.c(), "S32");
			this.AppendXmlElement(doc, this.GetRequestFieldName(0), this.GetFieldValue(0), "String");
			this.AppendXmlElement(doc, this.GetRequestFieldName(1), this.GetFieldValue(1), "String");
			doc.P("    </User>\n");

			doc.P("    <Instructions>\n");
			doc.P("      <Pipeline DataType=\"String\">Payment</Pipeline>\n");
			doc.P("    </Instructions>\n");

			doc.P("    <OrderFormDoc>\n");
			TextBuilder mode = new TextBuilder();
			// Mode starts from field 62. A non-empty "Mode" config value replaces it.
			mode.H(this.GetFieldValue(62));
			if (this.B(base.c("Mode")) > 0) mode.H(base.c("Mode"));
			AppendXmlElement(doc, GetRequestFieldName(62), mode.G(), "String");

			// Transaction type 2 sends only field 60 in place of the whole consumer and payment
			// block.
			if (GetTransactionType() == 2) {
				this.AppendXmlElement(doc, GetRequestFieldName(60), GetFieldValue(60), "String");
			}
			else {
				this.AppendXmlElement(doc, GetRequestFieldName(56), GetFieldValue(56), "String");
				doc.P("      <Consumer>\n");
				this.AppendXmlElement(doc, GetRequestFieldName(33), GetFieldValue(33), "String");
				doc.P("        <PaymentMech>\n");
				doc.P("          <Type DataType=\"String\">CreditCard</Type>\n");
				doc.P("          <CreditCard>\n");
				// When y() is false, fields 9 and 10 are sent in place of the card number, expiry
				// and other card fields.
				if (!((CardData)this.cardData).y()) {
					this.AppendXmlElement(doc, GetRequestFieldName(9), GetFieldValue(9), "String");
					this.AppendXmlElement(doc, GetRequestFieldName(10), GetFieldValue(10), "String");
				}
				else {
					this.AppendXmlElement(doc, GetRequestFieldName(4), GetFieldValue(4), "String");
					this.AppendXmlElement(doc, GetRequestFieldName(2), FormatExpirationDate(2), "ExpirationDate");
					this.AppendXmlElement(doc, GetRequestFieldName(6), GetFieldValue(6), "String");
					this.AppendXmlElement(doc, GetRequestFieldName(5), GetFieldValue(5), "String");
					this.AppendXmlElement(doc, GetRequestFieldName(8), GetFieldValue(8), "S32");
					this.AppendXmlElement(doc, "IssueNum", this.GetCardExpiry(), "String");
				}
				// StartDate joins GetCardCode and GetFirstName with a slash, and only when both
				// pass the B check. For example, "05" and "21" become "05/21".
				if (this.B(this.GetCardCode()) > 0 && this.B(this.GetFirstName()) > 0) {
					TextBuilder startDate = new TextBuilder();
					startDate.H(this.GetCardCode());
					startDate.P("/");
					startDate.P(this.GetFirstName());
					this.AppendXmlElement(doc, "StartDate", startDate.G(), "StartDate");
				}
				doc.P("          </CreditCard>\n");
				doc.P("        </PaymentMech>\n");

				// BillTo is written when any contact or address field is set. The nested Address
				// is written only when at least one address field has content.
				if (!this.IsBillingContactEmpty() || !this.IsBillingAddressEmpty()) {
					doc.P("        <BillTo>\n");
					doc.P("          <Location>\n");
					this.AppendXmlElement(doc, GetRequestFieldName(33), GetFieldValue(33), "String");
					this.AppendXmlElement(doc, GetRequestFieldName(24), GetFieldValue(24), "String");
					this.AppendXmlElement(doc, GetRequestFieldName(35), GetFieldValue(35), "String");
					this.AppendXmlElement(doc, GetRequestFieldName(34), GetFieldValue(34), "String");
					if (!this.IsBillingAddressEmpty()) {
						doc.P("            <Address>\n");
						this.AppendXmlElement(doc, GetRequestFieldName(27), GetFieldValue(27), "String");
						this.AppendXmlElement(doc, GetRequestFieldName(28), GetFieldValue(28), "String");
						this.AppendXmlElement(doc, GetRequestFieldName(31), GetFieldValue(31), "String");
						this.AppendXmlElement(doc, GetRequestFieldName(29), GetFieldValue(29), "String");
						this.AppendXmlElement(doc, GetRequestFieldName(30), GetFieldValue(30), "String");
						this.AppendXmlElement(doc, GetRequestFieldName(25), GetFieldValue(25), "String");
						this.AppendXmlElement(doc, GetRequestFieldName(26), GetFieldValue(26), "String");
						this.AppendXmlElement(doc, GetRequestFieldName(7), GetFieldValue(7), "String");
						this.AppendXmlElement(doc, GetRequestFieldName(32), GetFieldValue(32), "String");
						doc.P("            </Address>\n");
					}
					doc.P("          </Location>\n");
					doc.P("        </BillTo>\n");
				}

				// ShipTo follows the same rule, using the two shipping contact fields and the
				// shipping address fields.
				if (!this.IsShippingContactEmpty() || !this.IsShippingAddressEmpty()) {
					doc.P("        <ShipTo>\n");
					doc.P("          <Location>\n");
					this.AppendXmlElement(doc, GetRequestFieldName(44), GetFieldValue(44), "String");
					this.AppendXmlElement(doc, GetRequestFieldName(45), GetFieldValue(45), "String");
					if (!this.IsShippingAddressEmpty()) {
						doc.P("            <Address>\n");
						this.AppendXmlElement(doc, GetRequestFieldName(38), GetFieldValue(38), "String");
						this.AppendXmlElement(doc, GetRequestFieldName(39), GetFieldValue(39), "String");
						this.AppendXmlElement(doc, GetRequestFieldName(42), GetFieldValue(42), "String");
						this.AppendXmlElement(doc, GetRequestFieldName(40), GetFieldValue(40), "String");
						this.AppendXmlElement(doc, GetRequestFieldName(41), GetFieldValue(41), "String");
						this.AppendXmlElement(doc, GetRequestFieldName(36), GetFieldValue(36), "String");
						this.AppendXmlElement(doc, GetRequestFieldName(37), GetFieldValue(37), "String");
						this.AppendXmlElement(doc, GetRequestFieldName(43), GetFieldValue(43), "String");
						doc.P("            </Address>\n");
					}
					doc.P("          </Location>\n");
					doc.P("        </ShipTo>\n");
				}
				doc.P("      </Consumer>\n");
			}

			doc.P("      <PbOrder>\n");
			this.AppendXmlElement(doc, GetRequestFieldName(47), GetFieldValue(47), "String");
			this.AppendXmlElement(doc, GetRequestFieldName(48), GetFieldValue(48), "S32");
			this.AppendXmlElement(doc, GetRequestFieldName(50), GetFieldValue(50), "DateTime");
			this.AppendXmlElement(doc, GetRequestFieldName(49), GetFieldValue(49), "S32");
			doc.P("      </PbOrder>\n");

			doc.P("      <Transaction>\n");
			this.AppendXmlElement(doc, GetRequestFieldName(59), GetFieldValue(59), "String");
			this.AppendXmlElement(doc, GetRequestFieldName(54), GetFieldValue(54), "String");
			// When ShouldSkipCard is true, the present code comes from GetCardNumber when that is
			// set. Otherwise it is "14" when y() is true and "1" when it is not. When
			// ShouldSkipCard is false, GetCardNumber is used as is and the element is dropped if
			// it is empty.
			if (this.ShouldSkipCard()) {
				if (B(this.GetCardNumber()) > 0) {
					this.AppendXmlElement(doc, "CardholderPresentCode", this.GetCardNumber(), "S32");
				}
				else if (((CardData)this.cardData).y()) {
					this.AppendXmlElement(doc, "CardholderPresentCode", "14", "S32");
				}
				else {
					this.AppendXmlElement(doc, "CardholderPresentCode", "1", "S32");
				}
			}
			else {
				this.AppendXmlElement(doc, "CardholderPresentCode", this.GetCardNumber(), "S32");
			}
			// Totals are only sent when GetMerchantId passes the B check. The Money type adds the
			// Currency attribute.
			if (B(this.GetMerchantId()) > 0) {
				doc.P("        <CurrentTotals>\n");
				doc.P("          <Totals>\n");
				this.AppendXmlElement(doc, GetRequestFieldName(46), GetFieldValue(46), "Money");
				doc.P("          </Totals>\n");
				doc.P("        </CurrentTotals>\n");
			}
			doc.P("      </Transaction>\n");

			doc.P("    </OrderFormDoc>\n");
			doc.P("  </EngineDoc>\n");
			doc.P("</EngineDocList>\n");

			this.VY(doc.K());

			this.ExecuteCapture();

			this.PostPathRequest(this.gatewayResponse.GetComments());
			// A reference code of "1" together with the industry text "Approved." is blanked after
			// parsing.
			if (this.gatewayResponse.ReferenceCode.w("1") && this.gatewayResponse.Industry.w("Approved.")) {
				this.gatewayResponse.SetReferenceCode("");
				this.gatewayResponse.SetIndustry("");
			}
			return retVal;
		}

		/// <summary>
		/// Appends one typed element to target. An empty value appends nothing. For example, name
		/// "Total", value "12.50" and type "Money" give &lt;Total DataType="Money"
		/// Currency="840"&gt;12.50&lt;/Total&gt; when no currency is set. The value is escaped with
		/// SecurityElement.Escape; the name is not.
		/// </summary>
		private int AppendXmlElement(TextBuilder target, string name, string value, string dataType) {
			int retVal = 0;
			if (this.B(value) == 0) return 0;
			TextBuilder element = new TextBuilder();
			element.H("<");
			element.P(name);
			element.P(" DataType=\"");
			element.P(dataType);
			if (this.H(dataType, "Money") == 0) {
				element.P("\" Currency=\"");
				element.P(this.B(base.F()) == 0 ? "840" : base.F());
			}
			element.P("\">");
			element.P(System.Security.SecurityElement.Escape(value));
			element.P("</");
			element.P(name);
			element.P(">\n");
			target.P(element.G());
			return retVal;
		}

		/// <summary>
		/// Checks the same fields that the Address block under BillTo writes. Keep the two in step,
		/// or an address could be skipped or written empty.
		/// </summary>
		private bool IsBillingAddressEmpty() {
			return B(GetFieldValue(27)) == 0 && B(GetFieldValue(28)) == 0 && B(GetFieldValue(31)) == 0 && B(GetFieldValue(29)) == 0 && B(GetFieldValue(30)) == 0 && B(GetFieldValue(25)) == 0 && B(GetFieldValue(26)) == 0 && B(GetFieldValue(7)) == 0 && B(GetFieldValue(32)) == 0;
		}

		/// <summary>
		/// Matches the four contact elements written directly under BillTo's Location.
		/// </summary>
		private bool IsBillingContactEmpty() {
			return B(GetFieldValue(33)) == 0 && B(GetFieldValue(24)) == 0 && B(GetFieldValue(35)) == 0 && B(GetFieldValue(34)) == 0;
		}

		/// <summary>
		/// Checks the fields that the Address block under ShipTo writes.
		/// </summary>
		private bool IsShippingAddressEmpty() {
			return B(GetFieldValue(38)) == 0 && B(GetFieldValue(39)) == 0 && B(GetFieldValue(42)) == 0 && B(GetFieldValue(40)) == 0 && B(GetFieldValue(41)) == 0 && B(GetFieldValue(36)) == 0 && B(GetFieldValue(37)) == 0 && B(GetFieldValue(43)) == 0;
		}

		/// <summary>
		/// Matches the two contact elements written under ShipTo's Location.
		/// </summary>
		private bool IsShippingContactEmpty() {
			return B(GetFieldValue(44)) == 0 && B(GetFieldValue(45)) == 0;
		}

		/// <summary>
		/// Builds a SOAP envelope whose body is a list of name=value request fields, sends it and
		/// parses the nvpReply. The subscription id is read back from the create or update reply
		/// key. For transaction types other than 0 and 1, the card, address and closer data are
		/// cleared first, so no payment details are sent.
		/// </summary>
		private int ExecuteSubscription() {
			int retVal = 0;
			TextBuilder retStr = new TextBuilder();
			if (this.GetTransactionType() == 0 || this.GetTransactionType() == 1) {
				if (this.B(this.GetCardExpiry()) > 0) this.y("card_issueNumber", this.GetCardExpiry());
				if (this.B(this.GetCardCode()) > 0) this.y("card_startMonth", this.GetCardCode());
				if (this.B(this.GetFirstName()) > 0) this.y("card_startYear", this.GetFirstName());
			}
			else {
				this.cardData.w();
				this.address.Reset();
				this.closer.Reset();
			}
			// The payment method is "check" when IsExpirationInvalid is true, otherwise "credit
			// card".
			if (this.IsExpirationInvalid()) this.y("subscription_paymentMethod", "check");
			else this.y("subscription_paymentMethod", "credit card");
			this.SetRequestFields();
			retStr.j();
			// Unless the ActionNames entry for this transaction type is "NULL", the entry plus
			// "_run" is set to true; an entry "X" gives "X_run". Type 0 with field 52 set also
			// turns on the auth and capture services, and type 2 marks the subscription as
			// cancelled.
			if (this.H(base.ActionNames.P(this.GetTransactionType()), "NULL") != 0) {
				retStr.H(base.ActionNames.P(this.GetTransactionType()));
				retStr.P("_run");
				this.y(retStr.G(), this.FormatTrueFalse(true));
				if (this.GetTransactionType() == 0 && this.B(this.GetFieldValue(52)) > 0) {
					this.y("ccAuthService_run", this.FormatTrueFalse(true));
					this.y("ccCaptureService_run", this.FormatTrueFalse(true));
				}
				else if (this.GetTransactionType() == 2) {
					this.y("recurringSubscriptionInfo_status", "cancel");
				}
			}
			TextBuilder xml = new TextBuilder();
			xml.P("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n");
			xml.P("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">\n");
			xml.P("  <soap:Header>\n");
			xml.P("    <wsse:Security mustUnderstand=\"1\" xmlns:wsse=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\">\n");
			xml.P("");
			this.d.r(xml, "wsse:Username", this.j());
			xml.P("        <wsse:Password Type=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText\">");
			xml.P(base.u());
			xml.P("</wsse:Password>\n");
			xml.P("      </wsse:UsernameToken>\n");
			xml.P("    </wsse:Security>\n");
			xml.P("  </soap:Header>\n");
			xml.P("  <soap:Body Id=\"MsgBody\">\n");
			xml.P("    <nvpRequest xmlns=\"urn:schemas-cybersource-com:transaction-data-1.28\">\n");
			// Each field becomes one name=value line, with no newline after the last. When logging
			// is enabled, values are appended through Pu instead of P.
			for (int i = 0; i < base.K(); i++) {
				FormField field = this.K(i);
				xml.P(field.n());
				xml.P("=");
				if (this.IsEnableLogging()) xml.Pu(field.O());
				else xml.P(field.O());
				if (i < base.K() - 1) {
					xml.P("\n");
				}
			}
			xml.P("</nvpRequest>");
			xml.P("</soap:Body></soap:Envelope>");
			this.VY(xml.K());
			// When the send fails, the reply is still parsed with PostPathRequest before the
			// exception is rethrown, so its fields stay available.
			try {
				this.ExecuteCapture();
			} catch (GatewayException e) {
				this.PostPathRequest(this.gatewayResponse.GetComments());
				throw e;
			}
			GatewayResponse2 response = new GatewayResponse2(null, new object());
			retStr.j();
			// A SOAP reply is parsed and its nvpReply text extracted, and a failure there becomes
			// error 513. Any other reply text is parsed as it is.
			if (this.gatewayResponse.Comments.PS("soap:Envelope")) {
				try {
					response.v(true);
					response.D(this.gatewayResponse.GetComments());
					response.Cr("/Envelope/Body/nvpReply");
					retStr.H(response.Dt());
				}
				catch (GatewayException) {
					throw new GatewayException(513, "Unable to parse response: Invalid XML");
				}
			}
			else retStr.H(this.gatewayResponse.GetComments());
			this.PostTransaction(retStr.G());
			if (this.GetTransactionType() == 0) {
				this.gatewayResponse.SetCustom(base.F("paySubscriptionCreateReply_subscriptionID"));
			}
			else {
				this.gatewayResponse.SetCustom(base.F("paySubscriptionUpdateReply_subscriptionID"));
			}
			return retVal;
		}

		/// <summary>
		/// Copies every request field into the name/value list used by ExecuteSubscription, then
		/// adds each ExtraNames entry that has a value. Fields 2 and 3 are formatted expiry parts,
		/// sent only when not empty.
		/// </summary>
		private int SetRequestFields() {
			int retVal = 0;
			for (int i = 0; i < base.RequestFields.P(); i++) {
				if (i == 2 || i == 3) {
					TextBuilder value = new TextBuilder();
					value.H(this.FormatExpirationDate(i));
					if (value.r() > 0) {
						this.y(this.GetRequestFieldName(i), value.G());
					}
				}
				else if (i == 49) {
					if (this.GetTransactionType() == 1) {
						this.y("recurringSubscriptionInfo_numberOfPaymentsToAdd", this.GetFieldValue(i));
					}
					else {
						this.y("recurringSubscriptionInfo_numberOfPayments", this.GetFieldValue(i));
					}
				}
				else if (this.B(this.GetFieldValue(i)) > 0 && this.H(this.GetRequestFieldName(i), "NULL") != 0) {
					this.y(this.GetRequestFieldName(i), this.GetFieldValue(i));
				}
			}
			for (int i = 0; i < ExtraNames.P(); i++) {
				if (this.B(this.H(i)) > 0) {
					this.y(this.q(i), this.H(i));
				}
			}
			return retVal;
		}
	}
}
