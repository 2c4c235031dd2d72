/*
 * Builds and sends payment gateway requests in several wire formats: an XML driver document, an
 * XML Request with custom headers, URL-style name/value pairs, a single ExtData field with nested
 * XML, an XML card-details body and a form-encoded body, and also reads an HTML result page. Each
 * builder gathers values through GetFieldName/GetFieldValue (header fields),
 * GetLevel1FieldName/GetLevel2FieldValue (after level2Data is reloaded from FlushAll()) and
 * GetLevel3FieldName/GetLevel3FieldValue (line items), and branches on ay(). The finished body
 * goes to VY, then ExecuteAndRecord or ExecuteConditional runs, and the text from
 * response.GetBillingCountry() is passed to SendSlashedValue, SendSingleValue or a parser. Every
 * method here returns 0 on the paths that return normally; failures surface as exceptions.
 */
using System;
using System.Windows.Forms;

namespace PaymentGateway
{
	internal partial class PaymentGateway2 : BufferSet
	{
		/// <summary>
		/// InPay message sent to gateway..
		/// </summary>
		protected internal int BuildDriverXml()
		{
			int result = 0;
			
			TextBuilder xml;
			int index;
			TextBuilder text;
			int responseIndex;
			
			// When ay() is 3, session and transactionState are reset before any input is appended,
			// so nothing carried over from them reaches this request.
			if (ay() == 3)
			{
				session.Reset();
				transactionState.Reset();
			}
			
			// The prolog and the four opening elements are closed in reverse order after the
			// response-value loop; any new element has to go between them and the closing tags.
			xml = new TextBuilder();
			xml.P("<?xml version=\"1.0\"?>");
			xml.P("<interface_driver>");
			xml.P("<trans_catalog>");
			xml.P("<transaction name=\"creditcard\">");
			xml.P("<inputs>");
			
			// For ay() values 2, 3 and 5 only the fixed fields 35, 0, 1, 36 and 42 are sent, plus
			// field 40 for 3 and 5; every other ay() value takes the loop over all header fields
			// below.
			if ((ay() == 2) || (ay() == 3) || (ay() == 5))
			{
				base.d.r(xml, GetFieldName(35), GetFieldValue(35));
				base.d.r(xml, GetFieldName(0), GetFieldValue(0));
				base.d.r(xml, GetFieldName(1), GetFieldValue(1));
				
				base.d.r(xml, GetFieldName(36), GetFieldValue(36));
				base.d.r(xml, GetFieldName(42), GetFieldValue(42));
				
				if ((ay() == 3) || (ay() == 5))
				base.d.r(xml, GetFieldName(40), GetFieldValue(40));
			}
			else
			{
				
				// Walks header fields from 0 to HeaderSegment.P() - 1; field 13 is never written
				// on this path.
				for (index = 0; index <= base.HeaderSegment.P() - 1; index++)
				{
					if (index == 13)
					continue;
					
					// Field 35 is replaced when B(qe()) is above zero and ay() is 0 or 4: it
					// carries "13" for 4 and "8" for 0, followed by userprofileid and last4digits,
					// and continue stops its normal value from also being written.
					if (((index == 35) && (((TextHelper)this).B(qe()) > 0)) && ((ay() == 0) || (ay() == 4)))
					{
						base.d.y(xml, GetFieldName(index), ((ay() == 4) ? "13" : "8"), false);
						base.d.y(xml, "userprofileid", qe(), false);
						base.d.y(xml, "last4digits", qN(), false);
						continue;
					}
					
					
					// Only fields for which H(name, "FILLER") is non-zero are written; a field for
					// which it returns 0 is left out.
					if (H(GetFieldName(index), "FILLER") != 0)
					base.d.y(xml, GetFieldName(index), GetFieldValue(index), false);
				} // index
				
				// In the card-present case the swipe data from cardReader.u() goes out as
				// encryptedswipedata plus encryptedreadertype when cardReader.D() is true,
				// otherwise as swipedata; it is only added when cardReader.T() or cardReader.e()
				// is true.
				if (isCardPresent)
				{
					
					if ((cardReader.T())||(cardReader.e()))
					{
						
						
						text = new TextBuilder();
						text.Pm(cardReader.u());
						
						// encrypted card uses this
						if (cardReader.D())
						{
							base.d.r(xml, "encryptedswipedata", text.G());
							base.d.H(xml, "encryptedreadertype", qM());
						}
						else
						base.d.r(xml, "swipedata", text.G());
					}
					
					// cardpresent is written in every card-present request, while
					// cardpresentreader is left out only when cardReader.L() is 4.
					base.d.r(xml, "cardpresent", "1");
					if (cardReader.L() != 4)
					{
						base.d.r(xml, "cardpresentreader", "1");
					}
					
					
					// The customerid value is GL() followed by Gr(); the element is added if B of
					// either part is above zero, so one of them alone is enough.
					if ((((TextHelper)this).B(GL()) > 0) || (((TextHelper)this).B(Gr()) > 0))
					{
						
						
						text = new TextBuilder();
						
						text.H(GL());
						text.P(Gr());
						
						base.d.r(xml, "customerid", text.G());
					}

				}//isCardPresent
				
				// The purchasecardlevel2 block is only built for ay() 0 or 1 with a B(FlushAll())
				// above zero; level2Data is reloaded from FlushAll() right before the three values
				// are read so they come from that text.
				if ((((TextHelper)this).B(FlushAll()) > 0) && ((ay() == 1)||(ay() == 0)))
				{
					
					
					level2Data.LoadFromXml(FlushAll());
					
					xml.P("<purchasecardlevel2>");
					
					
					base.d.r(xml, GetLevel1FieldName(0), GetLevel2FieldValue(0));
					base.d.r(xml, GetLevel1FieldName(1), GetLevel2FieldValue(1));
					base.d.r(xml, GetLevel1FieldName(2), GetLevel2FieldValue(2));
					
					xml.P("</purchasecardlevel2>");
					
					
				}

				
			} // build request
			
			
			// respond values
			
			for (responseIndex = 0; responseIndex <= base.B() - 1; responseIndex++)
			{
				// Every pair q(i)/H(i) for i below base.B() is added after either branch, whatever
				// ay() returns.
				base.d.r(xml, q(responseIndex), H(responseIndex));
				
			} // responseIndex
			
			xml.P("</inputs>");
			xml.P("</transaction>");
			xml.P("</trans_catalog>");
			xml.P("</interface_driver>");
			
			// The body goes to VY as xml.K(); the response text is handed to SendSlashedValue only
			// after ExecuteAndRecord returns.
			VY(xml.K());
			
			ExecuteAndRecord();
			
			
			SendSlashedValue(response.GetBillingCountry());
			
			return result;
		}
		
