/*
 * Builds, sends and reads back recurring-billing and stored-payment requests in several wire
 * formats, chosen by which method the caller invokes. BuildCustomerRequest writes an XML document
 * whose operation element comes from GetQbmsTransactionType, IsExpirationInvalid and
 * GetTransactionType. The other three methods build a URL and form fields, send them with
 * ExecuteVoid and parse the reply into the response fields. Transaction type 3 gets its own
 * request and reply handling in the first four methods. ProcessUmTransaction also signs the
 * request and checks a signature returned in the reply.
 */
using System;

namespace PaymentGateway
{

	internal sealed partial class GatewayClient2 : PaymentGatewayProfile
	{
		/// <summary>
		/// Throws 593 before building anything when B of the customer id is 0. dateTime joins the
		/// six parts from T as p0-p1-p2Tp3:p4:p5, so parts Y, M, D, h, m, s give Y-M-DTh:m:s. Each
		/// d.r call takes its element name from GetRequestFieldName(n) and its value from
		/// GetFieldValue(n) with the same n.
		/// </summary>
		private int BuildCustomerRequest()
		{
			int result = 0;
			StringList dateParts;
			TextBuilder dateTime;
			TextBuilder request;
			GatewayException error;
			bool skip = !(((TextHelper)this).B(address.GetId()) == 0);
			if (!skip)
				throw new GatewayException(593, "The CustomerId property is required for this gateway.");
			dateParts = new StringList();
			dateTime = new TextBuilder();
			this.T(dateParts, true, true);
			dateTime.P(dateParts.P(0));
			dateTime.P("-");
			dateTime.P(dateParts.P(1));
			dateTime.P("-");
			dateTime.P(dateParts.P(2));
			dateTime.P("T");
			dateTime.P(dateParts.P(3));
			dateTime.P(":");
			dateTime.P(dateParts.P(4));
			dateTime.P(":");
			dateTime.P(dateParts.P(5));
			request = new TextBuilder();
			request.P("<?xml version=\"1.0\"?>\r\n");
			request.P("<?qbmsxml version=\"4.5\"?>\r\n");
			request.P("");
			request.P("<SignonMsgsRq>\r\n<SignonDesktopRq>\r\n");
			this.d.r(request, "ClientDateTime", dateTime.G());
			this.d.r(request, GetRequestFieldName(0), GetFieldValue(0));
			this.d.r(request, GetRequestFieldName(1), GetFieldValue(1));
			request.P("");
			// GetQbmsTransactionType 0 selects a wallet request, check-based when
			// IsExpirationInvalid is true and card-based otherwise. Type 1 selects scheduled
			// billing, and any other value throws 593. Within each, transaction types 0 to 3
			// choose Add, Mod, Del or Query, and any other type adds no operation element.
			skip = !(GetQbmsTransactionType() == 0);
			if (!skip)
			{
				skip = !IsExpirationInvalid();
				if (!skip)
				{
					skip = !(GetTransactionType() == 0);
					if (!skip)
					{
						request.P("<CustomerCheckWalletAddRq>\r\n");
						this.d.r(request, GetRequestFieldName(24), GetFieldValue(24));
						this.d.r(request, GetRequestFieldName(14), GetFieldValue(14));
						this.d.r(request, GetRequestFieldName(13), GetFieldValue(13));
						// Account class 1 writes the business block and every other class the
						// personal one. Both blocks carry field 16 under a different element name,
						// plus fields 25 and 26.
						skip = !(bankAccount.GetAccountClass() == 1);
						if (!skip)
						{
							request.P("\r\n  <BusinessPaymentInfo>\r\n");
							this.d.r(request, "BusinessDebitAccountType", GetFieldValue(16));
							this.d.r(request, GetRequestFieldName(25), GetFieldValue(25));
							this.d.r(request, GetRequestFieldName(26), GetFieldValue(26));
							request.P("\r\n  </BusinessPaymentInfo>\r\n");
						}
						else
						{
							request.P("\r\n  <PersonalPaymentInfo>\r\n");
							this.d.r(request, "PersonalDebitAccountType", GetFieldValue(16));
							this.d.r(request, GetRequestFieldName(25), GetFieldValue(25));
							this.d.r(request, GetRequestFieldName(26), GetFieldValue(26));
							request.P("\r\n  </PersonalPaymentInfo>\r\n");
						}
						this.d.r(request, GetRequestFieldName(34), GetFieldValue(34));
						request.P("\r\n</CustomerCheckWalletAddRq>\r\n");
					}
					else
					{
						skip = !(GetTransactionType() == 1);
						if (!skip)
						{
							request.P("<CustomerCheckWalletModRq>\r\n");
							// Mod, Del and Query requests identify the existing entry by field 60;
							// Add requests leave it out.
							this.d.r(request, "WalletEntryID", GetFieldValue(60));
							this.d.r(request, GetRequestFieldName(24), GetFieldValue(24));
							this.d.r(request, GetRequestFieldName(14), GetFieldValue(14));
							this.d.r(request, GetRequestFieldName(13), GetFieldValue(13));
							skip = !(bankAccount.GetAccountClass() == 1);
							if (!skip)
							{
								request.P("\r\n  <BusinessPaymentInfo>\r\n");
								this.d.r(request, "BusinessDebitAccountType", GetFieldValue(16));
								this.d.r(request, GetRequestFieldName(25), GetFieldValue(25));
								this.d.r(request, GetRequestFieldName(26), GetFieldValue(26));
								request.P("\r\n  </BusinessPaymentInfo>\r\n");
							}
							else
							{
								request.P("\r\n  <PersonalPaymentInfo>\r\n");
								this.d.r(request, "PersonalDebitAccountType", GetFieldValue(16));
								this.d.r(request, GetRequestFieldName(25), GetFieldValue(25));
								this.d.r(request, GetRequestFieldName(26), GetFieldValue(26));
								request.P("\r\n  </PersonalPaymentInfo>\r\n");
							}
							this.d.r(request, GetRequestFieldName(34), GetFieldValue(34));
							request.P("\r\n</CustomerCheckWalletModRq>\r\n");
						}
						else
						{
							skip = !(GetTransactionType() == 2);
							if (!skip)
							{
								request.P("<CustomerCheckWalletDelRq>\r\n");
								this.d.r(request, "WalletEntryID", GetFieldValue(60));
								this.d.r(request, GetRequestFieldName(24), GetFieldValue(24));
								request.P("\r\n</CustomerCheckWalletDelRq>\r\n");
							}
							else
							{
								skip = !(GetTransactionType() == 3);
								if (!skip)
								{
									request.P("<CustomerWalletQueryRq>\r\n");
									this.d.r(request, "WalletEntryID", GetFieldValue(60));
									this.d.r(request, GetRequestFieldName(24), GetFieldValue(24));
									request.P("\r\n</CustomerWalletQueryRq>\r\n");
								}
							}
						}
					}
				}
				else
				{
					skip = !(GetTransactionType() == 0);
					if (!skip)
					{
						request.P("<CustomerCreditCardWalletAddRq>\r\n");
						this.d.r(request, GetRequestFieldName(24), GetFieldValue(24));
						this.d.r(request, GetRequestFieldName(4), GetFieldValue(4));
						this.d.r(request, GetRequestFieldName(2), GetFieldValue(2));
						this.d.r(request, GetRequestFieldName(3), GetFieldValue(3));
						this.d.r(request, GetRequestFieldName(7), GetFieldValue(7));
						this.d.r(request, GetRequestFieldName(27), GetFieldValue(27));
						this.d.r(request, GetRequestFieldName(29), GetFieldValue(29));
						this.d.r(request, GetRequestFieldName(30), GetFieldValue(30));
						this.d.r(request, GetRequestFieldName(31), GetFieldValue(31));
						request.P("\r\n</CustomerCreditCardWalletAddRq>\r\n");
					}
					else
					{
						skip = !(GetTransactionType() == 1);
						if (!skip)
						{
							request.P("<CustomerCreditCardWalletModRq>\r\n");
							this.d.r(request, "WalletEntryID", GetFieldValue(60));
							this.d.r(request, GetRequestFieldName(24), GetFieldValue(24));
							this.d.r(request, GetRequestFieldName(2), GetFieldValue(2));
							this.d.r(request, GetRequestFieldName(3), GetFieldValue(3));
							this.d.r(request, GetRequestFieldName(7), GetFieldValue(7));
							this.d.r(request, GetRequestFieldName(27), GetFieldValue(27));
							this.d.r(request, GetRequestFieldName(29), GetFieldValue(29));
							this.d.r(request, GetRequestFieldName(30), GetFieldValue(30));
							this.d.r(request, GetRequestFieldName(31), GetFieldValue(31));
							request.P("\r\n</CustomerCreditCardWalletModRq>\r\n");
						}
						else
						{
							skip = !(GetTransactionType() == 2);
							if (!skip)
							{
								request.P("<CustomerCreditCardWalletDelRq>\r\n");
								this.d.r(request, "WalletEntryID", GetFieldValue(60));
								this.d.r(request, GetRequestFieldName(24), GetFieldValue(24));
								request.P("\r\n</CustomerCreditCardWalletDelRq>\r\n");
							}
							else
							{
								skip = !(GetTransactionType() == 3);
								if (!skip)
								{
									request.P("<CustomerWalletQueryRq>\r\n");
									this.d.r(request, "WalletEntryID", GetFieldValue(60));
									this.d.r(request, GetRequestFieldName(24), GetFieldValue(24));
									request.P("\r\n</CustomerWalletQueryRq>\r\n");
								}
							}
						}
					}
				}
			}
			else
			{
				skip = !(GetQbmsTransactionType() == 1);
				if (!skip)
				{
					skip = !(GetTransactionType() == 0);
					if (!skip)
					{
						request.P("<CustomerScheduledBillingAddRq>\r\n");
						this.d.r(request, GetRequestFieldName(24), GetFieldValue(24));
						this.d.r(request, GetRequestFieldName(56), GetFieldValue(56));
						// PaymentType and ScheduledBillingStatus are taken by name with base.c
						// rather than through GetFieldValue indexes. Add sends field 48 where Mod
						// sends field 47.
						this.d.r(request, "PaymentType", base.c("PaymentType"));
						this.d.r(request, GetRequestFieldName(46), GetFieldValue(46));
						this.d.r(request, GetRequestFieldName(50), GetFieldValue(50));
						this.d.r(request, GetRequestFieldName(51), GetFieldValue(51));
						this.d.r(request, GetRequestFieldName(48), GetFieldValue(48));
						this.d.r(request, "ScheduledBillingStatus", base.c("ScheduledBillingStatus"));
						this.d.r(request, GetRequestFieldName(58), GetFieldValue(58));
						request.P("\r\n</CustomerScheduledBillingAddRq>\r\n");
					}
					else
					{
						skip = !(GetTransactionType() == 1);
						if (!skip)
						{
							request.P("<CustomerScheduledBillingModRq>\r\n");
							this.d.r(request, "ScheduledBillingID", GetFieldValue(60));
							this.d.r(request, GetRequestFieldName(24), GetFieldValue(24));
							this.d.r(request, GetRequestFieldName(56), GetFieldValue(56));
							this.d.r(request, "PaymentType", base.c("PaymentType"));
							this.d.r(request, GetRequestFieldName(46), GetFieldValue(46));
							this.d.r(request, GetRequestFieldName(50), GetFieldValue(50));
							this.d.r(request, GetRequestFieldName(51), GetFieldValue(51));
							this.d.r(request, GetRequestFieldName(47), GetFieldValue(47));
							this.d.r(request, "ScheduledBillingStatus", base.c("ScheduledBillingStatus"));
							this.d.r(request, GetRequestFieldName(58), GetFieldValue(58));
							request.P("\r\n</CustomerScheduledBillingModRq>\r\n");
						}
						else
						{
							skip = !(GetTransactionType() == 2);
							if (!skip)
							{
								request.P("<CustomerScheduledBillingDelRq>\r\n");
								this.d.r(request, "ScheduledBillingID", GetFieldValue(60));
								this.d.r(request, GetRequestFieldName(24), GetFieldValue(24));
								request.P("\r\n</CustomerScheduledBillingDelRq>\r\n");
							}
							else
							{
								skip = !(GetTransactionType() == 3);
								if (!skip)
								{
									// The scheduled-billing query filters with a single
									// RelativeExpr that matches ScheduledBillingID to field 60.
									request.P("<CustomerScheduledBillingQueryRq>\r\n");
									request.P("  <RelativeExpr>\r\n");
									this.d.r(request, "RelativeOp", "Equals");
									this.d.r(request, "Name", "ScheduledBillingID");
									this.d.r(request, "Value", GetFieldValue(60));
									request.P("\r\n  </RelativeExpr>\r\n");
									request.P("\r\n</CustomerScheduledBillingQueryRq>\r\n");
								}
							}
						}
					}
				}
				else
				{
					throw new GatewayException(593, "Invalid QBMSTransactionType. See help for valid values.");
				}
			}
			request.P("");
			// For a query, address.Reset runs after its values have been written into the request
			// and before the request is sent.
			skip = !(GetTransactionType() == 3);
			if (!skip)
				address.Reset();
			VU("");
			VY(request.K());
			this.ExecuteCapture();
			PostPathRequest(gatewayResponse.GetComments());
			// The invoice number gets a comma separator only when B already reports it above 0.
			// The AVSZip value from the first reply message is then appended.
			skip = ((TextHelper)this).B(gatewayResponse.GetInvoiceNumber()) <= 0;
			if (!skip)
				gatewayResponse.InvoiceNumber.P(",");
			try
			{
				gatewayResponse.InvoiceNumber.P(base.F("/QBMSXML/QBMSXMLMsgsRs/[1]/AVSZip"));
			}
			catch (GatewayException ex)
			{
				error = ex;
			}

			// GatewayException from these path lookups is caught, so a reply that lacks a path
			// leaves that response field as it was instead of failing the call.
			try
			{
				// Wallet replies store WalletEntryID as the shipping method. A scheduled-billing
				// query reads both IDs from the nested ScheduledBilling element, and the other
				// scheduled-billing replies store only ScheduledBillingID as custom.
				skip = !(GetQbmsTransactionType() == 0);
				if (!skip)
				{
					gatewayResponse.SetShippingMethod(base.F("/QBMSXML/QBMSXMLMsgsRs/[1]/WalletEntryID"));
				}
				else
				{
					skip = !(GetTransactionType() == 3);
					if (!skip)
					{
						gatewayResponse.SetCustom(base.F("/QBMSXML/QBMSXMLMsgsRs/[1]/ScheduledBilling/ScheduledBillingID"));
						gatewayResponse.SetShippingMethod(base.F("/QBMSXML/QBMSXMLMsgsRs/[1]/ScheduledBilling/WalletEntryID"));
					}
					else
					{
						gatewayResponse.SetCustom(base.F("/QBMSXML/QBMSXMLMsgsRs/[1]/ScheduledBillingID"));
					}

				}
			}
			catch (GatewayException ex)
			{
				error = ex;
			}

			return result;
		}
		/// <summary>
		/// Only a URL for which url.G("evolvcc.dll") holds gets a query suffix: type 1 edit, 2
		/// delete, 3 request and any other add. The URL is re-filled from base.M() before the
		/// suffix is added, so in that case whatever Y changed serves only the test.
		/// </summary>
		private int BuildRecurringRequest()
		{
			int result = 0;
			TextBuilder url = new TextBuilder();
			url.H(base.M());
			url.Y();
			bool skip = !url.G("evolvcc.dll");
			if (!skip)
			{
				url.H(base.M());
				skip = !(GetTransactionType() == 1);
				if (!skip)
					url.P("?SJAPI_RecurringPaymentEdit");
				else
				{
					skip = !(GetTransactionType() == 2);
					if (!skip)
						url.P("?SJAPI_RecurringPaymentDelete");
					else
					{
						skip = !(GetTransactionType() == 3);
						if (!skip)
							url.P("?SJAPI_RecurringPaymentRequest");
						else
							url.P("?SJAPI_RecurringPaymentAdd");
					}

				}

			}
			L(url.G());
			PopulateFields(false);
			// Trackdata is sent only when ShouldSkipCard() is true and cardData.y() is false. Its
			// value comes from cardData.u(), with PH(1) applied when url.K("%") holds.
			skip = !ShouldSkipCard() || ((CardData)cardData).y();
			if (!skip)
			{
				url.j();
				url.H(cardData.u());
				skip = !url.K("%");
				if (!skip)
					url.PH(1);
				y("Trackdata", url.G());
			}
			skip = ((TextHelper)this).B(base.c()) <= 0;
			if (!skip)
			{
				y("szDeveloperSerialNumber", base.c());
			}
			ExecuteVoid();
			// Status index 1 is passed, so ParseSkipJackStatus reads the line right after the
			// first.
			ParseSkipJackStatus(1);
			return result;
		}
		/// <summary>
		/// For a query, the reply is split on CRLF. The first line fills ResponseFields, and
		/// statusIndex picks which following line fills ProfileResponseFields. statusIndex must lie
		/// between 1 and CustomerCode.n(), or 593 is thrown. With statusIndex 3 the loop discards
		/// two lines, so the fourth line overall is used. Other types post the whole reply with a
		/// comma separator, and every type ends with UpdateApprovalStatus.
		/// </summary>
		private int ParseSkipJackStatus(int statusIndex)
		{
			int result = 0;
			base.X.A();
			CardSplitter lines;
			int index;
			bool skip = !(GetTransactionType() == 3);
			if (!skip)
			{
				lines = new CardSplitter();
				lines.L(gatewayResponse.GetComments(), "\r\n");
				c(base.ResponseFields, lines.R(), ',', true);
				skip = statusIndex > 0 && !(statusIndex > gatewayResponse.CustomerCode.n());
				if (!skip)
					throw new GatewayException(593, "SkipJackStatusIndex is out of range. It must be a value between 1 and the value returned via ResponseText.");
				base.X.A();
				index = 1;
				while (index < statusIndex)
				{
					lines.R();
					index++;
				}

				this.C(base.ProfileResponseFields, lines.R(), ',', true, 20);
			}
			else
			{
				PostRequestWithSeparator(gatewayResponse.GetComments(), ',', true);
			}

			UpdateApprovalStatus();
			return result;
		}
		/// <summary>
		/// The URL starts from base.M() and takes one of two shapes. A query sends fields 0, 1 and
		/// 60, applies url.T at the position of recurring.asmx when found, and appends
		/// recurring.asmx/ with the action name. Every other type passes the position of .com plus
		/// 4, its length, to url.T and appends billing/transactioncentral/ with the action name.
		/// Both shapes add a slash first unless url.G("/") holds, and the action name is
		/// ActionNames indexed by the transaction type.
		/// </summary>
		private int SendRecurringRequest()
		{
			int result = 0;
			TextBuilder url = new TextBuilder();
			url.H(base.M());
			url.c();
			int position, typeIndex;
			GatewayResponse2 reader;
			TextBuilder body;
			bool skip = !(GetTransactionType() == 3);
			if (!skip)
			{
				y(GetRequestFieldName(0), GetFieldValue(0));
				y(GetRequestFieldName(1), GetFieldValue(1));
				y(GetRequestFieldName(60), GetFieldValue(60));
				position = url.l("recurring.asmx");
				skip = position == -1;
				if (!skip)
					url.T(0, position);
				skip = url.G("/");
				if (!skip)
					url.P("/");
				url.P("recurring.asmx/");
				url.P(base.ActionNames.P(GetTransactionType()));
			}
			else
			{
				skip = !IsExpirationInvalid();
				if (!skip)
					cardData.w();
				typeIndex = 0;
				typeIndex = ExtraNames.T("Type");
				// The Type entry is replaced only when IsExpirationInvalid is true and H of its
				// current value against "CC" gives 0. Bank account type 1 takes AccountTypes entry
				// 1, and every other type takes entry 0.
				skip = !IsExpirationInvalid() || H(H(typeIndex), "CC") != 0;
				if (!skip)
				{
					skip = !(bankAccount.GetAccountType() == 1);
					if (!skip)
						((BufferBase)this).N.T(typeIndex, base.AccountTypes.P(1));
					else
						((BufferBase)this).N.T(typeIndex, base.AccountTypes.P(0));

				}

				// Request field 50 is renamed before PopulateFields(false) runs: NextProcessDate
				// for an edit, StartDate for any other type.
				skip = !(GetTransactionType() == 1);
				if (!skip)
				{
					base.RequestFields.T(50, "NextProcessDate");
				}
				else
				{
					base.RequestFields.T(50, "StartDate");
				}

				PopulateFields(false);
				// RURL is sent with an empty value whenever B of its stored value is 0.
				skip = !(((TextHelper)this).B(base.c("RURL")) == 0);
				if (!skip)
				{
					y("RURL", "");
				}

				position = url.l(".com");
				skip = position == -1;
				if (!skip)
					url.T(0, position + 4);
				skip = url.G("/");
				if (!skip)
					url.P("/");
				url.P("billing/transactioncentral/");
				url.P(base.ActionNames.P(GetTransactionType()));
			}

			L(url.G());
			ExecuteVoid();
			skip = !(GetTransactionType() == 3);
			if (!skip)
			{
				this.r(base.ResponseFields, gatewayResponse.GetComments(), "/RecurringProfile/");
				this.x(base.ProfileResponseFields, gatewayResponse.GetComments(), "/RecurringProfile/", 20);
			}
			else
			{
				reader = new GatewayResponse2(null, new object());
				body = new TextBuilder();
				// An HTML reply is parsed with a separate GatewayResponse2, and only the text
				// under /html/body is kept. A parse failure becomes exception 513, while a reply
				// without html is posted as it stands.
				skip = !gatewayResponse.Comments.PS("html");
				if (!skip)
				{
					try
					{
						reader.v(true);
						reader.D(gatewayResponse.GetComments());
						reader.Cr("/html/body");
						body.H(reader.Dt());
					}
					catch (GatewayException)
					{
						throw new GatewayException(513, "Unable to parse response: Invalid XML");
					}

				}
				else
					body.H(gatewayResponse.GetComments());
				PostTransaction(body.G());
				UpdateApprovalStatus();
			}

			// IsEnabled is set only when B of the custom value is greater than 1; otherwise it is
			// left unchanged.
			skip = ((TextHelper)this).B(gatewayResponse.GetCustom()) <= 1;
			if (!skip)
				gatewayResponse.SetIsEnabled(true);
			return result;
		}
		/// <summary>
		/// Builds form fields, optionally signs them, sends them and verifies UMresponseHash when
		/// the reply carries it. Only type 0 sets field 54 here, before PopulateFields(false):
		/// check:sale when IsExpirationInvalid is true, and sale otherwise.
		/// </summary>
		private int ProcessUmTransaction()
		{
			int result = 0;
			TextBuilder hashValue = new TextBuilder();
			TextBuilder seed;
			Deadline seedSource;
			HashBuilder hash;
			TextBuilder responseHash;
			CardSplitter parts;
			bool skip = !(GetTransactionType() == 0);
			if (!skip)
			{
				skip = !IsExpirationInvalid();
				if (!skip)
					y(GetRequestFieldName(54), "check:sale");
				else
					y(GetRequestFieldName(54), "sale");
			}

			PopulateFields(false);
			// Card-present fields are added only when cardData.y() is false. UMtermtype is copied
			// only when already set, and UMcontactless only when cardData.L() is 6.
			skip = ((CardData)cardData).y();
			if (!skip)
			{
				y("UMcardpresent", "true");
				skip = ((TextHelper)this).B(base.c("UMtermtype")) <= 0;
				if (!skip)
				{
					y("UMtermtype", base.c("UMtermtype"));
				}

				skip = !(cardData.L() == 6);
				if (!skip)
				{
					y("UMcontactless", "yes");
				}

			}

			// The request is signed only when B of w() is above 0. The hash covers field 54, w(),
			// K(), the transaction key and a seed from Deadline, joined with colons. UMhash is
			// sent as s/seed/hash/y.
			skip = ((TextHelper)this).B(this.w()) <= 0;
			if (!skip)
			{
				seed = new TextBuilder();
				seedSource = new Deadline();
				seedSource.w();
				seed.H(seedSource.T(""));
				hash = new HashBuilder();
				hash.H(GetFieldValue(54));
				hash.P(":");
				hash.P(this.w());
				hash.P(":");
				hash.P(this.K());
				hash.P(":");
				hash.P(GetTransactionKey());
				hash.P(":");
				hash.P(seed.G());
				hash.s();
				hash.w();
				hashValue.j();
				hashValue.H("s/");
				hashValue.P(seed.G());
				hashValue.P("/");
				hashValue.P(hash.G());
				hashValue.P("/y");
				y("UMhash", hashValue.G());
			}

			ExecuteVoid();
			PostTransaction(gatewayResponse.GetComments());
			gatewayResponse.CollectFields();
			responseHash = new TextBuilder();
			responseHash.j();
			responseHash.H(base.F("UMresponseHash"));
			// The reply hash is checked only when a signing value was present and the reply
			// carried UMresponseHash. The value is split on slashes, and its first part picks the
			// algorithm: m or s, with any other value throwing 519. The second part joins w(),
			// UMresult and the shipping method in the recomputed input. The third part must match
			// the result, or 593 is thrown.
			skip = ((TextHelper)this).B(this.w()) <= 0 || !(responseHash.r() > 0);
			if (!skip)
			{
				hash = new HashBuilder();
				responseHash.P();
				parts = new CardSplitter();
				parts.L(responseHash.G(), "/");
				hashValue.H(parts.R());
				hash.H(this.w());
				hash.P(":");
				hash.P(base.F("UMresult"));
				hash.P(":");
				hash.P(gatewayResponse.GetShippingMethod());
				hash.P(":");
				hash.P(parts.R());
				skip = !(H(hashValue.G(), "m") == 0);
				if (!skip)
				{
					hash.M();
					hash.w();
				}
				else
				{
					skip = !(H(hashValue.G(), "s") == 0);
					if (!skip)
					{
						hash.s();
						hash.w();
					}
					else
					{
						throw new GatewayException(519, "Invalid Response hash algorithm returned.");
					}
				}

				skip = H(hash.G(), parts.R()) == 0;
				if (!skip)
					throw new GatewayException(593, "Computed hash does not match the hash value returned in the response.");
			}

			// result stays 0, so the method returns 0 whenever it does not throw.
			return result;
		}
	}
}
