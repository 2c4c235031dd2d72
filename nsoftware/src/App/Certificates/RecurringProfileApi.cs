/*
 * Runs recurring-payment profile actions on top of ApiCallBase. Each public action sets
 * requestMode, records the profile id where one is required, and calls base.ExecuteMethod with a
 * method name. The ApplyRequestParameters override uses requestMode to choose which name and value
 * pairs are passed to q. The ReadResponseHeaders override copies response values into the fields,
 * and reads the full profile only in mode 3. ResolveField reaches the trial, ship-to and
 * card-start fields and a write-only ParseProfileResponse entry by name. Each public accessor's
 * field is noted beside it.
 */
namespace App.Certificates
{
    internal sealed class RecurringProfileApi:ApiCallBase
    {
        /// <summary>
        /// Chooses the request and response shape: 1 BillOutstanding, 2 CreateProfile, 3
        /// GetProfileDetails and ParseProfileResponse, 4 Cancel, Suspend and Reactivate, 5
        /// UpdateProfile. ResetState sets it to 0, which ApplyRequestParameters handles like 2
        /// without the AUTOBILLAMT step.
        /// </summary>
        private int requestMode;
        /// <summary>
        /// Set by SetAutoBillOutstanding or by AUTOBILLOUTAMT in a details response, and read
        /// through GetSubject.
        /// </summary>
        private bool autoBillOutstanding;
        /// <summary>
        /// These four counters are zeroed by ResetState and otherwise set only from responses.
        /// GetVersion, GetAck, GetFailedPaymentCount and GetProfileStatus read them.
        /// </summary>
        private int cyclesCompleted;
        private int cyclesRemaining;
        private int failedPaymentCount;
        private int profileStatus;
        /// <summary>
        /// Forwards only when the constructor found that the owner implements
        /// ISettingsErrorReporter; otherwise the error goes nowhere from here.
        /// </summary>
        public override void OnError(int code, string message)
        {
            if (errorReporter != null)
                errorReporter.FireError(code, message);
        }

        /// <summary>
        /// Carries the schedule and amount values. ReadResponseHeaders hands it PROFILESTARTDATE,
        /// BILLINGPERIOD, BILLINGFREQUENCY, TOTALBILLINGCYCLES, AMT, SHIPPINGAMT and TAXAMT.
        /// ApplyRequestParameters reads the start date, period, frequency, cycle count, amount,
        /// currency and shipping values back out of it.
        /// </summary>
        private PhoneNumber billingDetails = new PhoneNumber();
        private CreditCard creditCard = new CreditCard();
        private PayerInfo2 payer = new PayerInfo2();
        private FieldStore additionalBillingCycles = new FieldStore();
        private FieldStore aggregateAmount = new FieldStore();
        private FieldStore description = new FieldStore();
        private FieldStore failedInitAmountAction = new FieldStore();
        private FieldStore finalPaymentDueDate = new FieldStore();
        private FieldStore initAmount = new FieldStore();
        private FieldStore lastPaymentAmount = new FieldStore();
        private FieldStore lastPaymentDate = new FieldStore();
        private FieldStore maxFailedPayments = new FieldStore();
        private FieldStore nextBillingDate = new FieldStore();
        private FieldStore note = new FieldStore();
        private FieldStore outstandingBalance = new FieldStore();
        /// <summary>
        /// profileId is filled only from PROFILEID in a response and is read through ClearSession.
        /// requestProfileId, below, is what the action methods record and what
        /// ApplyRequestParameters passes to q as PROFILEID.
        /// </summary>
        private FieldStore profileId = new FieldStore();
        private FieldStore profileReference = new FieldStore();
        private FieldStore subscriberName = new FieldStore();
        private FieldStore token = new FieldStore();
        private FieldStore requestProfileId = new FieldStore();
        /// <summary>
        /// Receives Cancel, Reactivate or Suspend from the status actions and is passed to q as
        /// ACTION in mode 4.
        /// </summary>
        private FieldStore statusAction = new FieldStore();
        /// <summary>
        /// Written only by BillOutstanding; mode 1 passes it as AMT when its h() is positive.
        /// </summary>
        private FieldStore billAmount = new FieldStore();
        /// <summary>
        /// Both are filled only from a details response; ResolveField offers them for reading only.
        /// </summary>
        private FieldStore addressStatus = new FieldStore();
        private FieldStore optionalCollectedAmount = new FieldStore();
        private FieldStore shipToCity = new FieldStore();
        private FieldStore shipToCountryCode = new FieldStore();
        private FieldStore shipToName = new FieldStore();
        private FieldStore shipToPhoneNumber = new FieldStore();
        private FieldStore shipToState = new FieldStore();
        private FieldStore shipToStreet = new FieldStore();
        private FieldStore shipToStreet2 = new FieldStore();
        private FieldStore shipToZip = new FieldStore();
        /// <summary>
        /// The card extras are set through ResolveField and are used only inside the card block of
        /// ApplyRequestParameters, which runs when a card number is present.
        /// </summary>
        private FieldStore issueNumber = new FieldStore();
        private FieldStore startMonth = new FieldStore();
        private FieldStore startYear = new FieldStore();
        /// <summary>
        /// The trial fields are set through ResolveField and passed to q as the TRIAL parameters in
        /// the shared profile body, each only when its h() is positive.
        /// </summary>
        private FieldStore trialAmount = new FieldStore();
        private FieldStore trialBillingFrequency = new FieldStore();
        private FieldStore trialBillingPeriod = new FieldStore();
        private FieldStore trialTotalCycles = new FieldStore();
        
