/*
 * Holds every request setting and response value for one payment gateway transaction and exposes
 * them through getter and setter pairs. Most text values are kept in TextBuilder buffers: getters
 * read them with G() and setters write them with H(), returning its int result. Bool and int
 * settings are plain fields. Several int setters check a range and throw GatewayException before
 * storing, so a rejected value leaves the old one in place. The constructor runs CG(0), keeps the
 * first argument as the event listener when it implements IGatewayListener, and then calls Reset.
 * Reset calls the base Reset, resets the nested objects and puts every field back to its starting
 * value, clearing most of them and giving a few fixed starting values.
 */
using System;
using System.Windows.Forms;

namespace PaymentGateway {
internal partial class PaymentGateway2 : PaymentGateway.BufferSet 
{

  /// <summary>
  /// Can only be set to true through SetTestMode, which checks the base header segment first. Reset
  /// sets it back to false.
  /// </summary>
  private bool TestMode;
  private bool AllowRetry;
  private bool AvsEnabled;
  private bool CvvEnabled;
  private bool UseLegacyMode;
  private bool SkipValidation;
  private bool DuplicateCheck;
  private bool ForceSettle;
  /// <summary>
  /// SetShopperInteraction keeps this between 0 and 3. Reset sets it to 0.
  /// </summary>
  private int ShopperInteraction;
  private int ProcessingMode;
  /// <summary>
  /// SetGiftCardTransactionType keeps this between 0 and 5. Reset sets it to 0.
  /// </summary>
  private int GiftCardTransactionType;
  private bool ReturnAllowed;
  /// <summary>
  /// Separate from the value that IsEmvEnabled and SetEmvEnabled use. Those two methods work on
  /// PartialAuthEnabled, and in this file this field is only assigned by Reset.
  /// </summary>
  private bool EmvEnabled;
  /// <summary>
  /// The field behind IsEmvEnabled and SetEmvEnabled.
  /// </summary>
  private bool PartialAuthEnabled;
  private int ReaderMode;
  private int FieldCode;
  /// <summary>
  /// SetHeartlandTokenMapping accepts only 0, 1 or 2.
  /// </summary>
  private int HeartlandTokenMapping;
  /// <summary>
  /// SetMerchantPartnersReaderType accepts 1 to 4. Reset sets it to 1, not 0, so the field stays
  /// inside the range the setter accepts.
  /// </summary>
  private int MerchantPartnersReaderType;
  /// <summary>
  /// SetMitEncryptionAlgorithm accepts only 0 or 1.
  /// </summary>
  private int MitEncryptionAlgorithm;
  private bool useAlternateXml;
  /// <summary>
  /// The field behind SetSkipValidation and IsSkipValidation. The separate SkipValidation field is
  /// only cleared by Reset.
  /// </summary>
  private bool bypassValidation;
  private bool verified;
  private bool isForcedSale;
  private bool allowAnyType;
  private bool flagB;
  private bool flagD;
  private bool useLevel3;
  private bool flagG;
  private bool flagH;
  /// <summary>
  /// TokenMode and VoidMode each accept only 0 or 1 through their setters.
  /// </summary>
  private int TokenMode;
  private int VoidMode;
  private bool flagO;
  /// <summary>
  /// The field behind IsFlagL and SetFlagL.
  /// </summary>
  private bool isEnabled;
  private bool flagP;
  private int lineItemIndex;
  /// <summary>
  /// The field behind IsFlagBool and SetFlagBool.
  /// </summary>
  private bool isProcessed;
  /// <summary>
  /// SetVoidReasonId accepts 1 to 3. Reset sets it to 1, the lowest value the setter accepts.
  /// </summary>
  private int VoidReasonId;  
  /// <summary>
  /// CardPresent and isCardPresent are two separate protected internal flags. Reset clears both.
  /// </summary>
  protected internal bool CardPresent; 
  /// <summary>
  /// SetTransactionType accepts 0 to 7. Reset stores -1, which is outside that range, so after a
  /// reset GetTransactionType returns a value that no setter call can produce.
  /// </summary>
  private int TransactionType;
  protected internal bool isCardPresent; 

  /// <summary>
  /// Stays null unless the first constructor argument implements IGatewayListener. FireError passes
  /// errors on only when this is set.
  /// </summary>
  private IGatewayListener listener = null;

