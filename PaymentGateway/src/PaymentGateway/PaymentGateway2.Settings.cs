/*
 * Maps named configuration settings onto the gateway object's state. GetSettingValue tests the key
 * held by reader against a long chain of names. For most matched keys, a query returns the current
 * value as text, and a write applies the reader's value and returns an empty string. Boolean
 * settings read back as "True" or "False", and integer settings as decimal text. Several keys do
 * more than store a value: they check the active gateway code and throw GatewayException 593,
 * write fixed codes into slots of base.Active, or set a mode field, call ProcessTransaction and
 * reset the field in a finally block. Keys that match nothing are passed to base.GetSettingValue.
 */
using System;

namespace PaymentGateway
{
	internal partial class PaymentGateway2 : BufferSet
	{
		/// <summary>
		/// Returns the setting's text for a query and "" after a write. Because every matched
		/// branch returns or throws, at most one handler runs per call. Some keys throw
		/// GatewayException 593 when the active gateway or the supplied value is not allowed.
		/// </summary>
		protected internal override string GetSettingValue(RequestReader reader)
		{
			// Only the BlueSnapGetToken query path uses these three locals. They are declared once
			// at the top, so every branch of the chain shares the same scope.
			TextBuilder tokenUrl;
			TextBuilder token;
			IProxyHost host;
			// Every branch has this shape. flag holds the negated match, so !flag means the key
			// matched. A second negated IsQuery test then splits reading the current value from
			// applying the reader's value.
			bool flag = !reader.Matches("AllowPartialAuths");
			if (!flag)
			{
				flag = !reader.IsQuery();
				if (!flag)
				{
					// AllowPartialAuths has no field of its own. It reads and writes the flag
					// behind IsAllowRetry and SetAllowRetry, so anything else that changes that
					// flag changes what this key reports.
					return IsAllowRetry() ? "True" : "False";
				}
				// GetBool converts the supplied text to the stored boolean. The write path returns
				// "" whatever the value was.
				SetAllowRetry(reader.GetBool());
				return "";
			}
			flag = !reader.Matches("ApplePayData");
			if (!flag)
			{
				flag = !reader.IsQuery();
				if (!flag)
				{
					return GetApplePayData();
				}
				// Plain string settings like this hand reader.GetValue() straight to the setter.
				// This method does no checking of the value; any checks belong to the setter.
				SetApplePayData(reader.GetValue());
				return "";
			}
			flag = !reader.Matches("ApplePayDescriptor");
			if (!flag)
			{
				flag = !reader.IsQuery();
				if (!flag)
				{
					return GetApplePayDescriptor();
				}
				SetApplePayDescriptor(reader.GetValue());
				return "";
			}
			flag = !reader.Matches("AuthenticationStatus");
			if (!flag)
			{
				flag = !reader.IsQuery();
				if (!flag)
				{
					return GetAuthenticationStatus();
				}
				SetAuthenticationStatus(reader.GetValue());
				return "";
			}
			flag = !reader.Matches("CardholderPresentCode");
			if (!flag)
			{
				flag = !reader.IsQuery();
				if (!flag)
				{
					return GetCardholderPresentCode();
				}
				SetCardholderPresentCode(reader.GetValue());
				return "";
			}
			flag = !reader.Matches("CardIssueNumber");
			if (!flag)
			{
				flag = !reader.IsQuery();
				if (!flag)
				{
					return GetCardIssueNumber();
				}
				SetCardIssueNumber(reader.GetValue());
				return "";
			}
			flag = !reader.Matches("CardStartMonth");
			if (!flag)
			{
				flag = !reader.IsQuery();
				if (!flag)
				{
					return GetCardStartMonth();
				}
				SetCardStartMonth(reader.GetValue());
				return "";
			}
			flag = !reader.Matches("CardStartYear");
			if (!flag)
			{
				flag = !reader.IsQuery();
				if (!flag)
				{
					return GetCardStartYear();
				}
				SetCardStartYear(reader.GetValue());
				return "";
			}
			flag = !reader.Matches("CAVV");
			if (!flag)
			{
				flag = !reader.IsQuery();
				if (!flag)
				{
					return GetCavv();
				}
				SetCavv(reader.GetValue());
				return "";
			}
			flag = !reader.Matches("CAVVResponse");
			if (!flag)
			{
				flag = !reader.IsQuery();
				if (!flag)
				{
					return GetCavvResponse();
				}
				// CAVVResponse is read-only. A write is accepted, no setter is called, and "" is
				// returned.
				return "";
			}
			flag = !reader.Matches("ConvenienceFee");
			if (!flag)
			{
				flag = !reader.IsQuery();
				if (!flag)
				{
					// ConvenienceFee uses the same getter and setter as PayDirectConvenienceFee
					// further down, so writing either key changes what both report.
					return GetConvenienceFee();
				}
				SetConvenienceFee(reader.GetValue());
				return "";
			}
			flag = !reader.Matches("DynamicDescriptor");
			if (!flag)
			{
				flag = !reader.IsQuery();
				if (!flag)
				{
					return GetDynamicDescriptor();
				}
				SetDynamicDescriptor(reader.GetValue());
				return "";
			}
			flag = !reader.Matches("ECI");
			if (!flag)
			{
				flag = !reader.IsQuery();
				if (!flag)
				{
					return GetEci();
				}
				SetEci(reader.GetValue());
				return "";
			}
			flag = !reader.Matches("MerchantCode");
			if (!flag)
			{
				flag = !reader.IsQuery();
				if (!flag)
				{
					return GetMerchantCode();
				}
				SetMerchantCode(reader.GetValue());
				return "";
			}
			flag = !reader.Matches("OtherHeaders");
			if (!flag)
			{
				flag = !reader.IsQuery();
				if (!flag)
				{
					return GetOtherHeaders();
				}
				SetOtherHeaders(reader.GetValue());
				return "";
			}
			// QBXMLAggregate has only a query path. A matching write skips the else chain below
			// and reaches base.GetSettingValue at the end of the method.
			flag = !reader.Matches("QBXMLAggregate");
			if (!flag)
			{
				flag = !reader.IsQuery();
				if (!flag)
				{
					// The query result is produced by BuildXmlRequest2 on each call, not read from
					// a stored field.
					return BuildXmlRequest2();
				}
			}
			else
			{
				// Every remaining key is tested inside this else block, which runs only when the
				// key is not QBXMLAggregate.
				flag = !reader.Matches("UserId");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						return GetUserId();
					}
					SetUserId(reader.GetValue());
					return "";
				}
				flag = !reader.Matches("ValidateCardNumber");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						// ValidateCardNumber is the inverse of cardReader's disabled flag. A query
						// returns "False" while validation is disabled and "True" otherwise.
						return cardReader.IsValidationDisabled() ? "False" : "True";
					}
					// When GetBool yields false, validation is disabled. When it yields true,
					// SetValidationDisabled(false) turns validation back on.
					flag = reader.GetBool();
					if (!flag)
					{
						cardReader.SetValidationDisabled(true);
					}
					else
					{
						cardReader.SetValidationDisabled(false);
					}
					return "";
				}
				flag = !reader.Matches("XID");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						return GetXid();
					}
					SetXid(reader.GetValue());
					return "";
				}
				flag = !reader.Matches("AuthNetSplitTenderId");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						return GetAuthNetSplitTenderId();
					}
					SetAuthNetSplitTenderId(reader.GetValue());
					return "";
				}
				flag = !reader.Matches("AuthNetCIMProfileId");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						return GetAuthNetCimProfileId();
					}
					SetAuthNetCimProfileId(reader.GetValue());
					return "";
				}
				flag = !reader.Matches("AuthNetCIMPaymentProfileId");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						return GetAuthNetCimPaymentProfileId();
					}
					SetAuthNetCimPaymentProfileId(reader.GetValue());
					return "";
				}
				flag = !reader.Matches("AuthNetCIMShippingAddressId");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						return GetAuthNetCimShippingAddressId();
					}
					SetAuthNetCimShippingAddressId(reader.GetValue());
					return "";
				}
				flag = !reader.Matches("AuthNetTokenizedCard");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						return GetAuthNetTokenizedCard();
					}
					SetAuthNetTokenizedCard(reader.GetValue());
					return "";
				}
				flag = !reader.Matches("AuthNetCIMProfileResponse");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						return GetAuthNetCimProfileResponse();
					}
					// AuthNetCIMProfileResponse is read-only. A write is ignored and returns ""
					// without calling a setter.
					return "";
				}
				flag = !reader.Matches("AuthNetSolutionId");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						return GetAuthNetSolutionId();
					}
					SetAuthNetSolutionId(reader.GetValue());
					return "";
				}
				flag = !reader.Matches("AuthNetCryptogram");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						return GetAuthNetCryptogram();
					}
					SetAuthNetCryptogram(reader.GetValue());
					return "";
				}
				flag = !reader.Matches("AuthNetCreateCIMProfile");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						// This key is stored in the flag behind IsAvsEnabled and SetAvsEnabled, so
						// it shares state with whatever else uses that flag.
						return IsAvsEnabled() ? "True" : "False";
					}
					SetAvsEnabled(reader.GetBool());
					return "";
				}
				flag = !reader.Matches("BarclayKeepTransactionOpen");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						// BarclayKeepTransactionOpen reads and writes the flag behind IsCvvEnabled
						// and SetCvvEnabled.
						return IsCvvEnabled() ? "True" : "False";
					}
					SetCvvEnabled(reader.GetBool());
					return "";
				}
				flag = !reader.Matches("BarclayPartialRefund");
				if (!flag)
				{
					// The gateway test runs before IsQuery, so even a query throws 593 unless
					// GetGateway() returns 69 or 29.
					flag = ((BufferBase)(this)).GetGateway() == 69 || ((BufferBase)(this)).GetGateway() == 29;
					if (!flag)
					{
						throw new GatewayException(593, "The BarclayPartialRefund configuration setting is only available for the Barclay and Ogone gateways.");
					}
					flag = !reader.IsQuery();
					if (!flag)
					{
						// This setting has no field of its own; it is derived from slot 3 of
						// base.Active. A query returns "True" only when that slot equals "RFD"
						// ignoring case. Any other content, such as "RFS", reads as "False".
						flag = !(CompareNoCase(base.Active.GetValue(3), "RFD") == 0);
						if (!flag)
						{
							return "True";
						}
						return "False";
					}
					// Writing true stores "RFD" in slot 3 and writing false stores "RFS",
					// replacing whatever the slot held before.
					flag = !reader.GetBool();
					if (!flag)
					{
						base.Active.SetValue(3, "RFD");
					}
					else
					{
						base.Active.SetValue(3, "RFS");
					}
					return "";
				}
				flag = !reader.Matches("BlueSnapEnterpriseUdfs");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						return GetBlueSnapEnterpriseUdfs();
					}
					SetBlueSnapEnterpriseUdfs(reader.GetValue());
					return "";
				}
				flag = !reader.Matches("BlueSnapGetToken");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						// The query path makes a network request each time it runs. The two
						// builders hold the endpoint text and the resulting token.
						tokenUrl = new TextBuilder();
						token = new TextBuilder();
						// IsTestMode picks the host label inserted into the endpoint URL, so test
						// mode and live mode post to different hosts.
						tokenUrl.Append("https://" + (IsTestMode() ? "sandbox" : "ws") + ".bluesnap.com/services/2/payment-fields-tokens/");
						host = new IProxyHost(null, this);
						// The merchant login and merchant key serve as the user and password for
						// this request.
						host.SetUser(GetMerchantLogin());
						host.SetPassword(base.GetMerchantKey());
						host.Post(tokenUrl.GetText());
						// The token is taken from the response's Location header with the endpoint
						// text removed. For example, a header consisting of the endpoint followed
						// by "abc123" yields "abc123".
						token.Append(HeaderReader.GetHeader(host.GetResponseHeaders(), "Location"));
						token.Replace(tokenUrl.GetText(), "");
						return token.GetText();
					}
					// Writing BlueSnapGetToken has no effect and returns "".
					return "";
				}
				flag = !reader.Matches("BlueSnapRetrieveTransaction");
				if (!flag)
				{
					// This key runs a transaction on both read and write. It is limited to gateway
					// code 104 and throws 593 for any other gateway.
					flag = ((BufferBase)(this)).GetGateway() == 104;
					if (!flag)
					{
						throw new GatewayException(593, "BlueSnapRetrieveTransaction is only available for the BlueSnap gateway.");
					}
					try
					{
						// UseLegacyMode is true only for this call and is cleared in the finally
						// even if ProcessTransaction throws. TransactionType is left at -1 after
						// the call.
						UseLegacyMode = true;
						TransactionType = -1;
						// Only a write with a non-empty value replaces the transaction ID. A query
						// or an empty value keeps the transaction ID already set.
						flag = reader.IsQuery() || !(((TextHelper)(this)).GetLength(reader.GetValue()) > 0);
						if (!flag)
						{
							SetTransactionId(reader.GetValue());
						}
						ProcessTransaction();
						// The response body is handed to billingAddress.Parse, so the retrieved
						// data ends up there. The method itself still returns "".
						billingAddress.Parse(response.GetBody());
					}
					finally
					{
						UseLegacyMode = false;
					}
					return "";
				}
				flag = !reader.Matches("BlueSnapTransactionMetaData");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						return GetBlueSnapTransactionMetaData();
					}
					SetBlueSnapTransactionMetaData(reader.GetValue());
					return "";
				}
				flag = !reader.Matches("CyberSourceAuthToken");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						return GetCyberSourceAuthToken();
					}
					SetCyberSourceAuthToken(reader.GetValue());
					return "";
				}
				flag = !reader.Matches("CyberSourceProfileID");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						return GetCyberSourceProfileId();
					}
					SetCyberSourceProfileId(reader.GetValue());
					return "";
				}
				flag = !reader.Matches("CyberSourceVoidMode");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						// SkipValidation stands for the void mode: true reads back as "Reverse"
						// and false as "Void".
						return SkipValidation ? "Reverse" : "Void";
					}
					// A write accepts only "Reverse" or "Void", compared without regard to case.
					flag = !(CompareNoCase(reader.GetValue(), "Reverse") == 0);
					if (!flag)
					{
						SkipValidation = true;
					}
					else
					{
						flag = !(CompareNoCase(reader.GetValue(), "Void") == 0);
						if (!flag)
						{
							SkipValidation = false;
						}
						else
						{
							// Any other text throws 593 and leaves SkipValidation unchanged.
							throw new GatewayException(593, "Unknown config setting.");
						}
					}
					return "";
				}
				flag = !reader.Matches("CyberSourceXMLEscape");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						// CyberSourceXMLEscape reads and writes the flag behind IsDuplicateCheck
						// and SetDuplicateCheck.
						return IsDuplicateCheck() ? "True" : "False";
					}
					SetDuplicateCheck(reader.GetBool());
					return "";
				}
				flag = !reader.Matches("PayWiserEMerchantPay");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						// PayWiserEMerchantPay reads and writes the flag behind IsForceSettle and
						// SetForceSettle.
						return IsForceSettle() ? "True" : "False";
					}
					SetForceSettle(reader.GetBool());
					return "";
				}
				flag = !reader.Matches("DataCash3DSCardholderRegistered");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						return GetDataCash3DSCardholderRegistered();
					}
					SetDataCash3DSCardholderRegistered(reader.GetValue());
					return "";
				}
				flag = !reader.Matches("DataCashAuthOnlyFinality");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						return GetDataCashAuthOnlyFinality();
					}
					// A write with an empty value clears the setting to "".
					flag = !(((TextHelper)(this)).GetLength(reader.GetValue()) == 0);
					if (!flag)
					{
						SetDataCashAuthOnlyFinality("");
					}
					else
					{
						// Any non-empty value is passed through GetBool and stored as lowercase
						// "true" or "false". A later query therefore returns that normalized text
						// rather than what was written.
						SetDataCashAuthOnlyFinality(reader.GetBool() ? "true" : "false");
					}
					return "";
				}
				flag = !reader.Matches("DataCashExtendedPolicyAggregate");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						return GetDataCashExtendedPolicyAggregate();
					}
					SetDataCashExtendedPolicyAggregate(reader.GetValue());
					return "";
				}
				// ExPayGetMethods and ExPayGetStatus are actions. They run ProcessTransaction on
				// any match, query or write, and return "".
				flag = !reader.Matches("ExPayGetMethods");
				if (!flag)
				{
					try
					{
						// ProcessingMode is 1 for the duration of the transaction. TransactionType
						// stays -1 afterwards.
						ProcessingMode = 1;
						TransactionType = -1;
						ProcessTransaction();
					}
					finally
					{
						// The finally sets ProcessingMode to 0, not to its earlier value, and does
						// so even when ProcessTransaction throws.
						ProcessingMode = 0;
					}
					return "";
				}
				flag = !reader.Matches("ExPayGetStatus");
				if (!flag)
				{
					try
					{
						// Same pattern as ExPayGetMethods, with ProcessingMode set to 2 during the
						// call and back to 0 afterwards.
						ProcessingMode = 2;
						TransactionType = -1;
						ProcessTransaction();
					}
					finally
					{
						ProcessingMode = 0;
					}
					return "";
				}
				flag = !reader.Matches("ExPayPaymentId");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						return GetExPayPaymentId();
					}
					SetExPayPaymentId(reader.GetValue());
					return "";
				}
				flag = !reader.Matches("ExPayServiceId");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						return GetExPayServiceId();
					}
					SetExPayServiceId(reader.GetValue());
					return "";
				}
				flag = !reader.Matches("FDMSCurrentBalance");
				if (!flag)
				{
					flag = !reader.IsQuery();
					if (!flag)
					{
						return GetFdmsCurrentBalance();
					}
					// FDMSCurrentBalance is read-only. A write returns "" without calling a
					// setter.
					return "";
				}
				else
				{
					// The chain continues inside the else of FDMSCurrentBalance. Because every
					// matched branch above returns, this nesting behaves the same as the flat
					// sequence before it.
					flag = !reader.Matches("FDMSGiftCardTransactionType");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							// Integer settings are read back as decimal text by concatenating the
							// number with "". They are written through reader.GetInt().
							return "" + GetGiftCardTransactionType();
						}
						SetGiftCardTransactionType(reader.GetInt());
						return "";
					}
					flag = !reader.Matches("FDMSKeyID");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetFdmsKeyId();
						}
						SetFdmsKeyId(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("FDMSProcessGiftCard");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							// FDMSProcessGiftCard reads and writes the flag behind IsReturnAllowed
							// and SetReturnAllowed.
							return IsReturnAllowed() ? "True" : "False";
						}
						SetReturnAllowed(reader.GetBool());
						return "";
					}
					flag = !reader.Matches("FDMSTransArmorToken");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetFdmsTransArmorToken();
						}
						SetFdmsTransArmorToken(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("GlobalIrisRefundPassword");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetGlobalIrisRefundPassword();
						}
						SetGlobalIrisRefundPassword(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("GlobalPayrollCreateToken");
					if (!flag)
					{
						// EmvEnabled is put back to its previous value in the finally, whether the
						// transaction succeeds or throws. It also runs on a query.
						bool emvWasEnabled = IsEmvEnabled();
						try
						{
							EmvEnabled = true;
							// This action leaves TransactionType unchanged before
							// ProcessTransaction and always returns "".
							ProcessTransaction();
						}
						finally
						{
							EmvEnabled = emvWasEnabled;
						}
						return "";
					}
					flag = !reader.Matches("GlobalPayrollToken");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetGlobalPayrollToken();
						}
						SetGlobalPayrollToken(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("GoEMerchantUseGatewayId");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							// GoEMerchantUseGatewayId uses the same flag that
							// GlobalPayrollCreateToken sets to true while its transaction runs.
							return IsEmvEnabled() ? "True" : "False";
						}
						SetEmvEnabled(reader.GetBool());
						return "";
					}
					flag = !reader.Matches("HeartlandDeveloperId");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetHeartlandDeveloperId();
						}
						SetHeartlandDeveloperId(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("HeartlandDeviceId");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetHeartlandDeviceId();
						}
						SetHeartlandDeviceId(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("HeartlandLicenseId");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetHeartlandLicenseId();
						}
						SetHeartlandLicenseId(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("HeartlandReversalAmount");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetHeartlandReversalAmount();
						}
						SetHeartlandReversalAmount(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("HeartlandShipDay");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return "" + GetHeartlandShipDay();
						}
						SetHeartlandShipDay(reader.GetInt());
						return "";
					}
					flag = !reader.Matches("HeartlandShipMonth");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return "" + GetHeartlandShipMonth();
						}
						SetHeartlandShipMonth(reader.GetInt());
						return "";
					}
					flag = !reader.Matches("HeartlandSiteId");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetHeartlandSiteId();
						}
						SetHeartlandSiteId(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("HeartlandSiteTrace");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetHeartlandSiteTrace();
						}
						SetHeartlandSiteTrace(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("HeartlandTokenMapping");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return "" + GetHeartlandTokenMapping();
						}
						SetHeartlandTokenMapping(reader.GetInt());
						return "";
					}
					flag = !reader.Matches("AdyenShopperInteraction");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return "" + GetShopperInteraction();
						}
						SetShopperInteraction(reader.GetInt());
						return "";
					}
					flag = !reader.Matches("HeartlandTokenValue");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetHeartlandTokenValue();
						}
						SetHeartlandTokenValue(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("HeartlandVersionNumber");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetHeartlandVersionNumber();
						}
						SetHeartlandVersionNumber(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("LitleCustomBillingAggregate");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetLitleCustomBillingAggregate();
						}
						SetLitleCustomBillingAggregate(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("MerchantPartnersLast4Digits");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetMerchantPartnersLast4Digits();
						}
						SetMerchantPartnersLast4Digits(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("MerchantPartnersProfileId");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetMerchantPartnersProfileId();
						}
						SetMerchantPartnersProfileId(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("MerchantPartnersReaderType");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return "" + GetMerchantPartnersReaderType();
						}
						SetMerchantPartnersReaderType(reader.GetInt());
						return "";
					}
					flag = !reader.Matches("MITAESSeedId");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetMitAesSeedId();
						}
						SetMitAesSeedId(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("MITBranchID");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetMitBranchId();
						}
						SetMitBranchId(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("MITCompanyID");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetMitCompanyId();
						}
						SetMitCompanyId(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("MITCountry");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetMitCountry();
						}
						SetMitCountry(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("MITEncryptionAlgorithm");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return "" + GetMitEncryptionAlgorithm();
						}
						SetMitEncryptionAlgorithm(reader.GetInt());
						return "";
					}
					flag = !reader.Matches("MITEncryptionKey");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetMitEncryptionKey();
						}
						SetMitEncryptionKey(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("MITRecurring");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return IsMitRecurring() ? "True" : "False";
						}
						SetMitRecurring(reader.GetBool());
						return "";
					}
					flag = !reader.Matches("MITTPOperation");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetMitTpOperation();
						}
						SetMitTpOperation(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("MonerisNVPAPI");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							// The query returns IsSkipValidation() on any gateway; only the write
							// path checks the gateway.
							return IsSkipValidation() ? "True" : "False";
						}
						// On gateway 25 or 52, the write calls ConfigureTransaction with an
						// argument that differs per gateway and then stores the flag. On any other
						// gateway it throws 593 before the flag changes.
						flag = !(((BufferBase)(this)).GetGateway() == 25);
						if (!flag)
						{
							ConfigureTransaction(1025);
						}
						else
						{
							flag = !(((BufferBase)(this)).GetGateway() == 52);
							if (!flag)
							{
								ConfigureTransaction(1052);
							}
							else
							{
								throw new GatewayException(593, "MonerisNVPAPI is only available for Moneris and MonerisUSA gateways.");
							}
						}
						SetSkipValidation(reader.GetBool());
						return "";
					}
					flag = !reader.Matches("MonerisParseNVPResponse");
					if (!flag)
					{
						// MonerisParseNVPResponse is an action limited to gateways 25 and 52. It
						// throws 593 for every other gateway.
						flag = ((BufferBase)(this)).GetGateway() == 25 || ((BufferBase)(this)).GetGateway() == 52;
						if (!flag)
						{
							throw new GatewayException(593, "MonerisParseNVPResponse is only available for Moneris and MonerisUSA gateways.");
						}
						// The reader's value is handed to ParseResponse on a query as well as on a
						// write, and the method returns "".
						ParseResponse(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("MyVirtualMerchantTransactionType");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetMyVirtualMerchantTransactionType();
						}
						SetMyVirtualMerchantTransactionType(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("MyVirtualMerchantUserId");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetMyVirtualMerchantUserId();
						}
						SetMyVirtualMerchantUserId(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("NetbanxAccountNumber");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetNetbanxAccountNumber();
						}
						SetNetbanxAccountNumber(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("NetBillingVersion");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetNetBillingVersion();
						}
						SetNetBillingVersion(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("OrbitalAuthReversal");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							// OrbitalAuthReversal reads and writes the flag behind IsVerified and
							// SetVerified.
							return IsVerified() ? "True" : "False";
						}
						SetVerified(reader.GetBool());
						return "";
					}
					flag = !reader.Matches("OrbitalConnectionPassword");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetOrbitalConnectionPassword();
						}
						SetOrbitalConnectionPassword(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("OrbitalConnectionUsername");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetOrbitalConnectionUsername();
						}
						SetOrbitalConnectionUsername(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("OrbitalCustomerProfileFromOrderInd");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetOrbitalCustomerProfileFromOrderInd();
						}
						SetOrbitalCustomerProfileFromOrderInd(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("OrbitalCustomerProfileOrderOverrideInd");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetOrbitalCustomerProfileOrderOverrideInd();
						}
						SetOrbitalCustomerProfileOrderOverrideInd(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("OrbitalTxRefIdx");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetOrbitalTxRefIdx();
						}
						SetOrbitalTxRefIdx(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("OrbitalVoidAdjustedAmount");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetOrbitalVoidAdjustedAmount();
						}
						SetOrbitalVoidAdjustedAmount(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("PayDirectConvenienceFee");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							// This is an alias of ConvenienceFee: the same getter and setter back
							// both keys.
							return GetConvenienceFee();
						}
						SetConvenienceFee(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("PayDirectMerchantAmount");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetPayDirectMerchantAmount();
						}
						SetPayDirectMerchantAmount(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("PayDirectSettleMerchantCode");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetPayDirectSettleMerchantCode();
						}
						SetPayDirectSettleMerchantCode(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("PayFlowProToken");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetPayFlowProToken();
						}
						SetPayFlowProToken(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("PayFlowProInquiry");
					if (!flag)
					{
						// Restricted to gateway 6, checked before any query handling, so a query
						// also runs the inquiry.
						flag = ((BufferBase)(this)).GetGateway() == 6;
						if (!flag)
						{
							throw new GatewayException(593, "The PayFlowProInquiry configuration setting is only available for the PayFlowPro gateway.");
						}
						try
						{
							isForcedSale = true;
							// As with BlueSnapRetrieveTransaction, only a non-empty write value
							// replaces the transaction ID before the transaction runs.
							flag = reader.IsQuery() || !(((TextHelper)(this)).GetLength(reader.GetValue()) > 0);
							if (!flag)
							{
								SetTransactionId(reader.GetValue());
							}
							ProcessTransaction();
						}
						finally
						{
							// isForcedSale is reset to false even if ProcessTransaction throws, so
							// it is true only while this inquiry runs.
							isForcedSale = false;
						}
						return "";
					}
					flag = !reader.Matches("PayFlowProUpload");
					if (!flag)
					{
						flag = ((BufferBase)(this)).GetGateway() == 6;
						if (!flag)
						{
							throw new GatewayException(593, "The PayFlowProUpload configuration setting is only available for the PayFlowPro gateway.");
						}
						try
						{
							// allowAnyType is true only while this transaction runs. The reader's
							// value is not used, so a read and a write behave the same way.
							allowAnyType = true;
							ProcessTransaction();
						}
						finally
						{
							allowAnyType = false;
						}
						return "";
					}
					flag = !reader.Matches("PayJunctionUpdateAmount");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							// PayJunctionUpdateAmount reads and writes the flag behind IsFlagB and
							// SetFlagB.
							return IsFlagB() ? "True" : "False";
						}
						SetFlagB(reader.GetBool());
						return "";
					}
					flag = !reader.Matches("PaymentWorkSuiteClientCode");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetPaymentWorkSuiteClientCode();
						}
						SetPaymentWorkSuiteClientCode(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("PaymentWorkSuiteLocationCode");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetPaymentWorkSuiteLocationCode();
						}
						SetPaymentWorkSuiteLocationCode(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("PaymentWorkSuiteMerchantCode");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetPaymentWorkSuiteMerchantCode();
						}
						SetPaymentWorkSuiteMerchantCode(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("PayPointFreedomAPI");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return IsFlagD() ? "True" : "False";
						}
						// As with MonerisNVPAPI, only the write checks the gateway (58 or 47) and
						// calls ConfigureTransaction before storing FlagD. The error text names
						// the key PayPointAPI.
						flag = !(((BufferBase)(this)).GetGateway() == 58);
						if (!flag)
						{
							ConfigureTransaction(1058);
						}
						else
						{
							flag = !(((BufferBase)(this)).GetGateway() == 47);
							if (!flag)
							{
								ConfigureTransaction(1047);
							}
							else
							{
								throw new GatewayException(593, "PayPointAPI is only available for PayPoint and SECPay gateways.");
							}
						}
						SetFlagD(reader.GetBool());
						return "";
					}
					flag = !reader.Matches("PayTraceAddPurchaseCardData");
					if (!flag)
					{
						// Restricted to gateway 70. Unlike the other transaction-running keys,
						// this one requires a transaction ID.
						flag = ((BufferBase)(this)).GetGateway() == 70;
						if (!flag)
						{
							throw new GatewayException(593, "The PayTraceAddPurchaseCardData configuration setting is only available for the PayTrace gateway.");
						}
						try
						{
							useLevel3 = true;
							// A query or an empty value throws 593 inside the try, and the finally
							// still resets useLevel3. Only a non-empty write reaches
							// ProcessTransaction.
							flag = reader.IsQuery() || !(((TextHelper)(this)).GetLength(reader.GetValue()) > 0);
							if (!flag)
							{
								SetTransactionId(reader.GetValue());
							}
							else
							{
								throw new GatewayException(593, "The PayTraceAddPurchaseCardData configuration setting requires that you specify a TransactionID value.");
							}
							ProcessTransaction();
						}
						finally
						{
							useLevel3 = false;
						}
						return "";
					}
					flag = !reader.Matches("PayTraceIntegratorID");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetPayTraceIntegratorId();
						}
						SetPayTraceIntegratorId(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("PayvisionTransactionGuid");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetPayvisionTransactionGuid();
						}
						SetPayvisionTransactionGuid(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("SagePayCreateToken");
					if (!flag)
					{
						try
						{
							// lineItemIndex is 1 while this transaction runs and 0 afterwards. The
							// branch does not check IsQuery, and it leaves TransactionType at -1.
							lineItemIndex = 1;
							TransactionType = -1;
							ProcessTransaction();
						}
						finally
						{
							lineItemIndex = 0;
						}
						return "";
					}
					flag = !reader.Matches("SagePayRemoveToken");
					if (!flag)
					{
						try
						{
							// lineItemIndex 2 separates this request from SagePayCreateToken.
							lineItemIndex = 2;
							TransactionType = -1;
							// cardReader.Clear() is called before ProcessTransaction, and the
							// finally does not undo it, so cleared card data stays cleared even if
							// the transaction fails.
							cardReader.Clear();
							ProcessTransaction();
						}
						finally
						{
							lineItemIndex = 0;
						}
						return "";
					}
					// Each pair of names in these tests is an alias: either spelling reaches the
					// same getter and setter.
					flag = (!reader.Matches("PhoeniXGateProcessRecurringCredit") && !reader.Matches("RepayProcessRecurringCredit"));
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return IsFlagG() ? "True" : "False";
						}
						SetFlagG(reader.GetBool());
						return "";
					}
					flag = (!reader.Matches("PhoeniXGateProcessTokenCredit") && !reader.Matches("RepayProcessTokenCredit"));
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return IsFlagH() ? "True" : "False";
						}
						SetFlagH(reader.GetBool());
						return "";
					}
					flag = (!reader.Matches("PhoeniXGateTokenMode") && !reader.Matches("RepayTokenMode"));
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return "" + GetTokenMode();
						}
						SetTokenMode(reader.GetInt());
						return "";
					}
					flag = (!reader.Matches("PhoeniXGateVoidMode") && !reader.Matches("RepayVoidMode"));
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return "" + GetVoidMode();
						}
						SetVoidMode(reader.GetInt());
						return "";
					}
					flag = (!reader.Matches("PhoeniXGateToken") && !reader.Matches("RepayToken"));
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetRepayToken();
						}
						SetRepayToken(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("PayWiserTokenReferenceId");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetPayWiserTokenReferenceId();
						}
						SetPayWiserTokenReferenceId(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("PayWiserReserveReferenceId");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetPayWiserReserveReferenceId();
						}
						SetPayWiserReserveReferenceId(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("PayWiserCaptureReferenceId");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetPayWiserCaptureReferenceId();
						}
						SetPayWiserCaptureReferenceId(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("PayWiserCardToken");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetPayWiserCardToken();
						}
						SetPayWiserCardToken(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("PayWiserTokenizeCard");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							// PayWiserTokenizeCard reads and writes the flag behind IsFlagO and
							// SetFlagO.
							return IsFlagO() ? "True" : "False";
						}
						SetFlagO(reader.GetBool());
						return "";
					}
					flag = (!reader.Matches("PhoeniXGateCardInfoKey") && !reader.Matches("RepayCardInfoKey"));
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetRepayCardInfoKey();
						}
						SetRepayCardInfoKey(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("SagePayRequestToken");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return IsFlagL() ? "True" : "False";
						}
						SetFlagL(reader.GetBool());
						return "";
					}
					flag = !reader.Matches("SagePayStoreToken");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return IsFlagP() ? "True" : "False";
						}
						SetFlagP(reader.GetBool());
						return "";
					}
					flag = !reader.Matches("SagePayToken");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetSagePayToken();
						}
						SetSagePayToken(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("VeritasVoidRefundReasonId");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							// VeritasVoidRefundReasonId is an integer setting, read back as
							// decimal text and written through GetInt().
							return "" + GetVoidReasonId();
						}
						SetVoidReasonId(reader.GetInt());
						return "";
					}
					flag = !reader.Matches("StripeApplicationFee");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetStripeApplicationFee();
						}
						SetStripeApplicationFee(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("StripeDestinationAccount");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetStripeDestinationAccount();
						}
						SetStripeDestinationAccount(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("StripeDestinationAmount");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetStripeDestinationAmount();
						}
						SetStripeDestinationAmount(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("StripeOnBehalfOf");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetStripeOnBehalfOf();
						}
						SetStripeOnBehalfOf(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("StripeRefundApplicationFee");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetStripeRefundApplicationFee();
						}
						SetStripeRefundApplicationFee(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("StripeRefundReason");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetStripeRefundReason();
						}
						SetStripeRefundReason(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("StripeRefundReverseTransfer");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetStripeRefundReverseTransfer();
						}
						SetStripeRefundReverseTransfer(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("StripeShippingCarrier");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetStripeShippingCarrier();
						}
						SetStripeShippingCarrier(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("StripeShippingTrackingNumber");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetStripeShippingTrackingNumber();
						}
						SetStripeShippingTrackingNumber(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("StripeTransferGroup");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetStripeTransferGroup();
						}
						SetStripeTransferGroup(reader.GetValue());
						return "";
					}
					// BankName and VeritasBankName are aliases for the same stored value.
					flag = (!reader.Matches("BankName") && !reader.Matches("VeritasBankName"));
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetBankName();
						}
						SetBankName(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("VeritasToken");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetVeritasToken();
						}
						SetVeritasToken(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("VeritasEncryptionKey");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetVeritasEncryptionKey();
						}
						SetVeritasEncryptionKey(reader.GetValue());
						return "";
					}
					flag = !reader.Matches("SagePayRepeat");
					if (!flag)
					{
						// Restricted to gateway 55. An empty value throws 593 before base.Active
						// is touched, so slot 3 keeps its content in that case.
						flag = ((BufferBase)(this)).GetGateway() == 55;
						if (!flag)
						{
							throw new GatewayException(593, "The SagePayRepeat configuration setting is only available for the SagePay gateway.");
						}
						flag = !(((TextHelper)(this)).GetLength(reader.GetValue()) == 0);
						if (!flag)
						{
							throw new GatewayException(593, "SagePayRepeat requires a previous TransactionID value to be specified.");
						}
						// Slot 3 of base.Active holds "REPEAT" only for the PriorAuthCapture call.
						base.Active.SetValue(3, "REPEAT");
						try
						{
							// The reader's value is passed as the earlier transaction ID, together
							// with the merchant key.
							PriorAuthCapture(reader.GetValue(), GetMerchantKey());
						}
						finally
						{
							// After the call, slot 3 is set to "REFUND", not to its earlier
							// content. This happens even if PriorAuthCapture throws.
							base.Active.SetValue(3, "REFUND");
						}
						return "";
					}
					flag = !reader.Matches("SagePayUseAbort");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return IsFlagBool() ? "True" : "False";
						}
						SetFlagBool(reader.GetBool());
						return "";
					}
					flag = !reader.Matches("USAEPayPerformVoidRelease");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							// Derived from slot 5 of base.Active: a query returns "True" only when
							// the slot equals "void:release" ignoring case. A write stores
							// "void:release" for true and "void" for false.
							flag = !(CompareNoCase(base.Active.GetValue(5), "void:release") == 0);
							if (!flag)
							{
								return "True";
							}
							return "False";
						}
						flag = !reader.GetBool();
						if (!flag)
						{
							base.Active.SetValue(5, "void:release");
						}
						else
						{
							base.Active.SetValue(5, "void");
						}
						return "";
					}
					flag = !reader.Matches("WorldPayXMLSession");
					if (!flag)
					{
						flag = !reader.IsQuery();
						if (!flag)
						{
							return GetWorldPayXmlSession();
						}
						SetWorldPayXmlSession(reader.GetValue());
						return "";
					}
				}
			}
			// Keys not matched above, and any write to QBXMLAggregate, are handled by the base
			// class's GetSettingValue.
			return base.GetSettingValue(reader);
		}
	}
}