		protected internal int BuildGatewayRequest2()
		{
			int result = 0;
			
			TextBuilder request = new TextBuilder();
			
			// When B(base.c()) is zero, base.e("001") runs before any TerminalID element below
			// reads base.c().
			if (((TextHelper)this).B(base.c()) == 0)
			base.e("001");
			
			request.P("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>");
			request.P("<Request>");
			
			// Four request shapes: MarkForCapture for ay() 2, Reversal for 5, a reduced NewOrder
			// for 3 and the full NewOrder for every other value; each begins with the connection
			// username from subscriptionId and password from passwordBuffer.
			if (ay() == 2)
			{
				
				request.P("<MarkForCapture>");
				
				base.d.y(request, "OrbitalConnectionUsername", subscriptionId.G(), false);
				base.d.y(request, "OrbitalConnectionPassword", passwordBuffer.G(), false);
				
				
				base.d.y(request, GetFieldName(40), GetFieldValue(40), true);
				base.d.y(request, GetFieldName(36), GetFieldValue(36), false);
				
				// AppendTaxIndicator and AppendLevel3Data add nothing unless fieldNames.r() or
				// lineItemData.r() is above zero, so calling them here is harmless when no level 2
				// or level 3 data exists.
				AppendTaxIndicator(request);
				
				base.d.y(request, GetFieldName(1), GetFieldValue(1), true);
				base.d.y(request, GetFieldName(0), GetFieldValue(0), true);  // merchant id
				base.d.y(request, "TerminalID", base.c(), true);
				base.d.y(request, GetFieldName(42), GetFieldValue(42), true);
				
				AppendLevel3Data(request);
				
				request.P("</MarkForCapture>");
			}
			else if (ay() == 5)
			{
				request.P("<Reversal>");

				base.d.y(request, "OrbitalConnectionUsername", subscriptionId.G(), false);
				base.d.y(request, "OrbitalConnectionPassword", passwordBuffer.G(), false);

				base.d.y(request, GetFieldName(42), GetFieldValue(42), true);
				// The reversal reference comes from Hw() and the adjusted amount from HD();
				// OnlineReversalInd is "Y" when IsVerified() is true and empty otherwise.
				base.d.y(request, "TxRefIdx", Hw(), false);
				base.d.y(request, "AdjustedAmt", HD(), false);
				base.d.y(request, GetFieldName(40), GetFieldValue(40), false);
				base.d.y(request, GetFieldName(1), GetFieldValue(1), true);
				base.d.y(request, GetFieldName(0), GetFieldValue(0), true);
				base.d.y(request, "TerminalID", base.c(), true);
				base.d.y(request, "OnlineReversalInd", ((IsVerified()) ? "Y" : ""), false);

				request.P("</Reversal>");
			}
			else if (ay() == 3)
			{

				request.P("<NewOrder>");

				
				base.d.y(request, "OrbitalConnectionUsername", subscriptionId.G(), false);
				base.d.y(request, "OrbitalConnectionPassword", passwordBuffer.G(), false);
				
				
				base.d.r(request, "IndustryType", c("IndustryType"));
				base.d.r(request, GetFieldName(35), GetFieldValue(35));
				
				base.d.y(request, GetFieldName(1), GetFieldValue(1), true);
				
				
				base.d.y(request, GetFieldName(0), GetFieldValue(0), true);  // merchant id
				
				base.d.y(request, "TerminalID", base.c(), true);
				
				// The ay() 3 NewOrder writes fields 4 and 2 with empty values instead of their
				// stored values.
				base.d.y(request, GetFieldName(4), "", true);
				base.d.y(request, GetFieldName(2), "", true);
				base.d.y(request, "CurrencyCode", base.F(), true);
				base.d.y(request, "CurrencyExponent", g(), true);
				
				
				base.d.y(request, "CustomerProfileFromOrderInd", HB(), true);
				
				base.d.r(request, GetFieldName(13), GetFieldValue(13)); // customer profile order
				base.d.r(request, "CustomerProfileOrderOverrideInd", Hu());
				
				base.d.y(request, GetFieldName(40), GetFieldValue(40), true);
				
				
				base.d.y(request, GetFieldName(36), GetFieldValue(36), true);
				
				base.d.r(request, GetFieldName(39), GetFieldValue(39));
				
				AppendTaxIndicator(request);
				
				base.d.y(request, GetFieldName(42), GetFieldValue(42), true);
				
				
				AppendLevel3Data(request);
				
				// Field 43 is sent only when cardReader.q() is 1, 7, 2, 3 or 4; for any other
				// value it is left out.
				if ((cardReader.q() == 1) || (cardReader.q() == 7) || (cardReader.q() == 2) || (cardReader.q() == 3) || (cardReader.q() == 4))
				base.d.r(request, GetFieldName(43), GetFieldValue(43));
				
				
				request.P("</NewOrder>");
			}
			else
			{
				
				request.P("<NewOrder>");
				
				base.d.y(request, "OrbitalConnectionUsername", subscriptionId.G(), false);
				base.d.y(request, "OrbitalConnectionPassword", passwordBuffer.G(), false);
				
				
				base.d.r(request, "IndustryType", c("IndustryType"));
				base.d.r(request, GetFieldName(35), GetFieldValue(35));
				
				
				base.d.y(request, GetFieldName(1), GetFieldValue(1), true);
				
				
				base.d.y(request, GetFieldName(0), GetFieldValue(0), true);  // merchant id
				
				base.d.y(request, "TerminalID", base.c(), true);
				
				base.d.r(request, GetFieldName(4), GetFieldValue(4));
				
				// Field 2 comes from FormatExpirationDate(2): it is written empty when B of that
				// value is zero, written as-is when H against "0100" is non-zero, and not written
				// at all when H returns 0, so "0100" yields no field 2 element.
				if (((TextHelper)this).B(FormatExpirationDate(2)) == 0)
				base.d.r(request, GetFieldName(2), "");
				else if (H(FormatExpirationDate(2), "0100") != 0)
				base.d.r(request, GetFieldName(2), FormatExpirationDate(2));
				
				base.d.r(request, "CurrencyCode", base.F());
				base.d.r(request, "CurrencyExponent", g());
				
				// Field 6 is included only for cardReader.q() 1 or 4.
				if ((cardReader.q() == 1) || (cardReader.q() == 4))
				base.d.r(request, GetFieldName(6), GetFieldValue(6));
				
				base.d.r(request, GetFieldName(5), GetFieldValue(5));
				
				base.d.r(request, GetFieldName(20), GetFieldValue(20));
				base.d.r(request, GetFieldName(16), GetFieldValue(16));
				base.d.r(request, GetFieldName(17), GetFieldValue(17));
				base.d.r(request, GetFieldName(18), GetFieldValue(18));
				base.d.r(request, GetFieldName(19), GetFieldValue(19));
				base.d.r(request, GetFieldName(23), GetFieldValue(23));
				
				base.d.r(request, GetFieldName(7), GetFieldValue(7));
				base.d.r(request, GetFieldName(21), GetFieldValue(21));
				base.d.r(request, GetFieldName(31), GetFieldValue(31));
				base.d.r(request, GetFieldName(27), GetFieldValue(27));
				base.d.r(request, GetFieldName(28), GetFieldValue(28));
				base.d.r(request, GetFieldName(29), GetFieldValue(29));
				base.d.r(request, GetFieldName(30), GetFieldValue(30));
				base.d.r(request, GetFieldName(34), GetFieldValue(34));
				
				base.d.r(request, GetFieldName(25), GetFieldValue(25));
				base.d.r(request, GetFieldName(32), GetFieldValue(32));
				
				
				base.d.r(request, "CustomerProfileFromOrderInd", HB());
				
				base.d.r(request, GetFieldName(13), GetFieldValue(13)); // customer profile order
				base.d.r(request, "CustomerProfileOrderOverrideInd", Hu());
				
				base.d.r(request, GetFieldName(47), GetFieldValue(47));
				
				// For cardReader.q() 2 field 45 is not written under its own name; its value goes
				// out under AAV further down instead.
				if (cardReader.q() != 2) // not for JCB
				base.d.r(request, GetFieldName(45), GetFieldValue(45));
				
				base.d.r(request, GetFieldName(46), GetFieldValue(46));
				
				base.d.r(request, GetFieldName(41), GetFieldValue(41));
				
				base.d.y(request, GetFieldName(40), GetFieldValue(40), true);
				
				base.d.r(request, GetFieldName(36), GetFieldValue(36));
				
				base.d.r(request, GetFieldName(39), GetFieldValue(39));
				
				AppendTaxIndicator(request);
				
				if (cardReader.q() == 2)
				base.d.r(request, "AAV", GetFieldValue(45)); // jcb AAV
				
				
				
				AppendLevel3Data(request);
				
				if ((cardReader.q() == 1) || (cardReader.q() == 7) || (cardReader.q() == 2) || (cardReader.q() == 3) || (cardReader.q() == 4))
				base.d.r(request, GetFieldName(43), GetFieldValue(43));
				
				
				
				request.P("</NewOrder>");
			}
			
			
			
			
			request.P("</Request>");
			
			// Each fixed header line ends with CRLF; Trace-Number and Merchant-ID are added only
			// when B of field 38 is above zero, and both use the same field-0 value as the
			// merchant id element.
			TextBuilder headers = new TextBuilder();
			
			headers.P("Content-Transfer-Encoding: text\r\n");
			headers.P("MIME-Version: 1.0\r\n");
			headers.P("Request-Number: 1\r\n");
			headers.P("Document-Type: Request\r\n");
			
			
			
			if (((TextHelper)this).B(GetFieldValue(38)) > 0)
			{
				
				headers.P("Trace-Number: ");
				headers.P(GetFieldValue(38));
				headers.P("\r\n");
				headers.P("Merchant-ID: ");
				headers.P(GetFieldValue(0));
				headers.P("\r\n");
			
			}
			
			// The Interface-Version line has no trailing CRLF, which is why any extra headers from
			// Gw() are preceded by one.
			headers.P("Interface-Version: IBiz E-Payment Integrator V6");
			
			if (((TextHelper)this).B(Gw()) > 0)
			{
				headers.P("\r\n");
				headers.P(Gw());
			}
			
			
			Vn(headers.G());
			
			// The content type and the byte form of the request from ByteConverter.bj are set
			// after the headers are passed to Vn.
			VU("application/PTI60");
			VY(ByteConverter.bj(request.G()));
			
			// On a GatewayException the response text is still handed to SendSlashedValue before
			// the exception is rethrown, so that call runs on both the failure and the success
			// path.
			try
			{	
				ExecuteAndRecord();
			}
			catch (GatewayException ex)
			{
				SendSlashedValue(response.GetBillingCountry());
				throw ex;
			}
			
			SendSlashedValue(response.GetBillingCountry());
			
			// WB receives M("/Response/[1]/TxRefIdx") only after the response has been handed on,
			// and only when no exception was thrown.
			WB(M("/Response/[1]/TxRefIdx"));
			
			// After a Reversal the shipping name is copied into billing state and the shipping
			// address into shipping zip; SetIsEnabled(true) follows only when H of the new billing
			// state against "0" returns 0.
			if (ay() == 5)
			{
				response.SetBillingState(response.GetShippingName());
				response.SetShippingZip(response.GetShippingAddress());
				if (H(response.GetBillingState(), "0") == 0)
				response.SetIsEnabled(true);
			}
			
			return result;
		}
		