  /// <summary>
  /// cardReader, session, transactionState and response can be swapped through their setters or
  /// SetRequestData-style methods. Reset calls its reset method on whichever object is held at that
  /// time, so a swapped-in object must be non-null before the next Reset.
  /// </summary>
  protected internal CardInfo cardReader = new CardInfo();
  private CustomerAggregate session = new CustomerAggregate();
  private LineItem transactionState = new LineItem();
  private AddressDetails response = new AddressDetails();
  /// <summary>
  /// The buffer behind GetApiLogin and SetApiLogin.
  /// </summary>
  private TextBuilder requestBuilder = new TextBuilder();
  private TextBuilder apiPassword = new TextBuilder();
  private TextBuilder merchantReference = new TextBuilder();
  /// <summary>
  /// Written by SetFieldNames and read back by FlushAll.
  /// </summary>
  private TextBuilder fieldNames = new TextBuilder();
  /// <summary>
  /// The buffer behind GetOrderNumber and SetOrderNumber.
  /// </summary>
  private TextBuilder lineItemData = new TextBuilder();
  private TextBuilder amount = new TextBuilder();
  private TextBuilder cardholderName = new TextBuilder();
  private TextBuilder billingAddress = new TextBuilder();
  /// <summary>
  /// level2Data and lineItems have no accessors in this file. Reset clears them through
  /// level2Data.Reset() and lineItems.v().
  /// </summary>
  private Level2Data level2Data = new Level2Data(null, new object());
  private EventSink lineItems = new EventSink(null, new object());
  private TextBuilder shipToAddress = new TextBuilder();
  private TextBuilder scratchBuffer = new TextBuilder();
  private TextBuilder shipToCity = new TextBuilder();
  private TextBuilder refundReason = new TextBuilder();
  private TextBuilder shipToState = new TextBuilder();
  private TextBuilder shipToZip = new TextBuilder();
  private TextBuilder shipToCountry = new TextBuilder();
  private TextBuilder description = new TextBuilder();
  private TextBuilder headerBuffer = new TextBuilder();
  private TextBuilder customerEmail = new TextBuilder();
  private TextBuilder customerPhone = new TextBuilder();
  private TextBuilder paymentToken = new TextBuilder();
  private TextBuilder expirationDate = new TextBuilder();
  private TextBuilder merchantCode = new TextBuilder();
  private TextBuilder trackData = new TextBuilder();
  private TextBuilder encodedPayload = new TextBuilder();
  private TextBuilder lineItemName = new TextBuilder();
  private TextBuilder lineItemDescription = new TextBuilder();
  private TextBuilder lineItemQuantity = new TextBuilder();
  private TextBuilder lineItemUnitPrice = new TextBuilder();
  private TextBuilder taxAmount = new TextBuilder();
  private TextBuilder dutyAmount = new TextBuilder();
  private TextBuilder freightAmount = new TextBuilder();
  private TextBuilder taxExemptId = new TextBuilder();
  private TextBuilder shippingInfo = new TextBuilder();
  private TextBuilder customerIp = new TextBuilder();
  private TextBuilder customerDocument = new TextBuilder();
  private TextBuilder bankName = new TextBuilder();
  private TextBuilder routingNumber = new TextBuilder();
  private TextBuilder accountType = new TextBuilder();
  private TextBuilder accountName = new TextBuilder();
  private TextBuilder checkNumber = new TextBuilder();
  private TextBuilder referenceId = new TextBuilder();
  private TextBuilder settlementDate = new TextBuilder();
  private TextBuilder batchId = new TextBuilder();
  private TextBuilder itemCount = new TextBuilder();
  private TextBuilder cardBrand = new TextBuilder();
  private TextBuilder cardType = new TextBuilder();
  private TextBuilder encryptedPin = new TextBuilder();
  private TextBuilder keySerial = new TextBuilder();
  private TextBuilder trackKsn = new TextBuilder();
  private TextBuilder emvTags = new TextBuilder();
  private TextBuilder pinBlock = new TextBuilder();
  private TextBuilder clerkId = new TextBuilder();
  private TextBuilder captureMethod = new TextBuilder();
  private TextBuilder deviceSerial = new TextBuilder();
  private TextBuilder clientVersion = new TextBuilder();
  private TextBuilder pendingBuffer = new TextBuilder();
  private TextBuilder authCode = new TextBuilder();
  private TextBuilder responseCode = new TextBuilder();
  private TextBuilder avsResult = new TextBuilder();
  private TextBuilder cvvResult = new TextBuilder();
  private TextBuilder cavvResult = new TextBuilder();
  private TextBuilder entryMethod = new TextBuilder();
  private TextBuilder poNumberBuffer = new TextBuilder();
  private TextBuilder authorizationSource = new TextBuilder();
  private TextBuilder profileId = new TextBuilder();
  private TextBuilder encodedValue = new TextBuilder();
  private TextBuilder headerBuffer2 = new TextBuilder();
  private TextBuilder requestType = new TextBuilder();
  private TextBuilder passwordBuffer = new TextBuilder();
  private TextBuilder subscriptionId = new TextBuilder();
  private TextBuilder subscriptionStatus = new TextBuilder();
  private TextBuilder errorMessage = new TextBuilder();
  /// <summary>
  /// Reset fills this with the text NULL. GetNetworkTransactionId also returns NULL when the
  /// buffer's r() count is 0.
  /// </summary>
  private TextBuilder networkTransactionId = new TextBuilder();
  private TextBuilder token = new TextBuilder();
  private TextBuilder last4 = new TextBuilder();
  private TextBuilder expiry = new TextBuilder();
  private TextBuilder issuer = new TextBuilder();
  private TextBuilder shipLastName = new TextBuilder();
  private TextBuilder billingFirstName = new TextBuilder();
  private TextBuilder billingLastName = new TextBuilder();
  private TextBuilder billingCompany = new TextBuilder();
  private TextBuilder shipFirstName = new TextBuilder();
  private TextBuilder serviceFee = new TextBuilder();
  private TextBuilder signatureImage = new TextBuilder();
  private TextBuilder discountAmount = new TextBuilder();
  private TextBuilder surcharge = new TextBuilder();
  private TextBuilder tipAmount = new TextBuilder();
  private TextBuilder receiptText = new TextBuilder();
  private TextBuilder approvalCode = new TextBuilder();
  private TextBuilder externalReference = new TextBuilder();
  private TextBuilder reserved1 = new TextBuilder();
  private TextBuilder reserved2 = new TextBuilder();
  private TextBuilder reserved3 = new TextBuilder();
  private TextBuilder reserved4 = new TextBuilder();
  private TextBuilder reserved5 = new TextBuilder();
  private TextBuilder reserved6 = new TextBuilder();
  private TextBuilder reserved7 = new TextBuilder();
  private TextBuilder reserved8 = new TextBuilder();
  private TextBuilder reserved9 = new TextBuilder();
  private TextBuilder voidReason = new TextBuilder();
  private TextBuilder gatewayVersion = new TextBuilder();
  private TextBuilder validationCode = new TextBuilder();
  /// <summary>
  /// invoiceNumber, DebitCardData and header1 through header5 are protected internal so related
  /// code can reach them directly. header4 can be written both by SetHeader4 and by SetAltHeader4.
  /// </summary>
  protected internal TextBuilder invoiceNumber = new TextBuilder();
  protected internal TextBuilder DebitCardData = new TextBuilder();
  protected internal TextBuilder header1 = new TextBuilder();
  protected internal TextBuilder header2 = new TextBuilder();
  protected internal TextBuilder header3 = new TextBuilder();
  protected internal TextBuilder header4 = new TextBuilder();
  protected internal TextBuilder header5 = new TextBuilder();
  /// <summary>
  /// Collects text passed to HandleMessage.
  /// </summary>
  public TextBuilder messages = new TextBuilder();
  internal TextBuilder diagnostics = new TextBuilder();