        private ISettingsErrorReporter errorReporter=null;
        /// <summary>
        /// Takes the owner as the error target when it implements ISettingsErrorReporter, then runs
        /// ResetState. An ApiException thrown by the reset is caught and dropped, so construction
        /// still completes.
        /// </summary>
        public RecurringProfileApi(object owner,object context):
            base(owner,context)
        {
            if (owner is ISettingsErrorReporter)
                errorReporter=(ISettingsErrorReporter)owner;
            try
            {
                ResetState();
            }
            catch(ApiException)
            {
            }
        }

        /// <summary>
        /// Returns additionalBillingCycles; SetVersion(string) is the matching setter.
        /// </summary>
        public string GetPassword()
        {
            return additionalBillingCycles.R();
        }

        /// <summary>
        /// Returns autoBillOutstanding.
        /// </summary>
        public bool GetSubject()
        {
            return autoBillOutstanding;
        }

        /// <summary>
        /// Returns aggregateAmount, which is filled only from AGGREGATEAMOUNT in a details
        /// response.
        /// </summary>
        public string GetUser()
        {
            return aggregateAmount.R();
        }

        /// <summary>
        /// Returns cyclesCompleted, which every details response reassigns from NUMCYCLESCOMPLETED.
        /// </summary>
        public int GetVersion()
        {
            return cyclesCompleted;
        }

        /// <summary>
        /// Returns cyclesRemaining. The CyclesRemaining entry in ResolveField returns the raw
        /// NUMCYCLESREMAINING response text instead.
        /// </summary>
        public int GetAck()
        {
            return this.cyclesRemaining;
        }

        public string GetDescription()
        {
            return description.R();
        }

        public string GetFailedInitAmountAction()
        {
            return failedInitAmountAction.R();
        }

        public int GetFailedPaymentCount()
        {
            return failedPaymentCount;
        }

        public string GetFinalPaymentDueDate()
        {
            return this.finalPaymentDueDate.R();
        }

        public string GetInitAmount()
        {
            return initAmount.R();
        }

        /// <summary>
        /// Returns lastPaymentAmount, taken from LASTPAYMENTAMT. base.SetServiceName, used by
        /// ParseProfileResponse, is a different member.
        /// </summary>
        public string GetServiceName()
        {
            return lastPaymentAmount.R();
        }

        /// <summary>
        /// Returns lastPaymentDate, taken from LASTPAYMENTDATE; SetSignature writes
        /// failedInitAmountAction, not this field.
        /// </summary>
        public string GetSignature()
        {
            return lastPaymentDate.R();
        }

        /// <summary>
        /// Returns the maxFailedPayments text, whose setter is SetRequest.
        /// </summary>
        public string IsRecording()
        {
            return maxFailedPayments.R();
        }

        /// <summary>
        /// Returns nextBillingDate. ParseProfileResponse calls base.ApplyAuth with the base prefix,
        /// so this member is not the one that runs there.
        /// </summary>
        public string ApplyAuth()
        {
            return nextBillingDate.R();
        }

        /// <summary>
        /// Returns note, whose setter is SetServiceName(string); the base ValidateResponse is
        /// reached only through the base prefix.
        /// </summary>
        public string ValidateResponse()
        {
            return note.R();
        }

        public string GetOutstandingBalance()
        {
            return this.outstandingBalance.R();
        }

        /// <summary>
        /// Returns profileId as last read from a response; it has no part in the id passed to q in
        /// requests.
        /// </summary>
        public string ClearSession()
        {
            return profileId.R();
        }

        public string GetProfileReference()
        {
            return profileReference.R();
        }

        public int GetProfileStatus()
        {
            return this.profileStatus;
        }

        public string GetSubscriberName()
        {
            return subscriberName.R();
        }

        public string GetToken()
        {
            return token.R();
        }

        /// <summary>
        /// Passes its argument to additionalBillingCycles, so ResetState uses base.SetVersion to
        /// reach the base member.
        /// </summary>
        public int SetVersion(string value)
        {
            return additionalBillingCycles.R(value);
        }

        public int SetAutoBillOutstanding(bool value)
        {
            autoBillOutstanding=value;
            return 0;
        }

        /// <summary>
        /// Passes its argument to description. An unqualified ExecuteMethod call with a string
        /// inside this class binds here, so the action methods use base.ExecuteMethod.
        /// </summary>
        public int ExecuteMethod(string value)
        {
            return description.R(value);
        }

