/*
 * Builds and sends requests for recurring-billing, rebill-management and periodic-order
 * operations, then maps the replies back onto this client's response state. Each method picks a
 * request shape from GetTransactionType(), some with a second selector, and either adds name/value
 * pairs through y or writes an XML or SOAP body into TextBuilder instances through d. After the
 * execute call the raw reply is read from the gatewayResponse comments, so request setup must
 * finish before that call and reply parsing must follow it. Every method returns 0, and rejected
 * inputs and unreadable replies are thrown as GatewayException.
 */
namespace PaymentGateway
{
	using System;
	using System.Windows.Forms;
	using System.Net.Security;
	using System.Security.Authentication;
	using System.Security.Cryptography.X509Certificates;


	internal sealed partial class GatewayClient2 : PaymentGatewayProfile
	{
		#region EwayManagedBankAccountGateway

		#region Eway Managed Bank Account Gateway Implementation

		/// <summary>
		/// Sends a void, refund or sale-style request as name/value pairs and parses the reply into
		/// response values. Types 2 and 1 copy fixed request fields plus extra entries, and any
		/// other type goes through PopulateFields(false). The reply text is handed to
		/// PostRequestWithSeparator with ',' as separator. Type 0 then reads several X entries,
		/// while every other type reads only entries 0 and 1.
		/// </summary>
		private int ParseRebillResponse()
		{
			// ac is never changed, so the method always returns 0 and errors leave only as
			// exceptions.
			int ac = 0;

			// Void requests carry only fields 0, 1, 54 and 60 plus the extra entries.
			if (GetTransactionType() == 2) // Void Transaction Selected
			{
				y(GetRequestFieldName(0), GetFieldValue(0));
				y(GetRequestFieldName(1), GetFieldValue(1));
				y(GetRequestFieldName(54), GetFieldValue(54));
				y(GetRequestFieldName(60), GetFieldValue(60));

				// Every ExtraNames.P() index is visited, but only entries whose B(H(v)) is
				// positive are forwarded.
				for (int v = 0; v < ExtraNames.P(); v++)
				{
					if ( B(H(v)) > 0 )
					{
						y(q(v), H(v));
					}
				}
			}
			else
			{
				// Refund sends the same four leading pairs as void, then adds fields 4, 2 and 3.
				if (GetTransactionType() == 1) // Refund Transaction Selected
				{
					y(GetRequestFieldName(0), GetFieldValue(0));
					y(GetRequestFieldName(1), GetFieldValue(1));
					y(GetRequestFieldName(54), GetFieldValue(54));
					y(GetRequestFieldName(60), GetFieldValue(60));
					y(GetRequestFieldName(4), GetFieldValue(4));
					y(GetRequestFieldName(2), GetFieldValue(2));
					y(GetRequestFieldName(3), GetFieldValue(3));

					for (int v = 0; v < ExtraNames.P(); v++)
					{
						if ( B(H(v)) > 0)
						{
							y(q(v), H(v));
						}
					}
				}
				else // Sale Transaction Selected
				{
					// Any type other than 1 or 2 lands here, including 0 and unexpected values,
					// and gets its fields from PopulateFields(false).
					this.PopulateFields(false);

					// Only type 0 gets the two fixed recurrence pairs. A sale-style request with
					// another type value is sent without them.
					if (GetTransactionType() == 0)
					{
						y("RecurMethodID", "0");
						y("RCRChargeWhen", "OnDayOfCycle");
					}

					// The cast requires cardData to be a CardData at run time, or an
					// InvalidCastException is thrown before anything is sent. "Swiped" is added
					// only when y() on it is false.
					if ( ! ((CardData)cardData).y() )
						this.y("Swiped", "1");


				}
			}

			// The target comes from base.M(). When _v.G("/") holds, "transact.pl" is added for
			// type 0 and "Recur.pl" for other types, and the result goes to L before ExecuteVoid.
			TextBuilder _v = new TextBuilder();

			_v.H(base.M());

			if (_v.G("/") )
			{
				if (GetTransactionType() == 0)  // Checkout Sale Transaction
					_v.P("transact.pl");
				else
					_v.P("Recur.pl");
			}

			L(_v.G());

			// The reply is read from the gatewayResponse comments only after this call, so it must
			// run before the parsing below.
			ExecuteVoid();


			// _v2 is used only when the comments pass the "html" check, and its "/html/body" text
			// becomes the text to split.
			GatewayResponse2 _v2 = new GatewayResponse2(null, new object());

			TextBuilder _result = new TextBuilder();


			if (gatewayResponse.Comments.PS("html"))
			{			
				// Any GatewayException raised while reading the markup is replaced by code 513, so
				// callers always see that one fixed error and the inner detail is dropped.
				try
				{
					_v2.v(true);
					_v2.D(gatewayResponse.GetComments());
					_v2.Cr("/html/body");
					_result.H(_v2.Dt());
				}
				catch(GatewayException kk)
				{
					throw new GatewayException(513, "Unable to parse response: Invalid XML");
				}
			}
			else
			{
				// Replies that fail the "html" check are used unchanged as the text to split.
				_result.H(gatewayResponse.GetComments());
			}


			PostRequestWithSeparator( _result.G() , ',', true);


			// Only type 0 checks the entry count and reads entries beyond 1.
			if (GetTransactionType() == 0)
			{
				// The || short-circuits, so X.F(0) is consulted only when X.P() is nonzero. With
				// no entries, or with X.F(0) under 5, code 512 is thrown before any response value
				// is set.
				if (X.P() == 0 || X.F(0) < 5)
					throw new GatewayException(512, "Truncated response from Gateway.");

				TextBuilder _status_rest = new TextBuilder();
				
				// _result is reused for each entry read below, and the character PA(0) returns
				// from entry 0 selects the status.
				_result.j();

				_result.H(X.P(0));

				char _status_char = _result.PA(0);
				// 'Y' maps to "0", 'N' to "1" and 'U' to "2" in response value 0. Any other
				// character goes to K(0, ...) instead, and response value 0 is not set here.
				switch (_status_char)
				{
					case 'Y': 
								SetResponseValue(0, "0");
								_status_rest.H( X.P(0));
								
								// Response value 2 is filled only when l(" ") on entry 0 is above
								// zero. It takes the span bounded by X.F(0)-6 and X.F(0), so an
								// X.F(0) of 20 gives bounds 14 and 20.
								if (_status_rest.l(" ") > 0)
								{
									_result.H( X.P(0));
									_result.T( X.F(0)-6 , X.F(0));

									SetResponseValue(2, _result.G());
								}
								break;

					case 'N': 
								SetResponseValue(0, "1");
								break;

					case 'U': 
								SetResponseValue(0, "2");
								break;

					default :   
								K(0, _status_char);
								break;
				}

				// Called only after the status switch, so response value 0 for 'Y', 'N' or 'U' is
				// already in place when it runs.
				UpdateApprovalStatus();

				// Response value 1 takes entry 0 from index 1 to X.F(0), starting after the status
				// character at index 0.
				_result.H( X.P(0));
				_result.T(1 , X.F(0) );
				
				SetResponseValue(1, _result.G());

				// Entries 1 and 2 are used only when their X.F value exceeds 5. The character at
				// X.F(n)-2 goes to K with slot 5 or 4, so an X.F(1) of 8 selects index 6.
				if (X.F(1) > 5)
				{
					_result.H( X.P(1));
					K(5, _result.PA( X.F(1) - 2));
				}

				if (X.F(2) > 5)
				{
					_result.H( X.P(2));
					K(4, _result.PA( X.F(2) - 2));
				}

				// With exactly four entries, entry 3 is scanned for "=". With any other count,
				// entries 3 and 4 go to response values 6 and 3, and entry 5 is scanned instead.
				if (X.P() == 4)
				{
					_result.H(X.P(3));
				}
				else
				{
					SetResponseValue(6, X.P(3));
					SetResponseValue(3, X.P(4));

					_result.H( X.P(5));
				}

				// Response value 12 is set only when l("=") is above zero. The position passed to
				// v is one past it, so an "=" at 4 gives 5.
				if ( _result.l("=") > 0)
				{
					_result.v( _result.l("=")+1);
					SetResponseValue(12, _result.G() );
				}
			}
			else 
			{
				// Non-type-0 replies have no entry-count check and go straight to the status
				// character of entry 0.
				_result.j();

				_result.H(X.P(0));

				char _status_char = _result.PA(0);
				switch (_status_char)
				{
					case 'Y': 
							SetResponseValue(0, "0");
							break;

					case 'N': 
							SetResponseValue(0, "1");
							break;

					case 'U': 
							SetResponseValue(0, "2");
							break;

					default :   
							K(0, _status_char);
							break;
				}

				UpdateApprovalStatus();

				// Entry 1 is stored whole as response value 1.
				SetResponseValue(1, X.P(1));
			}

			return ac;
		}


		
		/// <summary>
		/// Builds a SOAP envelope for rebill event or customer management, sends it through
		/// ExecuteCapture, and for customer queries copies the returned customer onto address. The
		/// header carries GetTransactionId() as the customer ID plus fields 0 and 1. The body
		/// element is chosen by GetEwayTransactionType() together with GetTransactionType().
		/// Unsupported combinations throw code 593 before anything is sent.
		/// </summary>
		private int BuildRebillSoapBody() // Rebill management SOAP request.
		{
			int ac = 0;

			TextBuilder _pr = new TextBuilder();

			// No XML declaration precedes this envelope, unlike the one in
			// BuildRecurringSoapEnvelope.
			_pr.P("<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">");
			
			_pr.P("<soap:Header>\r\n");
			_pr.P("  <eWAYHeader xmlns=\"http://www.eway.com.au/gateway/rebill/manageRebill\">\r\n");
			d.r(_pr , "eWAYCustomerID" , GetTransactionId()	);
			d.r(_pr , GetRequestFieldName(0)			   , GetFieldValue(0)	);	  // Login
			d.r(_pr , GetRequestFieldName(1)			   , GetFieldValue(1)	);	  // Password
			_pr.P("\r\n  </eWAYHeader>\r\n");
			_pr.P("</soap:Header>\r\n");


			_pr.P("<soap:Body>\r\n");


			// Request kind 0 handles scheduled events, kind 1 handles customers, and any other
			// kind throws 593.
			if ( GetEwayTransactionType() == 0 ) // Scheduled Request
			{
				// Types 0 and 1 share one field list and differ only in the element names, with
				// update adding RebillID from field 60 first.
				if ( GetTransactionType() == 0 || GetTransactionType() == 1)
				{
					if ( GetTransactionType() == 1) // Update Event
					{
						_pr.P("  <UpdateRebillEvent xmlns=\"http://www.eway.com.au/gateway/rebill/manageRebill\">");
						d.y(_pr , "RebillID"			, GetFieldValue(60) , true	);
					}
					else // Create
					{
						_pr.P("  <CreateRebillEvent xmlns=\"http://www.eway.com.au/gateway/rebill/manageRebill\">");
					}
  						d.y(_pr , GetRequestFieldName(56)			, GetFieldValue(56)				, true	); // Customer 
						d.y(_pr , GetRequestFieldName(59)			, GetFieldValue(59)				, true	); // PlanName 
						d.y(_pr , "RebillInvDes"	, GetFieldValue(58)				, true	); // PlanDescription 
						d.y(_pr , GetRequestFieldName(7)				, GetFieldValue(7)					, true	); // Amount 
						d.y(_pr , GetRequestFieldName(4)				, GetFieldValue(4)					, true	); // CCName
						d.y(_pr , GetRequestFieldName(2)				, GetFieldValue(2)					, true	); // CCNumber
						d.y(_pr , GetRequestFieldName(3)				, GetFieldValue(3)					, true	); // CCExpiry (mmYy)
						// Field 52 is sent as "0" whenever B of its value is not positive.
						d.y(_pr , GetRequestFieldName(52)			, B(GetFieldValue(52)) > 0 ? GetFieldValue(52) : "0"	, true	); // RepeatForever
						// The initial date comes from GetNote() through ConvertRequestDate, not
						// from a numbered field.
						d.y(_pr , "RebillInitDate"	, ConvertRequestDate(GetNote())			, true	);
						d.y(_pr , GetRequestFieldName(46)			, GetFieldValue(46)				, true	); // InitAmt 

						d.y(_pr , GetRequestFieldName(50)			, GetFieldValue(50)				, true	);
						d.y(_pr , GetRequestFieldName(48)			, GetFieldValue(48)				, true	); // NumberRetries
						// The frequency unit is sent unchanged when B of it is 0 or d.K accepts
						// it. Otherwise H(word, value) returning 0 for "Days", "Weeks", "Months"
						// or "Years" sends "1" to "4", so "Weeks" goes out as "2". Any other value
						// throws 593 partway through building the body.
						if ( B(GetFieldValue(47)) == 0 || d.K(GetFieldValue(47)) )
							d.y(_pr , GetRequestFieldName(47)		, GetFieldValue(47)				, true	); // FrequencyUnit
						else if ( H("Days"  , GetFieldValue(47)) == 0 )
							d.r(_pr , GetRequestFieldName(47), "1");
						else if ( H("Weeks" , GetFieldValue(47)) == 0 )
							d.r(_pr , GetRequestFieldName(47), "2");
						else if ( H("Months", GetFieldValue(47)) == 0 )
							d.r(_pr , GetRequestFieldName(47), "3");
						else if ( H("Years" , GetFieldValue(47)) == 0 )
							d.r(_pr , GetRequestFieldName(47), "4");
						else
							throw new GatewayException(593, "Invalid FrequencyUnit value specified." );
							
						d.y(_pr , GetRequestFieldName(51)			, GetFieldValue(51)				, true	); // FrequencyCycle

					if ( GetTransactionType() == 1)
					{
						_pr.P("\r\n  </UpdateRebillEvent>\r\n");
					}
					else
					{
						_pr.P("\r\n  </CreateRebillEvent>\r\n");
					}
				}
				else if ( GetTransactionType() == 2) // Delete Event
				{
					// Delete and query events each send only customer field 56 and RebillID from
					// field 60.
					_pr.P("\r\n  <DeleteRebillEvent xmlns=\"http://www.eway.com.au/gateway/rebill/manageRebill\">");
					d.r(_pr , GetRequestFieldName(56)	, GetFieldValue(56));  // Customer
					d.r(_pr , "RebillID", GetFieldValue(60));

					_pr.P("\r\n  </DeleteRebillEvent>\r\n");
				}
				else if ( GetTransactionType() == 3) // Query Event
				{
					_pr.P("\r\n  <QueryRebillEvent xmlns=\"http://www.eway.com.au/gateway/rebill/manageRebill\">");
					d.r(_pr , GetRequestFieldName(56)	, GetFieldValue(56));  // Customer
					d.r(_pr , "RebillID", GetFieldValue(60));

					_pr.P("\r\n  </QueryRebillEvent>\r\n");
				}
				else
				{
					// Reached for any type outside 0 to 3.
					throw new GatewayException(593, "TransactionType Not Supported By Eway Gateway 'Rebill Event' Transaction Type.");
				}
			}
			else // Customer Request
			{
				if ( GetEwayTransactionType() == 1)
				{
					// Create and update customer share one field list, with update first adding
					// RebillCustomerID from field 60.
					if ( GetTransactionType() == 0 || GetTransactionType() == 1) // Create and Update Customer
					{
						if ( GetTransactionType() == 1) // Update Event
						{
							_pr.P("  <UpdateRebillCustomer xmlns=\"http://www.eway.com.au/gateway/rebill/manageRebill\">");
							d.r(_pr , "RebillCustomerID" , GetFieldValue(60) );
						}
						else // Create
						{
							_pr.P("  <CreateRebillCustomer xmlns=\"http://www.eway.com.au/gateway/rebill/manageRebill\">");
						}
  							// Title, second phone, job description and URL are read through c with
  							// the element name as key, not from numbered fields.
  							d.y(_pr , "customerTitle"	, c("customerTitle")			, true	);
							d.y(_pr , GetRequestFieldName(25)			, GetFieldValue(25)						, true	); // FirstName
  							d.y(_pr , GetRequestFieldName(26)			, GetFieldValue(26)						, true	); // LastName
							d.y(_pr , GetRequestFieldName(27)			, GetFieldValue(27)						, true	); // Street1
							d.y(_pr , GetRequestFieldName(29)			, GetFieldValue(29)						, true	); // City
  							d.y(_pr , GetRequestFieldName(30)			, GetFieldValue(30)						, true	); // State
							d.y(_pr , GetRequestFieldName(23)			, GetFieldValue(23)						, true	); // PhoneHome
							d.y(_pr , GetRequestFieldName(31)			, GetFieldValue(31)						, true	); // PostalCode
							d.y(_pr , GetRequestFieldName(32)			, GetFieldValue(32)						, true	); // Country
							d.y(_pr , GetRequestFieldName(33)			, GetFieldValue(33)						, true	); // Email
							d.y(_pr , GetRequestFieldName(35)			, GetFieldValue(35)						, true	); // Fax
							d.y(_pr , GetRequestFieldName(34)			, GetFieldValue(34)						, true	); // PhoneWork
							d.y(_pr , "customerPhone2"	, c("customerPhone2")			, true	); // Phone2
  							d.y(_pr , GetRequestFieldName(24)			, GetFieldValue(24)						, true	); // Company
  							d.y(_pr , "customerJobDesc" , c("customerJobDesc")			, true	); // JobDescription
							// The comments element reuses field 58, which the event branch sends
							// as the plan description.
							d.y(_pr , "customerComments", GetFieldValue(58)						, true	); // Comments
							d.y(_pr , "customerURL"		, c("customerURL")				, true	); // URL

						if ( GetTransactionType() == 1)
						{
							_pr.P("\r\n  </UpdateRebillCustomer>\r\n");
						}
						else
						{
							_pr.P("\r\n  </CreateRebillCustomer>\r\n");
						}
					}
					else if ( GetTransactionType() == 2) // Delete Customer
					{
						// Delete and query customer send only RebillCustomerID from field 60.
						_pr.P("\r\n  <DeleteRebillCustomer xmlns=\"http://www.eway.com.au/gateway/rebill/manageRebill\">");
						d.r(_pr , "RebillCustomerID"	, GetFieldValue(60));  // Customer
						_pr.P("\r\n  </DeleteRebillCustomer>\n");
					}
					else if ( GetTransactionType() == 3)  // Query Customer
					{
						_pr.P("\r\n  <QueryRebillCustomer xmlns=\"http://www.eway.com.au/gateway/rebill/manageRebill\">");
						d.r(_pr , "RebillCustomerID", GetFieldValue(60));  // Customer
						_pr.P("\r\n  </QueryRebillCustomer>\r\n");
					}
					else
					{
						throw new GatewayException(593, "TransactionType Not Supported By Eway Gateway 'Rebill Customer' Transaction Type.");
					}
				}
				else
				{
					throw new GatewayException(593, "Invalid EwayTransactionType.");	
				}
			}



			_pr.P("</soap:Body>\r\n");
			_pr.P("</soap:Envelope>\r\n");

			// The content type and body are set before ExecuteCapture runs.
			VU("text/xml; charset=utf-8");
			VY(_pr.K());

			ExecuteCapture();

			// The raw reply is handed to PostPathRequest before the F path lookups below.
			PostPathRequest(gatewayResponse.GetComments());

			// Only a customer query (type 3, kind 1) copies reply values, and every other
			// combination leaves address untouched.
			if (GetTransactionType() == 3 && GetEwayTransactionType() == 1) // Read the rebill customer returned by a customer query
			{
				// address.Reset() runs before any setter, so each field below is set on an address
				// that has been reset first.
				address.Reset();
				// Each lookup prefixes the element name with "/Envelope/Body/[1]/[1]/". The suburb
				// element feeds SetCity and the post code feeds SetZip.
				address.SetId  ( F("/Envelope/Body/[1]/[1]/CustomerRef")		);
				address.SetFirstName  ( F("/Envelope/Body/[1]/[1]/CustomerFirstName")  );
				address.SetLastName  ( F("/Envelope/Body/[1]/[1]/CustomerLastName")   );
				customerCompany.H		( F("/Envelope/Body/[1]/[1]/CustomerCompany")    );
				address.SetEmail  ( F("/Envelope/Body/[1]/[1]/CustomerEmail")		);
				address.SetAddress  ( F("/Envelope/Body/[1]/[1]/CustomerAddress")		);
				address.SetCity  ( F("/Envelope/Body/[1]/[1]/CustomerSuburb")		);
				address.SetState  ( F("/Envelope/Body/[1]/[1]/CustomerState")		);
				address.SetZip  ( F("/Envelope/Body/[1]/[1]/CustomerPostCode")	);
				address.SetCountry  ( F("/Envelope/Body/[1]/[1]/CustomerCountry")		);
				address.SetPhone  ( F("/Envelope/Body/[1]/[1]/CustomerPhone1")		);
				address.SetFax  ( F("/Envelope/Body/[1]/[1]/CustomerFax")			);
			}

			return ac;

		}




		/// <summary>
		/// Builds an order XML document for a periodic sale, sends it over a connection to the host
		/// and port taken from base.M(), then wraps the reply in a root element and maps it into
		/// response values. Sections are written in a fixed order into _dk. _ek is reused as
		/// scratch for the address number, the shipping block, the periodicity text and the reply.
		/// </summary>
		private int BuildDirectPaymentRequest()
		{
			int ac = 0;

			TextBuilder _dk = new TextBuilder();
			// Each reuse of _ek starts with _ek.j().
			TextBuilder _ek = new TextBuilder();

			_dk.P("<order>\n");

				_dk.P("  <merchantinfo>\n");
				d.y(_dk , GetRequestFieldName(0)					, GetFieldValue(0)		, true);
				_dk.P("\n  </merchantinfo>\n");

				_dk.P("  <orderoptions>\n");
				
				// The order type is "SALE" whatever GetTransactionType() returns. The type only
				// changes which ID goes into transactiondetails.
				d.y(_dk , "ordertype"			, "SALE"	, true);

				// Field 62 is written only in test mode.
				if (GetTestMode())
				{
					d.r(_dk , GetRequestFieldName(62)			, GetFieldValue(62));		// ObeyTestMode
				}

				_dk.P("\n  </orderoptions>\n");

				_dk.P("  <payment>\n");
				d.y(_dk , GetRequestFieldName(46)				, GetFieldValue(46)	, true);				
				_dk.P("\n  </payment>\n");


			//only supply card info if it is filled in
			if (B(cardData.u()) > 0 || B(((CardData)cardData).w()) > 0)
			{
				// This section is written only when B of cardData.u() or of the card's w() is
				// positive. Otherwise the order has no card section.
				_dk.P("  <creditcard>\n");
				
				// Track fields 9 and 10 are sent only when ShouldSkipCard() is true and the card's
				// y() is false. Otherwise the name, number and expiry are sent.
				if (ShouldSkipCard() && ! ((CardData)cardData).y() )
				{
					d.r(_dk , GetRequestFieldName( 9), GetFieldValue( 9));				// Track1
					d.r(_dk , GetRequestFieldName(10), GetFieldValue(10));				// Track2
				}
				else
				{
					d.r(_dk , GetRequestFieldName( 4), GetFieldValue( 4));				// CardHolderName
					d.r(_dk , GetRequestFieldName( 2), GetFieldValue( 2));				// CardNumber
					d.r(_dk , GetRequestFieldName( 3), GetFieldValue( 3));				// CardExpiryDate
					// Fields 5 and 6 follow only when B of cardData.H() is positive, and VV(1)
					// runs first when cardData.c() is 0.
					if (B(cardData.H()) > 0)
					{
						if (cardData.c() == 0) cardData.VV(1);
						d.r(_dk , GetRequestFieldName( 5), GetFieldValue( 5));
						d.r(_dk , GetRequestFieldName( 6), GetFieldValue( 6));
					}
				}

				_dk.P("\n  </creditcard>\n");
			}

			_dk.P("  <billing>\n");

			// addrnum is written only when M(address.GetAddress()) is nonzero, from _ek after
			// e(_fs).
			int _fs = M(address.GetAddress());
			if (_fs != 0)
			{
				_ek.j();
				_ek.e(_fs);
				d.r(_dk, "addrnum" , _ek.G());
			}

			d.r(_dk , GetRequestFieldName(31)				, GetFieldValue(31));
			d.r(_dk , GetRequestFieldName( 7)				, GetFieldValue( 7));
			d.r(_dk , GetRequestFieldName(27)				, GetFieldValue(27));
			d.r(_dk , GetRequestFieldName(28)				, GetFieldValue(28));
			d.r(_dk , GetRequestFieldName(29)				, GetFieldValue(29));
			d.r(_dk , GetRequestFieldName(30)				, GetFieldValue(30));
			d.r(_dk , GetRequestFieldName(32)				, GetFieldValue(32));
			d.r(_dk , GetRequestFieldName(34)				, GetFieldValue(34));
			d.r(_dk , GetRequestFieldName(35)				, GetFieldValue(35));
			d.r(_dk , GetRequestFieldName(33)				, GetFieldValue(33));
			d.r(_dk , GetRequestFieldName(24)				, GetFieldValue(24));

			_dk.P("\n  </billing>\n");

			_ek.j();


			// Shipping fields are gathered in _ek and written as the content of one "shipping"
			// element.
			d.r(_ek , GetRequestFieldName(36)				, GetFieldValue(36));
			d.r(_ek , GetRequestFieldName(38)				, GetFieldValue(38));
			d.r(_ek , GetRequestFieldName(39)				, GetFieldValue(39));
			d.r(_ek , GetRequestFieldName(40)				, GetFieldValue(40));
			d.r(_ek , GetRequestFieldName(41)				, GetFieldValue(41));
			d.r(_ek , GetRequestFieldName(42)				, GetFieldValue(42));
			d.r(_ek , GetRequestFieldName(43)				, GetFieldValue(43));
			d.r(_ek , GetRequestFieldName(45)				, GetFieldValue(45));
			d.r(_ek , GetRequestFieldName(44)				, GetFieldValue(44));



			d.r(_dk , "shipping"			, _ek.G());
			

			_dk.P("  <transactiondetails>\n");

			// Type 0 sends customer field 56, and every other type sends field 60 in its place.
			if (GetTransactionType() == 0)
			{
				d.r(_dk , GetRequestFieldName(56)			, GetFieldValue(56));					// CustomerID
			}
			else
			{
				d.r(_dk , GetRequestFieldName(60)			, GetFieldValue(60));					// TransactionID
			}
			
			d.r(_dk , GetRequestFieldName(59)				, GetFieldValue(59));					// InvoiceDescription

			// The same ShouldSkipCard() test that can select track data above also adds the
			// "RETAIL" origin and GetReferenceNumber() as terminal type.
			if (ShouldSkipCard())
			{
			d.r(_dk , "transactionorigin" 	, "RETAIL"  );
			d.r(_dk , "terminaltype" 	 	, GetReferenceNumber()  );
			}

			_dk.P("\n  </transactiondetails>\n");

			// periodicity is built from field 47 and then field 48, in that order.
			_ek.j();
			_ek.P(GetFieldValue(47));
			_ek.P(GetFieldValue(48));



			_dk.P("  <periodic>\n");
			d.r(_dk , GetRequestFieldName(54)				, GetFieldValue(54)			);
			d.r(_dk , GetRequestFieldName(49)				, GetFieldValue(49)			);
			// threshold comes from c("threshold"), not from a numbered field.
			d.r(_dk , "threshold"			, c("threshold")	);
			d.r(_dk , "periodicity"			, _ek.G()			 );
			d.r(_dk , GetRequestFieldName(50)				, GetFieldValue(50)			);
			d.r(_dk , GetRequestFieldName(58)				, GetFieldValue(58)			);

			_dk.P("\n  </periodic>\n");


			_dk.P("</order>");

			
			VU("application/url-encoded");
			VY(_dk.K());



			TextBuilder _fk = new TextBuilder();


			int _wk = 0;

			int _gk = 0;

			_fk.H( base.M());

			_wk = _fk.l("://");

			_wk = (_wk < 0) ? 0 : _wk + 3;

			_gk = _fk.I(":");					// Search for ":" - Start for searching through port.

			int _hk = 0;

			// A colon found before _wk counts as no port. For example, the colon of "://" at index
			// 5 is below a _wk of 8, so 1129 is used.
			if ( _gk < _wk ) // No Port Number Speciified, use Default
			{
				_hk = 1129;
			}
			else
			{
				// With a port, the text from _gk+1 is placed in _ek and n() gives the port number.
				_ek.j();

				_ek.H(_fk.G());
				_ek.v( _gk + 1);

				_hk = _ek.n();
			}

			// The host spans from _wk to the colon, or to _fk.r() when no port was found.
			_fk.T(_wk, _gk < _wk ?	_fk.r()		: _gk ); // U R L 

			// These settings, CG(1), eC and the host and port call t all run before K(dA()) below.
			amr		= 2;
			ams		=  1;

			this.CG(1);

			eC( TextHelper.A);

			t(_fk.G(), _hk);

			// If K(dA()) throws, Cp(false) runs before the same exception object is rethrown.
			try
			{	
				K( dA() );
			}
			catch(GatewayException dg)
			{
				Cp(false);

				throw dg;
			}

			((ConnectionBase)this).K();


			// Build XML Response and Analyse Response Packet from Gateway

			_ek.j();

			_ek.H( R());

			_ek.H();

			// The reply text from _ek is placed between "<root>" and "</root>", matching the
			// "/root/" prefix passed to r.
			_fk.H("<root>");
			_fk.P(_ek.G());
			_fk.P("</root>");

			// The wrapped text replaces the gatewayResponse comments, so later reads of the
			// comments see this form.
			gatewayResponse.SetComments(_fk.G());

			r(base.h , _fk.G() , "/root/");


			// UpdateApprovalStatus runs after r has been given the wrapped reply.
			UpdateApprovalStatus();


			// When B of the description is at least 4, it is cut to the bounds 3 and 4 through T.
			// Otherwise it becomes the empty string.
			if ( B(gatewayResponse.GetDescription()) >= 4)
			{
				_ek.H( gatewayResponse.GetDescription());
				_ek.T(3, 4);
				gatewayResponse.SetDescription( _ek.G());
			}
			else
			{
				gatewayResponse.SetDescription("");
			}

			return ac;
		}


		
		/// <summary>
		/// Builds a SOAP request for a recurring schedule or a registration, either as an inquiry
		/// (type 3) or a non-query form, selected by a second sub-type. The registration form
		/// carries bank or card payment details. On success and on GatewayException, the reply is
		/// handed to PostPathRequest. When a failure reply passes _v.CC(""), its text becomes the
		/// exception message.
		/// </summary>
		protected internal int BuildRecurringSoapEnvelope() // Recurring payment and registration SOAP request.
		{
			int ac = 0;

			TextBuilder _pr = new TextBuilder();
			TextBuilder _ek = new TextBuilder();


			// Unlike BuildRebillSoapBody, this body starts with an XML declaration.
			_pr.P("<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n");
			_pr.P("<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">\r\n");
			_pr.P("<soap:Body>\r\n");

			if (GetTransactionType() == 3)  // Query
			{
				// Sub-type 0 selects the recurring inquiry and any other value selects the
				// registration inquiry, and both send field 60 as the ID.
				if ( GetFirstDataPayPointTransactionType() == 0) // Recurring Request
				{
					_pr.P("<RecurringPaymentInquiry xmlns=\"http://govconnect.com/epay\">\r\n");

					_pr.P("<request>\r\n");

					_pr.P("<Header>\r\n");
					d.r(_pr , GetRequestFieldName(0)			     , GetFieldValue(0)					);
					d.r(_pr , GetRequestFieldName(1)			     , GetFieldValue(1)					);	
					d.r(_pr , "PaymentChannel"   , c("PaymentChannel")		);
					d.r(_pr , "SourceIP"		 , c("SourceIP")			);
					_pr.P("\r\n</Header>\r\n");

					d.r(_pr , "RecurringID"		 , GetFieldValue(60)					);
					_pr.P("\r\n</request>\r\n");


					_pr.P("</RecurringPaymentInquiry>\r\n");					
				}
				else // Registration Request
				{
					_pr.P("<RegistrationInquiry xmlns=\"http://govconnect.com/epay\">\r\n");

					_pr.P("<request>\r\n");

					_pr.P("<Header>\r\n");
					d.r(_pr , GetRequestFieldName(0)				, GetFieldValue(0)					);
					d.r(_pr , GetRequestFieldName(1)			    , GetFieldValue(1)					);	
					d.r(_pr , "PaymentChannel"	, c("PaymentChannel")	);
					d.r(_pr , "SourceIP"		, c("SourceIP")			);
					_pr.P("\r\n</Header>\r\n");

					d.r(_pr , "RegistrationID"  , GetFieldValue(60)				);
					_pr.P("\r\n</request>\r\n");


					_pr.P("</RegistrationInquiry>\r\n");					
				}
			}
			else  // Non Query Transactions
			{
				// Every non-query type uses the same element. Only the field 54 value, or
				// c("Action"), varies between them.
				if ( GetFirstDataPayPointTransactionType() == 0)
				{
					_pr.P("<RecurringPaymentCRD xmlns=\"http://govconnect.com/epay\">\r\n");
				}
				else
				{
					_pr.P("<RegistrationCRD xmlns=\"http://govconnect.com/epay\">\r\n");
				}

				_pr.P("<request>\r\n");

				_pr.P("<Header>\r\n");
				d.r(_pr , GetRequestFieldName(0)			  , GetFieldValue(0)								);
				d.r(_pr , GetRequestFieldName(1)			  , GetFieldValue(1)								);	
				d.r(_pr , "PaymentChannel", c("PaymentChannel")					);
				d.r(_pr , "SourceIP"	  , c("SourceIP")						);
				_pr.P("\r\n</Header>\r\n");


				// When B of c("Action") is positive, it is sent instead of field 54.
				d.r(_pr , GetRequestFieldName(54)		      , B(c("Action")) > 0 ? c("Action") : GetFieldValue(54));

				if (GetFirstDataPayPointTransactionType() == 0) // Recurring Schedule Set
				{
					d.r(_pr , "RecurringID"	  , GetFieldValue(60)								);


					_pr.P("\r\n<RecurringPaymentInfo>\r\n");
					d.r(_pr , GetRequestFieldName(56)			, GetFieldValue(56)							);
					d.r(_pr , GetRequestFieldName(50)			, GetFieldValue(50)							);
					d.r(_pr , GetRequestFieldName(51)			, GetFieldValue(51)							);
					d.r(_pr , GetRequestFieldName(48)			, GetFieldValue(48)							);
					d.r(_pr , "IntervalParam1"	, c("IntervalParam1")				);
					d.r(_pr , "IntervalParam2"  , c("IntervalParam2")				);
					d.r(_pr , "IntervalParam3"	, c("IntervalParam3")				);
					d.r(_pr , "IntervalParam4"	, c("IntervalParam4")				);
					d.r(_pr , GetRequestFieldName(46)			, GetFieldValue(46)							); // InitialAmount
					// ConvFeeAmount is filled from GetCompany().
					d.r(_pr , "ConvFeeAmount"	, GetCompany()								);
					d.r(_pr , GetRequestFieldName(59)			, GetFieldValue(59)							); // InvoiceDescription
					d.r(_pr , "ScheduleType"    , c("ScheduleType")					);
					_pr.P("\r\n</RecurringPaymentInfo>\r\n");

				}
				else // Registration/Tokenization
				{
					d.r(_pr , "LookupReference" , c("LookupReference")			);
					// AgreedToTerms is derived from IsUseSandbox() through FormatTrueFalse.
					d.r(_pr , "AgreedToTerms"	, FormatTrueFalse(IsUseSandbox())						);
					d.r(_pr , "RegisterID"		, GetFieldValue(60)						); // Customer ID

					// The bank section is chosen when B of field 14 or field 13 is positive, so a
					// request holding both bank and card data sends only the bank section.
					if ( B(GetFieldValue(14)) > 0 || B(GetFieldValue(13)) > 0) // Only create the PaymentInfo if there is some bank account info
					{
						_pr.P("\r\n<PaymentInfo>\r\n");
						// PaymentMedium comes from c("PaymentMedium") first, then "BusinessCheck"
						// for account class 1, and "eCheck" for any other class.
						if ( B(c("PaymentMedium")) > 0)
							d.r(_pr , "PaymentMedium" , c("PaymentMedium")				   );
						else if ( bankAccount.GetAccountClass() == 1) 
							d.r(_pr , "PaymentMedium" , "BusinessCheck"					   );
						else
							d.r(_pr , "PaymentMedium" , "eCheck"						   ); // default for ACH account
						_pr.P("\r\n<PaymentInfoEFT>\r\n");
						d.r(_pr , GetRequestFieldName(16)		  , GetFieldValue(16)								);
						d.r(_pr , GetRequestFieldName(13)		  , GetFieldValue(13)								);
						d.r(_pr , GetRequestFieldName(14)		  , GetFieldValue(14)								);
						d.r(_pr , "BankState"	  , c("BankState")						);
						d.r(_pr , GetRequestFieldName(17)		  , GetFieldValue(17)								);
						d.r(_pr , GetRequestFieldName(19)		  , GetFieldValue(19)								);
						d.r(_pr , GetRequestFieldName(20)		  , GetFieldValue(20)								);
						// Class 0 puts field 22 under SSN. Any other class sends field 23 and puts
						// field 22 under FederalTaxID.
						if (bankAccount.GetAccountClass() == 0)
						{  // if personal account, put value in SSN tag
							d.r(_pr , "SSN"			  , GetFieldValue(22)							 );
						}
						else
						{  // business account: put value in FederalTaxID tag
							d.r(_pr , GetRequestFieldName(23)	  , GetFieldValue(23)								 );
							d.r(_pr , "FederalTaxID"  , GetFieldValue(22)								 );
						}
						d.r(_pr , "AuthorizationMedium" , c("AuthorizationMedium")		 );
						d.r(_pr , "PreNoteStatus"		, c("PreNoteStatus")			 );

						// The billing address is built in _ek and written as one nested
						// AddressBilling element.
						_ek.j();

						d.r(_ek , GetRequestFieldName(25)    , GetFieldValue(25)						);
						d.r(_ek , GetRequestFieldName(26)    , GetFieldValue(26)						);
						d.r(_ek , GetRequestFieldName(34)    , GetFieldValue(34)						);
						d.r(_ek , GetRequestFieldName(33)    , GetFieldValue(33)						);
						d.r(_ek , GetRequestFieldName(27)    , GetFieldValue(27)						);
						d.r(_ek , GetRequestFieldName(28)    , GetFieldValue(28)						);
						d.r(_ek , GetRequestFieldName(29)    , GetFieldValue(29)						);
						d.r(_ek , GetRequestFieldName(30)    , GetFieldValue(30)						);
						d.r(_ek , GetRequestFieldName(31)    , GetFieldValue(31)						);
						d.r(_ek , GetRequestFieldName(32)    , GetFieldValue(32)						);
						d.r(_pr , "AddressBilling" , _ek.G()				);
						_pr.P("\r\n</PaymentInfoEFT>\r\n");
						_pr.P("</PaymentInfo>\r\n");

					}
					else  // put creditcard info tags
					{
						_pr.P("\r\n<PaymentInfo>\r\n");
						// PaymentMedium comes from c("PaymentMedium") first, then "POS" when the
						// card's y() is false, and "CreditCard" otherwise. The cast needs cardData
						// to be a CardData.
						if ( B(c("PaymentMedium")) > 0)
							d.r(_pr , "PaymentMedium" , c("PaymentMedium")		);
						else if ( ! ((CardData)cardData).y() )
						{
							d.r(_pr , "PaymentMedium" , "POS");
						}
						else d.r(_pr , "PaymentMedium" , "CreditCard");
						_pr.P("\r\n<PaymentInfoCC>\r\n");
						d.r(_pr , GetRequestFieldName(4)		  , GetFieldValue(4)							);
						// Element 2 gets FormatExpirationDate(2), not GetFieldValue(2).
						d.r(_pr , GetRequestFieldName(2)		  , FormatExpirationDate(2)							);
						d.r(_pr , GetRequestFieldName(56)	  , GetFieldValue(56)							);

						// cardData.T() is tested first, so when both tests hold only field 9 is
						// sent, and when neither holds no track element is written.
						if (cardData.T())
							d.r(_pr , GetRequestFieldName( 9)	  	  , GetFieldValue(  9) 				); // track1
						else if (cardData.e()) 
							d.r(_pr , GetRequestFieldName(10)	  	  , GetFieldValue( 10)					); // track2

						d.r(_pr , GetRequestFieldName(5)		  , GetFieldValue(5)							);

						_ek.j();

						d.r(_ek , GetRequestFieldName(25)    , GetFieldValue(25)						);
						d.r(_ek , GetRequestFieldName(26)    , GetFieldValue(26)						);
						d.r(_ek , GetRequestFieldName(7)		, GetFieldValue( 7)						);
						d.r(_ek , GetRequestFieldName(34)    , GetFieldValue(34)						);
						d.r(_ek , GetRequestFieldName(33)    , GetFieldValue(33)						);
						d.r(_ek , GetRequestFieldName(27)    , GetFieldValue(27)						);
						d.r(_ek , GetRequestFieldName(28)    , GetFieldValue(28)						);
						d.r(_ek , GetRequestFieldName(29)    , GetFieldValue(29)						);
						d.r(_ek , GetRequestFieldName(30)    , GetFieldValue(30)						);
						d.r(_ek , GetRequestFieldName(31)    , GetFieldValue(31)						);
						d.r(_ek , GetRequestFieldName(32)    , GetFieldValue(32)						);
						d.r(_pr , "BillingAddress" , _ek.G()				);

						// _ek is cleared again so the shipping block does not carry the billing
						// fields.
						_ek.j();

						d.r(_ek , GetRequestFieldName(36)    , GetFieldValue(36)						);
						d.r(_ek , GetRequestFieldName(37)    , GetFieldValue(37)						);
						d.r(_ek , GetRequestFieldName(45)    , GetFieldValue(45)						);
						d.r(_ek , GetRequestFieldName(44)	, GetFieldValue(44)						);
						d.r(_ek , GetRequestFieldName(38)    , GetFieldValue(38)						);
						d.r(_ek , GetRequestFieldName(39)    , GetFieldValue(39)						);
						d.r(_ek , GetRequestFieldName(40)    , GetFieldValue(40)						);
						d.r(_ek , GetRequestFieldName(41)    , GetFieldValue(41)						);
						d.r(_ek , GetRequestFieldName(42)    , GetFieldValue(42)						);
						d.r(_ek , GetRequestFieldName(43)    , GetFieldValue(43)						);
						d.r(_pr , "ShippingAddress" , _ek.G()				);

						d.r(_pr , GetRequestFieldName(8)		  , GetFieldValue(8)						);
						d.r(_pr , "ECommerceGoodsFlag"	  , c("ECommerceGoodsFlag")		);
						d.r(_pr , GetRequestFieldName(11)	  , GetFieldValue(11)						);
						d.r(_pr , GetRequestFieldName(12)	  , GetFieldValue(12)						);
												
						_pr.P("\r\n</PaymentInfoCC>\r\n");
						_pr.P("</PaymentInfo>\r\n");
					}
				}
				
				// Close the Appropriate 'Schedule' or 'Registration' Tags
				_pr.P("</request>\r\n");
				// The closing tag repeats the sub-type test used for the opening tag.
				if (GetFirstDataPayPointTransactionType() == 0)
					_pr.P("</RecurringPaymentCRD>\r\n");
				else
					_pr.P("</RegistrationCRD>\r\n");
			}

			_pr.P("</soap:Body>\r\n");
			_pr.P("</soap:Envelope>\r\n");


			VU("text/xml; charset=utf-8");

			// The content type and body are set before ExecuteCapture runs.
			VY(_pr.K());

			// On a GatewayException the reply is still posted and parsed. When _v.CC("") holds, a
			// new exception carries aw.g() as its code and _v.Dt() as its message. Otherwise aw is
			// rethrown.
			try
			{
				ExecuteCapture();
			}
			catch(GatewayException aw)
			{
				PostPathRequest(gatewayResponse.GetComments());

				GatewayResponse2 _v = new GatewayResponse2(null, new object());
				_v.v(true);
				_v.D(gatewayResponse.GetComments());  // RESPONSE FROM THE PAYMENT PROCESSOR

				if ( _v.CC("") )
				{
					_v.Cr("");

					throw new GatewayException(aw.g(), _v.Dt());
				}
				else
				{
					throw aw;
				}
			}

			// On success the reply is posted here. The catch path posts it itself before throwing,
			// so the reply is never posted twice.
			PostPathRequest(gatewayResponse.GetComments());

			return ac;
		}

		#endregion

		#endregion
	}
}