	/// <summary>
	/// The steps run in this order: CG(0), then listener capture, then Reset. Any GatewayException
	/// from CG or Reset is caught and dropped, so the object is still constructed when either of
	/// them fails.
	/// </summary>
	public PaymentGateway2(Object ao, Object bj) : base(ao, bj) {   
		try { 
		 	CG(0);
		 } catch (GatewayException e) {}
     // Any other first argument only goes to the base constructor, and listener stays null.
     if (ao is IGatewayListener) { listener = (IGatewayListener)ao; }
		try { 
		 	// Reset runs after base construction and CG(0), so the fields start at the values set
		 	// in Reset rather than at the language defaults.
		 	Reset();
		 } catch (GatewayException e) {}
	}
 
  /// <summary>
  /// Only the text goes into messages through H. The bool array is not read.
  /// </summary>
  public override void HandleMessage(String ao, bool[] bj) { 
     messages.H(ao);
  }

  /// <summary>
  /// Without a listener the error is dropped silently.
  /// </summary>
  public override void FireError(int ao, string bj) {
     if (listener != null) listener.FireError(ao, bj);
  }

  /// <summary>
  /// Only the first two strings are passed on, to P. The other three strings and the bool are
  /// ignored, and any GatewayException from P is swallowed.
  /// </summary>
  public override void HandleEvent(String ao, String bj,
                          String bu, String cj, String cn,
                          bool ct) { 
		 try { 
         P(ao, bj);
		 } catch (GatewayException e) {}
  }


  public String GetApiLogin() { 
     return requestBuilder.G();
  }

  public String GetApiPassword() { 
     return apiPassword.G();
  }

  public String GetMerchantReference() { 
     return merchantReference.G();
  }

  /// <summary>
  /// Returns the value stored by SetFieldNames. Nothing here clears the buffer after it is read.
  /// </summary>
  public String FlushAll() { 
     return fieldNames.G();
  }

  public String GetOrderNumber() { 
     return lineItemData.G();
  }

  public bool IsTestMode() { 
     return TestMode;
  }

  public String GetAmount() { 
     return amount.G(); 
  }

  public String GetCardholderName() { 
     return cardholderName.G();
  }

  public String GetBillingAddress() { 
     return billingAddress.G();
  }

  /// <summary>
  /// Returns the held object itself, so changes made through the returned reference affect this
  /// gateway's state.
  /// </summary>
  public CardInfo GetRequestData() { 
     return cardReader;
  }

  public CustomerAggregate GetResponseData() { 
     return session;
  }

  public AddressDetails GetSettings() { 
     return response;
  }

  public LineItem GetSessionState() { 
     return transactionState;
  }


  public bool IsAllowRetry() { 
     return AllowRetry;
  }

  public String GetScratchBuffer() { 
     return scratchBuffer.G();
  }

  public String GetShipToAddress() { 
     return shipToAddress.G();
  }

  public String GetShipToCity() { 
     return shipToCity.G();
  }

  public String GetShipToState() { 
     return shipToState.G();
  }

  public String GetShipToZip() { 
     return shipToZip.G();
  }

  public String GetShipToCountry() { 
     return shipToCountry.G();
  }

  public String GetDescription() { 
     return description.G();
  }

  public String GetHeaderBuffer() { 
     return headerBuffer.G();
  }

  public String GetCustomerEmail() { 
     return customerEmail.G();
  }

  public String GetCustomerPhone() { 
     return customerPhone.G();
  }

  public String GetInvoiceNumber() { 
     return invoiceNumber.G();
  }

  public String GetDebitCardData() { 
     return DebitCardData.G();
  }

  public String GetPaymentToken() { 
     return paymentToken.G();
  }

  public String GetExpirationDate() { 
     return expirationDate.G();
  }

  public String GetMerchantCode() { 
     return merchantCode.G();
  }

  public String GetTrackData() { 
     return trackData.G();
  }

  public String GetEncodedPayload() { 
     return encodedPayload.G();
  }

  public String GetLineItemName() { 
     return lineItemName.G();
  }

  public String GetLineItemDescription() { 
     return lineItemDescription.G();
  }

  public String GetLineItemQuantity() { 
     return lineItemQuantity.G();
  }

  public String GetLineItemUnitPrice() { 
     return lineItemUnitPrice.G();
  }

  public String GetTaxAmount() { 
     return taxAmount.G();
  }

  public String GetDutyAmount() { 
     return dutyAmount.G();
  }

  public String GetTaxExemptId() { 
     return taxExemptId.G();
  }

  public String GetShippingInfo() { 
     return shippingInfo.G();
  }

  public String GetFreightAmount() { 
     return freightAmount.G();
  }

  public bool IsAvsEnabled() { 
     return AvsEnabled;
  }

  public bool IsCvvEnabled() { 
     return CvvEnabled;
  }

  public String GetCustomerIp() { 
     return customerIp.G();
  }

  public String GetCustomerDocument() { 
     return customerDocument.G();
  }

  public String GetBankName() { 
     return bankName.G();
  }

  public String GetRoutingNumber() { 
     return routingNumber.G();
  }

  public bool IsDuplicateCheck() { 
     return DuplicateCheck;
  }

  public bool IsForceSettle() { 
     return ForceSettle;
  }

  public String GetAccountType() { 
     return accountType.G();
  }

  public String GetAccountName() { 
     return accountName.G();
  }

  public String GetCheckNumber() { 
     return checkNumber.G();
  }

  public int GetProcessingMode() { 
     return ProcessingMode;
  }

  public int GetShopperInteraction() { 
     return ShopperInteraction;
  }

  public String GetReferenceId() { 
     return referenceId.G();
  }

  public String GetSettlementDate() { 
     return settlementDate.G();
  }

  public String GetBatchId() { 
     return batchId.G();
  }

  public int GetGiftCardTransactionType() { 
     return GiftCardTransactionType;
  }