        /// <summary>
        /// Passes its argument to failedInitAmountAction, which is passed to q as
        /// FAILEDINITAMTACTION.
        /// </summary>
        public int SetSignature(string value)
        {
            return failedInitAmountAction.R(value);
        }

        /// <summary>
        /// Passes its argument to initAmount and returns that int. Because an unqualified
        /// GetResponseValue call would bind here, ReadResponseHeaders reads responses through
        /// base.GetResponseValue.
        /// </summary>
        public int GetResponseValue(string value)
        {
            return initAmount.R(value);
        }

        /// <summary>
        /// Passes its argument to maxFailedPayments.
        /// </summary>
        public int SetRequest(string value)
        {
            return maxFailedPayments.R(value);
        }

        /// <summary>
        /// Passes its argument to note, which is passed to q as NOTE in modes 1, 4 and 5 when its
        /// h() is positive.
        /// </summary>
        public int SetServiceName(string value)
        {
            return note.R(value);
        }

        public int SetProfileReference(string value)
        {
            return profileReference.R(value);
        }

        public int SetSubscriberName(string value)
        {
            return subscriberName.R(value);
        }

        public int SetToken(string value)
        {
            return token.R(value);
        }

        public PhoneNumber GetBillingDetails()
        {
            return billingDetails;
        }

        /// <summary>
        /// These three setters replace the held object and return 0, so later reads and writes act
        /// on the caller's instance.
        /// </summary>
        public int SetBillingDetails(PhoneNumber value)
        {
            billingDetails=value;
            return 0;
        }

        public CreditCard GetCreditCard()
        {
            return creditCard;
        }

        public int SetCreditCard(CreditCard value)
        {
            creditCard=value;
            return 0;
        }

        public PayerInfo2 GetPayer()
        {
            return payer;
        }

        public int SetPayer(PayerInfo2 value)
        {
            payer=value;
            return 0;
        }

        /// <summary>
        /// Zeros the mode, the flag and the counters, and passes "" to nine string fields through
        /// their setters. It then passes a fixed endpoint text to iH and runs base.ResetState.
        /// base.SetVersion comes last, so nothing in the base reset runs after it. The base prefix
        /// matters because SetVersion(string) here writes additionalBillingCycles.
        /// </summary>
        public override void ResetState(){
            requestMode=0;
            autoBillOutstanding=false;
            cyclesCompleted=cyclesRemaining=failedPaymentCount=profileStatus=0;
            SetVersion("");
            ExecuteMethod("");
            SetSignature("");
            GetResponseValue("");
            SetRequest("");
            SetServiceName("");
            SetProfileReference("");
            SetSubscriberName("");
            SetToken("");
            iH("https://api-3t.paypal.com/nvp");
            base.ResetState();
            base.SetVersion("54.0");
        }