		protected internal int AppendTaxIndicator(TextBuilder target)
		{
			// Writes the tax indicator and level 2 field 1 only when fieldNames.r() is above zero;
			// level2Data is reloaded from FlushAll() first.
			int result = 0;
			
			if (fieldNames.r() > 0)
			{
				level2Data.LoadFromXml(FlushAll());
				
				TextBuilder indicator = new TextBuilder();
				// GetTaxExempt() is mapped 0 to "0", 1 to "2" and 2 to "1", with any other value
				// sent as "0"; for example a tax-exempt value of 1 writes "2".
				switch (level2Data.GetTaxExempt())
				{
					case 0:
						{
							indicator.H("0");
							break;
						}
					case 1:
						{
							indicator.H("2");
							break;
						}
					case 2:
						{
							indicator.H("1");
							break;
						}
					default:
						{
							indicator.H("0");
							break;
						}
				}
				
				base.d.r(target, GetLevel1FieldName(2), indicator.G());
				base.d.r(target, GetLevel1FieldName(1), GetLevel2FieldValue(1));
			}
			
			return result;
		}
		
		protected internal int AppendLevel3Data(TextBuilder target)
		{
			// Appends level 2 values and then line items, each part only when its own count is
			// above zero, so either can appear without the other.
			int result = 0;
			
			
			if (fieldNames.r() > 0)
			{
				level2Data.LoadFromXml(FlushAll());
				
				// Level 2 fields 0 and 4 come first, then every special field in index order, then
				// fields 6 and 5.
				base.d.r(target, GetLevel1FieldName(0), GetLevel2FieldValue(0));
				base.d.r(target, GetLevel1FieldName(4), GetLevel2FieldValue(4));
				int special;
				
				for (special = 0; special <= level2Data.GetSpecialFieldCount() - 1; special++)
				{
					base.d.r(target, level2Data.GetSpecialFieldName(special), level2Data.GetSpecialFieldValue(special));
				}
				
				base.d.r(target, GetLevel1FieldName(6), GetLevel2FieldValue(6));
				base.d.r(target, GetLevel1FieldName(5), GetLevel2FieldValue(5));
			}
			
			
			// lineItems.hc gets the order number first; the call with -1 then fills names and
			// values, whose pairs are written before the item count and array.
			if (lineItemData.r() > 0)
			{
				lineItems.hc(GetOrderNumber()); // set working buffer
				StringList names = new StringList();
				StringList values = new StringList();
				lineItems.e(-1, names, values);
				
				int column;
				
				for (column = 0; column <= names.P() - 1; column++)
				{
					
					base.d.r(target, names.P(column), values.P(column));
					
				}// move column names
				
				
				// The count and array are only written when lineItems.M() is above zero.
				if (lineItems.M() > 0)
				{
					TextBuilder number = new TextBuilder();
					
					number.e(lineItems.M());
					
					base.d.r(target, "PC3LineItemCount", number.G());
					
					target.P("<PC3LineItemArray>");
					
					int item;
					
					for (item = 0; item <= lineItems.M() - 1; item++)
					{
						
						
						target.P("<PC3LineItem>");
						// number is reused for each item, so it is cleared before the 1-based
						// index is set; the first item, index 0, is written as PC3DtlIndex "1".
						number.j(); // blank out
						number.e(item + 1);
						
						base.d.r(target, "PC3DtlIndex", number.G());
						base.d.r(target, GetLevel3FieldName(3), GetLevel3FieldValue(item, 3));
						base.d.r(target, GetLevel3FieldName(6), GetLevel3FieldValue(item, 6));
						base.d.r(target, GetLevel3FieldName(0), GetLevel3FieldValue(item, 0));
						base.d.r(target, GetLevel3FieldName(4), GetLevel3FieldValue(item, 4));
						base.d.r(target, GetLevel3FieldName(11), GetLevel3FieldValue(item, 11));
						base.d.r(target, GetLevel3FieldName(12), GetLevel3FieldValue(item, 12));
						base.d.r(target, GetLevel3FieldName(9), GetLevel3FieldValue(item, 9));
						base.d.r(target, GetLevel3FieldName(7), GetLevel3FieldValue(item, 7));
						base.d.r(target, GetLevel3FieldName(1), GetLevel3FieldValue(item, 1));
						base.d.r(target, GetLevel3FieldName(5), GetLevel3FieldValue(item, 5));
						base.d.r(target, GetLevel3FieldName(10), GetLevel3FieldValue(item, 10));
						base.d.r(target, GetLevel3FieldName(13), GetLevel3FieldValue(item, 13));
						
						
						// The same names and values lists are filled again for this item, and
						// their pairs follow the fixed level 3 fields in the item.
						lineItems.e(item, names, values); // move names
						
						int extra;
						
						for (extra = 0; extra <= names.P() - 1; extra++)
						{
							
							base.d.r(target, names.P(extra), values.P(extra));
							
						}// move column names
						
						// Level 3 field 8 carries the item value only when H(base.u(), "000001")
						// returns 0; otherwise it is written empty.
						base.d.r(target, GetLevel3FieldName(8), ((H(base.u(), "000001") == 0) ? GetLevel3FieldValue(item, 8) : ""));
						
						target.P("</PC3LineItem>");
						
					} // item
					
					
					target.P("</PC3LineItemArray>");
					
				}// count
				
			}
			
			return result;
		}
		