  public String GetItemCount() { 
     return itemCount.G();
  }

  public bool IsReturnAllowed() { 
     return ReturnAllowed;
  }

  public String GetCardBrand() { 
     return cardBrand.G();
  }

  public String GetCardType() { 
     return cardType.G();
  }

  public String GetEncryptedPin() { 
     return encryptedPin.G();
  }

  /// <summary>
  /// Reads PartialAuthEnabled, the same field SetEmvEnabled writes. It does not read the EmvEnabled
  /// field.
  /// </summary>
  public bool IsEmvEnabled() { 
     return PartialAuthEnabled;
  }

  public String GetKeySerial() { 
     return keySerial.G();
  }

  public String GetTrackKsn() { 
     return trackKsn.G();
  }

  public String GetEmvTags() { 
     return emvTags.G();
  }

  public String GetPinBlock() { 
     return pinBlock.G();
  }

  public int GetReaderMode() { 
     return ReaderMode;
  }

  public int GetFieldCode() { 
     return FieldCode;
  }

  public String GetClerkId() { 
     return clerkId.G();
  }

  public String GetCaptureMethod() { 
     return captureMethod.G();
  }

  public int GetHeartlandTokenMapping() { 
     return HeartlandTokenMapping;
  }

  public String GetDeviceSerial() { 
     return deviceSerial.G();
  }

  public String GetClientVersion() { 
     return clientVersion.G();
  }

  public String GetPendingBuffer() { 
     return pendingBuffer.G();
  }

  public String GetAuthCode() { 
     return authCode.G();
  }

  public String GetResponseCode() { 
     return responseCode.G();
  }

  public int GetMerchantPartnersReaderType() { 
     return MerchantPartnersReaderType;
  }

  public String GetAvsResult() { 
     return avsResult.G();
  }

  public String GetCvvResult() { 
     return cvvResult.G();
  }

  public String GetCavvResult() { 
     return cavvResult.G();
  }

  public String GetEntryMethod() { 
     return entryMethod.G();
  }

  public int GetMitEncryptionAlgorithm() { 
     return MitEncryptionAlgorithm;
  }

  public String GetPoNumber() { 
     return poNumberBuffer.G();
  }

  public bool IsUseAlternateXml() { 
     return useAlternateXml;
  }

  public String GetAuthorizationSource() { 
     return authorizationSource.G();
  }

  /// <summary>
  /// IsSkipValidation, IsVerified, IsFlagB and IsFlagD are private, so outside code can set these
  /// flags but cannot read them back.
  /// </summary>
  private bool IsSkipValidation() { 
     return bypassValidation;
  }

  public String GetProfileId() { 
     return profileId.G();
  }

  public String GetEncodedValue() { 
     return encodedValue.G();
  }

  public String GetHeaderBuffer2() { 
     return headerBuffer2.G();
  }

  public String GetRequestType() { 
     return requestType.G();
  }

  private bool IsVerified() { 
     return verified;
  }

  public String GetPasswordBuffer() { 
     return passwordBuffer.G();
  }

  public String GetSubscriptionId() { 
     return subscriptionId.G();
  }

  public String GetSubscriptionStatus() { 
     return subscriptionStatus.G();
  }

  public String GetErrorMessage() { 
     return errorMessage.G();
  }

  public String GetNetworkTransactionId() { 
     // The NULL text is returned both when the buffer count is 0 and, after Reset, when the buffer
     // holds NULL itself. Either way callers get NULL, not an empty string.
     if (networkTransactionId.r() == 0) return "NULL"; else return networkTransactionId.G();
  }

  public String GetToken() { 
     return token.G();
  }

  public String GetLast4() { 
     return last4.G();
  }

  public String GetExpiry() { 
     return expiry.G();
  }

  public String GetIssuer() { 
     return issuer.G();
  }

  private bool IsFlagB() { 
     return flagB;
  }

  public String GetBillingFirstName() { 
     return billingFirstName.G();
  }

  public String GetBillingLastName() { 
     return billingLastName.G();
  }

  public String GetBillingCompany() { 
     return billingCompany.G();
  }

  private bool IsFlagD() { 
     return flagD;
  }

  public String GetShipFirstName() { 
     return shipFirstName.G();
  }

  public String GetShipLastName() { 
     return shipLastName.G();
  }

  public bool IsFlagG() { 
     return flagG;
  }

  public bool IsFlagH() { 
     return flagH;
  }

  public int GetTokenMode() { 
     return TokenMode;
  }

  public int GetVoidMode() { 
     return VoidMode;
  }

  public String GetServiceFee() { 
     return serviceFee.G();
  }

  public String GetTipAmount() { 
     return tipAmount.G();
  }

  public String GetDiscountAmount() { 
     return discountAmount.G();
  }

  public String GetSurcharge() { 
     return surcharge.G();
  }

  public String GetReceiptText() { 
     return receiptText.G();
  }

  public bool IsFlagO() { 
     return flagO;
  }

  public String GetSignatureImage() { 
     return signatureImage.G();
  }

  public bool IsFlagL() { 
     return isEnabled;
  }

  public bool IsFlagP() { 
     return flagP;
  }

  public String GetApprovalCode() { 
     return approvalCode.G();
  }

  public bool IsFlagBool() { 
     return isProcessed;
  }

  public String GetExternalReference() { 
     return externalReference.G();
  }

  public String GetReserved1() { 
     return reserved1.G();
  }

  public String GetReserved2() { 
     return reserved2.G();
  }

  public String GetReserved3() { 
     return reserved3.G();
  }

  public String GetReserved4() { 
     return reserved4.G();
  }

  public String GetReserved5() { 
     return reserved5.G();
  }

  public String GetReserved6() { 
     return reserved6.G();
  }
  
  public String GetReserved7() { 
     return reserved7.G();
  }

  public String GetReserved8() { 
     return reserved8.G();
  }

  public String GetReserved9() { 
     return reserved9.G();
  }

  public String GetRefundReason() { 
     return refundReason.G();
  }