        /// <summary>
        /// PROFILEID and STATUS are read for every mode, and any mode other than 3 then returns the
        /// base result. In mode 3 each later value is handed on only when y of its text is
        /// positive, so a key missing from the response leaves the earlier value in place.
        /// </summary>
        protected internal override int ReadResponseHeaders()
        {
            string idText=base.GetResponseValue("PROFILEID");
            if (y(idText)>0)
            {
                profileId.R(idText);
            }
            string statusText=base.GetResponseValue("STATUS");
            if (y(statusText)>0)
            {
                // Status text that matches none of the known literals maps to 0, the same code as
                // Active.
                profileStatus=ParseProfileStatus(statusText);
            }
            if (requestMode!=3)
            {
                return base.ReadResponseHeaders();
            }
            string descText=base.GetResponseValue("DESC");
            if(y(descText)>0)
            {
                description.R(descText);
            }
            string autoBillText=base.GetResponseValue("AUTOBILLOUTAMT");
            if (y(autoBillText)>0)
            {
                // True only when F returns 0 against AddToNextBilling; any other text that passes
                // the y check sets the flag false.
                autoBillOutstanding=(F(autoBillText,"AddToNextBilling")==0);
            }
            string maxFailedText=base.GetResponseValue("MAXFAILEDPAYMENTS");
            if (y(maxFailedText)>0)
            {
                maxFailedPayments.R(maxFailedText);
            }
            string aggregateText=base.GetResponseValue("AGGREGATEAMOUNT");
            if (y(aggregateText)>0)
            {
                aggregateAmount.R(aggregateText);
            }
            string optionalText=base.GetResponseValue("AGGREGATEOPTIONALAMOUNT");
            if (y(optionalText)>0)
            {
                optionalCollectedAmount.R(optionalText);
            }
            string finalDueText=base.GetResponseValue("FINALPAYMENTDUEDATE");
            if (y(finalDueText)>0)
            {
                this.finalPaymentDueDate.R(finalDueText);
            }
            string subscriberText=base.GetResponseValue("SUBSCRIBERNAME");
            if (y(subscriberText)>0)
            {
                subscriberName.R(subscriberText);
            }
            string startDateText=base.GetResponseValue("PROFILESTARTDATE");
            if (y(startDateText)>0)
            {
                billingDetails.k(startDateText);
            }
            string referenceText=base.GetResponseValue("PROFILEREFERENCE");
            if (y(referenceText)>0)
            {
                profileReference.R(referenceText);
            }
            string addressStatusText=base.GetResponseValue("ADDRESSSTATUS");
            if (y(addressStatusText)>0)
            {
                addressStatus.R(addressStatusText);
            }
            string shipNameText=base.GetResponseValue("SHIPTONAME");
            if (y(shipNameText)>0)
            {
                shipToName.R(shipNameText);
            }
            string shipStreetText=base.GetResponseValue("SHIPTOSTREET");
            if (y(shipStreetText)>0)
            {
                this.shipToStreet.R(shipStreetText);
            }
            string shipStreet2Text=base.GetResponseValue("SHIPTOSTREET2");
            if (y(shipStreet2Text)>0)
            {
                this.shipToStreet2.R(shipStreet2Text);
            }
            string shipCityText=base.GetResponseValue("SHIPTOCITY");
            if (y(shipCityText)>0)
            {
                shipToCity.R(shipCityText);
            }
            string shipStateText=base.GetResponseValue("SHIPTOSTATE");
            if (y(shipStateText)>0)
            {
                this.shipToState.R(shipStateText);
            }
            string shipZipText=base.GetResponseValue("SHIPTOZIP");
            if (y(shipZipText)>0)
            {
                shipToZip.R(shipZipText);
            }
            string shipCountryText=base.GetResponseValue("SHIPTOCOUNTRYCODE");
            if (y(shipCountryText)>0)
            {
                shipToCountryCode.R(shipCountryText);
            }
            string periodText=base.GetResponseValue("BILLINGPERIOD");
            if (y(periodText)>0)
            {
                // ParseBillingPeriod turns the text into 0 to 4, and text matching none of the
                // literals becomes 4.
                billingDetails.D(ParseBillingPeriod(periodText));
            }
            string frequencyText=base.GetResponseValue("BILLINGFREQUENCY");
            if (y(frequencyText)>0)
            {
                billingDetails.A(frequencyText);
            }
            string totalCyclesText=base.GetResponseValue("TOTALBILLINGCYCLES");
            if (y(totalCyclesText)>0)
            {
                billingDetails.S(totalCyclesText);
            }
            string amountText=base.GetResponseValue("AMT");
            if (y(amountText)>0)
            {
                billingDetails.J(amountText);
            }
            string shippingText=base.GetResponseValue("SHIPPINGAMT");
            if (y(shippingText)>0)
            {
                billingDetails.b(shippingText);
            }
            string taxText=base.GetResponseValue("TAXAMT");
            if (y(taxText)>0)
            {
                billingDetails.v(taxText);
            }
            string nextBillingText=base.GetResponseValue("NEXTBILLINGDATE");
            if (y(nextBillingText)>0)
            {
                nextBillingDate.R(nextBillingText);
            }
            // There is no y guard here: every details response overwrites the three counters with
            // whatever GetResponseInt returns, including for a missing key.
            this.cyclesCompleted=this.GetResponseInt("NUMCYCLESCOMPLETED");
            this.cyclesRemaining=this.GetResponseInt("NUMCYCLESREMAINING");
            string balanceText=base.GetResponseValue("OUTSTANDINGBALANCE");
            if (y(balanceText)>0)
            {
                this.outstandingBalance.R(balanceText);
            }
            this.failedPaymentCount=this.GetResponseInt("FAILEDPAYMENTCOUNT");
            string lastDateText=base.GetResponseValue("LASTPAYMENTDATE");
            if (y(lastDateText)>0)
            {
                lastPaymentDate.R(lastDateText);
            }
            string lastAmountText=base.GetResponseValue("LASTPAYMENTAMT");
            if (y(lastAmountText)>0)
            {
                lastPaymentAmount.R(lastAmountText);
            }
            string cardTypeText=base.GetResponseValue("CREDITCARDTYPE");
            if (y(cardTypeText)>0)
            {
                // Card type text that matches no literal becomes 0, the same code as Visa.
                creditCard.SetCardType(ParseCardType(cardTypeText));
            }
            string accountText=base.GetResponseValue("ACCT");
            if (y(accountText)>0)
            {
                creditCard.e(accountText);
            }
            string expDateText=base.GetResponseValue("EXPDATE");
            if (y(expDateText)>0)
            {
                creditCard.r(expDateText);
            }
            string firstNameText=base.GetResponseValue("FIRSTNAME");
            if (y(firstNameText)>0)
            {
                payer.LookupSlot08(firstNameText);
            }
            string lastNameText=base.GetResponseValue("LASTNAME");
            if (y(lastNameText)>0)
            {
                payer.LookupSlot10(lastNameText);
            }
            string streetText=base.GetResponseValue("STREET");
            if (y(streetText)>0)
            {
                payer.LookupSlot15(streetText);
            }
            string street2Text=base.GetResponseValue("STREET2");
            if (y(street2Text)>0)
            {
                payer.LookupSlot16(street2Text);
            }
            string cityText=base.GetResponseValue("CITY");
            if (y(cityText)>0)
            {
                payer.LookupSlot04(cityText);
            }
            string stateText=base.GetResponseValue("STATE");
            if (y(stateText)>0)
            {
                payer.LookupSlot13(stateText);
            }
            string countryText=base.GetResponseValue("COUNTRYCODE");
            if (y(countryText)>0)
            {
                payer.LookupSlot05(countryText);
            }
            string zipText=base.GetResponseValue("ZIP");
            if (y(zipText)>0)
            {
                payer.LookupSlot18(zipText);
            }
            // PHONENUM goes through LookupSlot09 into PayerInfo2.PhoneNumber, the store that
            // ApplyRequestParameters reads back through GetPhoneNumber.
            string phoneText=base.GetResponseValue("PHONENUM");
            if (y(phoneText)>0)
            {
                payer.LookupSlot09(phoneText);
            }
            return base.ReadResponseHeaders();
        }

