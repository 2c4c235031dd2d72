/*
 * Builds and sends recurring-billing, profile and transaction requests for several XML gateway
 * protocols, then maps the replies into gatewayResponse. Each Build method picks an operation from
 * GetTransactionType, and two of them also use a second record-kind selector. Each writes the XML
 * into a TextBuilder and passes its text to VY. It then calls ExecuteCapture, hands the reply
 * comments to PostPathRequest and stores reply values in numbered slots through SetResponseValue.
 * The other methods instead run PopulateFields(false), ExecuteVoid and PostTransaction, then
 * gatewayResponse.CollectFields.
 */
using System;

namespace PaymentGateway {
	internal sealed partial class GatewayClient2 : PaymentGatewayProfile {

/// <summary>
/// GetGoToBillingTransactionType picks the record kind: 1 company, 2 account or 0 transaction.
/// GetTransactionType picks the operation: 0 or 1 save, 2 delete, 3 get. Any other record kind
/// throws 593 before anything is sent. An operation value outside 0 to 3 writes no operation
/// element, but the envelope is still closed and sent.
/// </summary>
private int BuildSoapRequest()
{
	int rv = 0;
	
	// ao gathers the SOAPAction text and the optional invoice line, which are later passed to Vn.
	// aq gathers the envelope body, which is later passed to VY.
	TextBuilder ao = new TextBuilder();
	
	TextBuilder aq = new TextBuilder();
	
	
	
	aq.P("<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:ns1=\"urn:GTB\">");
	aq.P("<SOAP-ENV:Body>\r\n");
	
	
	if (this.GetGoToBillingTransactionType() == 1) // COMPANY
	{
		// Save and edit produce an identical saveCustomer request. Field 60 goes out as
		// customer_id and field 57 as customer_name. display_as, active and hidden come from
		// base.c settings of the same names.
		if (GetTransactionType() == 0 || GetTransactionType() == 1) // SAVE_COMPANY || EDIT_COMPANY
		{
			aq.P("<ns1:saveCustomer>\r\n");
			
			WriteMerchantAuth(aq);
			
			
			aq.P("  <saveCustomerRequest>\r\n");
			this.d.r(aq, "customer_id", GetFieldValue(60));
			
			this.d.r(aq, GetRequestFieldName(25), GetFieldValue(25));
			this.d.r(aq, GetRequestFieldName(26), GetFieldValue(26));
			this.d.r(aq, "customer_name", GetFieldValue(57));
			this.d.r(aq, "display_as", base.c("display_as"));
			this.d.r(aq, GetRequestFieldName(23), GetFieldValue(23));
			this.d.r(aq, GetRequestFieldName(27), GetFieldValue(27));
			this.d.r(aq, GetRequestFieldName(28), GetFieldValue(28));
			this.d.r(aq, GetRequestFieldName(29), GetFieldValue(29));
			this.d.r(aq, GetRequestFieldName(30), GetFieldValue(30));
			this.d.r(aq, "zip", GetFieldValue(31));
			this.d.r(aq, GetRequestFieldName(34), GetFieldValue(34));
			this.d.r(aq, GetRequestFieldName(33), GetFieldValue(33));
			this.d.r(aq, GetRequestFieldName(22), GetFieldValue(22));
			this.d.r(aq, GetRequestFieldName(19), GetFieldValue(19));
			this.d.r(aq, GetRequestFieldName(20), GetFieldValue(20));
			this.d.r(aq, "notes", GetFieldValue(58));
			this.d.r(aq, "active", base.c("active"));
			this.d.r(aq, "hidden", base.c("hidden"));
			aq.P("\r\n  </saveCustomerRequest>\r\n");
			
			
			aq.P("\r\n</ns1:saveCustomer>\r\n");
			
			
			// Exactly one SOAPAction is added per request, because the operation branches are
			// exclusive.
			ao.H("SOAPAction: \"https://secure.gotobilling.com/gateway/service/saveCustomer\"");
		}
		else if (GetTransactionType() == 2) // DELETE_COMPANY
		{
			aq.P("<ns1:deleteCustomer>\r\n");
			
			WriteMerchantAuth(aq);
			
			// Delete and get pass field 60 straight to d.r as the request element's value, with no
			// nested request block.
			this.d.r(aq, "deleteCustomerRequest", GetFieldValue(60));
			
			aq.P("\r\n</ns1:deleteCustomer>\r\n");
			
			
			ao.H("SOAPAction: \"https://secure.gotobilling.com/gateway/service/deleteCustomer\"");
		}
		else if (GetTransactionType() == 3) // GET_COMPANY
		{
			aq.P("<ns1:getCustomerById>\r\n");
			
			WriteMerchantAuth(aq);

			this.d.r(aq, "getCustomerByIdRequest", GetFieldValue(60));

			aq.P("\r\n</ns1:getCustomerById>\r\n");
			
			
			ao.H("SOAPAction: \"https://secure.gotobilling.com/gateway/service/getCustomerById\"");
		}
	}
	else if (this.GetGoToBillingTransactionType() == 2) // ACCOUNT
	{
		if (GetTransactionType() == 0 || GetTransactionType() == 1) // SAVE_ACCOUNT || EDIT_ACCOUNT
		{
			aq.P("<ns1:saveAccount>\r\n");
			WriteMerchantAuth(aq);
			
			
			aq.P("  <saveAccountRequest>\r\n");
			this.d.r(aq, "account_id", GetFieldValue(60));
			this.d.r(aq, GetRequestFieldName(24), GetFieldValue(24));
			
			this.d.r(aq, "account_name", GetFieldValue(57));
			// When IsExpirationInvalid returns true, the bank layout is sent: type 1, fields 14,
			// 13 and 17, and is_savings. Otherwise the card layout is sent: type 2, the formatted
			// expiration, and field 31 as cc_zip.
			if (IsExpirationInvalid() == true)
			{
				this.d.r(aq, GetRequestFieldName(14), GetFieldValue(14));
				this.d.r(aq, GetRequestFieldName(13), GetFieldValue(13));
				this.d.r(aq, "enabled", base.c("enabled"));
				this.d.r(aq, "type", "1");
				this.d.r(aq, GetRequestFieldName(17), GetFieldValue(17));
				// is_savings is "1" only when GetAccountType() returns 1; any other value,
				// including 0, sends "0".
				this.d.r(aq, "is_savings", bankAccount.GetAccountType() == 1 ? "1" : "0");
			}
			else
			{
				this.d.r(aq, GetRequestFieldName(4), GetFieldValue(4));
				this.d.r(aq, "enabled", base.c("enabled"));
				this.d.r(aq, "type", "2");
				this.d.r(aq, GetRequestFieldName(7), GetFieldValue(7));
				this.d.r(aq, GetRequestFieldName(2), FormatExpirationDate(2));
				this.d.r(aq, GetRequestFieldName(5), GetFieldValue(5));
				this.d.r(aq, "cc_zip", GetFieldValue(31));
			}
			aq.P("\r\n  </saveAccountRequest>\r\n");
			
			
			aq.P("\r\n</ns1:saveAccount>\r\n");
			
			
			ao.H("SOAPAction: \"https://secure.gotobilling.com/gateway/service/saveAccount\"");
		}
		else if (GetTransactionType() == 2) // DELETE_ACCOUNT
		{
			
			aq.P("<ns1:deleteAccount>\r\n");
			
			WriteMerchantAuth(aq);
			
			this.d.r(aq, "deleteAccountRequest", GetFieldValue(60));

			aq.P("\r\n</ns1:deleteAccount>\r\n");
			
			
			ao.H("SOAPAction: \"https://secure.gotobilling.com/gateway/service/deleteAccount\"");
		}
		else if (GetTransactionType() == 3) // GET_ACCOUNT
		{
			
			aq.P("<ns1:getAccountById>\r\n");
			
			WriteMerchantAuth(aq);

			this.d.r(aq, "getAccountByIdRequest", GetFieldValue(60));

			aq.P("\r\n</ns1:getAccountById>\r\n");
			
			
			ao.H("SOAPAction: \"https://secure.gotobilling.com/gateway/service/getAccountById\"");
		}
	}
	else if (this.GetGoToBillingTransactionType() == 0) // TRANSACTION
	{
		if (GetTransactionType() == 0 || GetTransactionType() == 1) //SALE_TRANSACTION || AUTH_TRANSACTION
		{
			aq.P("<ns1:saveTransaction>\r\n");
			WriteMerchantAuth(aq);
			
			
			aq.P("  <saveTransactionRequest>\r\n");
			// Field 60 is reused as the record's own id across every record kind; here field 56
			// goes out as account_id.
			this.d.r(aq, "tran_id", GetFieldValue(60));
			this.d.r(aq, "account_id", GetFieldValue(56));
			this.d.r(aq, GetRequestFieldName(24), GetFieldValue(24));
			
			// The same IsExpirationInvalid test as the account branch chooses between two layouts.
			// One is tran_type 1 and record_type 1, plus field 63 and check_number. The other is 4
			// and 3 with no extra fields.
			if (IsExpirationInvalid() == true)
			{
				this.d.r(aq, "tran_type", "1");
				this.d.r(aq, "record_type", "1");
				this.d.r(aq, GetRequestFieldName(63), GetFieldValue(63));
				this.d.r(aq, "check_number", base.c("check_number"));
			}
			else
			{
				this.d.r(aq, "tran_type", "4");
				this.d.r(aq, "record_type", "3");
			}
			
			
			
			// If B of field 48 is 0 or d.K accepts it, field 48 goes out unchanged through d.y.
			// Otherwise it is checked against eight names, Single through Annually, which map in
			// that order to codes 1 to 8. For example, Monthly gives "4". A value none of them
			// matches throws 593 before anything is sent.
			if(B(GetFieldValue(48))==0 || this.d.K(GetFieldValue(48)))
				this.d.y(aq, GetRequestFieldName(48), GetFieldValue(48), true); // Frequency
			else 
				if(H("Single", GetFieldValue(48))==0)
					this.d.r(aq, GetRequestFieldName(48), "1"); // Frequency
				else 
					if(H("Weekly", GetFieldValue(48))==0)
						this.d.r(aq, GetRequestFieldName(48), "2"); // Frequency
					else 
						if(H("BiWeekly", GetFieldValue(48))==0)
							this.d.r(aq, GetRequestFieldName(48), "3"); // Frequency
						else 
							if(H("Monthly", GetFieldValue(48))==0)
								this.d.r(aq, GetRequestFieldName(48), "4"); // Frequency
							else 
								if(H("BiMonthly", GetFieldValue(48))==0)
									this.d.r(aq, GetRequestFieldName(48), "5"); // Frequency
								else 
									if(H("Quarterly", GetFieldValue(48))==0)
										this.d.r(aq, GetRequestFieldName(48), "6"); // Frequency
									else 
										if(H("SemiAnnually", GetFieldValue(48))==0)
											this.d.r(aq, GetRequestFieldName(48), "7"); // Frequency
										else 
											if(H("Annually", GetFieldValue(48))==0)
												this.d.r(aq, GetRequestFieldName(48), "8"); // Frequency
											else 
												throw new GatewayException(593, "Invalid Frequency value specified.");
			this.d.r(aq, GetRequestFieldName(49), GetFieldValue(49));
			this.d.r(aq, GetRequestFieldName(46), GetFieldValue(46));
			
			this.d.r(aq, GetRequestFieldName(50), GetFieldValue(50));
			this.d.r(aq, "notes", GetFieldValue(58));
			// These optional values are read with base.c under the same name as the element they
			// fill.
			this.d.r(aq, "is_corporate", base.c("is_corporate"));
			
			this.d.r(aq, "po_number", base.c("po_number"));
			this.d.r(aq, "sales_tax", base.c("sales_tax"));
			this.d.r(aq, "sales_tax_type", base.c("sales_tax_type"));
			
			this.d.r(aq, GetRequestFieldName(59), GetFieldValue(59));
			this.d.r(aq, "customer_int", base.c("customer_int"));
			this.d.r(aq, "process", base.c("process"));
			aq.P("\r\n  </saveTransactionRequest>\r\n");
			
			
			aq.P("\r\n</ns1:saveTransaction>\r\n");
			
			
			ao.H("SOAPAction: \"https://secure.gotobilling.com/gateway/service/saveTransaction\"");
		}
		else if (GetTransactionType() == 2) // DELETE_TRANSACTION
		{
			
			aq.P("<ns1:deleteTransaction>\r\n");
			
			WriteMerchantAuth(aq);
			
			
			this.d.r(aq, "deleteTransactionRequest", GetFieldValue(60));
			
			aq.P("\r\n</ns1:deleteTransaction>\r\n");
			
			
			ao.H("SOAPAction: \"https://secure.gotobilling.com/gateway/service/deleteTransaction\"");
		}
		else if (GetTransactionType() == 3) // GET_TRANSACTION
		{
			// Get is rejected for transactions, so this record kind supports only save, auth and
			// delete.
			throw new GatewayException(593, "GetStatus is not supported for Transaction GoToBillingTransactionType");
		}
	}
	else
		throw new GatewayException(593, "Invalid GoToBilling TransactionType specified.");
		
	
	// When B of the invoice number is above 0, the invoice number is added after a line break to
	// the same header text as the SOAPAction.
	if(B(GetInvoiceNumber()) > 0)
	{
		ao.P("\r\n");
		ao.P(GetInvoiceNumber());
	}
	
	Vn(ao.G());
	
	// The envelope is closed here, after the per-operation body, so every branch shares the same
	// closing tags.
	aq.P("</SOAP-ENV:Body>\r\n");
	aq.P("</SOAP-ENV:Envelope>\r\n");
	
	VU("text/xml; charset=utf-8");
	
	VY(aq.K());
		

	// PostPathRequest gets the reply comments whether ExecuteCapture succeeds or throws a
	// GatewayException. A failure is rethrown after that call, so the reply mapping below runs
	// only after a successful capture.
	try
	{
		ExecuteCapture();
	}
	catch(GatewayException e)
	{
		PostPathRequest(gatewayResponse.GetComments());
		throw e;
	}
	PostPathRequest(gatewayResponse.GetComments());

	// The reply mapping mirrors the request branches. Deletes store the delete response element in
	// slot 1. Saves and gets store the returned id in slot 12, and gets also copy it into slot 21.
	// IsEnabled follows GetCustomerCode for companies and deletes, and GetCustom for account save,
	// account get and transaction save.
	if (this.GetGoToBillingTransactionType() == 1) // COMPANY
	{
		if (GetTransactionType() == 2) // DELETE_COMPANY
		{
			SetResponseValue(1, F("/Envelope/Body/[1]/deleteCustomerResponse"));
			if(B(gatewayResponse.GetCustomerCode()) > 0)
			{
				gatewayResponse.SetIsEnabled(true);
			}
		}
		else if (GetTransactionType() == 3) // GET_COMPANY
		{
			if(B(gatewayResponse.GetCustomerCode()) > 0)
			{
				gatewayResponse.SetIsEnabled(true);
				SetResponseValue(12, F("/Envelope/Body/[1]/[1]/customer_id"));

				SetResponseValue(21, F("/Envelope/Body/[1]/[1]/customer_id"));
			}
		}
		else
		{
			if(B(gatewayResponse.GetCustomerCode()) > 0)
			{
				gatewayResponse.SetIsEnabled(true);
				SetResponseValue(12, F("/Envelope/Body/[1]/[1]/customer_id"));
			}
		}
	}
	else if (this.GetGoToBillingTransactionType() == 2) // ACCOUNT
	{
		if (GetTransactionType() == 2) // DELETE_ACCOUNT
		{
			SetResponseValue(1, F("/Envelope/Body/[1]/deleteAccountResponse"));
			if(B(gatewayResponse.GetCustomerCode()) > 0)
			{
				gatewayResponse.SetIsEnabled(true);
			}
		}
		else if (GetTransactionType() == 3) // GET_ACCOUNT
		{
			TextBuilder ax = new TextBuilder();
			
			// Slot 30 is read from ax before ax.T(0, 2) runs, and slot 29 after it. The order of
			// these calls decides which text each slot receives.
			ax.H(F("/Envelope/Body/[1]/[1]/expiration"));
			
			SetResponseValue(30, ax.Pe(2));
			ax.T(0, 2);
			SetResponseValue(29, ax.G());
			
			SetResponseValue(12, F("/Envelope/Body/[1]/[1]/account_id"));

			SetResponseValue(21, F("/Envelope/Body/[1]/[1]/account_id"));
			
			if(B(gatewayResponse.GetCustom()) > 0)
			{
				gatewayResponse.SetIsEnabled(true);
			}
		}
		else 
		{
			SetResponseValue(12, F("/Envelope/Body/[1]/[1]/account_id"));
			
			if(B(gatewayResponse.GetCustom()) > 0)
			{
				gatewayResponse.SetIsEnabled(true);
			}
		}
	}
	else if (this.GetGoToBillingTransactionType() == 0) // TRANSACTION
	{
		if (GetTransactionType() == 2) // DELETE_TRANSACTION
		{
			SetResponseValue(1, F("/Envelope/Body/[1]/deleteTransactionResponse"));
			if(B(gatewayResponse.GetCustomerCode()) > 0)
			{
				gatewayResponse.SetIsEnabled(true);
			}
		}
		else 
		{
			SetResponseValue(12, F("/Envelope/Body/[1]/[1]/tran_id"));
			
			if(B(gatewayResponse.GetCustom()) > 0)
			{
				gatewayResponse.SetIsEnabled(true);
			}
		}
	}
	
	
	
	return rv;
}

/// <summary>
/// Writes the merchantAuth block into the given builder: fields 0 and 1 under their request names,
/// plus the source_description and module_description settings. Every SOAP operation that sends a
/// request calls it right after its opening element.
/// </summary>
private int WriteMerchantAuth(TextBuilder ac)
{
	int s = 0;
	
	
	ac.P("  <merchantAuth>\r\n");
	this.d.r(ac, GetRequestFieldName(0), GetFieldValue(0));
	this.d.r(ac, GetRequestFieldName(1), GetFieldValue(1));
	this.d.r(ac, "source_description", base.c("source_description"));
	this.d.r(ac, "module_description", base.c("module_description"));
	ac.P("\r\n  </merchantAuth>\r\n");
	
	return s;
}

/// <summary>
/// When B of field 52 is 0, field 46 is passed to y as 1_cost. Otherwise field 46 becomes
/// recur_total and field 52 becomes 1_cost. After the send, slot 0 is set to "1" when B of the
/// order id is 0 and to "0" otherwise. This happens before UpdateApprovalStatus and CollectFields
/// run.
/// </summary>
private int SetStatusFromResult()
{
	int s = 0;
	
	PopulateFields(false);
	
	
	if (B(GetFieldValue(52)) == 0)
	{
		y("1_cost", GetFieldValue(46));
	}
	else
	{
		y("recur_total", GetFieldValue(46));
		y("1_cost", GetFieldValue(52));
	}
	ExecuteVoid();
		
	PostTransaction(gatewayResponse.GetComments());
	
	
	if (B(gatewayResponse.GetOrderId()) == 0)
	{
		SetResponseValue(0, "1");
	}
	else
	{
		SetResponseValue(0, "0");
	}
	
	UpdateApprovalStatus();
	gatewayResponse.CollectFields();
	return s;
}

/// <summary>
/// GetDescription supplies the merchantId attribute; if B of it is 0, 593 is thrown.
/// GetLitleTransactionType picks plan (0) or subscription (1). Plans allow insert and update;
/// subscriptions allow insert, update and cancel. A subscription operation value outside 0 to 2
/// writes no operation element but is still sent.
/// </summary>
private int BuildLitleRequest()
{
	int rv = 0;
	
	if(B(GetDescription()) == 0)
		throw new GatewayException(593, "This gateway requires the MerchantCode config be set with the merchant id supplied to you by Litle.");
	
	
	StringList ao = new StringList();
	TextBuilder aq = new TextBuilder();
	TextBuilder au = new TextBuilder();
	TextBuilder ax;
	
	
	this.T(ao, true, true);
	
	aq.P(ao.P(0));
	aq.P("-");
	aq.P(ao.P(1));
	aq.P("-");
	aq.P(ao.P(2));
	
	
	au.P("<litleOnlineRequest version=\"8.24\" xmlns=\"http://www.litle.com/schema\" merchantId=\"");
	au.P(GetDescription());
	au.P("\">\r\n");
	
	au.P("<authentication>\r\n");
	this.d.r(au, GetRequestFieldName(0), GetFieldValue(0));
	this.d.r(au, GetRequestFieldName(1), GetFieldValue(1));
	au.P("\r\n</authentication>\r\n");

	// The authentication block with fields 0 and 1 precedes every operation element.
	if (GetLitleTransactionType() == 0)
	{
		if (GetTransactionType() == 0) // PLAN_INSERT
		{
			au.P("<createPlan>\r\n");
			this.d.r(au, GetRequestFieldName(56), GetFieldValue(56));
			this.d.r(au, GetRequestFieldName(57), GetFieldValue(57));
			this.d.r(au, GetRequestFieldName(58), GetFieldValue(58));
			this.d.r(au, GetRequestFieldName(48), GetFieldValue(48));
			this.d.r(au, GetRequestFieldName(46), GetFieldValue(46));
			this.d.r(au, GetRequestFieldName(49), GetFieldValue(49));
			this.d.r(au, GetRequestFieldName(53), GetFieldValue(53));
			
			
			
			this.d.r(au, "trialIntervalType", GetCurrency());
			this.d.r(au, "active", base.c("active"));

			au.P("\r\n</createPlan>\r\n");
		}
		else if (GetTransactionType() == 1) // PLAN_UPDATE
		{
			au.P("<updatePlan>\r\n");
			this.d.r(au, "planCode", GetFieldValue(60));
			this.d.r(au, "active", base.c("active"));
			au.P("\r\n</updatePlan>\r\n");
		}
		else
		{
			throw new GatewayException(593, "Method not supported for 'Plan' LitleTransactionType.");
		}
	}
	else if (GetLitleTransactionType() == 1) // SUBSCRIPTION
	{
		if (GetTransactionType() == 0) // SUBSCRIPTION_INSERT
		{
			// ResetFields and field 59 must both have B above 0. Either check throws 593 before
			// anything is sent.
			if(B(ResetFields()) == 0)
				throw new GatewayException(593, "This gateway requires the SubscriptionDesc property for all transactions.");
			
			
			// The authType setting names the opening element, and the same setting closes it at
			// the end of this branch. id, reportGroup (field 58) and customerId (field 24) become
			// attributes only when B of each is above 0.
			au.P("<");
			au.P(base.c("authType"));
			
			if(B(base.c("id")) > 0)
			{
				au.P(" id=\"");
				au.P(base.c("id"));
				au.P("\"");
			}
			
			if(B(GetFieldValue(58)) > 0)
			{
				au.P(" reportGroup=\"");
				au.P(GetFieldValue(58));
				au.P("\"");
			}
			
			if(B(GetFieldValue(24)) > 0)
			{
				au.P(" customerId=\"");
				au.P(GetFieldValue(24));
				au.P("\"");
			}

			au.P(">\r\n  ");
			
			if(B(GetFieldValue(59)) == 0)
				throw new GatewayException(593, "Litle requires the InvoiceNumber property for this type of transaction.");
			this.d.r(au, GetRequestFieldName(59), GetFieldValue(59));
			
			this.d.y(au, GetRequestFieldName(52), GetFieldValue(52), true);
			
			// orderSource is replaced with retail only when ShouldSkipCard is true and the setting
			// matches ecommerce. In every other case the setting is sent as is.
			if(ShouldSkipCard() && H(base.c("orderSource"), "ecommerce") == 0)
				this.d.r(au, "orderSource", "retail");
			else
				this.d.r(au, "orderSource", base.c("orderSource"));
			
			
			ax = new TextBuilder();
			
			au.P("\r\n<billToAddress>\r\n");
			this.d.r(au, GetRequestFieldName(7), GetFieldValue(7));
			this.d.r(au, GetRequestFieldName(25), GetFieldValue(25));
			this.d.r(au, GetRequestFieldName(26), GetFieldValue(26));
			this.d.r(au, GetRequestFieldName(27), GetFieldValue(27));
			this.d.r(au, GetRequestFieldName(28), GetFieldValue(28));
			this.d.r(au, GetRequestFieldName(29), GetFieldValue(29));
			this.d.r(au, GetRequestFieldName(30), GetFieldValue(30));
			this.d.r(au, GetRequestFieldName(31), GetFieldValue(31));
			this.d.r(au, GetRequestFieldName(32), GetFieldValue(32));
			this.d.r(au, GetRequestFieldName(33), GetFieldValue(33));
			this.d.r(au, GetRequestFieldName(34), GetFieldValue(34));

			au.P("\r\n</billToAddress>\r\n");
	
			// The ship-to fields are gathered in ax and passed to d.r as one shipToAddress value.
			// The bill-to fields, by contrast, are written straight into au.
			this.d.r(ax, GetRequestFieldName(36), GetFieldValue(36));
			this.d.r(ax, GetRequestFieldName(38), GetFieldValue(38));
			this.d.r(ax, GetRequestFieldName(39), GetFieldValue(39));
			this.d.r(ax, GetRequestFieldName(40), GetFieldValue(40));
			this.d.r(ax, GetRequestFieldName(41), GetFieldValue(41));
			this.d.r(ax, GetRequestFieldName(42), GetFieldValue(42));
			this.d.r(ax, GetRequestFieldName(43), GetFieldValue(43));
			this.d.r(ax, GetRequestFieldName(44), GetFieldValue(44));
			this.d.r(ax, GetRequestFieldName(45), GetFieldValue(45));
			
			this.d.r(au, "shipToAddress", ax.G());
			
			au.P("<card>\r\n");
			// When cardData.y() is false, cardData.u() is sent as track. Otherwise fields 8 and 4
			// and the formatted expiration are sent. Field 5 follows in both cases.
			if(((CardData)cardData).y() == false)
				this.d.r(au, "track", cardData.u());
			else
			{
			    this.d.r(au, GetRequestFieldName(8), GetFieldValue(8));
			    this.d.r(au, GetRequestFieldName(4), GetFieldValue(4));
			    this.d.r(au, GetRequestFieldName(2), FormatExpirationDate(2));
			}
			this.d.r(au, GetRequestFieldName(5), GetFieldValue(5));
			au.P("\r\n</card>");
			
			// The pos block is written only when ShouldSkipCard is true. capability falls back to
			// magstripe when B of GetOrderId is 0, and cardholderId falls back to signature when B
			// of GetToken is 0. entryMode is chosen in order: notused if the order id matches that
			// word, keyed if cardData.y() is true, track1 if cardData.L() is 0, and otherwise
			// track2.
			if (ShouldSkipCard()) 
			{
			
			au.P("<pos>");
			this.d.r(au, "capability", B(GetOrderId()) > 0 ? GetOrderId() : "magstripe");
			if(H(GetOrderId(), "notused") == 0)
				this.d.r(au, "entryMode", "notused");
			else
				if(((CardData)cardData).y())
					this.d.r(au, "entryMode", "keyed");
				else
					if(cardData.L() == 0)
						this.d.r(au, "entryMode", "track1");
					else
						this.d.r(au, "entryMode", "track2");
			
			this.d.r(au, "cardholderId", B(GetToken()) > 0 ? GetToken() : "signature");
			au.P("</pos>");
			
			}
			
			au.P("\r\n<recurringRequest>\r\n");
			au.P("<subscription>\r\n");
			
			this.d.r(au, GetRequestFieldName(56), GetFieldValue(56));
			this.d.r(au, GetRequestFieldName(49), GetFieldValue(49));
			this.d.r(au, GetRequestFieldName(50), GetFieldValue(50));
			this.d.r(au, GetRequestFieldName(46), GetFieldValue(46));
			// GetSignature's text is appended unescaped inside subscription, and likewise inside
			// updateSubscription below.
			au.P(GetSignature());
			
			au.P("\r\n</subscription>\r\n");
			au.P("</recurringRequest>\r\n");
			au.P("</");
			au.P(base.c("authType"));
			au.P(">\r\n");
		}
		else if (GetTransactionType() == 1) // SUBSCRIPTION_UPDATE
		{
			au.P("<updateSubscription>\r\n");

			this.d.r(au, "subscriptionId", GetFieldValue(60));
			this.d.r(au, GetRequestFieldName(56), GetFieldValue(56));
			
			ax = new TextBuilder();
			this.d.r(ax, GetRequestFieldName(7), GetFieldValue(7));
			this.d.r(ax, GetRequestFieldName(25), GetFieldValue(25));
			this.d.r(ax, GetRequestFieldName(26), GetFieldValue(26));
			this.d.r(ax, GetRequestFieldName(27), GetFieldValue(27));
			this.d.r(ax, GetRequestFieldName(28), GetFieldValue(28));
			this.d.r(ax, GetRequestFieldName(29), GetFieldValue(29));
			this.d.r(ax, GetRequestFieldName(30), GetFieldValue(30));
			this.d.r(ax, GetRequestFieldName(31), GetFieldValue(31));
			this.d.r(ax, GetRequestFieldName(32), GetFieldValue(32));
			this.d.r(ax, GetRequestFieldName(33), GetFieldValue(33));
			this.d.r(ax, GetRequestFieldName(34), GetFieldValue(34));
			
			this.d.r(au, "billToAddress", ax.G());
			// ax is reused for the card values after ax.j(). The bill-to text was already taken
			// with ax.G() before that call.
			ax.j();
			
			if(((CardData)cardData).y() == false)
				this.d.r(ax, "track", cardData.u());
			else
			{
			    this.d.r(ax, GetRequestFieldName(8), GetFieldValue(8));
			    this.d.r(ax, GetRequestFieldName(4), GetFieldValue(4));
			    this.d.r(ax, GetRequestFieldName(2), FormatExpirationDate(2));
			}
			this.d.r(ax, GetRequestFieldName(5), GetFieldValue(5));
			
			
			this.d.r(au, "card", ax.G());
			
			this.d.r(au, "billingDate", GetFieldValue(50));
			au.P(GetSignature());

			au.P("</updateSubscription>\r\n");
		}
		else if (GetTransactionType() == 2) // SUBSCRIPTION_CANCEL
		{
			au.P("<cancelSubscription>\r\n");
			this.d.r(au, "subscriptionId", GetFieldValue(60));
			au.P("</cancelSubscription>\r\n");
		}
	}
	else
		throw new GatewayException(593, "LitleTransactionType must be 0 or 1.");
	
	au.P("</litleOnlineRequest>");
	
	VU("text/xml; charset=utf-8");
	
	VY(au.K());
		
	// This capture is not wrapped, so a GatewayException from ExecuteCapture leaves before
	// PostPathRequest runs.
	ExecuteCapture();
	PostPathRequest(gatewayResponse.GetComments());
	
	// The three response values are set only when B of the responseCode lookup is above 0.
	// subscriptionId goes to Custom, responseCode to PoNumber and responseMessage to CustomerCode.
	// A GatewayException from these lookups is swallowed.
	try
	{		
		if (B(F("/litleOnlineResponse/[1]/recurringResponse/responseCode")) > 0)
		{
			gatewayResponse.SetCustom(F("/litleOnlineResponse/[1]/recurringResponse/subscriptionId"));
			gatewayResponse.SetPoNumber(F("/litleOnlineResponse/[1]/recurringResponse/responseCode"));
			gatewayResponse.SetCustomerCode(F("/litleOnlineResponse/[1]/recurringResponse/responseMessage"));
		}
	}catch(GatewayException){	}
	
	return rv;
}
/// <summary>
/// Fields 0, 1 and 59 are checked first, and each throws 511 before anything is built. Field 54
/// names the wrapper element, opened after the credentials and closed before &lt;/request&gt;. Type
/// 1 sends update values, type 2 sends terminate with the id in field 60, and any other type builds
/// the full add request.
/// </summary>
private int BuildMonerisRequest()
{
	int s = 0;

	if(B(GetFieldValue(0)) == 0)
		throw new GatewayException(511, "Moneris requires the MerchantLogin property to be specified.");
	
	if(B(GetFieldValue(1)) == 0)
		throw new GatewayException(511, "Moneris requires the MerchantPassword property to be specified.");
	
	if(B(GetFieldValue(59)) == 0)
		throw new GatewayException(511, "Moneris requires the InvoiceNumber property to be specified.");
		
	
	TextBuilder ao = new TextBuilder();
	TextBuilder aq;
	int i;
	
	ao.P("<request>");
	
	this.d.r(ao, GetRequestFieldName(0), GetFieldValue(0));
	this.d.r(ao, GetRequestFieldName(1), GetFieldValue(1));
	ao.P("<");
	ao.P(GetFieldValue(54));
	ao.P(">");
	
	this.d.r(ao, GetRequestFieldName(59), GetFieldValue(59));
	this.d.r(ao, GetRequestFieldName(24), GetFieldValue(24));
		
	if (GetTransactionType() == 1)
	{
		this.d.r(ao, GetRequestFieldName(60), GetFieldValue(60));
		this.d.r(ao, "avs_street_name", GetFieldValue(27));
		this.d.r(ao, "avs_zipcode", GetFieldValue(31));
		this.d.r(ao, GetRequestFieldName(46), GetFieldValue(46));
		this.d.r(ao, "add_num", base.c("add_num"));
		this.d.r(ao, GetRequestFieldName(49), GetFieldValue(49));
		this.d.r(ao, "hold", base.c("hold"));
	}
	else
	    if (GetTransactionType() == 2)//CANCEL
		{
			this.d.r(ao, GetRequestFieldName(60), GetFieldValue(60));
			this.d.r(ao, "terminate", "true");
		}
		else
		{
   			this.d.r(ao, GetRequestFieldName(52), GetFieldValue(52));
			this.d.r(ao, GetRequestFieldName(4), GetFieldValue(4));
			this.d.r(ao, GetRequestFieldName(2), FormatExpirationDate(2));
			// crypt_type uses GetZipCode when B of it is above 0 and falls back to "7".
			this.d.r(ao, "crypt_type", B(GetZipCode()) > 0 ? GetZipCode() : "7");
			
			ao.P("<cust_info>");
			this.d.y(ao, GetRequestFieldName(33), GetFieldValue(33), true);
			
			ao.P("<billing>");//Billing
			this.d.y(ao, GetRequestFieldName(25), GetFieldValue(25), true);
			this.d.y(ao, GetRequestFieldName(26), GetFieldValue(26), true);
			
			this.d.y(ao, GetRequestFieldName(27), GetFieldValue(27), true);
			
			this.d.y(ao, GetRequestFieldName(29), GetFieldValue(29), true);
			this.d.y(ao, GetRequestFieldName(30), GetFieldValue(30), true);
			this.d.y(ao, GetRequestFieldName(31), GetFieldValue(31), true);
			this.d.y(ao, GetRequestFieldName(32), GetFieldValue(32), true);
			this.d.y(ao, GetRequestFieldName(34), GetFieldValue(34), true);
			this.d.y(ao, GetRequestFieldName(35), GetFieldValue(35), true);
			ao.P("</billing>");//Billing
	
			ao.P("<shipping>");//Shipping
			this.d.y(ao, GetRequestFieldName(36), GetFieldValue(36), true);
			this.d.y(ao, GetRequestFieldName(37), GetFieldValue(37), true);
			this.d.y(ao, GetRequestFieldName(38), GetFieldValue(38), true);
			
			this.d.y(ao, GetRequestFieldName(40), GetFieldValue(40), true);
			
			this.d.y(ao, GetRequestFieldName(41), GetFieldValue(41), true);
			this.d.y(ao, GetRequestFieldName(42), GetFieldValue(42), true);
			this.d.y(ao, GetRequestFieldName(43), GetFieldValue(43), true);
			this.d.y(ao, GetRequestFieldName(45), GetFieldValue(45), true);
			ao.P("</shipping>");//Shipping						
			
			ao.P("</cust_info>");//Cust_Info
			
			
			ao.P("<recur>");
    		this.d.r(ao, GetRequestFieldName(47), GetFieldValue(47));
			this.d.r(ao, GetRequestFieldName(50), GetFieldValue(50));
			this.d.r(ao, GetRequestFieldName(49), GetFieldValue(49));
			this.d.r(ao, "start_now", base.c("start_now"));
			this.d.r(ao, GetRequestFieldName(48), GetFieldValue(48));
			this.d.r(ao, GetRequestFieldName(46), GetFieldValue(46));
			this.d.r(ao, GetRequestFieldName(52), GetFieldValue(52));
			ao.P("</recur>");
			
			
			// avs_info and cvd_info are each gathered in aq and passed to d.r as one value. aq.j()
			// runs between them, after the avs text is taken.
			aq = new TextBuilder();
			
			this.d.r(aq, "avs_street_name", GetFieldValue(27));
			this.d.r(aq, "avs_zipcode", GetFieldValue(31));
			
			this.d.r(ao, "avs_info", aq.G());
			aq.j();
					
			this.d.r(aq, GetRequestFieldName(6), GetFieldValue(6));
			this.d.r(aq, GetRequestFieldName(5), GetFieldValue(5));
			
			this.d.r(ao, "cvd_info", aq.G());
		}
	
	ao.P("</");
	ao.P(GetFieldValue(54));
	ao.P(">");
	ao.P("</request>");

	VY(ao.K());
	ExecuteCapture();
	PostPathRequest(gatewayResponse.GetComments());
	
	// Every response slot where H(value, "null") is 0 is replaced with an empty string before
	// success is read.
	for(i = 0; i < ResponseFields.P(); i++)
		if(H(GetResponseValue(i), "null") == 0)
			SetResponseValue(i, "");
	
	// IsEnabled changes only when RecurSuccess (type 0) or RecurUpdateSuccess (types 1 and 2)
	// matches "true" or "false". Any other text, or a GatewayException from the lookup, leaves it
	// unchanged.
	try
	{
		if (GetTransactionType() == 0) //WRITE
		{
			if (H(F("/response/receipt/RecurSuccess"), "true") == 0)
				gatewayResponse.SetIsEnabled(true);
			else
				if (H(F("/response/receipt/RecurSuccess"), "false") == 0)
					gatewayResponse.SetIsEnabled(false);
		}
		else if (GetTransactionType() == 1 || GetTransactionType() == 2) //UPDATE || DELETE
		{
			if (H(F("/response/receipt/RecurUpdateSuccess"), "true") == 0)
				gatewayResponse.SetIsEnabled(true);
			else
				if (H(F("/response/receipt/RecurUpdateSuccess"), "false") == 0)
					gatewayResponse.SetIsEnabled(false);
		}
	}catch(GatewayException){	}
	
	return s;
}

/// <summary>
/// When B of the ssl_user_id setting is 0, it falls back to GetOrigin. For type 1, ConnectionPool.A
/// and CacheStore.A run, and e receives ProfileResponseFields, the comments and 20, all before
/// CollectFields. A response that is not enabled afterwards becomes enabled when its customer code
/// matches SUCCESS.
/// </summary>
protected internal int ExecuteSslTransaction()
{
	int s = 0;
	
	PopulateFields(false);
	
	if(B(base.c("ssl_user_id")) == 0)
	{
		y("ssl_user_id", GetOrigin());
	}
	
	
	ExecuteVoid();
	PostTransaction(gatewayResponse.GetComments());

	if (GetTransactionType() == 1)
	{
		ConnectionPool.A();
		CacheStore.A();
	
		e(ProfileResponseFields, gatewayResponse.GetComments(), 20);
	}
	
	gatewayResponse.CollectFields();
	
	if (gatewayResponse.GetIsEnabled() == false)
	{
		if (H(gatewayResponse.GetCustomerCode(), "SUCCESS") == 0)
		{
			gatewayResponse.SetIsEnabled(true);
		}
	}
	
	return s;
}

private int ReleaseResources()
{
	int s = 0;	
	
	// For type 2, cardData.w(), address.Reset() and closer.Reset() run before PopulateFields and
	// the send.
	if (GetTransactionType() == 2)
	{
		cardData.w();
		
		address.Reset();
		
		closer.Reset();
	}

	PopulateFields(false);
	ExecuteVoid();
	PostTransaction(gatewayResponse.GetComments());
	gatewayResponse.CollectFields();
	
	return s;
}

/// <summary>
/// IsExpirationInvalid picks the transaction name ach over creditcard. Delete (2) and search (3)
/// send only field 54, the credentials, field 60 and last4digits. Other types send each request
/// field except index 24 and those named NULL or FILLER. Field 63 is blank unless
/// IsExpirationInvalid is true.
/// </summary>
private int BuildTransactionCatalog()
{
	int s = 0;

	TextBuilder ao = new TextBuilder();
	ao.P("<?xml version=\"1.0\"?>");
	ao.P("<interface_driver>");
	ao.P("<trans_catalog>");
	
	ao.P("<transaction ");
	if(IsExpirationInvalid())
		ao.P("name=\"ach\">");
	else
		ao.P("name=\"creditcard\">");
	
	ao.P("<inputs>");
	
	if (GetTransactionType() == 2 || GetTransactionType() == 3) //DELETE or SEARCH
	{
		this.d.r(ao, GetRequestFieldName(54), GetFieldValue(54));
		this.d.r(ao, GetRequestFieldName(0), GetFieldValue(0));
		this.d.r(ao, GetRequestFieldName(1), GetFieldValue(1));
		this.d.r(ao, GetRequestFieldName(60), GetFieldValue(60));
		this.d.r(ao, "last4digits", GetLanguage());
	}
	else
	{
		for(int i = 0; i < RequestFields.P(); i ++)
		{
			if(i == 24)
				continue;
			
			// Index 63 is written before the name check, so it goes out even when its request name
			// is NULL or FILLER.
			if(i == 63)
			{
				this.d.y(ao, GetRequestFieldName(i), IsExpirationInvalid() == true ? GetFieldValue(i) : "", false);
				continue;
			}
			
			if(H(GetRequestFieldName(i), "NULL") == 0 || H(GetRequestFieldName(i), "FILLER") == 0)
				continue;
			
			this.d.y(ao, GetRequestFieldName(i), GetFieldValue(i), false);
		}
	
		// CARD INFO
		if (cardData.T() || cardData.e())
		{
			// ax receives cardData.u() through Pm. Its text goes out as encryptedswipedata, with
			// the reader type, when cardData.D() is true, and as swipedata otherwise.
			TextBuilder ax = new TextBuilder();
			ax.Pm(cardData.u());
			
			if (cardData.D() == true) // ENCRYPTED READER
			{
				this.d.r(ao, "encryptedswipedata", ax.G());
				d.H(ao, "encryptedreadertype", GetMerchantPartnersReaderType());
			}
			else
			{
				this.d.r(ao, "swipedata", ax.G());
			}
		}
		
		// cardpresent is also set whenever EnableDebug is on. cardpresentreader depends only on
		// cardData.L() not being 4.
		if (this.EnableDebug == true || cardData.T() || cardData.e())
		{
			this.d.r(ao, "cardpresent", "1");
		}
		
		if (cardData.L() != 4)
		{
			this.d.r(ao, "cardpresentreader", "1");
		}			
	
	    // Update sends last4digits. Other type values on this path send profileactiontype and
	    // recur_create instead.
	    if (GetTransactionType() == 1)//UPDATE
		{
			this.d.r(ao, "last4digits", GetLanguage());
		}
		else
		{
			this.d.r(ao, "profileactiontype", base.c("profileactiontype") );
			
			this.d.r( ao, "recur_create",  FormatTrueFalse(true));
		}
	}
	
	// Extra entries from q(i) are appended after the fields, skipping profileactiontype, so that
	// name is written only by the settings line above.
	for(int i = 0; i < B(); i++)
		if(H(q(i), "profileactiontype") != 0)
			this.d.r(ao, q(i), H(i));

	ao.P("</inputs>");
	ao.P("</transaction>");
	ao.P("</trans_catalog>");
	ao.P("</interface_driver>");
	
	VY(ao.K());

	ExecuteCapture();
	PostPathRequest(gatewayResponse.GetComments());
	
	// For search, the decrypted expiration fills slots 30 and 29 in the same order as the account
	// lookup, but through ax.Pe(3). A GatewayException here is swallowed, so the search still
	// returns normally.
	if (GetTransactionType() == 3) // SEARCH
	{
		try
		{
			TextBuilder ax = new TextBuilder();
			
			ax.H(F("/interface_driver/trans_catalog/transaction/outputs/expdate_decrypt"));
			
			SetResponseValue(30, ax.Pe(3));
			ax.T(0, 2);
			SetResponseValue(29, ax.G());
		}
		catch(GatewayException){}
	}
	return s;
}
	}
}
