/*
 * Charges an order through a card gateway or PayPal, and refunds earlier transactions, using the
 * nsoftware InPay and InPayPal components. GetPayment builds the billing address and card details
 * from the order and collects name/value payment settings, either per user (websiteId 0) or per
 * website entity. It then picks PayPalService, GatewayService or an immediate approval from the
 * payment type name, and copies the outcome into a business-layer PaymentResult. Each refund
 * method configures a fresh component with the caller's credentials and issues a single refund. It
 * reports the outcome through BillTOName, IsRefundSuccess and ResponseData on a new Order. The
 * data-access fields are created with each Payments instance and reused across calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RenreBex.BO;
using RenreBex.BO.SiteSettings;
using RenreBex.Common;
using nsoftware.InPay;
using nsoftware.InPayPal;
using RenreBex.Payments.Services;
using DealerPortal.Model.Datastructure.CheckOutV2;

namespace RenreBex.Payments
{
    public class Payments
    {
        /// <summary>
        /// Reads the per-user site settings; GetPayment uses the resulting rows only when websiteId
        /// is 0.
        /// </summary>
        private RenreBex.DAL.SiteSettings objSiteSettingsBLL = new RenreBex.DAL.SiteSettings();
        /// <summary>
        /// Resolves the payment entity for a website and loads that entity's settings in the
        /// website branch of GetPayment.
        /// </summary>
        private RenreBex.DAL.DealerPortal.Website ObjWebsite = new RenreBex.DAL.DealerPortal.Website();
        /// <summary>
        /// A separate instance of the same data-access type, used only to load settings for the
        /// PayPal Express path.
        /// </summary>
        private RenreBex.DAL.DealerPortal.Website objManager = new RenreBex.DAL.DealerPortal.Website();
        /// <summary>
        /// Returns a PaymentResult whose fields come from whichever processor handled the order. A
        /// zero total or an "account payment" type is approved with PaymentId "0" and contacts no
        /// processor. The returned object also records websiteId, the order's customer ID and the
        /// local time of the call.
        /// </summary>
        public RenreBex.BO.PaymentResult GetPayment(int websiteId, RenreBex.BO.Order order, int userId)
        {
            // State is filled with the state's numeric ID as text, not its name, while City and
            // Country come from ToString on their objects.
            AddressModel address = new AddressModel()
            {
                Address = order.Address.AddressInfo,
                City = order.Address.City.ToString(),
                Country = order.Address.Country.ToString(),
                ZipCode = order.Address.ZipCode,
                FirstName = order.Address.FirstName,
                LastName = order.Address.LastName,
                State = order.Address.State.ID.ToString(),
                PhoneNumber = order.Address.PhoneNumber,
                Email = order.Customer.EmailID
            };
            // Expiry month and year are converted before any processor is chosen, so a non-numeric
            // expiry string throws FormatException here even for orders that are later approved
            // without a charge.
            CardDetails cardDetails = new CardDetails()
            {
                Number = order.Payment.PaymentCardType.CardNumber,
                CVV = order.Payment.PaymentCardType.CVC,
                ExpMonth = Convert.ToInt32(order.Payment.PaymentCardType.ExpiryMonth),
                ExpYear = Convert.ToInt32(order.Payment.PaymentCardType.ExpiryYear)
            };


            // For eCommerce Settings.
            SiteSetting[] ObjSettings = null;
            RenreBex.BO.DealerPortal.Website objWebsite = null;
            // Settings are loaded for userId on every call. ObjSettings is filled only when
            // ValidateDataSet accepts the dataset, with one SiteSetting per row of the first
            // table.
            DataSet DsSettings = objSiteSettingsBLL.GetAllSiteSettingEntity(userId);
            if (Utility.ValidateDataSet(DsSettings))
            {
                DataTable DtSettings = DsSettings.Tables[0];
                int RecordCount = DtSettings.Rows.Count;
                ObjSettings = new SiteSetting[RecordCount];
                for (int i = 0; i < RecordCount; i++)
                {
                    ObjSettings[i] = new SiteSetting(new CDataRow(DtSettings.Rows[i]));
                }
            }
            List<PaymentConfiguration> param = new List<PaymentConfiguration>();
            // websiteId 0 selects the user-level settings. Here each PaymentConfiguration takes
            // its Name from ConfigName, whereas the website branch below uses Name.
            if (websiteId == 0)
            {
                foreach (var settings in ObjSettings)
                {
                    PaymentConfiguration ip = new PaymentConfiguration()
                    {
                        Id = settings.ID,
                        Name = settings.ConfigName,
                        Value = settings.Value
                    };
                    param.Add(ip);
                }
            }
            else
            {
                // The entity lookup is keyed by website and the trimmed payment type name. Only
                // the first returned row's EntityId is used to fetch the website's settings.
                var DscGetEntityIdbyWebsiteId = ObjWebsite.GetEntityIDByWebsiteId(websiteId, order.Payment.Type.Name.Trim());
                int rowscount = DscGetEntityIdbyWebsiteId.Tables[0].Rows.Count;
                var GetEntityIdbyWebsiteId = new SiteSetting[rowscount];
                for (int i = 0; i < rowscount; i++)
                {
                    GetEntityIdbyWebsiteId[i] =
                        new SiteSetting(new CDataRow(DscGetEntityIdbyWebsiteId.Tables[0].Rows[i]));
                }
                var dsWebsiteSetting = ObjWebsite.GetAllSettingByWebsiteId(websiteId,
                    GetEntityIdbyWebsiteId.FirstOrDefault().EntityId);
                if (Utility.ValidateDataSet(dsWebsiteSetting))
                {
                    // The first settings row also populates the Website object itself, and every
                    // row, including the first, becomes one SiteSetting attached to it.
                    objWebsite = new RenreBex.BO.DealerPortal.Website(new CDataRow(dsWebsiteSetting.Tables[0].Rows[0]));
                    int RecordCount = dsWebsiteSetting.Tables[0].Rows.Count;
                    SiteSetting[] objSettings = new SiteSetting[RecordCount];
                    for (int i = 0; i < RecordCount; i++)
                    {
                        objSettings[i] = new SiteSetting(new CDataRow(dsWebsiteSetting.Tables[0].Rows[i]));
                    }

                    objWebsite.SitesettngWebsite = objSettings;
                }
               
                // The attached website settings become the configuration list handed to the
                // processor services.
                foreach (var settings in objWebsite.SitesettngWebsite)
                {
                    PaymentConfiguration ip = new PaymentConfiguration()
                    {
                        Id = settings.ID,
                        Name = settings.Name,
                        Value = settings.Value
                    };
                    param.Add(ip);
                }
            }
            DealerPortal.Model.Datastructure.CheckOutV2.PaymentResult IPayment = new DealerPortal.Model.Datastructure.CheckOutV2.PaymentResult();
            // The Checkout bundles the billing address, card and order total; GrandTotal decides
            // below whether any charge is attempted.
            Checkout transaction = new Checkout()
            {
                BillToAddress = address,
                PaymentCard = cardDetails,
                GrandTotal = order.Total
            };
            PayPalService paypalService = new PayPalService();
            
           
            if (order != null)
            {
                if (order.Payment != null)
                {
                    if (transaction.GrandTotal != decimal.Zero)
                    {
                        // The PayPal, PayPal Express and account payment checks lowercase the type
                        // name, so "PayPal" matches "paypal". The gateway switch further down
                        // compares exact, case-sensitive names.
                        if (order.Payment.Type.Name.ToLower() == "paypal")
                        {
                            var gateway =
                                (IchargeGateways)Enum.Parse(typeof(IchargeGateways), order.Payment.Type.Name);
                                IPayment = paypalService.DoDirectPayment(transaction, param);
                        }
                        else if (order.Payment.Type.Name.ToLower() == "paypalexpress")
                        {

                            // For PayPal Express, settings stored under entity 6 for this website
                            // replace objWebsite when the dataset is valid. DoExpressCheckout
                            // receives that Website together with the configuration list built
                            // earlier.
                            var DsWebSetings = objManager.GetAllSettingByWebsiteId(websiteId, 6);
                            if (Utility.ValidateDataSet(DsWebSetings))
                            {
                                objWebsite= new RenreBex.BO.DealerPortal.Website(new CDataRow(DsWebSetings.Tables[0].Rows[0]));
                                int RecordCount = DsWebSetings.Tables[0].Rows.Count;
                                SiteSetting[] objSettings = new SiteSetting[RecordCount];
                                for (int i = 0; i < RecordCount; i++)
                                {
                                    objSettings[i] = new SiteSetting(new CDataRow(DsWebSetings.Tables[0].Rows[i]));
                                }

                                objWebsite.SitesettngWebsite = objSettings;
                            }
                            IPayment = paypalService.DoExpressCheckout(transaction, param, objWebsite);
                        }
                        
                        else if (order.Payment.Type.Name.ToLower() == "account payment")
                        {
                            // Account payments are marked approved without contacting any
                            // processor, with PaymentId "0" as the placeholder identifier.
                            IPayment.Approved = true;
                            IPayment.PaymentId = "0";
                        }
                        else
                        {
                            GatewayService service = new GatewayService();
                            var gateway =
                                (IchargeGateways)Enum.Parse(typeof(IchargeGateways), order.Payment.Type.Name);
                            // Each listed gateway passes the same transaction, configuration list
                            // and parsed gateway value to GatewayService.DoTransaction. A name not
                            // listed leaves IPayment as the empty result created above.
                            switch (order.Payment.Type.Name)
                            {
                                case "gwAuthorizeNet":
                                    
                                    order.Payment.Type.Name = "gwAuthorizeNet";
                                    IPayment = service.DoTransaction(transaction,param, gateway);
                                    break;
                                case "gwFirstDataE4":
                                   
                                    order.Payment.Type.Name = "gwFirstDataE4";
                                    IPayment = service.DoTransaction(transaction, param, gateway);
                                    break;
                                case "gwUSAePay":
                                   
                                    order.Payment.Type.Name = "gwUSAePay";
                                    IPayment = service.DoTransaction(transaction, param, gateway);
                                    break;
                                case "gwStripe":

                                    order.Payment.Type.Name = "gwStripe";
                                    IPayment = service.DoTransaction(transaction, param, gateway);
                                    break;
                                case "gwQBMS":

                                    order.Payment.Type.Name = "gwQBMS";
                                    IPayment = service.DoTransaction(transaction, param, gateway);
                                    break;
                            }

                        }
                    }
                    else
                    {
                        // A zero grand total is treated as approved with PaymentId "0", so a fully
                        // discounted order reaches no processor.
                        IPayment.Approved = true;
                        IPayment.PaymentId = "0";
                    }
                }
            }
            
            // The processor's result is copied field by field into the business-layer
            // PaymentResult. CustomerId comes from the order rather than from the processor.
            var payment = new RenreBex.BO.PaymentResult()
            {
                ApprovalCode = IPayment.ApprovalCode,
                AVSResult = IPayment.AVSResult,
                ApprovedAmount = IPayment.ApprovedAmount,
                Code = IPayment.Code,
                CustomerId = order.Customer.ID,
                CVVResult = IPayment.CVVResult,
                Data = IPayment.Data,
                ErrorCode = IPayment.ErrorCode,
                ErrorText = IPayment.ErrorText,
                TransactionDate = DateTime.Now,
                PaymentError = IPayment.PaymentError,
                PaymentSuccess = IPayment.PaymentSuccess,
                ProcessorCode = IPayment.ProcessorCode,
                Text = IPayment.Text,
                TransactionId = IPayment.TransactionId,
                WebsiteId = websiteId,
                Approved = IPayment.Approved,
                CardType = IPayment.CardType
            };
            return payment;
        }

        /// <summary>
        /// Issues a PayPal refund through the InPayPal Refundtransaction component, authenticated
        /// with the supplied URL, user, password and signature. Success is decided by the Ack
        /// string compared case-insensitively with "success".
        /// </summary>
        public RenreBex.BO.Order OrderPaypalRefund(int websiteId, decimal refundedAmount, string transationId, string cardNumber,
            string GatewayURL, string Username, string Password, string Signature, int userId)
        {
            RenreBex.BO.Order o = new RenreBex.BO.Order();
            try
            {
                Refundtransaction obj = new Refundtransaction();
                obj.RuntimeLicense =
                    @"YOUR_INPAYPAL_RUNTIME_LICENSE";
                obj.URL = GatewayURL;
                obj.User = Username;
                obj.Password = Password;
                obj.Signature = Signature;
                // The refund is always sent as partial, with the amount text produced by
                // Utility.ToString from refundedAmount.
                obj.RefundType = RefundtransactionRefundTypes.rtyPartial;
                obj.Amount = Utility.ToString(refundedAmount);
                obj.Refund(transationId);
                if (obj.Ack.ToLower() == "success")
                {
                    // On success, BillTOName carries a readable approval message that includes the
                    // refund's transaction ID from the response.
                    o.BillTOName = "Refund Transaction has been Approved.Transaction Id :" + obj.Response.TransactionId;
                    o.IsRefundSuccess = true;
                }
                else
                {
                    // On failure, BillTOName holds the raw Ack value so the caller can show what
                    // PayPal returned.
                    o.BillTOName = obj.Ack;
                    o.IsRefundSuccess = false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown; the caller then receives an Order whose
                // refund fields were never set.
                Log.Instance.Write(ex);
            }
            return o;
        }


        /// <summary>
        /// Refunds a card transaction through an InPay Icharge component whose gateway is chosen
        /// from paymentEnum. A paymentEnum not matched by any case leaves Gateway unchanged. The
        /// result and exception handling mirror OrderPaypalRefund, except that the outcome comes
        /// from charge.Response.
        /// </summary>
        public RenreBex.BO.Order OrderRefund(int websiteId, decimal refundedAmount, string transationId, string cardNumber,
            string paymentEnum, string merchantLogin, string merchantPassword, int userId, string GatewayURL)
        {
            RenreBex.BO.Order o = new RenreBex.BO.Order();
            try
            {
                Icharge charge = new Icharge();
                charge.RuntimeLicense =
                    @"YOUR_INPAY_RUNTIME_LICENSE";
                switch (paymentEnum)
                {
                    // Gateways differ in what they need: Authorize.Net also receives the card
                    // number, USAePay gets a HashSecret config built from merchantPassword, and
                    // QBMS has the transaction ID set on the component as well as passed to
                    // Refund.
                    case "gwAuthorizeNet":
                        charge.Gateway = IchargeGateways.igwAuthorizeNet;
                        charge.GatewayURL = GatewayURL;
                        charge.Card.Number = cardNumber;
                        break;
                    case "gwPayJunction":
                        charge.Gateway = IchargeGateways.igwPayJunction;
                        charge.GatewayURL = GatewayURL;
                        break;
                    case "gwPlugNPay":
                        charge.Gateway = IchargeGateways.igwPlugNPay;
                        break;
                    case "gwFirstDataE4":
                        charge.Gateway = IchargeGateways.igwFirstDataE4;
                        break;
                    case "pj-ql-01p":
                        charge.Gateway = IchargeGateways.igwSkipJack;
                        break;
                    case "gwUSAePay":
                        charge.Gateway = IchargeGateways.igwUSAePay;
                        charge.GatewayURL = GatewayURL;
                        charge.Config("HashSecret=" + merchantPassword);
                        break;
                    case "gwQBMS":
                        charge.Gateway = IchargeGateways.igwQBMS;
                        charge.GatewayURL = GatewayURL;
                        charge.TransactionId = transationId;
                        break;
                    case "gwCyberSource":
                        charge.Gateway = IchargeGateways.igwCyberSource;
                        charge.GatewayURL = GatewayURL;
                        break;
                    case "gwStripe":
                        charge.Gateway = IchargeGateways.igwStripe;
                        break;
                }
                // Login and password are assigned after the switch, so they apply to whichever
                // gateway was selected.
                charge.MerchantLogin = merchantLogin;
                charge.MerchantPassword = merchantPassword;

                string refunAmout = Utility.ToString(refundedAmount);

                // Stripe expects the amount in the smallest currency unit. The decimal text is
                // parsed, multiplied by 100 and rounded to the nearest integer, so 12.34 is sent
                // as "1234".
                if (paymentEnum == "gwStripe")
                {
                    int refunStripeAmout = Convert.ToInt32(Convert.ToDouble(refunAmout) * 100);
                    charge.Refund(transationId, Utility.ToString(refunStripeAmout));
                }
                else
                {
                    // Every other gateway receives the amount as decimal text without scaling.
                    charge.Refund(transationId, Utility.ToString(refunAmout));
                }
                // Response.Approved alone decides success. BillTOName gets either an approval
                // message with the new transaction ID or the gateway's response text, and
                // ResponseData keeps the raw response in both cases.
                if (charge.Response.Approved)
                {
                    o.BillTOName = "Refund Transaction has been Approved.Transaction Id :" + charge.Response.TransactionId;
                    o.IsRefundSuccess = charge.Response.Approved;
                    o.ResponseData = charge.Response.Data;
                    Log.Instance.Write("Refund Success");
                }
                else
                {
                    o.BillTOName = charge.Response.Text;
                    o.IsRefundSuccess = charge.Response.Approved;
                    o.ResponseData = charge.Response.Data;
                    Log.Instance.Write("Refund Failed");
                }
               
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
            }
            return o;
        }
        /// <summary>
        /// Refunds through an InPay Icharge component, but only "gwUSAePay" selects a gateway and
        /// URL, and only MerchantLogin is set. The amount is sent as unscaled decimal text. Results
        /// are reported, and exceptions logged, the same way as in OrderRefund.
        /// </summary>
        public RenreBex.BO.Order FidelityOrderRefund(int websiteId, decimal refundedAmount, string transationId, string cardNumber, string paymentEnum,
            string merchantLogin, string merchantPassword, int userId, string GatewayURL)
        {
            RenreBex.BO.Order o = new RenreBex.BO.Order();
            try
            {
                Icharge charge = new Icharge();
                charge.RuntimeLicense =
                    @"YOUR_INPAY_RUNTIME_LICENSE";
                if (paymentEnum == "gwUSAePay")
                {
                    charge.Gateway = IchargeGateways.igwUSAePay;
                    charge.GatewayURL = GatewayURL;
                }
                charge.MerchantLogin = merchantLogin;

                string refunAmout = Utility.ToString(refundedAmount);
                charge.Refund(transationId, Utility.ToString(refunAmout));
                // Response.Approved decides IsRefundSuccess; BillTOName gets the approval message
                // with the transaction ID or the gateway's text, and ResponseData keeps the raw
                // response.
                if (charge.Response.Approved)
                {
                    o.BillTOName = "Refund Transaction has been Approved.Transaction Id :" + charge.Response.TransactionId;
                    o.IsRefundSuccess = charge.Response.Approved;
                    o.ResponseData = charge.Response.Data;
                }
                else
                {
                    o.BillTOName = charge.Response.Text;
                    o.IsRefundSuccess = charge.Response.Approved;
                    o.ResponseData = charge.Response.Data;
                }
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
            }
            return o;
        }

    }
}
