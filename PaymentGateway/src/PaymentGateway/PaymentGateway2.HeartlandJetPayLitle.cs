/*
 * Builds and sends gateway requests in several wire formats: a flat FIELD-KEY XML list, a SOAP
 * envelope, and two nested XML schemas. Other methods instead copy fields into the request and run
 * the shared exchange. Each hand-built path follows the same order: validate required settings,
 * assemble the body in a TextBuilder, pass a content type to VU and the body to VY, call
 * ExecuteAndRecord, then hand response.GetBillingCountry() to one of the Send*Value methods. All
 * paths branch on ay() and read shared state: the field table, cardReader, level2Data, lineItems
 * and response. Several then call ApplyApprovalStatus as the last step, once the response is in
 * place.
 */
using System;
using System.Security;
using System.Windows.Forms;

namespace PaymentGateway
{
	internal partial class PaymentGateway2 : BufferSet
	{
		/// <summary>
		/// Writes the fields as FIELD elements under TRANSACTION/FIELDS, skipping empty ones
		/// through AppendField. After the exchange it re-reads /RESPONSE/FIELDS into text with one
		/// "key=value" line per field. That text is routed by ay(). The method returns 0, since
		/// ireturn_code is never changed.
		/// </summary>
		protected internal int ProcessXmlTransaction() {
			int ireturn_code = 0;
			
			TextBuilder s = new TextBuilder();
			s.P("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n");
			s.P("<TRANSACTION>\n");
			s.P("  <FIELDS>\n");
			this.AppendField(s, this.GetFieldName(0), this.GetFieldValue(0));
			// When IsEmvEnabled() is true, field 1's value goes out under the literal key
			// "gateway_id" instead of its own field name.
			this.AppendField(s, this.IsEmvEnabled()?"gateway_id":this.GetFieldName(1), this.GetFieldValue(1));
			
			// Only card-present transactions with ay() of 0 or 1 get the "retail_" text put before
			// field 35's value. Every other case sends field 35 unchanged.
			if (this.isCardPresent && (this.ay() == 0 || this.ay() == 1)) {
				TextBuilder r = new TextBuilder();
				r.H("retail_");
				r.P(this.GetFieldValue(35));
				this.AppendField(s, this.GetFieldName(35), r.G());
			} else {
				this.AppendField(s, this.GetFieldName(35), this.GetFieldValue(35));
			}
			
			// For 0 and 1 the full card, customer and address set is sent. For 2, 3 and 5 a
			// single-transaction count and field 42 are sent, with 2 adding settle_amount1 and 3
			// adding credit_amount1, both taken from field 36. Any other ay() value adds nothing
			// here.
			switch (this.ay()) {
				case 0:
				case 1:
				
					this.AppendField(s, this.GetFieldName(40), this.GetFieldValue(40));
					this.AppendField(s, this.GetFieldName(36), this.GetFieldValue(36));
					this.AppendField(s, this.GetFieldName(8), this.GetFieldValue(8));
					this.AppendField(s, this.GetFieldName(9), this.GetFieldValue(9));
					this.AppendField(s, this.GetFieldName(10), this.GetFieldValue(10));
					this.AppendField(s, this.GetFieldName(4), this.GetFieldValue(4));
					this.AppendField(s, this.GetFieldName(2), this.FormatExpirationDate(2));
					this.AppendField(s, this.GetFieldName(5), this.GetFieldValue(5));
					this.AppendField(s, this.GetFieldName(7), this.GetFieldValue(7));
					this.AppendField(s, this.GetFieldName(16), this.GetFieldValue(16));
					this.AppendField(s, this.GetFieldName(17), this.GetFieldValue(17));
					this.AppendField(s, this.GetFieldName(18), this.GetFieldValue(18));
					this.AppendField(s, this.GetFieldName(19), this.GetFieldValue(19));
					this.AppendField(s, this.GetFieldName(20), this.GetFieldValue(20));
					this.AppendField(s, this.GetFieldName(21), this.GetFieldValue(21));
					this.AppendField(s, this.GetFieldName(22), this.GetFieldValue(22));
					this.AppendField(s, this.GetFieldName(23), this.GetFieldValue(23));
					this.AppendField(s, this.GetFieldName(25), this.GetFieldValue(25));
					this.AppendField(s, this.GetFieldName(27), this.GetFieldValue(27));
					this.AppendField(s, this.GetFieldName(28), this.GetFieldValue(28));
					this.AppendField(s, this.GetFieldName(29), this.GetFieldValue(29));
					this.AppendField(s, this.GetFieldName(30), this.GetFieldValue(30));
					this.AppendField(s, this.GetFieldName(31), this.GetFieldValue(31));
					this.AppendField(s, this.GetFieldName(32), this.GetFieldValue(32));
					this.AppendField(s, this.GetFieldName(33), this.GetFieldValue(33));
					this.AppendField(s, this.GetFieldName(34), this.GetFieldValue(34));
					this.AppendField(s, this.GetFieldName(13), this.GetFieldValue(13));
					// The value is inverted: IsAllowRetry() true sends "0" and false sends "1".
					this.AppendField(s, this.GetFieldName(43), this.IsAllowRetry()?"0":"1");
					
					break;

				case 2:
					this.AppendField(s, "total_number_transactions", "1");
					this.AppendField(s, this.GetFieldName(42), this.GetFieldValue(42));
					this.AppendField(s, "settle_amount1", this.GetFieldValue(36));
					break;

				case 5:
					this.AppendField(s, "total_number_transactions", "1");
					this.AppendField(s, this.GetFieldName(42), this.GetFieldValue(42));
					break;

				case 3:
					this.AppendField(s, "total_number_transactions", "1");
					this.AppendField(s, this.GetFieldName(42), this.GetFieldValue(42));
					this.AppendField(s, "credit_amount1", this.GetFieldValue(36));
					break;
			}

			// The q(i)/H(i) pairs are appended for every ay() value, after the fixed fields. As
			// with every other field, a pair whose value makes B return 0 is dropped.
			for (int i = 0; i < base.B(); i++)
				this.AppendField(s, this.q(i), this.H(i));

			s.P("  </FIELDS>\n");
			s.P("</TRANSACTION>");
			
			
			this.VU("text/xml");
			this.VY(s.K());
			
			this.ExecuteAndRecord();
			
			// The response is parsed from response.GetBillingCountry() after ExecuteAndRecord, so
			// this must not run before the exchange.
			GatewayResponse2 xml = new GatewayResponse2(null, new object());
			TextBuilder mapKeys = new TextBuilder();
			try {
				xml.v(true);
				xml.D(response.GetBillingCountry());
				xml.Cr("/RESPONSE/FIELDS");

				int nFields = xml.Dc();
				// The loop is 1-based because the path index starts at [1]. When Dc() reports 2
				// fields, it visits /RESPONSE/FIELDS/[1] and /RESPONSE/FIELDS/[2].
				for (int i = 1; i <= nFields; i++) {
					TextBuilder xmlPath = new TextBuilder();
					xmlPath.H("/RESPONSE/FIELDS/[");
					xmlPath.e(i);
					xmlPath.P("]");
					xml.Cr(xmlPath.G());
					mapKeys.P(xml.K(0));
					mapKeys.P("=");
					mapKeys.P(xml.Dt());
					mapKeys.P("\n");
				}
				
			} catch (GatewayException) {
				// Any GatewayException raised while reading the response is replaced by code 513,
				// and the parser's own message is not kept.
				throw new GatewayException(513, "Unable to parse response: Invalid XML");
			}
			
			// For 0 and 1 the whole key=value text goes to SendSingleValue. Other types go through
			// w with a twelve-entry name list whose order, including each "NULL" entry, is what w
			// receives.
			if (this.ay() == 0 || this.ay() == 1) {
				this.SendSingleValue(mapKeys.G());
			} else {
				StringList map = new StringList();
				map.g("status1");
				map.g("response1");
				map.g("NULL");
				map.g("reference_number1");
				map.g("NULL");
				map.g("NULL");
				map.g("batch_number1");
				map.g("NULL");
				map.g("NULL");
				map.g("NULL");
				map.g("error");
				map.g("NULL");
				this.w(map, mapKeys.G());
			}


			this.ApplyApprovalStatus();
			return ireturn_code;
		}

