/*
 * Builds outgoing payment requests in several wire formats and sends them: a SOAP envelope, a
 * tagged REQUEST/TRANSACTION document, name/value parameter posts, a JSON body, a form post that
 * carries an ExtData XML fragment, and two plain XML documents. Every builder reads field names
 * and values by numeric index through GetFieldName/GetFieldValue, settings through GetConfig, and
 * picks branches by GetTransactionType, writing tags through the shared fieldWriter. Most follow
 * the same order: validate inputs, build the body or parameters, set post data, content type,
 * headers or URL, execute, then pass the raw reply text from response.GetBillingCountry() to a
 * Send*Value routine. Some then parse that reply again to fill response fields. Each method
 * returns 0.
 */
namespace PaymentGateway
{
	internal partial class PaymentGateway2 : BufferSet
	{
		/// <summary>
		/// The value of field 35 supplies the operation element's opening tag, its closing tag and
		/// the SOAPAction header suffix, so all three always match.
		/// </summary>
		protected internal int BuildPayvisionSoapRequest()
		{
			int              result = 0;
			TextBuilder      request;
			TextBuilder      soapAction;
			GatewayResponse2 parser;
			TextBuilder      path;
			int              cdcCount;
			int              cdcIndex;
			TextBuilder      itemsPath;
			int              itemCount;
			int              itemIndex;
			TextBuilder      itemPath;
			int              keyIndex;

			// Field 40 is checked for every transaction type before anything is built, so a
			// missing value fails before any network call.
			if (TextLength(GetFieldValue(40)) == 0)
				throw new GatewayException(511, "The InvoiceNumber property is required by the Payvision gateway.");

			request = new TextBuilder();

			request.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n");
			request.Append("<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">\r\n");
			request.Append("<soap:Body>\r\n");
			request.AppendChar('<');
			request.Append(GetFieldValue(35));
			request.Append(" xmlns=\"http://payvision.com/gatewayV2\">\r\n");

			// Fields 0 and 1 open the operation element for every transaction type, ahead of the
			// type-specific tags.
			fieldWriter.AddOptionalTag(request, GetFieldName(0), GetFieldValue(0), true);
			fieldWriter.AddOptionalTag(request, GetFieldName(1), GetFieldValue(1), true);

			// Types 0, 1 and 4 carry full card and customer data. countryId is written with AddTag
			// rather than AddOptionalTag.
			if (GetTransactionType() == 1 || GetTransactionType() == 0 || GetTransactionType() == 4)
			{
				fieldWriter.AddTag(request, "countryId", GetConfig("CountryId"));

				fieldWriter.AddOptionalTag(request, GetFieldName(36), GetFieldValue(36), true);
				fieldWriter.AddOptionalTag(request, GetFieldName(37), GetFieldValue(37), true);
				fieldWriter.AddOptionalTag(request, GetFieldName(40), GetFieldValue(40), true);
				fieldWriter.AddOptionalTag(request, GetFieldName(4), GetFieldValue(4), true);
				fieldWriter.AddOptionalTag(request, GetFieldName(7), GetFieldValue(7), true);
				fieldWriter.AddOptionalTag(request, GetFieldName(2), GetFieldValue(2), true);
				// Field 3 is passed through FormatExpirationDate instead of being sent raw.
				fieldWriter.AddOptionalTag(request, GetFieldName(3), FormatExpirationDate(3), true);
				fieldWriter.AddOptionalTag(request, GetFieldName(5), GetFieldValue(5), true);

				// Field 47 falls back to "1" when empty. An empty value sends "1", and "3" sends
				// "3".
				fieldWriter.AddOptionalTag(request, GetFieldName(47), TextLength(GetFieldValue(47)) > 0 ? GetFieldValue(47) : "1", true);

				fieldWriter.AddOptionalTag(request, "dbaName",   GetConfig("dbaName"), true);
				fieldWriter.AddOptionalTag(request, "dbaCity",   GetConfig("dbaCity"), true);
				fieldWriter.AddOptionalTag(request, GetFieldName(16), GetFieldValue(16), true);
				fieldWriter.AddOptionalTag(request, GetFieldName(20), GetFieldValue(20), true);
			}
			else
			{
				// All other types refer to an earlier transaction. They need field 38 and the guid
				// saved from a previous successful reply by SetPayvisionTransactionGuid below. A
				// missing value throws before the request is sent.
				if (TextLength(GetFieldValue(38)) == 0)
					throw new GatewayException(511, "The TransactionId property is required by the Payvision gateway.");

				if (TextLength(GetPayvisionTransactionGuid()) == 0)
					throw new GatewayException(511, "PayvisionTransactionGuid is required by the Payvision gateway.");

				// Type 6 identifies the transaction by field 38. Every other follow-up type uses
				// field 42.
				if (GetTransactionType() == 6)
				{
					fieldWriter.AddOptionalTag(request, GetFieldName(38), GetFieldValue(38), true);
				}
				else
				{
					fieldWriter.AddOptionalTag(request, GetFieldName(42), GetFieldValue(42), true);
				}
				fieldWriter.AddOptionalTag(request, "transactionGuid", GetPayvisionTransactionGuid(), true);
				// Type 5 omits fields 36 and 37. Field 40 is still sent.
				if (GetTransactionType() != 5)
				{
					fieldWriter.AddOptionalTag(request, GetFieldName(36), GetFieldValue(36), true);
					fieldWriter.AddOptionalTag(request, GetFieldName(37), GetFieldValue(37), true);
				}
				fieldWriter.AddOptionalTag(request, GetFieldName(40), GetFieldValue(40), true);
				// Only type 6 adds field 41.
				if (GetTransactionType() == 6)
				{
					fieldWriter.AddOptionalTag(request, GetFieldName(41), GetFieldValue(41), true);
				}
			}

			soapAction = new TextBuilder();

			// additionalInfo comes after the type-specific tags for every type, just before the
			// operation element closes.
			fieldWriter.AddOptionalTag(request, "additionalInfo",  GetConfig("additionalInfo"), true);

			request.Append("\r\n</");
			request.Append(GetFieldValue(35));
			request.Append(">\r\n");

			request.Append("</soap:Body>\r\n");
			request.Append("</soap:Envelope>");

			// The post data, the content type and the SOAPAction header must all be in place
			// before ExecuteAndRecord runs.
			SetPostData(request.ToText());
			SetContentType("text/xml; charset=utf-8");

			soapAction.Set("SOAPAction: http://payvision.com/gatewayV2/BasicOperations/");
			soapAction.Append(GetFieldValue(35));
			AddHeader(soapAction.GetText());

			//Parse response
			parser = new GatewayResponse2(null, new object());

			// If the call throws a GatewayException, the reply body is parsed leniently. When the
			// parser's Contains check succeeds, a new exception carries the selected node's text
			// and the original code. Otherwise the original exception is rethrown unchanged.
			try
			{
				ExecuteAndRecord();
				SendSlashedValue(response.GetBillingCountry());
			}
			catch (GatewayException ex)
			{
				parser = new GatewayResponse2(null, new object());
				parser.SetLenient(true);
				parser.Parse(response.GetBillingCountry());
				parser.SetLenient(true);
				parser.Parse(response.GetBillingCountry());
				if (parser.Contains(""))
				{
					parser.Select("");
					throw new GatewayException(ex.GetCode(), parser.InnerText());
				}
				else
					throw ex;
			}

			// After a successful call, the reply is parsed again for the scan below. The returned
			// TransactionGuid is stored so that later follow-up requests can satisfy the check in
			// the else branch above.
			parser = new GatewayResponse2(null, new object());
			parser.SetLenient(true);
			parser.Parse(response.GetBillingCountry());

			SetPayvisionTransactionGuid(GetResponseField("/Envelope/Body/[1]/[1]/TransactionGuid"));

			//Scrub response for information we might need to return
			try
			{
				// Walks each Cdc child and each child of its Items list using 1-based path
				// indexes. When an item's Key text matches a ResponseKeys entry, the sibling Value
				// text is stored at that entry's index. For example, if Cdc/[2]/Items/[3]/Key
				// matches ResponseKeys.Get(1), then SetResponseValue(1, …) receives the text of
				// Cdc/[2]/Items/[3]/Value.
				if (parser.Contains("/Envelope/Body/[1]/[1]/Cdc"))
				{
					path = new TextBuilder();
					parser.Select("/Envelope/Body/[1]/[1]/Cdc");
					cdcCount = parser.ChildCount();
					for (cdcIndex = 1; cdcIndex <= cdcCount; cdcIndex++)
					{
						// path is rebuilt with Set on every pass, so text left over from the
						// previous Cdc entry or item does not carry forward.
						path.Set("/Envelope/Body/[1]/[1]/Cdc/[");
						path.AppendInt(cdcIndex);
						path.Append("]/Items");
						if (!parser.Contains(path.GetText()))
							continue;
						parser.Select(path.GetText());
						// The Items path is kept separately because path is overwritten with each
						// item's Key and Value paths inside the inner loop.
						itemsPath = new TextBuilder();
						itemsPath.Set(path.GetText());
						itemCount = parser.ChildCount();
						for (itemIndex = 1; itemIndex <= itemCount; itemIndex++)
						{
							itemPath = new TextBuilder();
							itemPath.Set(itemsPath.GetText());
							itemPath.Append("/[");
							itemPath.AppendInt(itemIndex);
							itemPath.Append("]");
							path.Set(itemPath.GetText());
							path.Append("/Key");

							// Items without a Key child are skipped rather than treated as errors.
							if (!parser.Contains(path.GetText()))
								continue;

							parser.Select(path.GetText());
							keyIndex = 0;
							// Each ResponseKeys entry is compared in turn, and a match is an exact
							// CompareText result of 0.
							while (keyIndex < ResponseKeys.Count())
							{
								if (CompareText(parser.InnerText(), ResponseKeys.Get(keyIndex)) == 0)
								{
									path.Set(itemPath.GetText());
									path.Append("/Value");
									parser.Select(path.GetText());
									SetResponseValue(keyIndex, parser.InnerText());
								}
								keyIndex++;
							}
						}
					}
				}
			}
			catch (GatewayException)
			{
			}

			return result;
		}

		/// <summary>
		/// Builds a REQUEST/TRANSACTION/FIELDS document. The API key goes in the REQUEST attribute
		/// and the merchant reference is sent as TERMINAL_ID.
		/// </summary>
		protected internal int BuildTransactionRequest()
		{
			int result = 0;
			TextBuilder request = new TextBuilder();

			request.Append("<REQUEST KEY=\"");
			request.Append(GetApiKey());
			request.Append("\" PROTOCOL=\"1\" FMT=\"1\" ENCODING=\"0\">\r\n");
			request.Append("<TRANSACTION>\r\n");
			request.Append("<FIELDS>\r\n");
			fieldWriter.AddTag(request, "TERMINAL_ID", base.GetMerchantReference());
			fieldWriter.AddTag(request, "VERBOSE_RESPONSE", "1");
			// Types 3 and 4 are sent as CREDIT. Every other type is sent as DEBIT.
			fieldWriter.AddTag(request, "SERVICE_TYPE", (GetTransactionType() == 3 || GetTransactionType() == 4) ? "CREDIT" : "DEBIT");
			fieldWriter.AddTag(request, "SERVICE_FORMAT", isCardPresent ? "1020" : "1010");
			fieldWriter.AddTag(request, "SERVICE", "CC");

			// The entry mode is "2" for a swiped card-present card, "1" for card present but not
			// swiped, and "3" when the card is not present. It is written only for types 0, 1, 4
			// and 6.
			TextBuilder entryMode = new TextBuilder();
			if (isCardPresent)
			{
				if (((CardData) cardReader).IsSwiped())
					entryMode.Set("2");
				else
					entryMode.Set("1");
			}
			else
			{
				entryMode.Set("3");
			}

			// Types 2, 3 and 5 reset the card reader and session and clear extra data instead of
			// sending an entry mode. Type 6 also adds AUTH_SOURCE_CODE. Any other type adds
			// nothing here.
			switch (GetTransactionType())
			{
				case 0:
				case 1:
					fieldWriter.AddTag(request, "ENTRY_MODE", entryMode.GetText());
					break;
				case 2:
					cardReader.Reset();
					session.Reset();
					SetExtraData("");
					break;
				case 4:
					fieldWriter.AddTag(request, "ENTRY_MODE", entryMode.GetText());
					break;
				case 3:
				case 5:
					cardReader.Reset();
					session.Reset();
					SetExtraData("");
					break;
				case 6:
					fieldWriter.AddTag(request, "AUTH_SOURCE_CODE", "6");
					fieldWriter.AddTag(request, "ENTRY_MODE", entryMode.GetText());
					break;
			}

			// Sends every non-empty field up to HeaderSegment.Count(). Index 0 is always skipped.
			// Index 2 goes through FormatExpirationDate. Fields named "NULL" are dropped, and
			// everything else is sent as-is.
			for (int i = 0; i < HeaderSegment.Count(); ++i)
			{
				if (TextLength(GetFieldValue(i)) == 0 || i == 0) continue;

				if (i == 2)
				{
					fieldWriter.AddTag(request, GetFieldName(i), FormatExpirationDate(2));
				}
				else if (i == 9 || i == 10)
				{
					if (TextLength(GetFieldValue(i)) > 0)
					{
						HashBuilder hash = new HashBuilder();
						cardReader.IsRaw = true;
						cardReader.Load(GetFieldValue(i));
						hash.Set(GetFieldValue(i));
						hash.Compute();
						fieldWriter.AddTag(request, GetFieldName(i), hash.GetText());
						cardReader.IsRaw = false;
					}
				}
				else if (CompareText(GetFieldName(i), "NULL") == 0)
				{
					continue;
				}
				else
				{
					fieldWriter.AddTag(request, GetFieldName(i), GetFieldValue(i));
				}
			}

			// Type 5 sends no extra fields. ExtraNames and ExtraFieldValues are read in parallel
			// by index, and card-present requests skip the two indicator names.
			if (GetTransactionType() != 5)
			{
				for (int i = 0; i < ExtraNames.Count(); i++)
				{
					if (isCardPresent && (CompareText(ExtraNames.Get(i), "TRANSACTION_INDICATOR") == 0 || CompareText(ExtraNames.Get(i), "GOODS_INDICATOR") == 0))
						continue;
					fieldWriter.AddTag(request, ExtraNames.Get(i), ExtraFieldValues.Get(i));
				}
			}

			request.Append("</FIELDS>\r\n");
			request.Append("</TRANSACTION>\r\n");
			request.Append("</REQUEST>");

			SetPostData(request.ToText());

			// No content type is set here, unlike the XML builders.
			ExecuteAndRecord();
			SendSlashedValue(response.GetBillingCountry());

			return result;
		}

		/// <summary>
		/// Sends name/value parameters rather than a built body. Fields and level 2 data are copied
		/// in by CopyFieldsToRequest and CopyLevel2Fields, and transflags is assembled as a
		/// comma-separated list.
		/// </summary>
		protected internal int BuildParameterRequest()
		{
			int result = 0;
			TextBuilder flags, name;
			int item, column;
			TextBuilder responseText;

			// Only type 3 resets the card reader before the fields are copied into the request.
			if (GetTransactionType() == 3) cardReader.Reset();

			CopyFieldsToRequest(false);

			flags = new TextBuilder();

			if (isCardPresent)
			{
				flags.Set("retail");
			}

			if (TextLength(GetCardIssueNumber()) > 0)
			{
				SetParam("cardissuenum", GetCardIssueNumber());
			}

			// The start date is sent only when both parts are present. Month "04" and year "21"
			// become "04/21".
			if (TextLength(GetCardStartMonth()) > 0 && TextLength(GetCardStartYear()) > 0)
			{
				name = new TextBuilder(); name.Set(GetCardStartMonth()); name.Append("/"); name.Append(GetCardStartYear());
				SetParam("cardstartdate", name.GetText());
			}

			// Types 0 and 1 set authtype and type 5 sets txn-type. All other types send neither.
			if (GetTransactionType() == 0) SetParam("authtype", "authpostauth");
			else if (GetTransactionType() == 1) SetParam("authtype", "authonly");
			else if (GetTransactionType() == 5) SetParam("txn-type", "auth");

			CopyLevel2Fields(false);
			// Line items require level 2 fields. For flags, a card-present, tax-exempt order
			// yields "retail,level3,exempt", while a card-not-present, non-exempt order yields
			// "level3".
			if (lineItemData.Size() > 0)
			{
				if (fieldNames.Size() == 0) throw new GatewayException(593, "Level2 data must be specified when performing a Level3 transaction using the PlugNPay gateway.");
				name = new TextBuilder();

				SetParam("easycart", "1");
				if (flags.Size() > 0) flags.Append(",");
				flags.Append("level3");
				if (level2Data.GetTaxExempt() == 1) flags.Append(",exempt");
				SetParam("transflags", flags.GetText());

				lineItems.Load(lineItemData.GetText());
				// Each non-empty level 3 value becomes a parameter named by its column name plus a
				// 1-based item number, so item 0 gets suffix 1. Empty cells are skipped.
				for (item = 0; item < lineItems.Count(); item++)
				{
					for (column = 0; column < Pending.Count(); ++column)
					{
						if (TextLength(GetLevel3FieldValue(item, column)) > 0)
						{
							name.Set(GetLevel3FieldName(column)); name.AppendInt(item + 1);
							SetParam(name.GetText(), GetLevel3FieldValue(item, column));
						}
					}
				}
			}
			else
			{
				// Without line items, transflags is sent only when it holds "retail", which means
				// the card is present.
				if (flags.Size() > 0)
				{
					SetParam("transflags", flags.GetText());
				}
			}

			ExecuteConditional();

			// The reply is copied into its own builder and passed through
			// fieldWriter.EnsureContent before SendSingleValue receives it.
			responseText = new TextBuilder();
			responseText.Set(response.GetBillingCountry());
			fieldWriter.EnsureContent(responseText);
			SendSingleValue(responseText.GetText());

			return result;
		}

		/// <summary>
		/// Posts a JSON body. The URL is the session-state base, given a trailing "/" if it lacks
		/// one, followed by the Active entry indexed by transaction type. A base of "abc" becomes
		/// "abc/" plus Active.Get(type).
		/// </summary>
		protected internal int BuildJsonRequest()
		{
			int result = 0;
			TextBuilder request = new TextBuilder();
			TextBuilder url = new TextBuilder();

			url.Set(base.GetSessionState());
			if (!url.EndsWith("/")) url.Append("/");
			url.Append(Active.Get(GetTransactionType()));

			request.Append("{");
			fieldWriter.AddJsonField(request, GetFieldName(38), GetFieldValue(38));
			fieldWriter.AddJsonField(request, "TerminalIP", GetConfig("TerminalIP"));
			fieldWriter.AddJsonField(request, "TerminalID", base.GetMerchantReference());
			fieldWriter.AddJsonField(request, GetFieldName(39), GetFieldValue(39));
			// Type 5 omits fields 36 and 37 and BuyerIP.
			if (GetTransactionType() != 5)
			{
				fieldWriter.AddJsonField(request, GetFieldName(36), GetFieldValue(36));
				fieldWriter.AddJsonField(request, GetFieldName(37), GetFieldValue(37));
				fieldWriter.AddJsonField(request, "BuyerIP", GetConfig("BuyerIP"));
			}
			switch (GetTransactionType())
			{
				// Types 2, 3 and 5 point at the earlier transaction through field 42.
				case 2:
				case 3:
				case 5:
					fieldWriter.AddJsonField(request, GetFieldName(42), GetFieldValue(42));
					break;

				// Types 0 and 1 prefer a tokenize reference, then a card token, and send raw card
				// fields only when neither is set.
				case 0:
				case 1:
					if (TextLength(GetTokenizeReferenceId()) > 0)
					{
						fieldWriter.AddJsonField(request, "TokenizeReferenceID", GetTokenizeReferenceId());
					}
					else if (TextLength(GetCardToken()) > 0)
					{
						fieldWriter.AddJsonField(request, "CardToken", GetCardToken());
					}
					else
					{
						if (GetTransactionType() == 0 || GetTransactionType() == 1)
						{
							fieldWriter.AddJsonField(request, GetFieldName(7), GetFieldValue(7));
							fieldWriter.AddJsonField(request, GetFieldName(4), GetFieldValue(4));
							fieldWriter.AddJsonField(request, GetFieldName(2), FormatExpirationDate(2));
							fieldWriter.AddJsonField(request, GetFieldName(5), GetFieldValue(5));
							// Type 0 adds Surcharge and CashBack only when they are configured,
							// plus a TokenizeCard flag taken from IsFlagO. Type 1 sends
							// ThreeDSecurePaRes instead.
							if (GetTransactionType() == 0)
							{
								if (TextLength(GetConfig("Surcharge")) > 0) fieldWriter.AddJsonField(request, "Surcharge", GetConfig("Surcharge"));
								if (TextLength(GetConfig("CashBack")) > 0) fieldWriter.AddJsonField(request, "CashBack", GetConfig("CashBack"));
								fieldWriter.AddJsonValue(request, "TokenizeCard", IsFlagO() ? "true" : "false", false, true);
							}
							else
								fieldWriter.AddJsonField(request, "ThreeDSecurePaRes", GetConfig("ThreeDSecurePaRes"));
						}
					}
					fieldWriter.AddJsonField(request, "ThreeDSecureReferenceID", GetConfig("ThreeDSecureReferenceID"));
					fieldWriter.AddJsonField(request, GetFieldName(40), GetFieldValue(40));
					// The 3-D Secure success and failure URLs are added only when IsForceSettle is
					// set.
					if (IsForceSettle())
					{
						fieldWriter.AddJsonField(request, "ThreeDSuccessURL", GetConfig("ThreeDSuccessURL"));
						fieldWriter.AddJsonField(request, "ThreeDFailURL", GetConfig("ThreeDFailURL"));
					}
					break;
			}
			// StatementDescription is appended for every type, just before the object closes.
			fieldWriter.AddJsonValue(request, "StatementDescription", GetStatementDescription(), true, false);
			request.Append("}");

			SetContentType("text/plain");
			SetPostData(request.ToText());
			// Credentials go through SetUser and SetPassword rather than the body: the API key and
			// the stored password value.
			SetUser(GetApiKey());
			SetPassword(base.GetPasswordValue());
			SetUrl(url.GetText());

			ExecuteAndRecord();
			SendJsonValue(response.GetBillingCountry());

			// For type 0 only, the PGReferences values are read from the reply. Any exception is
			// swallowed, so a reply without them still succeeds. ReserveReferenceID is stored both
			// on the response and through SetReserveReferenceId.
			if (GetTransactionType() == 0)
			{
				if (JsonMode.HasPath("/json/"))
				{
					try
					{
						JsonMode.Select("/json/");
						SetTokenizeReferenceId(GetResponseField("PGReferences/TokenizeReferenceID"));
						response.SetShippingCountry(GetResponseField("PGReferences/ReserveReferenceID"));
						SetReserveReferenceId(GetResponseField("PGReferences/ReserveReferenceID"));
						SetCaptureReferenceId(GetResponseField("PGReferences/CaptureReferenceID"));
					}
					catch (System.Exception)
					{ }
				}
			}

			return result;
		}

		/// <summary>
		/// Posts form parameters to an endpoint chosen by three switches. IsFlagG selects the
		/// recurring path, IsFlagH selects the token path, and the presence of DebitCardData
		/// selects the debit path over the credit path. Most optional data is gathered into an XML
		/// fragment sent as the single ExtData parameter.
		/// </summary>
		protected internal int BuildGatewayRequest()
		{
			int result = 0;
			TextBuilder url = new TextBuilder();
			TextBuilder extData = new TextBuilder();
			TextBuilder responseText = new TextBuilder();

			url.Set(base.GetSessionState());
			if (!url.EndsWith("/")) url.Append("/");

			if (TextLength(GetFieldValue(0)) == 0) throw new GatewayException(511, "This Gateway requires the MerchantLogin property to be specified.");
			if (TextLength(GetFieldValue(1)) == 0) throw new GatewayException(511, "This Gateway requires the MerchantPassword property to be specified.");

			// Token mode rejects types 2 and 3, and debit card data rejects type 5. Both checks
			// happen before any parameter is set.
			if (IsFlagH() && (GetTransactionType() == 2 || GetTransactionType() == 3)) throw new GatewayException(511, "This transaction type is not available when using a Token.");
			if (DebitCardData.Size() > 0 && GetTransactionType() == 5) throw new GatewayException(511, "This transaction type is not available when using a Debit Card.");

			// A card-present card that was not swiped is prepared before its number, expiration
			// and mag data are read below.
			if (isCardPresent && !((CardData) cardReader).IsSwiped())
			{
				cardReader.Prepare();
			}

			SetParam(GetFieldName(0), GetFieldValue(0));
			SetParam(GetFieldName(1), GetFieldValue(1));
			SetParam(GetFieldName(36), GetFieldValue(36));
			SetParam(GetFieldName(40), GetFieldValue(40));

			if (!IsFlagG())
			{
				// Type 5 with void mode 1 sends "Reversal" in place of field 35's value.
				if (GetTransactionType() == 5 && GetVoidMode() == 1) SetParam(GetFieldName(35), "Reversal");
				else SetParam(GetFieldName(35), GetFieldValue(35));
				SetParam(GetFieldName(42), GetFieldValue(42));

				if (!IsFlagH())
				{
					SetParam(GetFieldName(4), ((CardData) cardReader).GetNumber());
					SetParam(GetFieldName(2), cardReader.GetExpiration());
					SetParam("MagData", cardReader.GetMagData());
					SetParam(GetFieldName(7), GetFieldValue(7));

					// extData is an XML fragment built in the order written here. It is sent whole
					// as the ExtData parameter at the end.
					fieldWriter.AddNumericTag(extData, "TimeOut", ((ITimeoutProvider) this).GetTimeout());
					fieldWriter.AddTag(extData, GetFieldName(44), GetFieldValue(44));
					fieldWriter.AddTag(extData, "Force", GetConfig("Force"));
					fieldWriter.AddTag(extData, "ExternalIP", GetConfig("ExternalIP"));

					if (DebitCardData.Size() == 0)
					{
						url.Append("ws/transact.asmx/ProcessCreditCard?");
						SetParam(GetFieldName(20), GetFieldValue(20));
						SetParam(GetFieldName(16), GetFieldValue(16));
						SetParam(GetFieldName(5), GetFieldValue(5));
						if (GetTransactionType() == 6) fieldWriter.AddTag(extData, GetFieldName(41), GetFieldValue(41));
						fieldWriter.AddTag(extData, "CustCode", GetConfig("CustCode"));
						fieldWriter.AddTag(extData, "ConvenienceAmt", GetConvenienceAmount());
						fieldWriter.AddTag(extData, "TipAmt", GetConfig("TipAmt"));
						// Level 2 tags are added only when fieldNames is non-empty, after the
						// level 2 data is reloaded from FlushAll.
						if (fieldNames.Size() > 0)
						{
							level2Data.LoadFromXml(FlushAll());
							fieldWriter.AddTag(extData, GetLevel1FieldName(1), GetLevel2FieldValue(1));
							fieldWriter.AddTag(extData, GetLevel1FieldName(0), GetLevel2FieldValue(0));
						}
						fieldWriter.AddTag(extData, GetFieldName(38), GetFieldValue(38));
						fieldWriter.AddTag(extData, "Target", GetConfig("Target"));
						fieldWriter.AddTag(extData, "RegisterNum", base.GetMerchantReference());
						fieldWriter.AddTag(extData, GetFieldName(18), GetFieldValue(18));
						fieldWriter.AddTag(extData, GetFieldName(19), GetFieldValue(19));
						fieldWriter.AddTag(extData, GetFieldName(13), GetFieldValue(13));
						fieldWriter.AddTag(extData, "BillPayment", GetConfig("BillPayment"));
						// A swiped card-present card whose field 6 equals "1" is sent as "2". Any
						// other value passes through unchanged.
						if (isCardPresent && ((CardData) cardReader).IsSwiped() && CompareValues(GetFieldValue(6), "1") == 0)
							fieldWriter.AddTag(extData, GetFieldName(6), "2");
						else
							fieldWriter.AddTag(extData, GetFieldName(6), GetFieldValue(6));
						if (isCardPresent && ((CardData) cardReader).IsSwiped())
						{
							extData.Append("<Presentation>");
							fieldWriter.AddTag(extData, "CardPresent", CardPresent ? "True" : "False");
							extData.Append("</Presentation>");
						}
						fieldWriter.AddTag(extData, "EntryMode", GetConfig("EntryMode"));
						fieldWriter.AddTag(extData, "Phase", GetConfig("Phase"));
						fieldWriter.AddTag(extData, GetFieldName(43), GetFieldValue(43));

						// Each LineItem holds a fixed subset of level 3 columns in a fixed order,
						// and unlisted columns are not sent.
						if (lineItemData.Size() > 0)
						{
							lineItems.Load(lineItemData.GetText());
							extData.Append("<LineItemDetail>");
							for (int i = 0; i < lineItems.Count(); ++i)
							{
								extData.Append("<LineItem>");
								fieldWriter.AddTag(extData, GetLevel3FieldName(0), GetLevel3FieldValue(i, 0));
								fieldWriter.AddTag(extData, GetLevel3FieldName(5), GetLevel3FieldValue(i, 5));
								fieldWriter.AddTag(extData, GetLevel3FieldName(1), GetLevel3FieldValue(i, 1));
								fieldWriter.AddTag(extData, GetLevel3FieldName(3), GetLevel3FieldValue(i, 3));
								fieldWriter.AddTag(extData, GetLevel3FieldName(7), GetLevel3FieldValue(i, 7));
								fieldWriter.AddTag(extData, GetLevel3FieldName(6), GetLevel3FieldValue(i, 6));
								fieldWriter.AddTag(extData, GetLevel3FieldName(11), GetLevel3FieldValue(i, 11));
								fieldWriter.AddTag(extData, GetLevel3FieldName(12), GetLevel3FieldValue(i, 12));
								fieldWriter.AddTag(extData, GetLevel3FieldName(9), GetLevel3FieldValue(i, 9));
								fieldWriter.AddTag(extData, GetLevel3FieldName(4), GetLevel3FieldValue(i, 4));
								fieldWriter.AddTag(extData, GetLevel3FieldName(13), GetLevel3FieldValue(i, 13));
								extData.Append("</LineItem>");
							}
							extData.Append("</LineItemDetail>");
						}

						fieldWriter.AddTag(extData, "AltMerchName", GetConfig("AltMerchName"));
						fieldWriter.AddTag(extData, "AltMerchAddr", GetConfig("AltMerchAddr"));
						fieldWriter.AddTag(extData, "AltMerchCity", GetConfig("AltMerchCity"));
						fieldWriter.AddTag(extData, "AltMerchState", GetConfig("AltMerchState"));
						fieldWriter.AddTag(extData, "AltMerchZip", GetConfig("AltMerchZip"));
					}
					else
					{
						// The debit path sends its own parameters and a MAC group inside extData
						// instead of the credit tags.
						url.Append("ws/transact.asmx/ProcessDebitCard?");
						SetParam(GetFieldName(11), GetFieldValue(11));
						SetParam("RegisterNum", base.GetMerchantReference());
						SetParam("SureChargeAmt", GetConvenienceAmount());
						SetParam("CashBackAmt", GetConfig("CashBackAmt"));

						extData.Append("<MAC>");
						fieldWriter.AddTag(extData, "TID", GetConfig("TID"));
						fieldWriter.AddTag(extData, "PSN", GetConfig("PSN"));
						fieldWriter.AddTag(extData, "Value", GetConfig("Value"));
						fieldWriter.AddTag(extData, "Language", GetConfig("Language"));
						extData.Append("</MAC>");

						fieldWriter.AddTag(extData, GetFieldName(12), GetFieldValue(12));
						fieldWriter.AddTag(extData, "AccountType", GetConfig("AccountType"));
					}
				}
				else
				{
					url.Append("ws/cardsafe.asmx/ProcessCreditCard?");
					SetParam("CardToken", GetStoredCardToken());
					if (GetTokenMode() == 0) SetParam("TokenMode", "DEFAULT"); else SetParam("TokenMode", "CARDFORMAT");
				}
			}
			else
			{
				// The recurring path needs merchantCode. Depending on FlushAll's result, it either
				// replaces the whole URL or appends a recurring path to the base.
				if (merchantCode.Size() == 0) throw new GatewayException(511, "This Gateway requires the MerchantCode configuration setting to be specified.");

				if (((BufferBase) this).FlushAll() == 98)
				{
					url.Clear();
					url.Set("https://admin.repayonline.com/ws/recurring.asmx/ProcessCreditCard?");
				}
				else
				{
					url.Append("vt/ws/recurring.asmx/ProcessCreditCard?");
				}

				SetParam("Vendor", GetVendor());
				SetParam("CCInfoKey", GetCcInfoKey());
			}

			SetParam("ExtData", extData.GetText());

			SetUrl(url.GetText());
			ExecuteConditional();

			responseText.Set(response.GetBillingCountry());
			// The reply text is transformed once, and that same transformed text is both sent on
			// and parsed below.
			responseText.Set(ByteConverter.Transform(9, responseText.GetText()));
			SendSlashedValue(responseText.GetText());

			GatewayResponse2 parser = new GatewayResponse2(null, new object());
			parser.SetLenient(true);
			parser.Parse(responseText.GetText());
			try
			{
				// The recurring reply's code is stored twice, through SetShippingName and
				// SetBillingState. IsEnabled is set only when that code equals "OK".
				if (IsFlagG()) //Recurring Transaction Server
				{
					if (parser.Contains("/RecurringResult/error"))
						response.SetShippingAddress(GetXmlValue("/RecurringResult/error"));
					if (parser.Contains("/RecurringResult/code"))
						response.SetShippingName(GetXmlValue("/RecurringResult/code"));
					if (parser.Contains("/RecurringResult/code"))
						response.SetBillingState(GetXmlValue("/RecurringResult/code"));
					if (parser.Contains("/RecurringResult/Message"))
						response.SetShippingZip(GetXmlValue("/RecurringResult/Message"));
					if (parser.Contains("/RecurringResult/PNRef"))
						response.SetShippingCountry(GetXmlValue("/RecurringResult/PNRef"));
					if (parser.Contains("/RecurringResult/AuthCode"))
						response.SetBillingName(GetXmlValue("/RecurringResult/AuthCode"));

					if (CompareValues(response.GetBillingState(), "OK") == 0)
						response.SetIsEnabled(true);
				}
				else
				{
					// Outside the recurring path, only debit replies are read here, with Message
					// copied into two response fields. Parse errors are swallowed.
					if (DebitCardData.Size() > 0)
					{
						if (parser.Contains("/Response/Message"))
							response.SetShippingZip(GetXmlValue("/Response/Message"));
						if (parser.Contains("/Response/Message"))
							response.SetShippingAddress(GetXmlValue("/Response/Message"));
					}
				}
			}
			catch (System.Exception)
			{ }

			return result;
		}

		/// <summary>
		/// Builds an XMLRequest document. Fields 0 and 1 are written once at the top, so the loop's
		/// switch skips them, and index 2 is sent through FormatExpirationDate.
		/// </summary>
		protected internal int BuildXmlTransRequest()
		{
			int result = 0;
			TextBuilder request = new TextBuilder();

			request.Append("<?xml version='1.0'?>\r\n");
			request.Append("<!DOCTYPE Request.dtd>\r\n");
			request.Append("<XMLRequest>\r\n");
			fieldWriter.AddTag(request, GetFieldName(0), GetFieldValue(0)); request.Append("\r\n");	//MerchantLogin
			fieldWriter.AddTag(request, GetFieldName(1), GetFieldValue(1));						//MerchantPassword
			fieldWriter.AddTag(request, "class", GetConfig("class"));							//Transaction Type
			request.Append("<XMLTrans>\r\n");
			fieldWriter.AddTag(request, "accountNum", GetConfig("accountNum"));

			for (int i = 0; i < HeaderSegment.Count(); i++)
			{
				// Only non-empty fields whose name is not "NULL" reach the switch.
				if (TextLength(GetFieldValue(i)) > 0 && CompareValues(GetFieldName(i), "NULL") != 0)
				{
					switch (i)
					{
					case 0:
					case 1:
						break;
					case 2:
						fieldWriter.AddTag(request, GetFieldName(i), FormatExpirationDate(i));
						break;
					default:
						fieldWriter.AddTag(request, GetFieldName(i), GetFieldValue(i));
						break;
					}
				}
			}

			request.Append("</XMLTrans>\r\n");
			request.Append("</XMLRequest>\r\n");

			SetContentType("text/xml; charset=\"utf-8\"");
			SetPostData(request.ToText());

			ExecuteAndRecord();
			SendSlashedValue(response.GetBillingCountry());

			return result;
		}

		/// <summary>
		/// Sends parameters and, when execution throws, treats a Location response header as the
		/// result instead of an error.
		/// </summary>
		protected internal int SendWithLocationRedirect()
		{
			int result = 0;
			TextBuilder name;
			int item, column;
			TextBuilder location;
			int headerIndex;
			HttpHeaders header;
			int queryStart;
			CardSplitter splitter;

			// Types 2 and 3 reset the card reader, and type 5 also clears customer data.
			if (GetTransactionType() == 3 || GetTransactionType() == 2) cardReader.Reset();
			else if (GetTransactionType() == 5) { cardReader.Reset(); SetCustomerData(""); }

			CopyFieldsToRequest(false);
			CopyLevel2Fields(false);

			if (lineItemData.Size() > 0)
			{
				name = new TextBuilder();
				lineItems.Load(lineItemData.GetText());
				for (item = 0; item < lineItems.Count(); item++)
				{
					for (column = 0; column < Pending.Count(); ++column)
					{
						if (TextLength(GetLevel3FieldValue(item, column)) > 0)
						{
							name.Set(GetLevel3FieldName(column));
							// Item numbers are zero-padded to two digits. Item 0 becomes "01",
							// item 8 becomes "09" and item 9 becomes "10".
							if (item + 1 < 10) name.AppendInt(0);
							name.AppendInt(item + 1);
							SetParam(name.GetText(), GetLevel3FieldValue(item, column));
						}
					}
				}
			}

			// On a GatewayException, the last Location header found wins. Its text is cut at the
			// first '?' through RemoveTo, the request body is cleared and the text is stored as
			// the reply. The pool, cache, message and token stores are then reset, and the text is
			// sent before returning 0. Without a Location header the exception is rethrown.
			try
			{
				ExecuteConditional();
			}
			catch (GatewayException ex)
			{
				location = new TextBuilder();
				for (headerIndex = 0; headerIndex < GetResponseHeaderCount(); headerIndex++)
				{
					header = (HttpHeaders) GetResponseHeaders().GetAt(headerIndex);
					if (header.HasName("Location")) location.Set(header.GetValue());
				}
				if (location.Size() > 0)
				{
					queryStart = location.IndexOf('?');
					if (queryStart != -1) location.RemoveTo(queryStart + 1);
					((BufferBase) this).requestBody.Clear();
					response.SetBillingCountry(location.GetText());
					ConnectionPool.Reset();
					CacheStore.Reset();
					Messages.Reset();
					TokenStore.Clear();
					SendSingleValue(location.GetText());
					return 0;
				}
				else throw ex;
			}

			SendSlashedValue(response.GetBillingCountry());

			// The shipping-state text is split on ":" and the processed result becomes the billing
			// name. When the response is not enabled, that name is also copied to the shipping
			// name. Errors here are ignored.
			try
			{
				splitter = new CardSplitter();
				splitter.Split(response.GetShippingState(), ":");
				splitter.Process();
				response.SetBillingName(splitter.GetResult());
				if (!response.GetIsEnabled()) response.SetShippingName(response.GetBillingName());
			}
			catch (System.Exception)
			{ }

			return result;
		}

		/// <summary>
		/// Builds an Order XML document. Types 2, 3 and 5 send only reference fields, with type 5
		/// adding field 40. Every other type loads level 2 data and line items and sends customer
		/// and card fields.
		/// </summary>
		protected internal int BuildOrderXmlRequest()
		{
			int result = 0;
			TextBuilder request = new TextBuilder();

			request.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
			request.Append("<Order>");

			fieldWriter.AddTag(request, GetFieldName(0), GetFieldValue(0));
			fieldWriter.AddTag(request, GetFieldName(1), GetFieldValue(1));
			fieldWriter.AddTag(request, "TestResult", GetConfig("TestResult"));
			fieldWriter.AddTag(request, "PaymentType", GetConfig("PaymentType"));

			fieldWriter.AddTag(request, GetFieldName(35), GetFieldValue(35));
			fieldWriter.AddTag(request, GetFieldName(39), GetFieldValue(39));

			if (GetTransactionType() == 2 || GetTransactionType() == 5 || GetTransactionType() == 3)
			{
				fieldWriter.AddTag(request, GetFieldName(42), GetFieldValue(42));
				fieldWriter.AddTag(request, GetFieldName(36), GetFieldValue(36));
				if (GetTransactionType() == 5) fieldWriter.AddTag(request, GetFieldName(40), GetFieldValue(40));
			}
			else
			{
				level2Data.LoadFromXml(FlushAll());
				// Line items are loaded from GetOrderNumber here, not from lineItemData as in the
				// other builders.
				lineItems.Load(GetOrderNumber());

				fieldWriter.AddTag(request, GetFieldName(13), GetFieldValue(13));
				fieldWriter.AddTag(request, GetFieldName(14), GetFieldValue(14));
				fieldWriter.AddTag(request, GetFieldName(16), GetFieldValue(16));
				fieldWriter.AddTag(request, GetFieldName(17), GetFieldValue(17));
				fieldWriter.AddTag(request, GetFieldName(18), GetFieldValue(18));
				fieldWriter.AddTag(request, GetFieldName(19), GetFieldValue(19));
				fieldWriter.AddTag(request, GetFieldName(20), GetFieldValue(20));
				fieldWriter.AddTag(request, GetFieldName(21), GetFieldValue(21));
				fieldWriter.AddTag(request, GetFieldName(25), GetFieldValue(25));
				fieldWriter.AddTag(request, GetFieldName(27), GetFieldValue(27));
				fieldWriter.AddTag(request, GetFieldName(28), GetFieldValue(28));
				fieldWriter.AddTag(request, GetFieldName(29), GetFieldValue(29));
				fieldWriter.AddTag(request, GetFieldName(30), GetFieldValue(30));
				fieldWriter.AddTag(request, GetFieldName(31), GetFieldValue(31));
				fieldWriter.AddTag(request, GetFieldName(32), GetFieldValue(32));
				fieldWriter.AddTag(request, GetFieldName(23), GetFieldValue(23));
				fieldWriter.AddTag(request, GetFieldName(24), GetFieldValue(24));
				fieldWriter.AddTag(request, GetFieldName(22), GetFieldValue(22));
				fieldWriter.AddTag(request, GetFieldName(38), GetFieldValue(38));
				fieldWriter.AddTag(request, GetFieldName(36), GetFieldValue(36));
				fieldWriter.AddTag(request, GetFieldName(4), GetFieldValue(4));
				fieldWriter.AddTag(request, GetFieldName(2), GetFieldValue(2));
				fieldWriter.AddTag(request, GetFieldName(3), GetFieldValue(3));

				// Type 6 adds only field 41. Every other type adds card, level 2, item and tax
				// data.
				if (GetTransactionType() == 6)
				{
					fieldWriter.AddTag(request, GetFieldName(41), GetFieldValue(41));
				}
				else
				{
					fieldWriter.AddTag(request, GetFieldName(6), GetFieldValue(6));
					fieldWriter.AddTag(request, GetFieldName(5), GetFieldValue(5));
					fieldWriter.AddTag(request, GetFieldName(46), GetFieldValue(46));
					fieldWriter.AddTag(request, GetFieldName(47), GetFieldValue(47));
					fieldWriter.AddTag(request, GetFieldName(45), GetFieldValue(45));
					fieldWriter.AddTag(request, "CardLevel2ComCardType", level2Data.FindSpecialFieldValue("CardLevel2ComCardType"));
					fieldWriter.AddTag(request, GetLevel1FieldName(0), GetLevel2FieldValue(0));
					fieldWriter.AddTag(request, GetLevel1FieldName(1), GetLevel2FieldValue(1));

					// Each Item gets four level 3 columns followed by Option elements, each
					// element wrapping the tag written from GetOptionName and GetOptionValue.
					for (int i = 0; i < lineItems.Count(); i++)
					{
						request.Append("<Item>");
						fieldWriter.AddTag(request, GetLevel3FieldName(6), GetLevel3FieldValue(i, 6));
						fieldWriter.AddTag(request, GetLevel3FieldName(3), GetLevel3FieldValue(i, 3));
						fieldWriter.AddTag(request, GetLevel3FieldName(0), GetLevel3FieldValue(i, 0));
						fieldWriter.AddTag(request, GetLevel3FieldName(5), GetLevel3FieldValue(i, 5));
						for (int j = 0; j < lineItems.OptionCount(); ++j)
						{
							request.Append("<Option>");
							fieldWriter.AddTag(request, lineItems.GetOptionName(j), lineItems.GetOptionValue(j));
							request.Append("</Option>");
						}
						request.Append("</Item>");
					}

					fieldWriter.AddTag(request, GetLevel1FieldName(6), GetLevel2FieldValue(6));
					fieldWriter.AddTag(request, "Tax1", GetConfig("Tax1"));
					fieldWriter.AddTag(request, "Tax2", GetConfig("Tax2"));
					fieldWriter.AddTag(request, "Tax3", GetConfig("Tax3"));
				}
			}

			request.Append("</Order>");

			SetContentType("text/xml; charset=utf-8");
			SetPostData(request.ToText());

			// The content type and post data must be set before ExecuteAndRecord, which sends the
			// document and records the reply read below.
			ExecuteAndRecord();

			SendSlashedValue(response.GetBillingCountry());

			return result;
		}
	}
}