        /// <summary>
        /// PROFILEID and TOKEN are passed to q first, in every mode, when their h() is positive.
        /// Mode 3 adds nothing more. Mode 4 adds ACTION and an optional NOTE. Mode 1 adds an
        /// optional AMT and NOTE. Each of these three modes returns early. Modes 5 and 2 add their
        /// AUTOBILL step, and they and any other mode fall through to the shared profile body.
        /// </summary>
        protected internal override int ApplyRequestParameters()
        {
            if (requestProfileId.h()>0)
            {
                q("PROFILEID",requestProfileId.R());
            }
            if (token.h()>0)
            {
                q("TOKEN",token.R());
            }
            if(requestMode==3)
            {
                return base.ApplyRequestParameters();
            }
            if (requestMode==4)
            {
                q("ACTION",statusAction.R());
                if (note.h()>0)
                {
                    q("NOTE",note.R());
                }
                return base.ApplyRequestParameters();
            }
            if (requestMode==1)
            {
                if (billAmount.h()>0)
                {
                    q("AMT",billAmount.R());
                }
                if (note.h()>0)
                {
                    q("NOTE",note.R());
                }
                return base.ApplyRequestParameters();
            }
            if (requestMode==5)
            {
                if (note.h()>0)
                {
                    q("NOTE",note.R());
                }
                if (additionalBillingCycles.h()>0)
                {
                    q("ADDITIONALBILLINGCYCLES",additionalBillingCycles.R());
                }
                if (this.outstandingBalance.h()>0)
                {
                    q("OUTSTANDINGAMT",this.outstandingBalance.R());
                }
                // Mode 5 always passes AUTOBILLOUTAMT, choosing one of the two literals by the
                // flag. Mode 2 below passes AUTOBILLAMT only when the flag is true.
                if (autoBillOutstanding)
                {
                    q("AUTOBILLOUTAMT","AddToNextBilling");
                }
                else
                {
                    q("AUTOBILLOUTAMT","NoAutoBill");
                }
            }
            else if (requestMode==2)
            {
                if (autoBillOutstanding)
                {
                    q("AUTOBILLAMT", "AddToNextBilling");
                }
            }
            // This shared body serves modes 0, 2 and 5. Most values are passed only when present,
            // but BILLINGPERIOD, BILLINGFREQUENCY and AMT reach q without a check.
            if (subscriberName.h()>0)
            {
                q("SUBSCRIBERNAME",subscriberName.R());
            }
            string startDateText=billingDetails.A();
            if (y(startDateText)>0)
            {
                q("PROFILESTARTDATE",startDateText);
            }
            if (profileReference.h()>0)
            {
                q("PROFILEREFERENCE",profileReference.R());
            }
            if (description.h()>0)
            {
                q("DESC",description.R());
            }
            if (maxFailedPayments.h()>0)
            {
                q("MAXFAILEDPAYMENTS",maxFailedPayments.R());
            }
            int period=billingDetails.GetPhoneType();
            // BillingPeriodName gives "" for any period outside 0 to 4; q still receives
            // BILLINGPERIOD, with an empty text. For example, period 3 gives Month.
            q("BILLINGPERIOD",BillingPeriodName(period));
            q("BILLINGFREQUENCY",billingDetails.GetPhoneNumber());
            string totalCyclesText=billingDetails.P();
            if(y(totalCyclesText)>0){
                q("TOTALBILLINGCYCLES",totalCyclesText);
            }
            q("AMT",billingDetails.GetCountryCode());
            if (this.trialBillingPeriod.h()>0)
            {
                q("TRIALBILLINGPERIOD",this.trialBillingPeriod.R());
            }
            if (trialBillingFrequency.h()>0)
            {
                q("TRIALBILLINGFREQUENCY",trialBillingFrequency.R());
            }
            if (this.trialTotalCycles.h()>0)
            {
                q("TRIALTOTALBILLINGCYCLES",this.trialTotalCycles.R());
            }
            if (trialAmount.h()>0)
            {
                q("TRIALAMT",trialAmount.R());
            }
            string currencyText=billingDetails.GetExtension();
            if(y(currencyText)>0){
                q("CURRENCYCODE",currencyText);
            }
            string shippingText=billingDetails.U();
            if(y(shippingText)>0){
                q("SHIPPINGAMT",shippingText);
            }
            if (initAmount.h()>0)
            {
                q("INITAMT",initAmount.R());
            }
            if (failedInitAmountAction.h()>0)
            {
                q("FAILEDINITAMTACTION",failedInitAmountAction.R());
            }
            if (shipToName.h()>0)
            {
                q("SHIPTONAME",shipToName.R());
            }
            if (this.shipToStreet.h()>0)
            {
                q("SHIPTOSTREET",this.shipToStreet.R());
            }
            if (this.shipToStreet2.h()>0)
            {
                q("SHIPTOSTREET2",this.shipToStreet2.R());
            }
            if (shipToCity.h()>0)
            {
                q("SHIPTOCITY",shipToCity.R());
            }
            if (this.shipToState.h()>0)
            {
                q("SHIPTOSTATE",this.shipToState.R());
            }
            if (shipToZip.h()>0)
            {
                q("SHIPTOZIP",shipToZip.R());
            }
            if (shipToCountryCode.h()>0)
            {
                q("SHIPTOCOUNTRYCODE",shipToCountryCode.R());
            }
            if (shipToPhoneNumber.h()>0)
            {
                q("SHIPTOPHONENUM",shipToPhoneNumber.R());
            }
            // Card fields are sent only when the value read from GetCardNumber is non-empty.
            // That value is what goes out as ACCT.
            if (y(creditCard.GetCardNumber())>0)
            {
                // CardTypeName gives "" for a type outside 0 to 5, and that empty text is still
                // passed to q as CREDITCARDTYPE.
                q("CREDITCARDTYPE",CardTypeName(creditCard.GetCardType()));
                q("ACCT",creditCard.GetCardNumber());
                // When the month or the year is 0 or less, EXPDATE is skipped but CVV2 is still
                // passed to q. The "0" goes to M only for months 1 to 9.
                if (creditCard.GetExpirationMonth()>0 && creditCard.GetExpirationYear()>0)
                {
                    FieldStore expiry=new FieldStore();
                    if (creditCard.GetExpirationMonth()<10)
                    {
                        expiry.M("0");
                    }
                    expiry.o(creditCard.GetExpirationMonth());
                    expiry.o(creditCard.GetExpirationYear());
                    q("EXPDATE",expiry.R());
                }
                q("CVV2",creditCard.GetSecurityCode());
                // STARTDATE needs both startMonth and startYear to have a positive h(); with only
                // one of them set, nothing is passed for it.
                if (this.startMonth.h()>0 && startYear.h()>0)
                {
                    FieldStore startDate=new FieldStore();
                    startDate.M(this.startMonth.R());
                    startDate.M(startYear.R());
                    q("STARTDATE",startDate.R());
                }
                if (issueNumber.h()>0)
                {
                    q("ISSUENUMBER",issueNumber.R());
                }
            }
            // Each payer value is passed to q only when y of its text is positive, the same rule
            // as the ship-to fields above.
            string emailText=payer.GetSlot07();
            if(y(emailText)>0){
                q("EMAIL",emailText);
            }
            string payerIdText=payer.GetSlot09();
            if(y(payerIdText)>0){
                q("PAYERID",payerIdText);
            }
            string payerStatusText=payer.GetSlot14();
            if(y(payerStatusText)>0){
                q("PAYERSTATUS",payerStatusText);
            }
            string countryText=payer.GetSlot05();
            if(y(countryText)>0){
                q("COUNTRYCODE",countryText);
            }
            string businessText=payer.GetSlot03();
            if(y(businessText)>0){
                q("BUSINESS",businessText);
            }
            string salutationText=payer.GetSlot12();
            if(y(salutationText)>0){
                q("SALUTATION",salutationText);
            }
            string firstNameText=payer.GetSlot08();
            if(y(firstNameText)>0){
                q("FIRSTNAME",firstNameText);
            }
            string middleNameText=payer.GetSlot11();
            if(y(middleNameText)>0){
                q("MIDDLENAME",middleNameText);
            }
            string lastNameText=payer.GetSlot10();
            if(y(lastNameText)>0){
                q("LASTNAME",lastNameText);
            }
            string suffixText=payer.GetSlot17();
            if(y(suffixText)>0){
                q("SUFFIX",suffixText);
            }
            string streetText=payer.GetSlot15();
            if(y(streetText)>0){
                q("STREET",streetText);
            }
            string street2Text=payer.GetSlot16();
            if(y(street2Text)>0){
                q("STREET2",street2Text);
            }
            string cityText=payer.GetSlot04();
            if(y(cityText)>0){
                q("CITY",cityText);
            }
            string stateText=payer.GetSlot13();
            if(y(stateText)>0){
                q("STATE",stateText);
            }
            string zipText=payer.GetSlot18();
            if(y(zipText)>0){
                q("ZIP",zipText);
            }
            // This reads PayerInfo2.PhoneNumber, the store that ReadResponseHeaders fills from
            // PHONENUM.
            string phoneText=payer.GetPhoneNumber();
            if(y(phoneText)>0){
                q("PHONENUM",phoneText);
            }
            return base.ApplyRequestParameters();
        }