		/// <summary>
		/// Values for which B returns 0 produce no element at all, so absent fields never appear as
		/// empty FIELD tags. SecurityElement.Escape turns &amp;, &lt;, &gt;, quotes and apostrophes
		/// into entities in both key and value. For example, the key a&amp;b is written as
		/// a&amp;amp;b. The method always returns 0.
		/// </summary>
		private int AppendField(TextBuilder ao, string bj, string bu) {
			int cj = 0;
			if (this.B(bu) == 0) return 0;
			TextBuilder mys = new TextBuilder();
			mys.P("<FIELD KEY=\"");
			mys.P(SecurityElement.Escape(bj));
			mys.P("\">");
			mys.P(SecurityElement.Escape(bu));
			mys.P("</FIELD>\n");
			ao.P(mys.G());
			return cj;
		}

		protected internal int ProcessAuthOnly() {
			int ao = 0;
			this.CopyFieldsToRequest(false);

			// These defaults are set after CopyFieldsToRequest. x_company becomes "Company" when
			// field 14 is empty, and x_amount becomes "0" only for ay() 5 when u() is empty.
			if (this.B(this.GetFieldValue(14)) == 0) this.y("x_company", "Company");
			if (this.ay() == 5 && this.B(this.u()) == 0) this.y("x_amount", "0");

			this.ExecuteConditional();
			this.SendSlashedValue(this.response.GetBillingCountry());

			return ao;
		}