  public String GetVoidReason() { 
     return voidReason.G();
  }

  public String GetGatewayVersion() { 
     return gatewayVersion.G();
  }

  public int GetVoidReasonId() { 
     return VoidReasonId;
  }

  public String GetValidationCode() { 
     return validationCode.G(); 
  }

  public String GetHeader1() { 
     return header1.G();
  }

  public String GetHeader2() { 
     return header2.G();
  }

  public String GetHeader3() { 
     return header3.G();
  }

  public String GetHeader4() { 
     return header4.G();
  }

  public String GetHeader5() { 
     return header5.G();
  }

  public int GetTransactionType() { 
     return TransactionType;
  }

  /// <summary>
  /// Calls Evaluate with the argument, then L with the value read from Context. If H compares entry
  /// 4 of the base Idle table against the text NULL and gets a nonzero result, that entry is passed
  /// to u. The local bj is never changed, so the method always returns 0. Reset calls it with 0.
  /// </summary>
  public override int ConfigureTransaction(int ao) { 
     int bj = 0;
     Evaluate(ao);
     L(Context.G());
     if (H(base.Idle.P(4), "NULL") != 0) u(base.Idle.P(4)); 
     return bj;
  }

  public int SetApiLogin(String ao) { 
     return requestBuilder.H(ao);
  }

  public int SetApiPassword(String ao) {  
     return apiPassword.H(ao);
  }

  public int SetMerchantReference(String ao) { 
     return merchantReference.H(ao);
  }

  public int SetFieldNames(String ao) { 
     return fieldNames.H(ao);
  }

  public int SetOrderNumber(String ao) { 
     return lineItemData.H(ao);
  }

  public int SetTestMode(bool ao) { 
     // Turning test mode on throws error 511 when H(entry 44 of HeaderSegment, "NULL") returns 0
     // or when OverflowSegment.P() returns 0. In that case TestMode keeps its old value. Passing
     // false skips the check and always succeeds.
     if (ao && (H(base.HeaderSegment.P(44), "NULL") == 0 || OverflowSegment.P() == 0) ) throw new PaymentGateway.GatewayException(511, "This gateway does not support TestMode.");
     TestMode = ao;
     return 0;
  }

  public int SetAmount(String ao) { 
     return amount.H(ao);
  }

  public int SetCardholderName(String ao) { 
     return cardholderName.H(ao);
  }

  public int SetBillingAddress(String ao) { 
     return billingAddress.H(ao);
  }

  /// <summary>
  /// Stores the reference as given. Reset later calls w() on it, so passing null makes the next
  /// Reset fail.
  /// </summary>
  public void SetRequestData(CardInfo ao) { 
     cardReader = ao;
  }

  public void SetResponseData(CustomerAggregate ao) { 
     session = ao;
  }

  public void SetSessionState(LineItem ao) { 
     transactionState = ao;
  }

  /// <summary>
  /// Has no range check and always returns 0. Reset sets this flag back to true.
  /// </summary>
  public int SetAllowRetry(bool ao) { 
     AllowRetry = ao;
     return 0;
  }

  public int SetScratchBuffer(String ao) { 
     return scratchBuffer.H(ao);
  }

  public int SetShipToAddress(String ao) { 
     return shipToAddress.H(ao);
  }

  public int SetShipToCity(String ao) { 
     return shipToCity.H(ao);
  }

  public int SetShipToState(String ao) { 
     return shipToState.H(ao);
  }

  public int SetShipToZip(String ao) { 
     return shipToZip.H(ao);
  }

  public int SetShipToCountry(String ao) { 
     return shipToCountry.H(ao);
  }

  public int SetDescription(String ao) { 
     return description.H(ao);
  }

  public int SetHeaderBuffer(String ao) { 
     return headerBuffer.H(ao);
  }

  public int SetCustomerEmail(String ao) { 
     return customerEmail.H(ao);
  }

  public int SetCustomerPhone(String ao) { 
     return customerPhone.H(ao);
  }

  public int SetInvoiceNumber(String ao) { 
     return invoiceNumber.H(ao);
  }

  public int SetDebitCardData(String ao) { 
     return DebitCardData.H(ao);
  }

  public int SetPaymentToken(String ao) { 
     return paymentToken.H(ao);
  }

  public int SetExpirationDate(String ao) { 
     return expirationDate.H(ao);
  }

  public int SetMerchantCode(String ao) { 
     return merchantCode.H(ao);
  }

  public int SetTrackData(String ao) { 
     return trackData.H(ao);
  }

  public int SetEncodedPayload(String ao) { 
     return encodedPayload.H(ao);
  }

  public int SetLineItemName(String ao) { 
     return lineItemName.H(ao);
  }

  public int SetLineItemDescription(String ao) { 
     return lineItemDescription.H(ao);
  }

  public int SetLineItemQuantity(String ao) { 
     return lineItemQuantity.H(ao);
  }

  public int SetLineItemUnitPrice(String ao) { 
     return lineItemUnitPrice.H(ao);
  }

  public int SetTaxAmount(String ao) { 
     return taxAmount.H(ao);
  }

  public int SetDutyAmount(String ao) { 
     return dutyAmount.H(ao);
  }

  public int SetFreightAmount(String ao) { 
     return freightAmount.H(ao);
  }

  public int SetTaxExemptId(String ao) { 
     return taxExemptId.H(ao);
  }

  public int SetShippingInfo(String ao) { 
     return shippingInfo.H(ao);
  }

  public int SetAvsEnabled(bool ao) { 
     AvsEnabled = ao;
     return 0;
  }

  public int SetCvvEnabled(bool ao) { 
     CvvEnabled = ao;
     return 0;
  }

  public int SetCustomerIp(String ao) { 
     return customerIp.H(ao);
  }

  public int SetCustomerDocument(String ao) {
     return customerDocument.H(ao);
  }

  /// <summary>
  /// Writes header4, the same buffer SetHeader4 writes. Whichever call runs last decides the value.
  /// </summary>
  public int SetAltHeader4(String ao) { 
     return header4.H(ao);
  }