		protected internal int SendSettlement()
		{
			int result = 0;
			
			
			
			// ay() 3 sends the amount from u() as RefundAmount and ay() 2 as SettleAmount, both
			// clearing n, Wl and OJ; other types only call Wl(u()) and OJ("0.00") when
			// customerPhone and last4 are both empty.
			if (ay() == 3)
			{
				y("RefundAmount", u());
				n("");
				
				Wl("");
				OJ("");
			}
			else if (ay() == 2)
			{
				y("SettleAmount", u());
				n("");
				
				Wl("");
				OJ("");
			}
			else
			{
				// separate for sales
				if ((customerPhone.r() == 0) && (last4.r() == 0))
				{
					Wl(u()); // normal sales
					OJ("0.00");
				}
			}
			
			// The merchant code, fee and merchant amount are added after the copied fields, so
			// they follow them in the request.
			CopyFieldsToRequest(false);
			
			y("SettleMerchantCode", Hy());
			y("ConvenienceFee", Gi());
			y("MerchantAmount", HS());
			
			TextBuilder url = new TextBuilder();
			
			url.H(base.M());

			if (url.G(".com")) url.P("/");  		//	Ensure the endpoint can be appended to the URL
			// The endpoint name is only added when url.G("/") is true; ay() values other than 0,
			// 1, 2, 3 and 5 leave the URL as it was built, and 3 and 5 share the reversal
			// endpoint.
			if (url.G("/")) {

				switch (ay())
				{
					case 1:
						{
							url.P("ProcessTransactionCreditCardAuthorization"); // authorization endpoint
							break;
						}
					case 0:
						{
							url.P("ProcessTransactionCreditCard");
							break;
						}
					case 2:
						{
							url.P("ProcessTransactionCreditCardSettle");
							break;
						}
					case 3:
					case 5:
						{
							url.P("ProcessTransactionReversal");
							break;
						}
				}
			}
			
			TextBuilder reply = new TextBuilder();
			
			
			
			
			
			
			L(url.G());
			
			ExecuteConditional();
			
			
			
			// The response text is copied into reply and passed through base.d.F before
			// SendSingleValue, and ApplyApprovalStatus runs after that.
			reply.H(response.GetBillingCountry());
			
			base.d.F(reply);
			
			SendSingleValue(reply.G());
			
			
			
			
			
			ApplyApprovalStatus();
			
			return result;
		}
		
		
		protected internal int ParseHtmlResponse()
		{
			int result = 0;
			
			Vd(1); // html only
			
			CopyFieldsToRequest(false);
			CopyLevel2Fields(false);
			ExecuteConditional();
			
			// The parser is created from mo and configured with z(false) before the request fields
			// are copied and the call has run.
			FormFieldParser parser = new FormFieldParser(mo);
			
			parser.z(false);
			
			TextBuilder page = new TextBuilder();
			
			page.H(response.GetBillingCountry());
			
			
			// The page is split on a fixed marker comment; when it is present the fields after it
			// are parsed, otherwise the page is searched for an error text or an order-information
			// table.
			int start = page.l("<!-- Fields from the user request -->");
			
			TextBuilder text;
			int errorEnd;
			int errorStart;
			int position;
			int headerEnd;
			int rowStart;
			int cellEnd;
			int commentStart;
			int field;
			int key;
			
			if (start != -1)
			{
				// normal result
				start = start + 37;
				
				page.PH(start);
				
				commentStart = page.l("<!--");
				if (commentStart != -1)
				page.Py(commentStart);
				
				
				parser.D(page.G());
				
						// Each parsed name is compared with every IndexSegment entry, and each key
						// whose H result is 0 gets the value; a name matching two keys sets both.
						for (field = 0; field <= parser.NameCount() - 1; field++)
						{
							for (key = 0; key <= IndexSegment.P() - 1; key++)
							{
								
								if (H(parser.NameAt(field), IndexSegment.P(key)) == 0)
								{
									// found a displayable field
									SetResponseValue(key, parser.ValueAt(field));
								}
							} // key
						} // field
						
						
						// only process if we haven't processed the order message
						if ((((TextHelper)this).B(response.GetShippingZip()) == 0) && (((TextHelper)this).B(parser.OutputText()) > 0))
						{
							// OutputText goes to response slot 1 only when shipping zip is still
							// empty and B of the output text is above zero.
							SetResponseValue(1, parser.OutputText());
						}

				
				// ApplyApprovalStatus runs only in the marker branch; both returns in the other
				// branch skip it.
				ApplyApprovalStatus();
				
			}
			else
			{
				text = new TextBuilder();
				
				
				errorStart = page.l("Error:");
				
				// The error text runs from "Error:" up to "<br>" or, when that is missing, up to
				// "</li>"; if neither is found nothing is stored and the table search follows.
				if (errorStart >= 0)
				{
					
					errorEnd = page.y("<br>", errorStart);
					
					if (errorEnd == -1)
					errorEnd = page.y("</li>", errorStart);
					
					if (errorEnd > 0)
					{
						text.H(page.Pe(errorStart));
						text.Py(errorEnd - errorStart);
						text.c();
						
						// The same error text is stored in response slots 1 and 10, and the method
						// returns at once.
						SetResponseValue(1, text.G());
						SetResponseValue(10, text.G());
						
						return 0;
					}
					
				}
				
				// Each search starts from the previous position and runs only while position is 0
				// or above, so one failed search leaves position at -1 and skips every later step.
				position = page.l("<table id=\"order-information\"");
				
				if (position >= 0)
				position = page.y("<tr>", position);
				
				if (position >= 0)
				position = page.y("<th", position);
				
				if (position >= 0)
				position = page.y(">", position);
				
				if (position >= 0)
				position++;
				
				if (position >= 0)
				{
					
					// The text of the first header cell goes to slot 10; if the table has no
					// "<tr>", no "<th" or no closing "</th>", slot 10 is not set.
					headerEnd = page.y("</th>", position);
					
					if (headerEnd > 0)
					{
						text.H(page.Pe(position));
						text.Py(headerEnd - position);
						text.c();
						
						SetResponseValue(10, text.G());
					}// found
					
				}
				
				if (position >= 0)
				{
					// The first data row is looked for as "<tbody>" and then as "<tr"; the first
					// cell text up to "<br" goes to slot 1.
					rowStart = page.y("<tbody>", position);
					if (rowStart < 0)
					rowStart = page.y("<tr", position);
					position = rowStart;
				}
				
				if (position >= 0)
				{
					position = page.y("<td", position);
				}
				
				if (position >= 0)
				{
					position = page.y(">", position);
				}
				
				if (position >= 0)
				{
					position++;
				}
				
				if (position >= 0)
				{
					cellEnd = page.y("<br", position);
					
					if (cellEnd > 0)
					{
						text.H(page.Pe(position));
						text.Py(cellEnd - position);
						text.c();
						
						SetResponseValue(1, text.G());
					}// found
					
				}
				
				
				
				
				
				return 0;
			}
			
			return result;
			
		}

		
		protected internal int BuildNameValueRequest()
		{
			int result = 0;
			TextBuilder headers = new TextBuilder();
			
			// Header lines are separated with "\n", while the optional Gw() headers are preceded
			// by "\r\n"; the timeout value comes from ITimeoutProvider.s().
			VU("text/namevalue");
			headers.H("X-VPS-VIT-CLIENT-CERTIFICATION-ID: YOUR_CLIENT_CERTIFICATION_ID\n");
			headers.P("X-VPS-CLIENT-TIMEOUT: ");
			headers.e(((ITimeoutProvider)this).s());
			headers.P("\n");
			headers.P("X-VPS-VIT-Integration-Product: InPay\n");
			headers.P("X-VPS-VIT-Integration-Version: 6.0");
			
			// The request id header is added only when B(D()) is above zero.
			if (((TextHelper)this).B(D()) > 0)
			{
				headers.P("\n");
				headers.P("X-VPS-REQUEST-ID: ");
				headers.P(D());
			}
			
			if (((TextHelper)this).B(Gw()) > 0)
			{
				headers.P("\r\n");
				headers.P(Gw());
			}
			
			Vn(headers.G());
			
			// The isForcedSale path sends TRXTYPE "I" with fields 0 and 1; without field 42 and
			// without a CUSTREF entry in awp it throws error 593 before anything is sent.
			if (isForcedSale)
			{
				// normal
				y("TRXTYPE", "I");
				y(GetFieldName(0), GetFieldValue(0));
				y(GetFieldName(1), GetFieldValue(1));
				if (((TextHelper)this).B(GetFieldValue(42)) > 0)
				y(GetFieldName(42), GetFieldValue(42));
				else if (awp.T("CUSTREF") < 0)
				throw new GatewayException(593, "You must add the CUSTREF SpecialField or pass the ResponseTransactionId into this configuration setting to submit an Inquiry.");
				
				int index;
				
				// Each name in awp is paired by index with the value at the same index in base.N,
				// so both lists have to stay aligned.
				for (index = 0; index <= awp.P()-1; index++)
				{
					y(awp.P(index), base.N.P(index));
				}// index

				
			}
			else if (allowAnyType)
			{
				n("");
				y("TRXTYPE", "L");
				CopyFieldsToRequest(false);
				
				int index;
				
				for (index = 0; index <= awp.P() - 1; index++)
				{
					y(awp.P(index), base.N.P(index));
				}// index

				
			}
			else
			{
				if (ay() == 3)
				{
					cardReader.w();
				}
				else if (ay() == 5)
				{
					n("");
				}
				// For ay() 0, 1 and 4 a non-empty HT() causes cardReader.w() and an ORIGID field.
				if (((ay() == 0) || (ay() == 1)) || (ay() == 4))
				{
					// send the original transaction id for subsequent actions
					if (((TextHelper)this).B(HT()) > 0)
					{
						cardReader.w();
						y("ORIGID", HT());
					}
				}
				
				
				CopyFieldsToRequest(false);
				
				
				
				
				if (isCardPresent)
				{
					
					
					// Swipe data is sent only when cardReader.y() is false and B(HT()) is zero;
					// the field name carries B of the swipe text, for example "SWIPE[79]" for a
					// value whose B is 79.
					if (!(((CardData)cardReader).y() || (((TextHelper)this).B(HT()) != 0)))
					{
						// send swipe
						
						
						TextBuilder name = new TextBuilder();
		
						name.H("SWIPE[");
						name.e(((TextHelper)this).B(cardReader.u()));
						name.P("]");
						
						y(name.G(), cardReader.u());
					}
				}
				
				
				CopyLevel2Fields(false);
				
				if (lineItemData.r() > 0)
				{
					TextBuilder name = new TextBuilder();
					
					lineItems.hc(lineItemData.G());
					
					int item;
					
					for (item = 0; item <= lineItems.M() - 1; item++)
					{
						int column;
						
						// Each name is the level 3 column name with the 1-based item number after
						// it, and columns with empty values are skipped; name is rebuilt from the
						// column name with H on each pass.
						for (column = 0; column <= base.Pending.P() - 1; column++)
						{
							
							if (((TextHelper)this).B(GetLevel3FieldValue(item, column)) > 0)
							{
								name.H(GetLevel3FieldName(column));
								name.e(item + 1);
								y(name.G(), GetLevel3FieldValue(item, column));
							}
							
						}// column
						
					}// item
					
					
				}
			}
			
			
			
			// USER from j() is added only when awp has no USER entry.
			if (awp.T("USER") < 0) {
				
				y("USER", j());
			}
			
			
			ByteBuilder body = new ByteBuilder();
			
			int position;
			FormField pair;
			// The body joins each K(i) pair as name=value with "&" between pairs and none after
			// the last one.
			for (position = 0; position <= K() - 1; position++) 
			{
				pair = K(position);
				body.j(pair.n());
				body.j("=");
				body.j(pair.O());
				if (position < K() - 1)
				body.j("&");
			}
			
			w(0);
			
			VY(body.D());
			
			
			ExecuteAndRecord();
			
			SendSingleValue(response.GetBillingCountry());
			
			TextBuilder avs = new TextBuilder();
			
			avs.H(response.GetBillingCity());
			
			// After the response is handed on, the value of F("AVSZIP") is placed after the
			// billing city text and the combined string is stored back as billing city.
			avs.P(F("AVSZIP"));
			
			response.SetBillingCity(avs.G());
			
			return result;
		}


		
		protected internal int BuildExtDataRequest()
		{
			int result = 0;
			
			
			
			
			TextBuilder address, billTo, invoice, extData;
			
			
			
			
			
			// cardReader.M() runs only when cardReader.y() is false, before fields 4 and 2 and
			// MagData are read from cardReader.
			if (!((CardData)cardReader).y())
				cardReader.M();
			
			
			y(GetFieldName(0), GetFieldValue(0));
			y(GetFieldName(1), GetFieldValue(1));
			y(GetFieldName(35), GetFieldValue(35));
			
			y(GetFieldName(4), ((CardData)cardReader).w());
			y(GetFieldName(2), cardReader.F());
			
			y("MagData", cardReader.u());
			
			// Field 11 is sent only when B of its value is above zero; the fields after it are
			// sent even when empty.
			if (((TextHelper)this).B(GetFieldValue(11)) > 0)
			y(GetFieldName(11), GetFieldValue(11));
			
			y(GetFieldName(7), GetFieldValue(7));
			y(GetFieldName(36), GetFieldValue(36));
			y(GetFieldName(40), GetFieldValue(40));
			y(GetFieldName(42), GetFieldValue(42));
			y(GetFieldName(20), GetFieldValue(20));
			y(GetFieldName(16), GetFieldValue(16));
			y(GetFieldName(5), GetFieldValue(5));
			
			
			
			// Fields 16 and 20 are sent both as top-level fields and again inside the nested
			// address text.
			address = new TextBuilder();
			
			base.d.r(address, GetFieldName(16), GetFieldValue(16));
			base.d.r(address, GetFieldName(18), GetFieldValue(18));
			base.d.r(address, GetFieldName(19), GetFieldValue(19));
			base.d.r(address, GetFieldName(20), GetFieldValue(20));
			base.d.r(address, GetFieldName(21), GetFieldValue(21));
			
			billTo = new TextBuilder();
			
			base.d.r(billTo, GetFieldName(14), GetFieldValue(14));
			base.d.r(billTo, "Address", address.G());
			base.d.r(billTo, GetFieldName(22), GetFieldValue(22));
			base.d.r(billTo, GetFieldName(23), GetFieldValue(23));
			base.d.r(billTo, GetFieldName(24), GetFieldValue(24));
			
			invoice = new TextBuilder();
			
			// BillTo is wrapped into the invoice text only when billTo.r() is above zero;
			// otherwise an empty Invoice value is passed.
			if (billTo.r() > 0)
			{
				invoice.H("<BillTo>");
				invoice.P(billTo.G());
				invoice.P("</BillTo>");
			}
			
			
			
			
			extData = new TextBuilder();
			
			base.d.r(extData, GetFieldName(41), GetFieldValue(41));
			base.d.r(extData, GetFieldName(44), GetFieldValue(44));
			base.d.r(extData, GetFieldName(13), GetFieldValue(13));
			base.d.r(extData, GetFieldName(6), GetFieldValue(6));
			base.d.r(extData, GetFieldName(12), GetFieldValue(12));
			// level2Data is reloaded from FlushAll() right before level 2 fields 1 and 0 are
			// added.
			level2Data.LoadFromXml(FlushAll());
			
			base.d.r(extData, GetLevel1FieldName(1), GetLevel2FieldValue(1));
			base.d.r(extData, GetLevel1FieldName(0), GetLevel2FieldValue(0));
			
			base.d.r(extData, "Invoice", invoice.G());
			
			// All nested text is sent as the single ExtData field, after which ExecuteConditional
			// runs and the response goes to SendSlashedValue.
			y("ExtData", extData.G());


			
			ExecuteConditional();
			
			SendSlashedValue(response.GetBillingCountry());
			
			
			return result;
		}
		
		
		protected internal int BuildCardDetailsRequest()
		{
			int result = 0;
			
			CopyFieldsToRequest(false);
			
			// IssueNumber is sent only when B(Gq()) is above zero.
			if (((TextHelper)this).B(Gq()) > 0)
			y("IssueNumber", Gq());
			
			// DateStart is GH() followed by Gc() and is sent when B of either part is above zero.
			if ((((TextHelper)this).B(GH()) > 0)||(((TextHelper)this).B(Gc()) > 0))
			{
				
				TextBuilder startDate = new TextBuilder();
				
				
				
				startDate.H(GH());
				startDate.P(Gc());
				
				
				y("DateStart", startDate.G());
				
				
				
				
			}
			
			
			
			TextBuilder body = new TextBuilder();
			
			body.P("");
			
			int position;
			FormField pair;
			// Every collected K(i) pair, including IssueNumber and DateStart, is written into body
			// through base.d.r in list order.
			for (position = 0; position <= K() - 1; position++) 
			{
				
				pair = K(position);
				
				base.d.r(body, pair.n(), pair.O());
				
			}
			
			body.P("");
			
			// w(0) is called after the pairs are read and before body.K() goes to VY.
			w(0);
			
			VY(body.K());
			
			
			ExecuteAndRecord();
			
			SendSlashedValue(response.GetBillingCountry());
			
			
			
			return result;
		}
		
		
		