		/// <summary>
		/// All three config checks throw 593 before anything is built, so a missing value never
		/// reaches the network. The envelope is SOAP 1.1, with PosRequest/Ver1.0 holding a Header
		/// and a Transaction element.
		/// </summary>
		protected internal int ProcessHeartland() {
			int ao = 0;
			
			if (this.B(this.qr())==0) throw new GatewayException(593, "You must set the HeartlandLicenseId config for the Heartland gateway.");
			if (this.B(this.qu())==0) throw new GatewayException(593, "You must set the HeartlandSiteId config for the Heartland gateway.");
			if (this.B(this.qi())==0) throw new GatewayException(593, "You must set the HeartlandDeviceId config for the Heartland gateway.");
			
			// headers is used twice. First it collects cardholder fields, and later it is cleared
			// with j() and rebuilt as the HTTP header text.
			TextBuilder headers = new TextBuilder();
			
			TextBuilder m = new TextBuilder();
			m.P("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n");
			m.P("<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" \r\n");
			m.P("               xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" \r\n");
			m.P("               xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">\r\n");
			m.P("<soap:Body>\r\n");
			m.P("<PosRequest clientType=\"PosGatewayClient\" clientVer=\"1.0.0.0\" xmlns=\"http://Hps.Exchange.PosGateway\">\r\n");
			m.P("<Ver1.0>\r\n");
			m.P("<Header>\r\n");
			
			base.d.r(m, "LicenseId", this.qr());
			base.d.r(m, "SiteId", this.qu());
			base.d.r(m, "DeviceId", this.qi());
			base.d.r(m, "UniqueDeviceId", base.c());
			base.d.r(m, this.GetFieldName(0), this.GetFieldValue(0));
			base.d.r(m, this.GetFieldName(1), this.GetFieldValue(1));
			// SiteTrace is sent with the same qu() value as SiteId.
			base.d.r(m, "SiteTrace", this.qu());
			
			base.d.r(m, "DeveloperID", this.qp());
			base.d.r(m, "VersionNbr", this.qy());
			
			m.P("</Header>\r\n");
			m.P("<Transaction>\r\n");
			m.P("<");
			// The element name is "CreditReversal" when ay() is 5 and u() is non-empty, and
			// otherwise base.a.P(ay()). The closing tag repeats this exact test, so the two must
			// change together.
			if (this.ay() == 5 && this.B(this.u()) > 0) m.P("CreditReversal"); else m.P(base.a.P(this.ay()));
			m.P(">\r\n");
			
			// The body takes one of three shapes. A credit reversal gets Block1 with field 42, Amt
			// and AuthAmt. Types 2 and 5 without that amount get field 42 and Amt with no Block1.
			// Everything else gets the full Block1.
			if (this.ay() == 5 && this.B(this.u()) > 0) {
				
				m.P("    <Block1>\r\n");
				base.d.r(m, this.GetFieldName(42), this.GetFieldValue(42));
				base.d.r(m, "Amt", this.u());
				base.d.r(m, "AuthAmt", this.qL());
				m.P("\r\n    </Block1>\r\n");
				
			} else {
				
				if (this.ay() == 2 || this.ay() == 5) {
				
					base.d.r(m, this.GetFieldName(42), this.GetFieldValue(42));
					base.d.r(m, "Amt", this.u());
				
				} else {
					
					m.P("    <Block1>\r\n");
					
					if (this.ay() == 3) {
						base.d.r(m, this.GetFieldName(42), this.GetFieldValue(42));
					}
					
					// CardData is left out only for ay() 3 when neither a token from qS() nor
					// field 4 is present.
					if (this.ay() != 3 || this.B(this.qS()) > 0 || this.B(this.GetFieldValue(4)) > 0) {
						
						m.P("      <CardData>\r\n");
						// The card source is chosen in a fixed order. A token from qS() wins.
						// Reader track data is used next, when cardReader.y() is false. Manual
						// entry is the last choice.
						if (this.B(this.qS()) > 0) {
							
							this.cardReader.Vd(4);
							m.P("        <TokenData>\r\n");
							base.d.r(m, "TokenValue", this.qS());
							base.d.r(m, this.GetFieldName(2), this.GetFieldValue(2));
							base.d.r(m, this.GetFieldName(3), this.FormatExpirationDate(3));
							m.P("\r\n        </TokenData>\r\n");
							
						} else if (!this.cardReader.y()) {
						
							m.P("        <TrackData ");
							// An L() of 5 or 6 marks the track data as proximity, and any other
							// value marks it as swipe. The u() track text is written raw by P and
							// does not pass through base.d.r.
							if (this.cardReader.L() == 5 || this.cardReader.L() == 6) m.P("method=\"proximity\">\r\n"); else m.P("method=\"swipe\">\r\n");
							m.P(this.cardReader.u());
							m.P("        </TrackData>");
						
						} else {
							
							m.P("        <ManualEntry>\r\n");
							base.d.r(m, this.GetFieldName(4), this.GetFieldValue(4));
							base.d.r(m, this.GetFieldName(2), this.GetFieldValue(2));
							base.d.r(m, this.GetFieldName(3), this.FormatExpirationDate(3));
							// CardPresent and ReaderPresent come from two different members, the
							// CardPresent property and the isCardPresent field.
							base.d.r(m, "CardPresent", this.CardPresent?"Y":"N");
							base.d.r(m, "ReaderPresent", this.isCardPresent?"Y":"N");
							base.d.r(m, this.GetFieldName(5), this.GetFieldValue(5));
							base.d.r(m, this.GetFieldName(6), this.GetFieldValue(6));
							m.P("\r\n        </ManualEntry>\r\n");
							
						}
						
						// A token is requested only when none was supplied, HeartlandTokenMapping
						// is positive and ay() is neither 6 nor 4. A qD() of 1 gives the mapping
						// UNIQUE and 2 gives CONSTANT. Any other value leaves TokenParameters
						// empty.
						if (this.B(this.qS()) == 0 && this.HeartlandTokenMapping > 0 && this.ay() != 6 && this.ay() != 4) {
							
							base.d.r(m, "TokenRequest", "Y");
							m.P("\r\n        <TokenParameters>\r\n");
							if (this.qD() == 1) base.d.r(m, "Mapping", "UNIQUE"); else if (this.qD() == 2) base.d.r(m, "Mapping", "CONSTANT");
							m.P("\r\n        </TokenParameters>\r\n");
							
						}
							
						m.P("      </CardData>\r\n");
							
					}
					
					if (this.ay() != 7) {
						
						base.d.r(m, "Amt", this.u());
						
					}
					
					// For ay() 6 the OfflineAuthCode comes from GetApiLogin() and no cardholder
					// block is written. For other types the cardholder fields are gathered first,
					// and CardHolderData is emitted only if headers.r() is above 0.
					if (this.ay() == 6) {
						
						base.d.r(m, "OfflineAuthCode", this.GetApiLogin());
						
					} else {
						
						headers.j();
						base.d.r(headers, this.GetFieldName(14), this.GetFieldValue(14));
						base.d.r(headers, this.GetFieldName(15), this.GetFieldValue(15));
						base.d.r(headers, this.GetFieldName(16), this.GetFieldValue(16));
						base.d.r(headers, this.GetFieldName(18), this.GetFieldValue(18));
						base.d.r(headers, this.GetFieldName(19), this.GetFieldValue(19));
						base.d.r(headers, this.GetFieldName(20), this.GetFieldValue(20));
						base.d.r(headers, this.GetFieldName(23), this.GetFieldValue(23));
						base.d.r(headers, this.GetFieldName(22), this.GetFieldValue(22));
						if (headers.r() > 0) {
							m.P("\r\n<CardHolderData>\r\n");
							m.P(headers.G());
							m.P("\r\n</CardHolderData>\r\n");
						}
					
					}
					
					// The block is entered when the transaction is not card-present, ay() is not
					// 7, and either field 40 is set or qO()+qB() is positive. Both values must
					// then be positive. For example, qO()=0 and qB()=3 sum to 3, which enters the
					// block, but the check then throws 593.
					if (!this.isCardPresent && this.ay() != 7 && (this.B(this.GetFieldValue(40)) > 0 || this.qO() + this.qB() > 0)) {
						
						if (this.qO() <= 0 || this.qB() <= 0) throw new GatewayException(593, "HeartlandShipDay and HeartlandShipMonth must be set to valid values as specified in the help.");
						m.P("\r\n<DirectMktData>\r\n");
						base.d.y(m, this.GetFieldName(40), this.GetFieldValue(40), true);
						base.d.H(m, "DirectMktShipMonth", this.qB());
						base.d.H(m, "DirectMktShipDay", this.qO());
						m.P("\r\n</DirectMktData>\r\n");
					
					}
					
					// AllowDup "Y" is sent for every type except 7.
					if (this.ay() != 7) {
						
						base.d.r(m, "AllowDup", "Y");
						
					}
					
					if (this.ay() == 0 || this.ay() == 1) {
						
						base.d.r(m, this.GetFieldName(43), this.GetFieldValue(43));
						
					}
					
					base.d.r(m, "TxnDescriptor", this.GO());
					
					if (this.ay() != 7) {
						m.P("\r\n<AdditionalTxnFields>\r\n");
						base.d.r(m, this.GetFieldName(39), this.GetFieldValue(39));
						base.d.r(m, this.GetFieldName(13), this.GetFieldValue(13));
						m.P("\r\n</AdditionalTxnFields>\r\n");
					}
					
					m.P("\r\n    </Block1>\r\n");
					
				}
				
			}
			
			m.P("</");
			if (this.ay() == 5 && this.B(this.u()) > 0) m.P("CreditReversal"); else m.P(base.a.P(this.ay()));
			m.P(">\r\n");
			m.P("</Transaction>\r\n");
			m.P("</Ver1.0>\r\n");
			m.P("</PosRequest>\r\n");
			m.P("</soap:Body>\r\n");
			m.P("</soap:Envelope>\r\n");
			
			// The cardholder text is cleared here, and headers is rebuilt as the HTTP headers
			// passed to Vn. It holds the SoapAction line, plus the Gw() text on a new line when
			// that text is non-empty.
			headers.j();
			headers.H("SoapAction: \"\"");
			if (this.B(this.Gw()) > 0) {
				headers.P("\r\n");
				headers.P(this.Gw());
			}
			this.Vn(headers.G());

			this.VU("text/xml; charset=utf-8");
			this.VY(m.K());

			// On a GatewayException the response text is still handed to SendSlashedValue and then
			// parsed again. If xml.CC("") is true, a new exception is thrown with the original
			// code from e.g() and the text from Dt(). Otherwise the caught exception is rethrown.
			try {
				this.ExecuteAndRecord();
			} catch (GatewayException e) {
				this.SendSlashedValue(this.response.GetBillingCountry());
				
				GatewayResponse2 xml = new GatewayResponse2(null, new object());
				xml.v(true);
				xml.D(this.response.GetBillingCountry());
				if (xml.CC("")) {
					xml.Cr("");
					throw new GatewayException(e.g(), xml.Dt());
				}
				throw e;
			}
			
			this.SendSlashedValue(this.response.GetBillingCountry());
			
			// A token returned in the response header is passed to il so that later requests can
			// use it.
			if (this.aww.CC("/Envelope/Body/PosResponse/Ver1.0/Header/TokenData/TokenValue")) {
				this.aww.Cr("/Envelope/Body/PosResponse/Ver1.0/Header/TokenData/TokenValue");
				this.il(this.aww.Dt());
			}

			// When the transaction-level RspCode or RspText is missing, the header-level
			// GatewayRspCode or GatewayRspMsg is stored instead through the same setter.
			if (!this.aww.CC("/Envelope/Body/PosResponse/Ver1.0/Transaction/[1]/RspCode")) {
				this.aww.Cr("/Envelope/Body/PosResponse/Ver1.0/Header/GatewayRspCode");
				this.response.SetBillingState(this.aww.Dt());
			}
			
			if (!this.aww.CC("/Envelope/Body/PosResponse/Ver1.0/Transaction/[1]/RspText")) {
				this.aww.Cr("/Envelope/Body/PosResponse/Ver1.0/Header/GatewayRspMsg");
				this.response.SetShippingZip(this.aww.Dt());
			}
			
			this.ApplyApprovalStatus();
			return ao;
		}

		protected internal int ProcessAuthorizationResponse() {
			int ao = 0;
			// For types 5, 6, 3 and 2, authamount is filled from u() only when awp.T("authamount")
			// is below 0. This keeps any value already supplied.
			if (this.ay() == 5 || this.ay() == 6 || this.ay() == 3 || this.ay() == 2) {
				if (this.awp.T("authamount") < 0) this.y("authamount", this.u());
			}
			this.CopyFieldsToRequest(false);
			this.CopyLevel2Fields(false);
			
			// tax_exempt_ind is added only when FlushAll() has content. A GetTaxExempt() of 1 maps
			// to "exempt" and 2 to "non-exempt", and any other value, 0 included, maps to
			// "unknown".
			if (this.B(this.FlushAll()) > 0) {
				switch (this.level2Data.GetTaxExempt()) {
					case 1:
						this.y("tax_exempt_ind", "exempt"); break;
					case 2:
						this.y("tax_exempt_ind", "non-exempt"); break;
					case 0:
					default:
						this.y("tax_exempt_ind", "unknown"); break;
				}
			}
			
			this.ExecuteConditional();
			this.SendSingleValue(this.response.GetBillingCountry());
			this.response.CollectFields();
			// A non-empty billing name with an empty shipping zip counts as success and stores
			// billing state "0". Otherwise the code is looked for between "(error code " and ")".
			if (this.B(this.response.GetBillingName()) > 0 && this.B(this.response.GetShippingZip()) == 0) {
				this.response.SetBillingState("0");
			} else {
				TextBuilder errorString = new TextBuilder();
				TextBuilder responseString = new TextBuilder();
				int errorStart = 0;
				int errorEnd = 0;
				errorString.H("(error code ");
				responseString.H(this.response.GetShippingZip());
				errorStart = responseString.I(errorString.G());
				if (errorStart == -1) errorStart = responseString.I(errorString.G());
				errorEnd = responseString.I(")");
				if (errorStart != -1 && errorEnd != -1 && errorStart < errorEnd) {
					responseString.H(this.response.GetShippingZip());
					responseString.T((errorStart + errorString.r()),errorEnd);
					this.response.SetBillingState(responseString.G());
				}
			}
			this.ApplyApprovalStatus();

			return ao;
		}

		protected internal int ProcessReturn() {
			int ao = 0;
			// For ay() 3, cardReader.w() is called before the fields are copied into the request.
			if (this.ay() == 3) {
				this.cardReader.w();
			}
			this.CopyFieldsToRequest(false);
			this.ExecuteConditional();
			this.SendSingleValue(this.response.GetBillingCountry());
			// When billing state starts with "E" or "F" (y returning 0 for either) and no message
			// came back, a generic message is put in the shipping zip slot.
			if ((y(this.response.GetBillingState(), "E", 1) == 0 || y(this.response.GetBillingState(), "F", 1) == 0) && this.B(this.response.GetShippingZip()) == 0) {
				this.response.SetShippingZip("Error/Failed. See ResponseData for detailed explanation.");
			}
			
			return ao;
		}

		protected internal int ProcessSettle() {
			int ao = 0;
			// For ay() 5, n("") is called before copying, and for ay() 1 a PreAuth entry with
			// empty text is added after copying.
			if (this.ay() == 5) {
				
				this.n("");
				
			}
			this.CopyFieldsToRequest(false);
			if (this.ay() == 1) y("PreAuth", "");
			this.ExecuteConditional();
			this.SendSingleValue(this.response.GetBillingCountry());
			// Response value 0 is set to "1" when the billing name is empty and to "0" otherwise.
			// This happens before ApplyApprovalStatus, which runs before CollectFields.
			if (this.B(this.response.GetBillingName()) == 0) {
				this.SetResponseValue(0, "1");
			} else {
				this.SetResponseValue(0, "0");
			}
			this.ApplyApprovalStatus();
			this.response.CollectFields();
			return ao;
		}

		protected internal int BuildJetPayRequest() {
			int ao = 0;
			
			// The request fails before it is built when a required input is missing. The
			// TransactionId from D() is needed for types 1, 0, 6 and 4, field 0 always, and
			// GetApiLogin() for voids (type 5).
			if ((this.ay() == 1 || this.ay() == 0 || this.ay() == 6 || this.ay() == 4) && this.B(this.D()) == 0) 
				throw new GatewayException(593, "The TransactionId property is required for this gateway.");
				
			if (this.B(this.GetFieldValue(0)) == 0) throw new GatewayException(593, "You must set the MerchantLogin property (JetPay 'TerminalId') for the JetPay gateway.");
			
			if (this.ay() == 5 && this.B(this.GetApiLogin()) == 0) throw new GatewayException(511, "You must set an AuthCode for JetPay void transactions.");
			
			TextBuilder m = new TextBuilder();
			m.P("<JetPay>");
			// Card-present requests are marked RETAIL with Origin POS. ReaderUsed is CHIP for an
			// L() of 6, MAGNETIC STRIPE when y() is false, and KEYPAD otherwise. All other
			// requests are marked ECOMMERCE.
			if (this.isCardPresent) {
				m.P("<IndustryInfo Type='RETAIL'/>");
				base.d.r(m, "Origin", "POS");
				if (this.cardReader.L() == 6) base.d.r(m, "ReaderUsed", "CHIP"); else if (!this.cardReader.y()) base.d.r(m, "ReaderUsed", "MAGNETIC STRIPE"); else base.d.r(m, "ReaderUsed", "KEYPAD");  
			}
			else m.P("<IndustryInfo Type='ECOMMERCE'/>");
			
			for (int i = 0; i < base.B(); i++) base.d.r(m, this.q(i), this.H(i));
			
			// Every field index below base.p.P() is written unless its name is "NULL" or "FILLER".
			// Indices 25 through 34 are skipped here, and of those only 25, 27, 29 to 32 and 34
			// are written, inside ShippingInfo below.
			for (int i = 0; i < base.p.P(); i++) {
				if (this.H(this.GetFieldName(i), "NULL") != 0 && this.H(this.GetFieldName(i), "FILLER") != 0) {
					if (i < 25 || i > 34) {
						base.d.r(m, this.GetFieldName(i), this.GetFieldValue(i));
					}
				}
					
			}
			
			// The PIN debit block is added only for ay() 0 when both field 11 and field 12 are
			// present. The PIN value is escaped explicitly because it is written with P.
			if (this.ay() == 0 && this.B(this.GetFieldValue(11)) > 0 && this.B(this.GetFieldValue(12)) > 0) {
				m.P("<Debit Type=\"DIRECT\">");
				m.P("<PinBlock Encoding=\"HEX\" Management=\"DUKPT\">");
				m.P(SecurityElement.Escape(this.GetFieldValue(11)));
				m.P("</PinBlock>");
				base.d.r(m, "Ksn", this.GetFieldValue(12));
				m.P("</Debit>");
			}
			
			// level2Data has to be loaded from FlushAll() before any GetLevel2FieldValue call
			// reads it.
			this.level2Data.LoadFromXml(this.FlushAll());
			base.d.r(m, this.GetLevel1FieldName(1), this.GetLevel2FieldValue(1));
			
			TextBuilder shipTo = new TextBuilder();
			TextBuilder shippingInfo = new TextBuilder();
			
			base.d.r(shipTo, this.GetLevel1FieldName(0), this.GetLevel2FieldValue(0));
			base.d.r(shipTo, this.GetFieldName(25), this.GetFieldValue(25));
			
			base.d.r(shippingInfo, this.GetFieldName(27), this.GetFieldValue(27));
			base.d.r(shippingInfo, this.GetFieldName(29), this.GetFieldValue(29));
			base.d.r(shippingInfo, this.GetFieldName(30), this.GetFieldValue(30));
			base.d.r(shippingInfo, this.GetFieldName(31), this.GetFieldValue(31));
			base.d.r(shippingInfo, this.GetFieldName(32), this.GetFieldValue(32));
			base.d.r(shippingInfo, this.GetFieldName(34), this.GetFieldValue(34));
			
			// ShippingInfo nests as follows: shipTo holds level-2 field 0, field 25 and
			// ShippingAddr, and ShippingAddr holds the address lines built in shippingInfo.
			base.d.r(shipTo, "ShippingAddr", shippingInfo.G());
			
			base.d.r(m, "ShippingInfo", shipTo.G());
			
			
			m.P("</JetPay>");
			
			this.VU("text/xml; charset=\"utf-8\"");
			this.VY(m.K());

			this.ExecuteAndRecord();
			
			this.SendSlashedValue(this.response.GetBillingCountry());
			
			return ao;
		}
		protected internal int ProcessAch() {
			int ao = 0;
			
			this.CopyFieldsToRequest(false);
			// BankName and PayerIP are set after CopyFieldsToRequest, and the reply goes through
			// SendJsonValue instead of the slashed or single form.
			this.y("BankName",  this.cZ());
			this.y("PayerIP", base.e());
			this.ExecuteConditional();
			this.SendJsonValue(this.response.GetBillingCountry());
			
			return ao;
		}

		protected internal int ProcessLitleRequest() {
			int ao = 0;
			// MerchantCode (from Gu()) and TransactionDesc (from w()) are both required before
			// anything is built. For ay() 7, n("000") is called first.
			if (this.B(this.Gu()) == 0) throw new GatewayException(593, "This gateway requires the MerchantCode config be set with the merchant id supplied to you by Litle.");
			if (this.B(this.w()) == 0) throw new GatewayException(593, "This gateway requires the TransactionDesc property for all transactions.");
			
			if (this.ay() == 7) this.n("000");
			
			StringList parts = new StringList();
			TextBuilder sDate = new TextBuilder();
			// The parts filled by T are joined as parts[0]-parts[1]-parts[2]. The resulting date
			// is used only as authDate for ay() 6.
			this.T(parts, true, true);
			sDate.P(parts.P(0));
			sDate.P("-");
			sDate.P(parts.P(1));
			sDate.P("-");
			sDate.P(parts.P(2));
			
			TextBuilder m = new TextBuilder();
			m.P("<litleOnlineRequest version=\"8.13\" xmlns=\"http://www.litle.com/schema\" merchantId=\"");
			m.P(this.Gu());
			m.P("\">\r\n");
			
			m.P("<authentication>\r\n");
			base.d.r(m, "user", this.GetFieldValue(0));
			base.d.r(m, "password", this.GetFieldValue(1));
			m.P("\r\n</authentication>\r\n");
			
			m.P("<");
			m.P(base.a.P(this.ay()));

			// The id, reportGroup and customerId attributes are each added only when their field
			// is present, and each value is escaped. customerId is never added for ay() 5.
			if (this.B(this.GetFieldValue(38)) > 0) {
				m.P(" id=\"");
				m.P(SecurityElement.Escape(this.GetFieldValue(38)));
				m.P("\"");
			}

			if (this.B(this.GetFieldValue(39)) > 0) {
				m.P(" reportGroup=\"");
				m.P(SecurityElement.Escape(this.GetFieldValue(39)));
				m.P("\"");
			}

			if (this.ay() != 5 && this.B(this.GetFieldValue(13)) > 0) {
				m.P(" customerId=\"");
				m.P(SecurityElement.Escape(this.GetFieldValue(13)));
				m.P("\"");
			}

			m.P(">\r\n  ");
			
			TextBuilder shippingInfo = new TextBuilder();

			
			// Type 5 sends only field 42. Types 2 and 3 add the amount and secondaryAmount. Types
			// 0, 1, 4 and 6 build the full request, and any other value throws 511 before the
			// request is sent.
			switch (this.ay()) {
				case 5:

					base.d.r(m, this.GetFieldName(42), this.GetFieldValue(42));
					break;
					
				case 2:
				case 3:

					base.d.r(m, this.GetFieldName(42), this.GetFieldValue(42));
					base.d.r(m, this.GetFieldName(36), this.GetFieldValue(36));
					base.d.r(m, "secondaryAmount", this.Gi());
					break;
					
				case 0:
				case 1:
				case 4:
				case 6:

					if (this.B(this.GetFieldValue(40)) == 0) throw new GatewayException(593, "Litle requires the InvoiceNumber property for this type of transaction.");
					base.d.r(m, this.GetFieldName(40), this.GetFieldValue(40));
					
					// For ay() 6 the AuthCode in field 41 is required, and authInformation carries
					// the joined date, that code and field 36 as authAmount.
					if (this.ay() == 6) {
						if (this.B(this.GetFieldValue(41)) == 0) throw new GatewayException(593, "Force transactions require the AuthCode parameter.");
						m.P("\r\n<authInformation>\r\n");
						base.d.r(m, "authDate", sDate.G());
						base.d.r(m, this.GetFieldName(41), this.GetFieldValue(41));
						base.d.r(m, "authAmount", this.GetFieldValue(36));
						m.P("\r\n</authInformation>\r\n");
					}

					base.d.r(m, this.GetFieldName(36), this.GetFieldValue(36));
					base.d.r(m, "secondaryAmount", this.Gi());
					base.d.r(m, "orderSource", this.c("orderSource"));
					
					m.P("\r\n");
					m.P("<billToAddress>\r\n");

					base.d.r(m, this.GetFieldName(7), this.GetFieldValue(7));
					base.d.r(m, this.GetFieldName(14), this.GetFieldValue(14));
					base.d.r(m, this.GetFieldName(15), this.GetFieldValue(15));
					base.d.r(m, this.GetFieldName(16), this.GetFieldValue(16));
					base.d.r(m, this.GetFieldName(17), this.GetFieldValue(17));
					base.d.r(m, this.GetFieldName(18), this.GetFieldValue(18));
					base.d.r(m, this.GetFieldName(19), this.GetFieldValue(19));
					base.d.r(m, this.GetFieldName(20), this.GetFieldValue(20));
					base.d.r(m, this.GetFieldName(21), this.GetFieldValue(21));
					base.d.r(m, this.GetFieldName(22), this.GetFieldValue(22));
					base.d.r(m, this.GetFieldName(23), this.GetFieldValue(23));

					m.P("\r\n</billToAddress>\r\n");
					
					base.d.r(shippingInfo, this.GetFieldName(25), this.GetFieldValue(25));
					base.d.r(shippingInfo, this.GetFieldName(27), this.GetFieldValue(27));
					base.d.r(shippingInfo, this.GetFieldName(28), this.GetFieldValue(28));
					base.d.r(shippingInfo, this.GetFieldName(29), this.GetFieldValue(29));
					base.d.r(shippingInfo, this.GetFieldName(30), this.GetFieldValue(30));
					base.d.r(shippingInfo, this.GetFieldName(31), this.GetFieldValue(31));
					base.d.r(shippingInfo, this.GetFieldName(32), this.GetFieldValue(32));
					base.d.r(shippingInfo, this.GetFieldName(33), this.GetFieldValue(33));
					base.d.r(shippingInfo, this.GetFieldName(34), this.GetFieldValue(34));

					base.d.r(m, "shipToAddress", shippingInfo.G());

					m.P("<card>\r\n");
					// Track data is used when cardReader.y() is false. Otherwise field 8, field 4
					// and the formatted expiry are sent. Field 5 is added in both cases.
					if (!this.cardReader.y()) {
						base.d.r(m, "track", this.cardReader.u());
					} else {
						base.d.r(m, this.GetFieldName(8), this.GetFieldValue(8));
						base.d.r(m, this.GetFieldName(4), this.GetFieldValue(4));
						base.d.r(m, this.GetFieldName(2), this.FormatExpirationDate(2));
					}
					base.d.r(m, this.GetFieldName(5), this.GetFieldValue(5));
					
					m.P("\r\n</card>");

					// cardholderAuthentication is written only when both field 45 and field 46 are
					// present.
					if (this.B(this.GetFieldValue(45)) > 0 && this.B(this.GetFieldValue(46)) > 0) {
						m.P("<cardholderAuthentication>");
						base.d.r(m, this.GetFieldName(45), this.GetFieldValue(45));
						base.d.r(m, this.GetFieldName(46), this.GetFieldValue(46));
						m.P("</cardholderAuthentication>");
					}

					if (this.isCardPresent) {
						m.P("<pos>");
						// Capability falls back to "magstripe" when aB() is empty. An aB() of
						// "notused" forces that entry mode. Otherwise keyed entry is chosen when
						// y() is true, and track1 or track2 depending on whether L() is 0.
						base.d.r(m, "capability", this.B(this.aB()) > 0?this.aB():"magstripe");
						if (this.H(this.aB(), "notused") == 0) {
							base.d.r(m, "entryMode", "notused");
						} else {
							if (this.cardReader.y()) {
								base.d.r(m, "entryMode", "keyed");
							} else {
								if (this.cardReader.L() == 0) {
									base.d.r(m, "entryMode", "track1");
								} else {
									base.d.r(m, "entryMode", "track2");
								}
							}
						}
						
						base.d.r(m, "cardholderId", (this.B(this.aD()) > 0?this.aD():"signature"));
						m.P("</pos>");
					}
					

					// enhancedData appears when there is level-2 content or an order number.
					// lineItems.hc must receive the order number before M() and the per-item
					// getters are used.
					if (this.B(this.FlushAll()) > 0 || this.B(this.GetOrderNumber()) > 0) {
						m.P("<enhancedData>");
						this.level2Data.LoadFromXml(this.FlushAll());
						base.d.r(m, this.GetLevel1FieldName(0), this.GetLevel2FieldValue(0));
						base.d.r(m, this.GetLevel1FieldName(1), this.GetLevel2FieldValue(1));
						base.d.r(m, this.GetLevel1FieldName(2), this.GetLevel2FieldValue(2));
						base.d.r(m, this.GetLevel1FieldName(3), this.GetLevel2FieldValue(3));
						base.d.r(m, this.GetLevel1FieldName(4), this.GetLevel2FieldValue(4));
						base.d.r(m, this.GetLevel1FieldName(5), this.GetLevel2FieldValue(5));
						base.d.r(m, this.GetLevel1FieldName(6), this.GetLevel2FieldValue(6));
						
						for (int i = 0; i < this.level2Data.GetSpecialFieldCount(); i++) base.d.r(m, this.level2Data.GetSpecialFieldName(i), this.level2Data.GetSpecialFieldValue(i));
						
						this.lineItems.hc(this.GetOrderNumber());
						for (int j = 0; j < this.lineItems.M(); j++) {
							m.P("<lineItemData>");

							m.P("<itemSequenceNumber>");
							// itemSequenceNumber is the 0-based loop index, so the first item is
							// sent as 0. The extra key/value pairs from lineItems.e follow the
							// fixed level-3 fields.
							m.e(j);
							m.P("</itemSequenceNumber>");

							base.d.r(m, this.GetLevel3FieldName(6), this.GetLevel3FieldValue(j, 6));
							base.d.r(m, this.GetLevel3FieldName(0), this.GetLevel3FieldValue(j, 0));
							base.d.r(m, this.GetLevel3FieldName(4), this.GetLevel3FieldValue(j, 4));
							base.d.r(m, this.GetLevel3FieldName(11), this.GetLevel3FieldValue(j, 11));
							base.d.r(m, this.GetLevel3FieldName(9), this.GetLevel3FieldValue(j, 9));
							base.d.r(m, this.GetLevel3FieldName(7), this.GetLevel3FieldValue(j, 7));
							base.d.r(m, this.GetLevel3FieldName(1), this.GetLevel3FieldValue(j, 1));
							base.d.r(m, this.GetLevel3FieldName(5), this.GetLevel3FieldValue(j, 5));
							
							StringList mk = new StringList();
							StringList mv = new StringList();
							this.lineItems.e(j, mk, mv);
							for (int i = 0; i < mk.P(); i++) {
								base.d.r(m, mk.P(i), mv.P(i));
							}

							m.P("</lineItemData>");
						}
						
						m.P("</enhancedData>");
					}

					if (this.ay() == 0 || this.ay() == 1) {
						base.d.r(m, this.GetFieldName(43), this.GetFieldValue(43));
					}

					base.d.r(m, "customBilling", this.qT());

					break;
					
				default:
					throw new GatewayException(511, "Invalid transaction type for this Gateway. Please see help file.");
			}

			// The closing tag repeats base.a.P(ay()) so that it matches the opening tag.
			m.P("\r\n</");
			m.P(base.a.P(this.ay()));
			m.P(">\r\n");
			m.P("</litleOnlineRequest>");

			this.VU("text/xml; charset=utf-8");
			this.VY(m.K());
			this.ExecuteAndRecord();
			
			this.SendSlashedValue(this.response.GetBillingCountry());

			return ao;
		}

		protected internal int ProcessReversal() {
			int ao = 0;
			// For types 2, 3 and 5, cardReader.w(), session and transactionState are reset before
			// the fields are copied. This way the copy does not see values left over from an
			// earlier transaction.
			if (this.ay() == 2 || this.ay() == 3 || this.ay() == 5) {
				this.cardReader.w();
				this.session.Reset();
				this.transactionState.Reset();
			}
			this.CopyFieldsToRequest(false);
			this.CopyLevel2Fields(false);

			this.ExecuteConditional();
			this.SendSingleValue(this.response.GetBillingCountry());
			this.response.CollectFields();

			return ao;
		}
	}
}