  public int SetRoutingNumber(String ao) { 
     return routingNumber.H(ao);
  }

  public int SetDuplicateCheck(bool ao) { 
     DuplicateCheck = ao;
     return 0;
  }

  public int SetForceSettle(bool ao) { 
     ForceSettle = ao;
     return 0;
  }

  public int SetAccountType(String ao) { 
     return accountType.H(ao);
  }

  public int SetAccountName(String ao) { 
     return accountName.H(ao);
  }

  public int SetCheckNumber(String ao) { 
     return checkNumber.H(ao);
  }

  public int SetReferenceId(String ao) { 
     return referenceId.H(ao);
  }

  public int SetSettlementDate(String ao) { 
     return settlementDate.H(ao);
  }

  public int SetShopperInteraction(int ao) { 
     // Values outside 0 to 3, such as -1 or 4, throw error 593 and leave the field unchanged.
     if (ao < 0 || ao > 3) throw new PaymentGateway.GatewayException(593, "Invalid Adyen Shopper Interaction");
       ShopperInteraction = ao;
     return 0;
  }

  public int SetBatchId(String ao) { 
     return batchId.H(ao);
  }

  public int SetGiftCardTransactionType(int ao) { 	
     // Values outside 0 to 5 throw error 593.
     if (ao < 0 || ao > 5) throw new PaymentGateway.GatewayException(593, "Invalid FDMSGiftCardTransactionType");
     GiftCardTransactionType = ao;
     return 0;
  }

  public int SetItemCount(String ao) { 
     return itemCount.H(ao);
  }

  public int SetReturnAllowed(bool ao) { 
     ReturnAllowed = ao;
     return 0;
  }

  public int SetCardBrand(String ao) { 
     return cardBrand.H(ao);
  }

  public int SetCardType(String ao) { 
     return cardType.H(ao);
  }

  public int SetEncryptedPin(String ao) { 
     return encryptedPin.H(ao);
  }

  /// <summary>
  /// Writes PartialAuthEnabled, which IsEmvEnabled reads. The separate EmvEnabled field is not
  /// changed.
  /// </summary>
  public int SetEmvEnabled(bool ao) { 
     PartialAuthEnabled = ao;
     return 0;
  }

  public int SetKeySerial(String ao) { 
     return keySerial.H(ao);
  }

  public int SetTrackKsn(String ao) { 
     return trackKsn.H(ao);
  }

  public int SetEmvTags(String ao) { 
     return emvTags.H(ao);
  }

  public int SetPinBlock(String ao) { 
     return pinBlock.H(ao);
  }

  public int SetReaderMode(int ao) { 
     ReaderMode = ao;
     return 0;
  }

  public int SetFieldCode(int ao) { 
     FieldCode = ao;
     return 0;
  }

  public int SetClerkId(String ao) { 
     return clerkId.H(ao);
  }

  public int SetCaptureMethod(String ao) { 
     return captureMethod.H(ao);
  }

  public int SetHeartlandTokenMapping(int ao) { 
     // The check is ao >= 3, so for example 2 is stored and 3 throws error 593.
     if (ao < 0 || ao >= 3) throw new PaymentGateway.GatewayException(593, "Invalid HeartlandTokenMapping value.  Must be 0, 1, or 2 (please see help for more information).");
     HeartlandTokenMapping = ao;
     return 0;
  }

  public int SetDeviceSerial(String ao) { 
     return deviceSerial.H(ao);
  }

  public int SetClientVersion(String ao) { 
     return clientVersion.H(ao);
  }

  public int SetPendingBuffer(String ao) { 
     return pendingBuffer.H(ao);
  }

  public int SetAuthCode(String ao) { 
     return authCode.H(ao);
  }

  public int SetResponseCode(String ao) { 
     return responseCode.H(ao);
  }

  public int SetMerchantPartnersReaderType(int ao) { 
     // The range starts at 1, so 0 throws error 593, unlike most of the other int settings.
     if (ao < 1 || ao > 4) throw new PaymentGateway.GatewayException(593, "MerchantPartnersReaderType must be either 1, 2, 3, or 4.");
     MerchantPartnersReaderType = ao;
     return 0;
  }

  public int SetAvsResult(String ao) { 
     return avsResult.H(ao);
  }

  public int SetCvvResult(String ao) { 
     return cvvResult.H(ao);
  }

  public int SetCavvResult(String ao) { 
     return cavvResult.H(ao);
  }

  public int SetEntryMethod(String ao) { 
     return entryMethod.H(ao);
  }

  public int SetMitEncryptionAlgorithm(int ao) { 
     // Only 0 and 1 are accepted. Anything else throws error 593.
     if (ao < 0 || ao > 1) throw new PaymentGateway.GatewayException(593, "MITEncryptionAlgorithm must be either 0 or 1.");
     MitEncryptionAlgorithm = ao;
     return 0;
  }

  public int SetPoNumber(String ao) { 
     return poNumberBuffer.H(ao);
  }

  public int SetUseAlternateXml(bool ao) { 
     useAlternateXml = ao;
     return 0;
  }

  public int SetAuthorizationSource(String ao) {
     return authorizationSource.H(ao);
  }

  /// <summary>
  /// Writes bypassValidation, not the SkipValidation field.
  /// </summary>
  public int SetSkipValidation(bool ao) { 
     bypassValidation = ao;
     return 0;
  }

  public int SetProfileId(String ao) {
     return profileId.H(ao);
  }

  public int SetEncodedValue(String ao) { 
     return encodedValue.H(ao);
  }

  public int SetHeaderBuffer2(String ao) { 
     return headerBuffer2.H(ao);
  }

  public int SetRequestType(String ao) { 
     return requestType.H(ao);
  }

  public int SetVerified(bool ao) { 
     verified = ao;
     return 0;
  }

  public int SetPasswordBuffer(String ao) { 
     return passwordBuffer.H(ao);
  }

  public int SetSubscriptionId(String ao) { 
     return subscriptionId.H(ao);
  }