        /// <summary>
        /// Uses the same 0 to 4 numbering as ParseBillingPeriod, so 2 gives SemiMonth and SemiMonth
        /// parses back to 2. Any other value gives the empty string.
        /// </summary>
        private string BillingPeriodName(int period)
        {
            switch(period){
                case 0:{
                    return "Day";
                }
                case 1:{
                    return "Week";
                }
                case 2:{
                    return "SemiMonth";
                }
                case 3:{
                    return "Month";
                }
                case 4:{
                    return "Year";
                }
                default:{
                    return "";
                }
            }
        }

        /// <summary>
        /// Returns the index of the first literal for which F gives 0. Text that matches none of
        /// the four returns 4, the same code as Year.
        /// </summary>
        private int ParseBillingPeriod(string value)
        {
            if (F(value,"Day")==0)
            {
                return 0;
            }
            if (F(value,"Week")==0)
            {
                return 1;    
            }
            if (F(value,"SemiMonth")==0)
            {
                return 2;    
            }
            if (F(value,"Month")==0)
            {
                return 3;    
            }
            return 4;    
        }

        /// <summary>
        /// Uses the same 0 to 5 order as ParseCardType; other values give the empty string.
        /// </summary>
        public string CardTypeName(int cardType)
        {
            switch(cardType){
                case 0:{
                    return "Visa";
                }
                case 1:{
                    return "MasterCard";
                }
                case 2:{
                    return "Discover";
                }
                case 3:{
                    return "Amex";
                }
                case 4:{
                    return "Maestro";
                }
                case 5:{
                    return "Solo";
                }
                default:{
                    return "";
                }
            }
        }

