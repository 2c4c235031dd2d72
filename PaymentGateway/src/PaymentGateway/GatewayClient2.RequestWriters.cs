/*
 * Builds the outgoing request for several gateway formats, sends it and copies parts of the reply
 * into response values. SendProfileRequest writes an XML profile document. SendNameValueRequest
 * and SendPaymentRequest join the collected form fields into '&'-separated bodies. SendSoapRequest
 * assembles a SOAP envelope from the Write* helpers. BuildParmList packs name~value| pairs into
 * one PARMLIST field that ParseResponse splits again afterwards. The senders hand their body to VY
 * and call ExecuteCapture (BuildParmList uses y and ExecuteVoid instead), then read the reply text
 * from gatewayResponse.GetComments(), so request fields must be set before any sender runs.
 */
using System;
using System.Text;
namespace PaymentGateway
{
	internal sealed partial class GatewayClient2 : PaymentGatewayProfile
	{
		/// <summary>
		/// Writes the XML Profile request element by element, sends it with custom headers, and for
		/// transaction type 3 copies the returned expiration date into response values 30 and 29.
		/// The return value is always 0; failures surface only as a GatewayException.
		/// </summary>
		private int SendProfileRequest()
		{
			int result = 0;
			TextBuilder request = new TextBuilder();
			request.P("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>");
			request.P("<Request>");
			request.P("<Profile>");
			// The two connection credentials and fields 1 and 0 go through d.y with a true flag,
			// while most later fields go through d.r.
			this.d.y(request, "OrbitalConnectionUsername", this.fieldBuffer.G(), true);
			this.d.y(request, "OrbitalConnectionPassword", passwordBuffer.G(), true);
			this.d.y(request, GetRequestFieldName(1), GetFieldValue(1), true);
			this.d.y(request, GetRequestFieldName(0), GetFieldValue(0), true);
			this.d.r(request, GetRequestFieldName(25), GetFieldValue(25));
			// Field 24 is sent only for transaction type 0; for every other type d.r receives an
			// empty string instead of the field value.
			this.d.r(request, GetRequestFieldName(24), GetTransactionType() == 0 ? GetFieldValue(24) : "");
			this.d.r(request, GetRequestFieldName(60), GetFieldValue(60));
			this.d.r(request, GetRequestFieldName(27), GetFieldValue(27));
			this.d.r(request, GetRequestFieldName(28), GetFieldValue(28));
			this.d.r(request, GetRequestFieldName(29), GetFieldValue(29));
			this.d.r(request, GetRequestFieldName(30), GetFieldValue(30));
			this.d.r(request, GetRequestFieldName(31), GetFieldValue(31));
			this.d.r(request, GetRequestFieldName(33), GetFieldValue(33));
			this.d.r(request, GetRequestFieldName(34), GetFieldValue(34));
			this.d.r(request, GetRequestFieldName(32), GetFieldValue(32));
			this.d.r(request, GetRequestFieldName(54), GetFieldValue(54));
			// These two indicators come from GetMessage and GetStatus rather than from the
			// numbered request fields.
			this.d.r(request, "CustomerProfileOrderOverrideInd", GetMessage());
			this.d.r(request, "CustomerProfileFromOrderInd", this.GetStatus());
			this.d.r(request, GetRequestFieldName(58), GetFieldValue(58));
			this.d.r(request, GetRequestFieldName(46), GetFieldValue(46));
			// When IsExpirationInvalid is true and H of the configured CustomerAccountType against
			// "CC" yields 0, "EC" is written in its place; in every other case the configured
			// value is passed through unchanged.
			if (IsExpirationInvalid() && H(base.c("CustomerAccountType"), "CC") == 0)
			{
				this.d.r(request, "CustomerAccountType", "EC");
			}
			else
			{
				this.d.r(request, "CustomerAccountType", base.c("CustomerAccountType"));
			}
			this.d.r(request, "Status", base.c("Status"));
			// When IsExpirationInvalid is true the ECP fields 14, the account type, 13 and
			// ECPBankPmtDlv are written, and the card number and expiration fields of the else
			// branch are not.
			if (IsExpirationInvalid())
			{
				this.d.y(request, GetRequestFieldName(14), GetFieldValue(14), true);
				// ECPAccountType comes from two bank account values. Class 0 with type 1 gives
				// "S", and class 0 with any other type gives "C". A nonzero class with type 0
				// gives "X", and a nonzero class with any other type throws 593.
				if (bankAccount.GetAccountClass() == 0)
				{
					if (bankAccount.GetAccountType() == 1)
					{
						this.d.r(request, "ECPAccountType", "S");
					}
					else
					{
						this.d.r(request, "ECPAccountType", "C");
					}
				}
				else
				{
					if (bankAccount.GetAccountType() == 0)
					{
						this.d.r(request, "ECPAccountType", "X");
					}
					else
					{
						throw new GatewayException(593, "Business Savings accounts are not supported by this gateway.");
					}
				}
				this.d.y(request, GetRequestFieldName(13), GetFieldValue(13), true);
				this.d.y(request, "ECPBankPmtDlv", base.c("ECPBankPmtDlv"), true);
			}
			else
			{
				// Field 4 is left out only when the transaction type is 3 and B of GetLoginId() is
				// nonzero; every other case writes it.
				if (!(GetTransactionType() == 3 && ((TextHelper)this).B(GetLoginId()) != 0))
				{
					this.d.r(request, GetRequestFieldName(4), GetFieldValue(4));
				}
				// Field 2 gets "0000" when B of the formatted expiration date is 0. When H of that
				// date against "0100" yields 0, field 2 is not written at all. Any other date is
				// written as formatted.
				if (((TextHelper)this).B(FormatExpirationDate(2)) == 0)
				{
					this.d.r(request, GetRequestFieldName(2), "0000");
				}
				else if (H(FormatExpirationDate(2), "0100") != 0)
				{
					this.d.r(request, GetRequestFieldName(2), FormatExpirationDate(2));
				}
			}
			this.d.r(request, "MBType", base.c("MBType"));
			this.d.r(request, "MBOrderIdGenerationMethod", base.c("MBOrderIdGenerationMethod"));
			this.d.r(request, GetRequestFieldName(50), GetFieldValue(50));
			this.d.r(request, GetRequestFieldName(51), GetFieldValue(51));
			this.d.r(request, "MBRecurringNoEndDateFlag", base.c("MBRecurringNoEndDateFlag"));
			// A negative page index writes "~" through d.y, a positive one writes field 49, and an
			// index of exactly 0 writes nothing for field 49.
			if (customerProfile.GetPageIndex() < 0)
			{
				this.d.y(request, GetRequestFieldName(49), "~", true);
			}
			else if (customerProfile.GetPageIndex() > 0)
			{
				this.d.r(request, GetRequestFieldName(49), GetFieldValue(49));
			}
			this.d.r(request, GetRequestFieldName(48), GetFieldValue(48));
			// Extra name/value pairs are appended after the fixed fields. The six names already
			// written explicitly above are filtered out through H so they do not appear twice in
			// the Profile element.
			for (int index = 0; index < ExtraNames.P(); index++)
			{
				if (H(ExtraNames.P(index), "CustomerAccountType") != 0 && H(ExtraNames.P(index), "MBOrderIdGenerationMethod") != 0 && H(ExtraNames.P(index), "ECPBankPmtDlv") != 0 && H(ExtraNames.P(index), "Status") != 0 && H(ExtraNames.P(index), "MBType") != 0 && H(ExtraNames.P(index), "MBRecurringNoEndDateFlag") != 0)
				{
					this.d.r(request, q(index), H(index));
				}
			}
			request.P("</Profile>");
			request.P("</Request>");
			// The headers are built as CRLF-separated lines; the last fixed line has no trailing
			// CRLF, so an optional line can be added after a leading CRLF.
			TextBuilder headers = new TextBuilder();
			headers.P("Content-Transfer-Encoding: text\r\n");
			headers.P("MIME-Version: 1.0\r\n");
			headers.P("Request-Number: 1\r\n");
			headers.P("Document-Type: Request\r\n");
			headers.P("Interface-Version: EvsaVel E-Payment Integrator V6");
			// When B of GetInvoiceNumber() is positive, that value is appended as one more header
			// line after a CRLF.
			if (((TextHelper)this).B(GetInvoiceNumber()) > 0)
			{
				headers.P("\r\n");
				headers.P(GetInvoiceNumber());
			}
			// The header text, the content type and the request body are passed to Vn, VU and VY
			// before ExecuteCapture runs.
			Vn(headers.G());
			VU("application/PTI60");
			VY(request.K());
			// PostPathRequest is called with the reply text both when ExecuteCapture throws and
			// when it succeeds, so the reply is processed even before the exception is passed on.
			try
			{
				this.ExecuteCapture();
			}
			catch (GatewayException ex)
			{
				PostPathRequest(gatewayResponse.GetComments());
				throw ex;
			}
			PostPathRequest(gatewayResponse.GetComments());
			// For type 3 the returned CCExpireDate is split only when r reports 4 for it: Pe(2)
			// goes to response value 30, and the text left after T(0, 2) goes to value 29. Any
			// other r result leaves both values untouched.
			if (GetTransactionType() == 3)
			{
				TextBuilder expiration = new TextBuilder();
				expiration.H(base.F("/Response/ProfileResp/CCExpireDate"));
				if (expiration.r() == 4)
				{
					SetResponseValue(30, expiration.Pe(2));
					expiration.T(0, 2);
					SetResponseValue(29, expiration.G());
				}
			}
			return result;
		}
		/// <summary>
		/// Sends the collected form fields as a text/namevalue body with custom headers, then
		/// appends the AVSZIP reply value to the response invoice number. For type 3 it also splits
		/// EXPDATE into response values 30 and 29 in the same way as the profile request.
		/// </summary>
		private int SendNameValueRequest()
		{
			int result = 0;
			TextBuilder headers = new TextBuilder();
			TextBuilder buffer = new TextBuilder();
			VU("text/namevalue");
			headers.H("X-VPS-VIT-CLIENT-CERTIFICATION-ID: CLIENT_CERTIFICATION_ID\n");
			headers.P("X-VPS-CLIENT-TIMEOUT: ");
			// The client timeout header value comes from the ITimeoutProvider implementation's
			// s().
			headers.e(((ITimeoutProvider)this).s());
			headers.P("\n");
			headers.P("X-VPS-VIT-Integration-Product: InPay\n");
			headers.P("X-VPS-VIT-Integration-Version: 6.0");
			// The request id header is added only when B of GetTerminalId() is positive; it is
			// preceded by "\n" because the previous header has no line end.
			if (((TextHelper)this).B(GetTerminalId()) > 0)
			{
				headers.P("\nX-VPS-REQUEST-ID: ");
				headers.P(GetTerminalId());
			}
			if (((TextHelper)this).B(GetInvoiceNumber()) > 0)
			{
				headers.P("\r\n");
				headers.P(GetInvoiceNumber());
			}
			Vn(headers.G());
			// For transaction type 2, cardData.w() runs before PopulateFields, so it runs before
			// the fields are collected.
			if (GetTransactionType() == 2)
			{
				cardData.w();
			}
			// TRXTYPE is set to "R" before PopulateFields, which is then called with false.
			y("TRXTYPE", "R");
			PopulateFields(false);
			// When cardData.y() is false, an extra field is added whose name is "SWIPE[" plus the
			// number B returns for cardData.u() plus "]", and whose value is cardData.u() itself.
			if (!((CardData)cardData).y())
			{
				buffer.j();
				buffer.H("SWIPE[");
				buffer.e(((TextHelper)this).B(cardData.u()));
				buffer.P("]");
				y(buffer.G(), cardData.u());
			}
			// USER is added from j() only when ExtraNames.T("USER") is negative, so a USER value
			// supplied as an extra is not joined by a second one.
			if (ExtraNames.T("USER") < 0)
			{
				y("USER", j());
			}
			// Each collected FormField contributes its n() and O() joined by '='. With two fields
			// the body reads n0=O0&n1=O1.
			ByteBuilder body = new ByteBuilder();
			for (int index = 0; index < base.K(); index++)
			{
				FormField field = this.K(index);
				body.j(field.n());
				body.j("=");
				body.j(field.O());
				// '&' is written only between fields, so the body has no trailing separator,
				// unlike the payment body.
				if (index < base.K() - 1)
				{
					body.j("&");
				}
			}
			this.w(0);
			VY(body.D());
			this.ExecuteCapture();
			PostTransaction(gatewayResponse.GetComments());
			// The shared buffer is reused here: the response's current invoice number is followed
			// by the AVSZIP reply value and stored back as the invoice number.
			buffer.j();
			buffer.H(gatewayResponse.GetInvoiceNumber());
			buffer.P(base.F("AVSZIP"));
			gatewayResponse.SetInvoiceNumber(buffer.G());
			if (GetTransactionType() == 3)
			{
				buffer.j();
				buffer.P(base.F("EXPDATE"));
				SetResponseValue(30, buffer.Pe(2));
				buffer.T(0, 2);
				SetResponseValue(29, buffer.G());
			}
			return result;
		}
		/// <summary>
		/// Sends the collected fields as an '&amp;'-terminated body ending in "endofdata&amp;",
		/// then calls CollectFields on the response. Transaction type 2 sends only four fixed
		/// fields. Every other type sends everything PopulateFields gathers.
		/// </summary>
		private int SendPaymentRequest()
		{
			int result = 0;
			// For type 2 the card data, the address, the transaction key and the merchant id are
			// cleared before any field is gathered.
			if (GetTransactionType() == 2)
			{
				cardData.w();
				address.Reset();
				SetTransactionKey("");
				SetMerchantId("");
			}
			// The pg_avs_method extra is adjusted only for types 1 and 2 or when
			// IsExpirationInvalid is true, and only when ExtraNames.T finds it at a non-negative
			// index.
			if (GetTransactionType() == 1 || GetTransactionType() == 2 || IsExpirationInvalid())
			{
				int avsIndex = ExtraNames.T("pg_avs_method");
				if (avsIndex >= 0)
				{
					if (IsExpirationInvalid())
					{
						// When IsExpirationInvalid is true, a value for which H against "11111"
						// yields 0 is replaced with "00000"; any other value is kept.
						if (H(((BufferBase)this).ExtraValues.P(avsIndex), "11111") == 0)
						{
							((BufferBase)this).ExtraValues.T(avsIndex, "00000");
						}
					}
					else
					{
						// When IsExpirationInvalid is false, both the name and the value at that
						// index are blanked, which drops the pair from the extras rather than
						// removing its slot.
						ExtraNames.T(avsIndex, "");
						((BufferBase)this).ExtraValues.T(avsIndex, "");
					}
				}
			}
			// Type 2 adds fields 0, 1, 54 and 60 directly and skips PopulateFields.
			if (GetTransactionType() == 2)
			{
				y(GetRequestFieldName(0), GetFieldValue(0));
				y(GetRequestFieldName(1), GetFieldValue(1));
				y(GetRequestFieldName(54), GetFieldValue(54));
				y(GetRequestFieldName(60), GetFieldValue(60));
			}
			else
			{
				PopulateFields(false);
				// For type 0, field 54 is set after PopulateFields, so it replaces any value
				// gathered there: "20" when IsExpirationInvalid is true, "10" otherwise.
				if (GetTransactionType() == 0)
				{
					if (IsExpirationInvalid())
					{
						y(GetRequestFieldName(54), "20");
					}
					else
					{
						y(GetRequestFieldName(54), "10");
					}
				}
			}
			// Every field, including the last, is followed by '&'; the fixed "endofdata&" then
			// closes the body.
			TextBuilder body = new TextBuilder();
			for (int index = 0; index < base.K(); index++)
			{
				FormField field = this.K(index);
				body.Pm(field.n());
				body.m('=');
				body.Pm(field.O());
				body.m('&');
			}
			body.P("endofdata&");
			VY(body.K());
			this.ExecuteCapture();
			PostTransaction(gatewayResponse.GetComments());
			gatewayResponse.CollectFields();
			return result;
		}
		/// <summary>
		/// Builds a SOAP 1.1 envelope for one customer or stored card operation, sends it with a
		/// quoted SoapAction header, and for type 3 maps the returned element into
		/// ProfileResponseFields and the shipping address. On a GatewayException it tries to read a
		/// message from the reply before rethrowing.
		/// </summary>
		protected internal int SendSoapRequest()
		{
			int result = 0;
			TextBuilder envelope = new TextBuilder();
			TextBuilder soapAction = new TextBuilder();
			TextBuilder operation = new TextBuilder();
			envelope.P("<?xml version=\"1.0\"?>\r\n");
			envelope.P("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">\r\n");
			envelope.P("<soap:Body>\r\n");
			// A selector value of 1 chooses the customer operations; any other value chooses the
			// stored card operations. Within each group, transaction type 0 creates, 1 updates, 2
			// deletes, and 3 or any other value reads.
			if (GetPaymentWorkSuiteTransactionType() == 1)
			{
				switch (GetTransactionType())
				{
					case 0:
						operation.H("CreateCustomer");
						soapAction.H("http://3DSI.org/WebServices/CreditCardManagement/ICreditCardManagement/CreateCustomer");
						// WriteRequestHeader leaves the operation element open, and the name held
						// in operation is used after the switch to write the matching closing tag.
						WriteRequestHeader(envelope, operation.G());
						envelope.P("<createCustomerParams>\r\n");
						WriteCustomerElement(envelope);
						WriteLocationIdentifier(envelope);
						envelope.P("</createCustomerParams>\r\n");
						break;
					case 1:
						operation.H("UpdateCustomer");
						soapAction.H("http://3DSI.org/WebServices/CreditCardManagement/ICreditCardManagement/UpdateCustomer");
						// For update, delete and get customer, address.SetId receives field 60
						// before the header and body are written.
						address.SetId(GetFieldValue(60));
						WriteRequestHeader(envelope, operation.G());
						envelope.P("<updateCustomerParams>\r\n");
						WriteCustomerElement(envelope);
						WriteLocationIdentifier(envelope);
						envelope.P("</updateCustomerParams>\r\n");
						break;
					case 2:
						operation.H("DeleteCustomer");
						soapAction.H("http://3DSI.org/WebServices/CreditCardManagement/ICreditCardManagement/DeleteCustomer");
						address.SetId(GetFieldValue(60));
						WriteRequestHeader(envelope, operation.G());
						envelope.P("<deleteCustomerParams>\r\n");
						WriteCustomerIdentifier(envelope);
						envelope.P("</deleteCustomerParams>\r\n");
						break;
					case 3:
					// Unknown transaction types fall into the read branch together with type 3.
					default:
						operation.H("GetCustomer");
						soapAction.H("http://3DSI.org/WebServices/CreditCardManagement/ICreditCardManagement/GetCustomer");
						address.SetId(GetFieldValue(60));
						WriteRequestHeader(envelope, operation.G());
						envelope.P("<getCustomerParams>\r\n");
						WriteCustomerIdentifier(envelope);
						envelope.P("</getCustomerParams>\r\n");
						break;
				}
			}
			else
			{
				switch (GetTransactionType())
				{
					case 0:
						operation.H("AddStoredCreditCard");
						soapAction.H("http://3DSI.org/WebServices/CreditCardManagement/ICreditCardManagement/AddStoredCreditCard");
						WriteRequestHeader(envelope, operation.G());
						envelope.P("<addStoredCardParams>\r\n");
						WriteCreditCardElement(envelope);
						WriteCustomerIdentifier(envelope);
						envelope.P("</addStoredCardParams>\r\n");
						break;
					case 1:
						operation.H("UpdateStoredCreditCard");
						soapAction.H("http://3DSI.org/WebServices/CreditCardManagement/ICreditCardManagement/UpdateStoredCreditCard");
						WriteRequestHeader(envelope, operation.G());
						envelope.P("<updateStoredCardParams>\r\n");
						WriteCreditCardElement(envelope);
						WriteCustomerIdentifier(envelope);
						envelope.P("</updateStoredCardParams>\r\n");
						break;
					case 2:
						operation.H("DeleteStoredCreditCard");
						soapAction.H("http://3DSI.org/WebServices/CreditCardManagement/ICreditCardManagement/DeleteStoredCreditCard");
						WriteRequestHeader(envelope, operation.G());
						envelope.P("<deleteStoredCardParams>\r\n");
						WriteCustomerIdentifier(envelope);
						// Delete and get stored card also send field 60 as the Token element after
						// the customer identifier.
						this.WriteElement(envelope, "Token", GetFieldValue(60), "http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Parameters.CreditCardManagement");
						envelope.P("</deleteStoredCardParams>\r\n");
						break;
					case 3:
					default:
						operation.H("GetStoredCreditCard");
						soapAction.H("http://3DSI.org/WebServices/CreditCardManagement/ICreditCardManagement/GetStoredCreditCard");
						WriteRequestHeader(envelope, operation.G());
						envelope.P("<getStoredCreditCardParams>\r\n");
						WriteCustomerIdentifier(envelope);
						this.WriteElement(envelope, "RetrieveCardNumber", base.c("RetrieveCardNumber"), "http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Parameters.CreditCardManagement");
						this.WriteElement(envelope, "Token", GetFieldValue(60), "http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Parameters.CreditCardManagement");
						envelope.P("</getStoredCreditCardParams>\r\n");
						break;
				}
			}
			// After a type 3 body is built the address is reset; the reply parsing below fills it
			// again.
			if (GetTransactionType() == 3)
				address.Reset();
			TextBuilder headers = new TextBuilder();
			// Closes the operation element opened by WriteRequestHeader, then the Body and
			// Envelope elements.
			envelope.P("</");
			envelope.P(operation.G());
			envelope.P(">\r\n");
			envelope.P("</soap:Body>\r\n");
			envelope.P("</soap:Envelope>\r\n");
			// The SoapAction header value is the chosen action wrapped in double quotes; the
			// invoice number line is appended after a CRLF when B reports it as present.
			headers.H("SoapAction: \"");
			headers.P(soapAction.G());
			headers.P("\"");
			if (((TextHelper)this).B(GetInvoiceNumber()) > 0)
			{
				headers.P("\r\n");
				headers.P(GetInvoiceNumber());
			}
			Vn(headers.G());
			VU("text/xml; charset=utf-8");
			VY(envelope.K());
			try
			{
				this.ExecuteCapture();
			}
			catch (GatewayException ex)
			{
				// After PostPathRequest, the reply text goes to a new GatewayResponse2 reader.
				// When CC("") returns true, a new exception keeps ex.g() and takes its message
				// from Dt(). Otherwise the original exception is thrown again.
				PostPathRequest(gatewayResponse.GetComments());
				GatewayResponse2 reader = new GatewayResponse2(null, new object());
				reader.v(true);
				reader.D(gatewayResponse.GetComments());
				if (reader.CC(""))
				{
					reader.Cr("");
					throw new GatewayException(ex.g(), reader.Dt());
				}
				throw ex;
			}
			// Both branches run PostPathRequest and UpdateApprovalStatus; they differ only in
			// whether the type 3 data is read under the Customer or the CreditCard path.
			if (GetPaymentWorkSuiteTransactionType() == 1)
			{
				PostPathRequest(gatewayResponse.GetComments());
				UpdateApprovalStatus();
				if (GetTransactionType() == 3)
				{
					// x maps elements under the Customer path into ProfileResponseFields with 20
					// as its last argument, and ParseShippingAddress then reads the same prefix.
					this.x(base.ProfileResponseFields, gatewayResponse.GetComments(), "/Envelope/Body/[1]/[1]/Customer/", 20);
					ParseShippingAddress("/Envelope/Body/[1]/[1]/Customer/");
				}
			}
			else
			{
				PostPathRequest(gatewayResponse.GetComments());
				UpdateApprovalStatus();
				if (GetTransactionType() == 3)
				{
					this.x(base.ProfileResponseFields, gatewayResponse.GetComments(), "/Envelope/Body/[1]/[1]/CreditCard/", 20);
					ParseShippingAddress("/Envelope/Body/[1]/[1]/CreditCard/");
				}
			}
			return result;
		}
		/// <summary>
		/// Writes one element only when B of the value is nonzero and returns 0 without writing
		/// otherwise. When B of ns is 0 it hands the work to d.r and returns its result. In every
		/// other case it writes an opening tag built from name and ns, the value, the closing tag
		/// and a CRLF.
		/// </summary>
		private int WriteElement(TextBuilder output, string name, string value, string ns)
		{
			int result = 0;
			if (((TextHelper)this).B(value) == 0) return 0;
			if (((TextHelper)this).B(ns) == 0) return this.d.r(output, name, value);
			output.P("<");
			output.P(name);
			output.P("");
			output.P(ns);
			output.P("\">");
			output.P(value);
			output.P("</");
			output.P(name);
			output.P(">\r\n");
			return result;
		}
		/// <summary>
		/// Opens the operation element with its default namespace and writes the clientCredentials
		/// block: ClientCode from GetHost(), then fields 1 and 0. The operation element stays open
		/// for the caller to close.
		/// </summary>
		private int WriteRequestHeader(TextBuilder output, string operation)
		{
			int result = 0;
			output.P("<");
			output.P(operation);
			output.P(" xmlns=\"http://3DSI.org/WebServices/CreditCardManagement\">\r\n");
			output.P("<clientCredentials>");
			this.WriteElement(output, "ClientCode", this.GetHost(), "http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Definitions");
			this.WriteElement(output, GetRequestFieldName(1), GetFieldValue(1), "http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Definitions");
			this.WriteElement(output, GetRequestFieldName(0), GetFieldValue(0), "http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Definitions");
			output.P("</clientCredentials>");
			return result;
		}
		/// <summary>
		/// Writes the Customer element. The billing fields 27, 28, 29, 32, 31 and 30 and the
		/// shipping fields 38, 39, 40, 43, 42 and 41 are first gathered into inner and then
		/// wrapped. Customer Code comes from field 24 and Name from field 7.
		/// </summary>
		private int WriteCustomerElement(TextBuilder output)
		{
			int result = 0;
			TextBuilder inner = new TextBuilder();
			TextBuilder ns = new TextBuilder();
			ns.H("http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Definitions");
			output.P("<Customer xmlns=\"http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Parameters.CreditCardManagement\">");
			inner.j();
			this.d.r(inner, GetRequestFieldName(27), GetFieldValue(27));
			this.d.r(inner, GetRequestFieldName(28), GetFieldValue(28));
			this.d.r(inner, GetRequestFieldName(29), GetFieldValue(29));
			this.d.r(inner, GetRequestFieldName(32), GetFieldValue(32));
			this.d.r(inner, GetRequestFieldName(31), GetFieldValue(31));
			this.d.r(inner, GetRequestFieldName(30), GetFieldValue(30));
			// The gathered address text is passed as the value, so WriteElement's check on B of
			// that text decides whether a BillingAddress wrapper is written at all.
			this.WriteElement(output, "BillingAddress", inner.G(), ns.G());
			this.WriteElement(output, "Code", GetFieldValue(24), ns.G());
			this.WriteElement(output, "DisplayTransactionInfo", base.c("DisplayTransactionInfo"), ns.G());
			this.WriteElement(output, GetRequestFieldName(35), GetFieldValue(35), ns.G());
			this.WriteElement(output, "IsDefault", base.c("IsDefault"), ns.G());
			this.WriteElement(output, "IsShared", base.c("IsShared"), ns.G());
			this.WriteElement(output, "Name", GetFieldValue(7), ns.G());
			this.WriteElement(output, GetRequestFieldName(34), GetFieldValue(34), ns.G());
			// inner is reused for the shipping group, with j called before it is filled again.
			inner.j();
			this.d.r(inner, GetRequestFieldName(38), GetFieldValue(38));
			this.d.r(inner, GetRequestFieldName(39), GetFieldValue(39));
			this.d.r(inner, GetRequestFieldName(40), GetFieldValue(40));
			this.d.r(inner, GetRequestFieldName(43), GetFieldValue(43));
			this.d.r(inner, GetRequestFieldName(42), GetFieldValue(42));
			this.d.r(inner, GetRequestFieldName(41), GetFieldValue(41));
			this.WriteElement(output, "ShippingAddress", inner.G(), ns.G());
			this.WriteElement(output, "TransactionInfo", base.c("TransactionInfo"), ns.G());
			this.WriteElement(output, "Url", base.c("Url"), ns.G());
			output.P("</Customer>");
			return result;
		}
		/// <summary>
		/// Writes the CreditCard element with the same billing and shipping groups as
		/// WriteCustomerElement. It adds fields 4 and 8, a Cardholder group, field 2, the
		/// expiration from FormatExpirationDate(3), NameOnCard from field 7, field 58 and Token
		/// from field 60.
		/// </summary>
		private int WriteCreditCardElement(TextBuilder output)
		{
			int result = 0;
			TextBuilder inner = new TextBuilder();
			TextBuilder ns = new TextBuilder();
			ns.H("http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Definitions");
			output.P("<CreditCard xmlns=\"http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Parameters.CreditCardManagement\">");
			inner.j();
			this.d.r(inner, GetRequestFieldName(27), GetFieldValue(27));
			this.d.r(inner, GetRequestFieldName(28), GetFieldValue(28));
			this.d.r(inner, GetRequestFieldName(29), GetFieldValue(29));
			this.d.r(inner, GetRequestFieldName(32), GetFieldValue(32));
			this.d.r(inner, GetRequestFieldName(31), GetFieldValue(31));
			this.d.r(inner, GetRequestFieldName(30), GetFieldValue(30));
			this.WriteElement(output, "BillingAddress", inner.G(), ns.G());
			this.WriteElement(output, GetRequestFieldName(4), GetFieldValue(4), ns.G());
			this.WriteElement(output, GetRequestFieldName(8), GetFieldValue(8), ns.G());
			inner.j();
			// The Email wrapper is written only when B of field 33 is positive, so an empty email
			// leaves no empty Email tags in the Cardholder group.
			if (((TextHelper)this).B(GetFieldValue(33)) > 0)
			{
				inner.P("<Email>");
				this.d.r(inner, GetRequestFieldName(33), GetFieldValue(33));
				inner.P("</Email>");
			}
			this.d.r(inner, GetRequestFieldName(35), GetFieldValue(35));
			this.d.r(inner, GetRequestFieldName(25), GetFieldValue(25));
			this.d.r(inner, GetRequestFieldName(26), GetFieldValue(26));
			this.d.r(inner, GetRequestFieldName(34), GetFieldValue(34));
			this.WriteElement(output, "Cardholder", inner.G(), ns.G());
			this.WriteElement(output, GetRequestFieldName(2), GetFieldValue(2), ns.G());
			this.WriteElement(output, GetRequestFieldName(3), FormatExpirationDate(3), ns.G());
			this.WriteElement(output, "NameOnCard", GetFieldValue(7), ns.G());
			inner.j();
			this.d.r(inner, GetRequestFieldName(38), GetFieldValue(38));
			this.d.r(inner, GetRequestFieldName(39), GetFieldValue(39));
			this.d.r(inner, GetRequestFieldName(40), GetFieldValue(40));
			this.d.r(inner, GetRequestFieldName(43), GetFieldValue(43));
			this.d.r(inner, GetRequestFieldName(42), GetFieldValue(42));
			this.d.r(inner, GetRequestFieldName(41), GetFieldValue(41));
			this.WriteElement(output, "ShippingAddress", inner.G(), ns.G());
			this.WriteElement(output, "DisplayNotesDuringTransaction", base.c("DisplayNotesDuringTransaction"), ns.G());
			this.WriteElement(output, "FriendlyName", base.c("FriendlyName"), ns.G());
			this.WriteElement(output, GetRequestFieldName(58), GetFieldValue(58), ns.G());
			this.WriteElement(output, "Token", GetFieldValue(60), ns.G());
			output.P("</CreditCard>");
			return result;
		}
		/// <summary>
		/// Writes LocationIdentifier with LocationCode from GetPort() and MerchantCode from
		/// GetPath(). The inner elements use the definitions namespace, and the wrapper uses the
		/// parameters namespace.
		/// </summary>
		private int WriteLocationIdentifier(TextBuilder output)
		{
			int result = 0;
			TextBuilder inner = new TextBuilder();
			TextBuilder ns = new TextBuilder();
			ns.H("http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Definitions");
			inner.j();
			this.WriteElement(inner, "LocationCode", GetPort(), ns.G());
			this.WriteElement(inner, "MerchantCode", GetPath(), ns.G());
			this.WriteElement(output, "LocationIdentifier", inner.G(), "http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Parameters.CreditCardManagement");
			return result;
		}
		/// <summary>
		/// Writes CustomerIdentifier from field 24 as CustomerCode, plus the same LocationCode and
		/// MerchantCode values as WriteLocationIdentifier. Delete and get operations rely on it to
		/// name the customer.
		/// </summary>
		private int WriteCustomerIdentifier(TextBuilder output)
		{
			int result = 0;
			TextBuilder inner = new TextBuilder();
			TextBuilder ns = new TextBuilder();
			ns.H("http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Definitions");
			inner.j();
			this.WriteElement(inner, "CustomerCode", GetFieldValue(24), ns.G());
			this.WriteElement(inner, "LocationCode", GetPort(), ns.G());
			this.WriteElement(inner, "MerchantCode", GetPath(), ns.G());
			this.WriteElement(output, "CustomerIdentifier", inner.G(), "http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Parameters.CreditCardManagement");
			return result;
		}
		/// <summary>
		/// Resets closer and fills it from six ShippingAddress paths under the given prefix. The
		/// path is rebuilt from the prefix each time, and the value comes from M.
		/// </summary>
		private int ParseShippingAddress(string prefix)
		{
			int result = 0;
			TextBuilder path = new TextBuilder();
			closer.Reset();
			path.H(prefix);
			path.P("ShippingAddress/AddressLine1");
			// The mapping stands as written: AddressLine1 goes to SetItemCode, AddressLine2 to
			// SetUnitPrice, City to SetQuantity, PostalCode to SetTaxRate, CountryCode to
			// SetUnitOfMeasure and StateProvinceCode to SetDiscountAmount. Whatever reads closer
			// back must use the same pairing.
			closer.SetItemCode(M(path.G()));
			path.H(prefix);
			path.P("ShippingAddress/AddressLine2");
			closer.SetUnitPrice(M(path.G()));
			path.H(prefix);
			path.P("ShippingAddress/City");
			closer.SetQuantity(M(path.G()));
			path.H(prefix);
			path.P("ShippingAddress/PostalCode");
			closer.SetTaxRate(M(path.G()));
			path.H(prefix);
			path.P("ShippingAddress/CountryCode");
			closer.SetUnitOfMeasure(M(path.G()));
			path.H(prefix);
			path.P("ShippingAddress/StateProvinceCode");
			closer.SetDiscountAmount(M(path.G()));
			return result;
		}
		/// <summary>
		/// Gathers name~value| pairs for a customer or recurring operation into one PARMLIST field,
		/// sends it through ExecuteVoid, then parses the reply with ParseResponse and updates the
		/// approval status. Pairs whose value is empty by B are skipped by AppendNameValuePair.
		/// </summary>
		private int BuildParmList()
		{
			int result = 0;
			TextBuilder parms = new TextBuilder();
			AppendNameValuePair(parms, GetRequestFieldName(0), GetFieldValue(0));
			AppendNameValuePair(parms, GetRequestFieldName(1), GetFieldValue(1));
			// TERMS is always "Y", so that pair is appended on every call.
			AppendNameValuePair(parms, "TERMS", "Y");
			AppendNameValuePair(parms, GetRequestFieldName(62), GetFieldValue(62));
			// A selector value of 0 gives customer operations, 1 gives recurring operations, and
			// any other value throws 593 before anything is sent. Inside each group, transaction
			// types other than 0, 1 and 2 also throw 593.
			if (this.GetPayTraceTransactionType() == 0)
			{
				if (GetTransactionType() == 0 || GetTransactionType() == 1)
				{
					if (GetTransactionType() == 0)
					{
						AppendNameValuePair(parms, GetRequestFieldName(54), "CreateCustomer");
						AppendNameValuePair(parms, "CUSTID", GetFieldValue(24));
					}
					else
					{
						// An update sends the existing id from field 60 as CUSTID and the new id
						// from field 24 as NEWCUSTID, while a create sends field 24 as CUSTID.
						AppendNameValuePair(parms, GetRequestFieldName(54), "UpdateCustomer");
						AppendNameValuePair(parms, "CUSTID", GetFieldValue(60));
						AppendNameValuePair(parms, "NEWCUSTID", GetFieldValue(24));
					}
					// When IsExpirationInvalid is true, fields 14, 13 and 18 are sent instead of
					// fields 4, 2, 3, 5, 7, 9 and 10.
					if (IsExpirationInvalid())
					{
						AppendNameValuePair(parms, GetRequestFieldName(14), GetFieldValue(14));
						AppendNameValuePair(parms, GetRequestFieldName(13), GetFieldValue(13));
						AppendNameValuePair(parms, GetRequestFieldName(18), GetFieldValue(18));
					}
					else
					{
						AppendNameValuePair(parms, GetRequestFieldName(4), GetFieldValue(4));
						AppendNameValuePair(parms, GetRequestFieldName(2), GetFieldValue(2));
						AppendNameValuePair(parms, GetRequestFieldName(3), GetFieldValue(3));
						AppendNameValuePair(parms, GetRequestFieldName(5), GetFieldValue(5));
						AppendNameValuePair(parms, GetRequestFieldName(7), GetFieldValue(7));
						AppendNameValuePair(parms, GetRequestFieldName(9), GetFieldValue(9));
						AppendNameValuePair(parms, GetRequestFieldName(10), GetFieldValue(10));
					}
					AppendNameValuePair(parms, GetRequestFieldName(27), GetFieldValue(27));
					AppendNameValuePair(parms, GetRequestFieldName(28), GetFieldValue(28));
					AppendNameValuePair(parms, GetRequestFieldName(29), GetFieldValue(29));
					AppendNameValuePair(parms, GetRequestFieldName(30), GetFieldValue(30));
					AppendNameValuePair(parms, GetRequestFieldName(31), GetFieldValue(31));
					AppendNameValuePair(parms, GetRequestFieldName(32), GetFieldValue(32));
					AppendNameValuePair(parms, GetRequestFieldName(33), GetFieldValue(33));
					AppendNameValuePair(parms, GetRequestFieldName(36), GetFieldValue(36));
					AppendNameValuePair(parms, GetRequestFieldName(38), GetFieldValue(38));
					AppendNameValuePair(parms, GetRequestFieldName(39), GetFieldValue(39));
					AppendNameValuePair(parms, GetRequestFieldName(40), GetFieldValue(40));
					AppendNameValuePair(parms, GetRequestFieldName(41), GetFieldValue(41));
					AppendNameValuePair(parms, GetRequestFieldName(42), GetFieldValue(42));
					AppendNameValuePair(parms, GetRequestFieldName(43), GetFieldValue(43));
				}
				else if (GetTransactionType() == 2)
				{
					AppendNameValuePair(parms, GetRequestFieldName(54), "DeleteCustomer");
					AppendNameValuePair(parms, "CUSTID", GetFieldValue(60));
				}
				else
				{
					throw new GatewayException(593, "Invalid Transaction Type for Customer PayTraceTransactionType.");
				}
			}
			else if (this.GetPayTraceTransactionType() == 1)
			{
				if (GetTransactionType() == 0 || GetTransactionType() == 1)
				{
					if (GetTransactionType() == 0)
					{
						// A create sends TRANXTYPE Sale and field 50 as START. An update sends
						// field 60 as RECURID and the same field 50 as NEXT.
						AppendNameValuePair(parms, GetRequestFieldName(54), "CreateRecur");
						AppendNameValuePair(parms, "TRANXTYPE", "Sale");
						AppendNameValuePair(parms, "START", GetFieldValue(50));
					}
					else
					{
						AppendNameValuePair(parms, GetRequestFieldName(54), "UpdateRecur");
						AppendNameValuePair(parms, "RECURID", GetFieldValue(60));
						AppendNameValuePair(parms, "NEXT", GetFieldValue(50));
					}
					AppendNameValuePair(parms, "CUSTID", GetFieldValue(56));
					AppendNameValuePair(parms, GetRequestFieldName(48), GetFieldValue(48));
					AppendNameValuePair(parms, GetRequestFieldName(49), GetFieldValue(49));
					AppendNameValuePair(parms, GetRequestFieldName(46), GetFieldValue(46));
					AppendNameValuePair(parms, GetRequestFieldName(58), GetFieldValue(58));
				}
				else if (GetTransactionType() == 2)
				{
					AppendNameValuePair(parms, GetRequestFieldName(54), "DeleteRecur");
					// A recurring delete sends CUSTID from field 56 when B of GetLoginId() is 0,
					// and RECURID from field 60 otherwise, never both.
					if (((TextHelper)this).B(GetLoginId()) == 0)
					{
						AppendNameValuePair(parms, "CUSTID", GetFieldValue(56));
					}
					else
					{
						AppendNameValuePair(parms, "RECURID", GetFieldValue(60));
					}
				}
				else
				{
					throw new GatewayException(593, "Invalid Transaction Type for Recurring Billing PayTraceTransactionType.");
				}
			}
			else
			{
				throw new GatewayException(593, "Invalid PayTraceTransactionType value specified.");
			}
			// The extra pairs and INTEGRATORID from GetKey() come last. Example: with CUSTID "42"
			// the list begins with the pairs for fields 0 and 1, followed by TERMS~Y|.
			for (int index = 0; index < base.B(); index++)
			{
				AppendNameValuePair(parms, q(index), H(index));
			}
			AppendNameValuePair(parms, "INTEGRATORID", GetKey());
			y("PARMLIST", parms.G());
			ExecuteVoid();
			ParseResponse(gatewayResponse.GetComments());
			UpdateApprovalStatus();
			return result;
		}
		/// <summary>
		/// Appends name~value| to output and returns 0. Example: name CUSTID with value 42 adds
		/// "CUSTID~42|". When B of the value is 0, nothing is appended.
		/// </summary>
		private int AppendNameValuePair(TextBuilder output, string name, string value)
		{
			int result = 0;
			if (((TextHelper)this).B(value) == 0) return 0;
			output.P(name);
			output.P("~");
			output.P(value);
			output.P("|");
			return result;
		}
		/// <summary>
		/// Splits a reply of name~value| pairs and copies recognised values into response values. A
		/// reply that fails the checks on '|' and '~' sets value 9 to "-1" and value 10 to a fixed
		/// message, and the method returns.
		/// </summary>
		private int ParseResponse(string text)
		{
			int result = 0;
			TextBuilder response = new TextBuilder();
			response.H(text);
			if (!(response.r() > 0 && response.O('|') >= 0 && response.O('~') >= 0))
			{
				SetResponseValue(9, "-1");
				SetResponseValue(10, "The response from the PayTrace API was null.");
				return 0;
			}
			StringList names = new StringList();
			StringList values = new StringList();
			int start = -1;
			int end = -1;
			int separator = -1;
			TextBuilder part = new TextBuilder();
			// Each pass starts one past the previous '|', takes the name up to the '~' position
			// and the value up to the '|' position. The loop ends once M returns -1 for '|', so
			// any text after the last '|' yields no pair.
			while (end < response.r())
			{
				start = end + 1;
				end = response.M('|', start);
				if (end == -1) break;
				separator = response.M('~', start);
				part.H(response.G());
				part.T(start, separator);
				names.g(part.G());
				part.H(response.G());
				part.T(separator + 1, end);
				values.g(part.G());
			}
			// Names are matched against ResponseFields entries 0, 1, 2, 5, 3, 12, 4 and 7 in that
			// order. Unmatched names are ignored, and a repeated name is applied again, so its
			// last pair wins.
			for (int index = 0; index < names.P(); index++)
			{
				// For entry 0, the text before a '.' goes to values 9 and 0 and the text after it
				// to value 10 after c(). O must report a position above 0, so a result of 0 or -1
				// copies the whole value to 9 and 0.
				if (H(base.ResponseFields.P(0), names.P(index)) == 0)
				{
					part.H(values.P(index));
					int dot = part.O('.');
					if (dot > 0)
					{
						part.H(values.P(index));
						part.T(0, dot);
						SetResponseValue(9, part.G());
						part.H(values.P(index));
						part.T(0, dot);
						SetResponseValue(0, part.G());
						part.H(values.P(index));
						part.v(dot + 1);
						part.c();
						SetResponseValue(10, part.G());
					}
					else
					{
						SetResponseValue(9, values.P(index));
						SetResponseValue(0, values.P(index));
					}
				}
				else if (H(base.ResponseFields.P(1), names.P(index)) == 0)
				{
					// For entry 1, value 0 is first set to "0". The text before a '.' goes to
					// value 8 and the rest to value 1. Without a '.', only value 8 is set.
					part.H(values.P(index));
					int dot = part.O('.');
					SetResponseValue(0, "0");
					if (dot > 0)
					{
						part.H(values.P(index));
						part.T(0, dot);
						SetResponseValue(8, part.G());
						part.H(values.P(index));
						part.v(dot + 1);
						part.c();
						SetResponseValue(1, part.G());
					}
					else
					{
						SetResponseValue(8, values.P(index));
					}
				}
				else if (H(base.ResponseFields.P(2), names.P(index)) == 0)
				{
					// The remaining matched entries copy the value unchanged into the response
					// value with the same index as the entry.
					SetResponseValue(2, values.P(index));
				}
				else if (H(base.ResponseFields.P(5), names.P(index)) == 0)
				{
					SetResponseValue(5, values.P(index));
				}
				else if (H(base.ResponseFields.P(3), names.P(index)) == 0)
				{
					SetResponseValue(3, values.P(index));
				}
				else if (H(base.ResponseFields.P(12), names.P(index)) == 0)
				{
					SetResponseValue(12, values.P(index));
				}
				else if (H(base.ResponseFields.P(4), names.P(index)) == 0)
				{
					SetResponseValue(4, values.P(index));
				}
				else if (H(base.ResponseFields.P(7), names.P(index)) == 0)
				{
					SetResponseValue(7, values.P(index));
				}
			}
			return result;
		}
	}
}