  public int SetSubscriptionStatus(String ao) { 
     // Has a side effect on errorMessage before the status is stored. If base.B reports a count
     // above 0, errorMessage becomes NO. Otherwise it is emptied. Setting the status therefore
     // overwrites any value set earlier through SetErrorMessage.
     if (base.B(ao) > 0) SetErrorMessage("NO"); else SetErrorMessage("");
     return subscriptionStatus.H(ao);
  }

  public int SetErrorMessage(String ao) { 
     return errorMessage.H(ao);
  }

  public int SetNetworkTransactionId(String ao) { 
     // Whatever base.B returns, the value goes through networkTransactionId.H, so both branches
     // give the same result.
     if (base.B(ao) == 0) return networkTransactionId.H(ao); else return networkTransactionId.H(ao);
  }

  public int SetToken(String ao) {
     return token.H(ao);
  }

  public int SetLast4(String ao) { 
     return last4.H(ao);
  }

  public int SetExpiry(String ao) { 
     return expiry.H(ao);
  }

  public int SetIssuer(String ao) { 
     return issuer.H(ao);
  }

  public int SetFlagB(bool ao) { 
     flagB = ao;
     return 0;
  }

  public int SetBillingFirstName(String ao) { 
     return billingFirstName.H(ao);
  }

  public int SetBillingLastName(String ao) { 
     return billingLastName.H(ao);
  }

  public int SetBillingCompany(String ao) { 
     return billingCompany.H(ao);
  }

  public int SetFlagD(bool ao) { 
     flagD = ao;
     return 0;
  }

  public int SetShipFirstName(String ao) { 
     return shipFirstName.H(ao);
  }

  public int SetShipLastName(String ao) { 
     return shipLastName.H(ao);
  }

  public int SetFlagG(bool ao) { 
     flagG = ao;
     return 0;
  }

  public int SetFlagH(bool ao) { 
     flagH = ao;
     return 0;
  }

  public int SetTokenMode(int ao) { 
     // Out-of-range values throw error 593. VoidMode below uses the same 0 or 1 rule.
     if (ao < 0 || ao > 1) throw new PaymentGateway.GatewayException(593, "Token Mode must be either 0, or 1.");
     TokenMode = ao;
     return 0;
  }

  public int SetVoidMode(int ao) { 
     if (ao < 0 || ao > 1) throw new PaymentGateway.GatewayException(593, "Void Mode must be either 0, or 1.");
     VoidMode = ao;
     return 0;
  }

  public int SetServiceFee(String ao) { 
     return serviceFee.H(ao);
  }

  public int SetTipAmount(String ao) { 
     return tipAmount.H(ao);
  }

  public int SetDiscountAmount(String ao) { 
     return discountAmount.H(ao);
  }

  public int SetSurcharge(String ao) { 
     return surcharge.H(ao);
  }

  public int SetReceiptText(String ao) { 
     return receiptText.H(ao);
  }

  public int SetFlagO(bool ao) { 
     flagO = ao;
     return 0;
  }

  public int SetSignatureImage(String ao) { 
     return signatureImage.H(ao);
  }

  /// <summary>
  /// Writes isEnabled, which IsFlagL reads.
  /// </summary>
  public int SetFlagL(bool ao) { 
     isEnabled = ao;
     return 0;
  }

  public int SetFlagP(bool ao) { 
     flagP = ao;
     return 0;
  }

  public int SetApprovalCode(String ao) { 
     return approvalCode.H(ao);
  }

  /// <summary>
  /// Writes isProcessed, which IsFlagBool reads.
  /// </summary>
  public int SetFlagBool(bool ao) { 
     isProcessed = ao;
     return 0;
  }

  public int SetValidationCode(String ao) { 
     return validationCode.H(ao); 
  }

  public int SetExternalReference(String ao) { 
     return externalReference.H(ao);
  }

  public int SetReserved1(String ao) { 
     return reserved1.H(ao);
  }

  public int SetReserved2(String ao) { 
     return reserved2.H(ao);
  }

  public int SetReserved3(String ao) { 
     return reserved3.H(ao);
  }

  public int SetReserved4(String ao) { 
     return reserved4.H(ao);
  }

  public int SetReserved5(String ao) { 
     return reserved5.H(ao);
  }

  public int SetReserved6(String ao) { 
     return reserved6.H(ao);
  }

  public int SetReserved7(String ao) { 
     return reserved7.H(ao);
  }

  public int SetReserved8(String ao) { 
     return reserved8.H(ao);
  }

  public int SetReserved9(String ao) { 
     return reserved9.H(ao);
  }

  public int SetRefundReason(String ao) { 
     return refundReason.H(ao);
  }

  public int SetVoidReason(String ao) { 
     return voidReason.H(ao);
  }

  public int SetGatewayVersion(String ao) { 
     return gatewayVersion.H(ao);
  }

  public int SetVoidReasonId(int ao) { 
    // This check uses error code 503, not the 593 used by most range checks. For example, 0 and 4
    // throw, while 1, 2 and 3 are stored.
    if (ao < 1 || ao > 3) throw new PaymentGateway.GatewayException(503, "Invalid Void Reason ID (Please see help file for valid values).");
     VoidReasonId = ao;
     return 0;
  }

  public int SetHeader1(String ao) { 
     return header1.H(ao);
  }

  public int SetHeader2(String ao) { 
     return header2.H(ao);
  }

  public int SetHeader3(String ao) { 
     return header3.H(ao);
  }

  public int SetHeader4(String ao) { 
     return header4.H(ao);
  }

  public int SetHeader5(String ao) { 
     return header5.H(ao);
  }

  public int SetTransactionType(int ao) { 
     // Accepts 0 to 7, since the test is ao >= 8, and throws error 503 otherwise. -1, which Reset
     // stores, cannot be set through this method.
     if (ao < 0 || ao >= 8) throw new PaymentGateway.GatewayException(503, "Invalid Transaction Type (Please see help file for valid values).");
     TransactionType = ao;
     return 0;
  }