        /// <summary>
        /// Returns the index of the first literal for which F gives 0. Unmatched text returns 0, so
        /// CardTypeName turns it back into Visa.
        /// </summary>
        public int ParseCardType(string value)
        {
            if (F(value,"Visa")==0)
            {
                return 0;
            }
            if (F(value,"MasterCard")==0)
            {
                return 1;    
            }
            if (F(value,"Discover")==0)
            {
                return 2;    
            }
            if (F(value,"Amex")==0)
            {
                return 3;    
            }
            if (F(value,"Maestro")==0)
            {
                return 4;
            }
            if (F(value,"Solo")==0)
            {
                return 5;
            }
            return 0;    
        }

        /// <summary>
        /// Returns 0 to 4 for Active, Pending, Cancelled, Suspended and Expired. Unmatched text
        /// also returns 0, so GetProfileStatus cannot tell it apart from Active.
        /// </summary>
        public int ParseProfileStatus(string value)
        {
            if (F(value,"Active")==0)
            {
                return 0;
            }
            if (F(value,"Pending")==0)
            {
                return 1;    
            }
            if (F(value,"Cancelled")==0)
            {
                return 2;    
            }
            if (F(value,"Suspended")==0)
            {
                return 3;    
            }
            if (F(value,"Expired")==0)
            {
                return 4;
            }
            return 0;
        }

        /// <summary>
        /// The id check runs before requestMode changes, so a rejected call leaves the mode and the
        /// recorded id as they were. The amount is stored without checks, and mode 1 passes AMT
        /// only when its h() is positive.
        /// </summary>
        public void BillOutstanding(string id,string amount)
        {
            if (y(id)==0)
            {
                throw new ApiException(2203,"A ProfileId is required for this action.");
            }
            requestMode=1;
            requestProfileId.R(id);
            billAmount.R(amount);
            base.ExecuteMethod("BillOutstandingAmount");
        }

        /// <summary>
        /// Cancel, Reactivate and Suspend differ only in the ACTION literal; all three use mode 4
        /// and the same method name.
        /// </summary>
        public void CancelProfile(string id)
        {
            if (y(id)==0)
            {
                throw new ApiException(2203,"A ProfileId is required for this action.");
            }
            requestMode=4;
            requestProfileId.R(id);
            statusAction.R("Cancel");
            base.ExecuteMethod("ManageRecurringPaymentsProfileStatus");
        }

        /// <summary>
        /// This is the only action without an id check; mode 2 passes the whole profile body.
        /// </summary>
        public void CreateProfile()
        {
            requestMode=2;
            base.ExecuteMethod("CreateRecurringPaymentsProfile");
        }

        /// <summary>
        /// In mode 3, ApplyRequestParameters passes only PROFILEID and TOKEN, and
        /// ReadResponseHeaders reads the full profile.
        /// </summary>
        public void GetProfileDetails(string id)
        {
            if (y(id)==0)
            {
                throw new ApiException(2203,"A ProfileId is required for this action.");
            }
            requestMode=3;
            requestProfileId.R(id);
            base.ExecuteMethod("GetRecurringPaymentsProfileDetails");
        }