		protected internal int BuildFormEncodedRequest()
		{
			int result = 0;
			
			// Settle (2) and reversal (5) calls first call cardReader.w(), reset session and clear
			// x and n.
			if ((ay() == 2) || (ay() == 5))
			{
				cardReader.w();
				session.Reset();
				x("");
				n("");
			}//settle
			
			// For ay() 2, 6 and 5 the pg_avs_method entry keeps its index, but both its awp name
			// and its base.N value are blanked, so the two lists stay aligned.
			if ((ay() == 2)||(ay() == 6)||(ay() == 5))
			{
				// remove avs method
				int avsIndex = awp.T("pg_avs_method");
				
				if (avsIndex >= 0)
				{
					awp.T(avsIndex, "");
					base.N.T(avsIndex, "");
				}// found
				
			}//settle
			
			
			CopyFieldsToRequest(false);
			CopyLevel2Fields(false);
			
			
			TextBuilder body = new TextBuilder();
			
			int position;
			FormField pair;
			for (position = 0; position <= K() - 1; position++) 
			{
				pair = K(position);
				
				// For ay() 2 and 5 a pair named like field 43 is left out of the body.
				if (
					((ay() == 2)||(ay() == 5)) && (H(pair.n(), GetFieldName(43)) == 0)
				)
				continue;
				
				
				// Each pair ends with "&", and the body ends with "endofdata&", so the last real
				// pair is followed by "&" as well.
				body.Pm(pair.n());
				body.m('=');
				body.Pm(pair.O());
				body.m('&');
			}
			
			body.P("endofdata&");
			
			VY(body.K());
			
			ExecuteAndRecord();
			
			SendSingleValue(response.GetBillingCountry());
			
			// response.CollectFields runs only after the response text has gone to
			// SendSingleValue.
			response.CollectFields();
			
			return result;
		}
		
		
	}
	
	
}