  /// <summary>
  /// The base Reset runs first, then the nested objects are reset, then each field goes back to its
  /// starting value. Most buffers are cleared with j(). shippingInfo, requestType,
  /// networkTransactionId, shipFirstName and gatewayVersion are written with H instead. header1,
  /// header2, header5, invoiceNumber, DebitCardData, messages, diagnostics and isCardPresent's twin
  /// buffers are not cleared in this method.
  /// </summary>
  public override void Reset() { 
    base.Reset();
    // Uses the objects currently held, including any passed to SetRequestData, SetResponseData or
    // SetSessionState.
    cardReader.w();
    session.Reset();
    transactionState.Reset();
    requestBuilder.j(); 
    apiPassword.j(); 
    // Runs after the API login and password buffers are cleared but before the rest of the fields
    // are reset. So it sees empty credentials and the old values of every later field.
    ConfigureTransaction(0); 
    merchantReference.j(); 
    fieldNames.j(); 
    lineItemData.j();
    TestMode = false; 
    amount.j();
    cardholderName.j(); 
    billingAddress.j(); 
    response.Reset(); 
    level2Data.Reset(); 
    lineItems.v();
    // The only bool setting that Reset sets to true.
    AllowRetry = true;
    scratchBuffer.j(); 
    shipToAddress.j(); 
    shipToCity.j(); 
    shipToState.j(); 
    shipToZip.j(); 
    shipToCountry.j(); 
    description.j(); 
    headerBuffer.j(); 
    customerEmail.j(); 
    customerPhone.j(); 
    paymentToken.j(); 
    expirationDate.j(); 
    merchantCode.j(); 
    trackData.j(); 
    encodedPayload.j(); 
    lineItemName.j(); 
    lineItemDescription.j(); 
    lineItemQuantity.j(); 
    lineItemUnitPrice.j(); 
    taxAmount.j(); 
    dutyAmount.j(); 
    taxExemptId.j(); 
    // Written with an empty string through H rather than cleared with j().
    shippingInfo.H(""); 
    freightAmount.j();
    AvsEnabled = false; 
    CvvEnabled = false;
    // Only header3 and header4 of the five header buffers are cleared here.
    header3.j(); 	header4.j(); 
    customerIp.j(); 
    UseLegacyMode = false; 
    customerDocument.j(); 
    bankName.j(); 
    routingNumber.j();
    SkipValidation = false; 
    DuplicateCheck = false; 
    ForceSettle = false; 
    accountType.j(); 
    accountName.j(); 
    checkNumber.j(); 
    ProcessingMode = 0; 
    ShopperInteraction = 0; 
    batchId.j(); 
    GiftCardTransactionType = 0; 
    itemCount.j(); 
    ReturnAllowed = false; 
    cardBrand.j(); 
    cardType.j();
    EmvEnabled = false; 
    encryptedPin.j(); 
    PartialAuthEnabled = false; 
    keySerial.j(); 
    trackKsn.j(); 
    emvTags.j(); 
    pinBlock.j(); 
    ReaderMode = 0; 
    FieldCode = 0; 
    clerkId.j(); 
    captureMethod.j(); 
    HeartlandTokenMapping = 0; 
    deviceSerial.j(); 
    clientVersion.j(); 
    pendingBuffer.j(); 
    authCode.j(); 
    responseCode.j(); 
    // Set to 1 because SetMerchantPartnersReaderType rejects 0.
    MerchantPartnersReaderType = 1; 
    avsResult.j(); 
    cvvResult.j(); 
    cavvResult.j(); 
    entryMethod.j();
    MitEncryptionAlgorithm = 0; 
    poNumberBuffer.j(); 
    useAlternateXml = false; 
    authorizationSource.j();
    bypassValidation = false; 
    profileId.j(); 
    encodedValue.j(); 
    headerBuffer2.j(); 
    // requestType starts as the text 1, not empty.
    requestType.H("1"); 
    verified = false; 
    passwordBuffer.j(); 
    subscriptionId.j(); 
    subscriptionStatus.j(); 
    errorMessage.j(); 
    // Stores the same NULL text that GetNetworkTransactionId returns for an empty buffer, so the
    // getter returns NULL either way after a reset.
    networkTransactionId.H("NULL"); 
    token.j(); 
    last4.j(); 
    expiry.j(); 
    issuer.j();
    isForcedSale = false; 
    allowAnyType = false; 
    flagB = false; 
    billingFirstName.j(); 
    billingLastName.j(); 
    billingCompany.j(); 
    flagD = false; 
    useLevel3 = false; 
    // shipFirstName is given a fixed starting text, not an empty one.
    shipFirstName.H("PARTNER_ID_PLACEHOLDER");
    shipLastName.j(); 
    flagG = false; 
    flagH = false; 
    serviceFee.j(); 
    tipAmount.j(); 
    discountAmount.j(); 
    surcharge.j();
    receiptText.j(); 
    flagO = false; 
    signatureImage.j(); 
    TokenMode = 0; 
    VoidMode = 0; 
    isEnabled = false; 
    flagP = false; 
    approvalCode.j(); 
    // lineItemIndex has no accessor in this file. It is only reset here.
    lineItemIndex = 0; 
    isProcessed = false; 
    externalReference.j(); 
    reserved1.j(); 
    reserved2.j(); 
    reserved3.j(); 
    reserved4.j(); 
    reserved5.j(); 
    reserved6.j();
    reserved7.j(); 
    reserved8.j(); 
    reserved9.j(); 
    // Reset to 1, which SetVoidReasonId accepts. 0 would be rejected by that setter.
    VoidReasonId = 1; 
    refundReason.j(); 
    voidReason.j(); 
    // gatewayVersion is given a fixed starting text through H, not cleared.
    gatewayVersion.H("GATEWAY_SECRET_PLACEHOLDER"); 
    validationCode.j();
    CardPresent = false;
    // -1 lies outside the 0 to 7 range that SetTransactionType enforces.
    TransactionType = -1; 
    isCardPresent = false;
    // awq is cleared as the last step of the reset.
    awq.Clear();
   } // reset

}
} // PaymentGateway