        public void ReactivateProfile(string id)
        {
            if (y(id)==0)
            {
                throw new ApiException(2203,"A ProfileId is required for this action.");
            }
            requestMode=4;
            requestProfileId.R(id);
            statusAction.R("Reactivate");
            base.ExecuteMethod("ManageRecurringPaymentsProfileStatus");
        }

        public void SuspendProfile(string id)
        {
            if (y(id)==0)
            {
                throw new ApiException(2203,"A ProfileId is required for this action.");
            }
            requestMode=4;
            requestProfileId.R(id);
            statusAction.R("Suspend");
            base.ExecuteMethod("ManageRecurringPaymentsProfileStatus");
        }

        /// <summary>
        /// Mode 5 passes NOTE, ADDITIONALBILLINGCYCLES, OUTSTANDINGAMT and AUTOBILLOUTAMT ahead of
        /// the shared profile body.
        /// </summary>
        public void UpdateProfile(string id)
        {
            if (y(id)==0)
            {
                throw new ApiException(2203,"A ProfileId is required for this action.");
            }
            requestMode=5;
            requestProfileId.R(id);
            base.ExecuteMethod("UpdateRecurringPaymentsProfile");
        }

        /// <summary>
        /// Finds the entry by name with field.r. For read-write entries, a true field.M() returns
        /// the stored text; otherwise field.P() is stored and "" is returned at the end.
        /// OptionalCollectedAmount and AddressStatus have no write branch, so a write to them
        /// changes nothing and returns "". Names that match no entry go to base.ResolveField.
        /// </summary>
        protected internal override string ResolveField(RequestContext field)
        {
            if (field.r("TrialBillingPeriod"))
            {
                if (field.M())
                    return this.trialBillingPeriod.R();
                this.trialBillingPeriod.R(field.P());
            }
            else if (field.r("ParseProfileResponse"))
            {
                if (field.M())
                    throw new ApiException(-1,"ParseProfileResponse is write-only.");
                // requestMode is set to 3 before ReadResponseHeaders runs so that it reads the
                // full profile; it stays 3 afterwards. The written text goes to
                // base.SetServiceName, and then base.ApplyAuth, ReadResponseHeaders and
                // base.ValidateResponse run in that order.
                requestMode=3;
                base.SetServiceName(field.P());
                base.ApplyAuth();
                ReadResponseHeaders();
                base.ValidateResponse();
                return "";
            }
            else if (field.r("TrialBillingFrequency"))
            {
                if (field.M())
                    return trialBillingFrequency.R();
                trialBillingFrequency.R(field.P());
            }
            else if (field.r("TrialBillingTotalCycles"))
            {
                if (field.M())
                    return this.trialTotalCycles.R();
                this.trialTotalCycles.R(field.P());
            }
            else if (field.r("TrialBillingAmount"))
            {
                if (field.M())
                    return trialAmount.R();
                trialAmount.R(field.P());
            }
            else if (field.r("ShipToName"))
            {
                if (field.M())
                    return shipToName.R();
                shipToName.R(field.P());
            }
            else if (field.r("ShipToStreet"))
            {
                if (field.M())
                    return this.shipToStreet.R();
                this.shipToStreet.R(field.P());
            }
            else if (field.r("ShipToCity"))
            {
                if (field.M())
                    return shipToCity.R();
                shipToCity.R(field.P());
            }
            else if (field.r("ShipToState"))
            {
                if (field.M())
                    return this.shipToState.R();
                this.shipToState.R(field.P());
            }
            else if (field.r("ShipToZip"))
            {
                if (field.M())
                    return shipToZip.R();
                shipToZip.R(field.P());
            }
            else if (field.r("ShipToCountryCode"))
            {
                if (field.M())
                    return shipToCountryCode.R();
                shipToCountryCode.R(field.P());
            }
            else if (field.r("ShipToPhoneNumber"))
            {
                if (field.M())
                    return shipToPhoneNumber.R();
                shipToPhoneNumber.R(field.P());
            }
            else if (field.r("OptionalCollectedAmount"))
            {
                if (field.M())
                    return optionalCollectedAmount.R();
            }
            else if (field.r("AddressStatus"))
            {
                if (field.M())
                    return addressStatus.R();
            }
            else if (field.r("StartMonth"))
            {
                if (field.M())
                    return this.startMonth.R();
                this.startMonth.R(field.P());
            }
            else if (field.r("StartYear"))
            {
                if (field.M())
                    return startYear.R();
                startYear.R(field.P());
            }
            else if (field.r("IssueNumber"))
            {
                if (field.M())
                    return issueNumber.R();
                issueNumber.R(field.P());
            }
            else if (field.r("CyclesRemaining"))
            {
                // Returns the raw response text, not the cyclesRemaining field behind GetAck.
                if (field.M())
                    return base.GetResponseValue("NUMCYCLESREMAINING");
            }
            else {
                return base.ResolveField(field);
            }
            return "";
        }
    }
}
