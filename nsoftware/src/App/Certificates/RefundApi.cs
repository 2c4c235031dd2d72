/*
 * Requests a refund for one transaction through ApiCallBase and collects the refund amounts in a
 * RefundResult. RequestRefund records the transaction id and calls base.ExecuteMethod. The
 * ApplyRequestParameters override passes the id, refund type, currency, amount and note to q. The
 * ReadResponseHeaders override copies four response values into the result. ResetState restores
 * type 0, an empty amount and note, and USD as the currency.
 */
using System;

namespace App.Certificates
{
    internal sealed class RefundApi:ApiCallBase
    {
        private FieldStore amount=new FieldStore();
        private int refundType;
        private FieldStore currencyCode=new FieldStore();
        private FieldStore note=new FieldStore();
        private FieldStore transactionId=new FieldStore();
        private RefundResult result=new RefundResult();
        private ErrorNotifier errorNotifier=null;
        /// <summary>
        /// Forwards only when the owner implemented ErrorNotifier at construction.
        /// </summary>
        public override void OnError(int code, string message)
        {
            if (errorNotifier != null)
                errorNotifier.FireError(code, message);
        }
        /// <summary>
        /// ResetState runs here, and an ApiException from it is caught and dropped.
        /// </summary>
        public RefundApi(object owner,object context):
            base(owner,context)
        {
            if (owner is ErrorNotifier)
                errorNotifier=(ErrorNotifier)owner;
            try
            {
                ResetState();
            }
            catch(ApiException)
            {
            }
        }

        /// <summary>
        /// Returns the amount text; ExecuteMethod(string) is its setter.
        /// </summary>
        public string GetSubject()
        {
            return this.amount.R();
        }

        public string GetCurrencyCode()
        {
            return currencyCode.R();
        }

        public string GetNote()
        {
            return note.R();
        }

        public int GetRefundType()
        {
            return refundType;
        }

        /// <summary>
        /// Passes its argument to amount, so RequestRefund uses base.ExecuteMethod to reach the
        /// base member.
        /// </summary>
        public int ExecuteMethod(string value)
        {
            return this.amount.R(value);
        }

        /// <summary>
        /// Passes its argument to currencyCode, which ResetState sets to USD.
        /// </summary>
        public int SetSignature(string value)
        {
            return currencyCode.R(value);
        }

        /// <summary>
        /// Passes its argument to note, which GetNote reads back.
        /// </summary>
        public int SetSubject(string value)
        {
            return note.R(value);
        }

        /// <summary>
        /// Values outside 0 to 2 throw ApiException 2202 before assignment, so the previous type
        /// stays in place.
        /// </summary>
        public int SetRefundType(int value)
        {
            if (!(value>=0 && value<=2))
                throw new ApiException(2202, "Invalid value for Refund Type. Please see documentation for acceptable values.");
            refundType=value;
            return 0;
        }

        /// <summary>
        /// Returns the RefundResult instance itself, the same object that ReadResponseHeaders
        /// writes into on every call.
        /// </summary>
        public RefundResult GetPassword()
        {
            return result;
        }

        public override void ResetState(){
            SetRefundType(0);
            SetSubject("");
            ExecuteMethod("");
            this.SetSignature("USD");
            transactionId.v();
            iH("https://api-3t.paypal.com/nvp");
            base.ResetState();
        }

        public void RequestRefund(string id)
        {
            transactionId.R(id);
            base.ExecuteMethod("RefundTransaction");
        }

        protected internal override int ApplyRequestParameters()
        {
            // TRANSACTIONID and REFUNDTYPE reach q every time; currency, amount and note are
            // passed only when their h() is positive.
            q("TRANSACTIONID",transactionId.R());
            q("REFUNDTYPE",RefundTypeName(GetRefundType()));
            if (currencyCode.h()>0)
            {
                q("CURRENCYCODE",currencyCode.R());
            }
            if (this.amount.h()>0)
            {
                q("AMT",this.amount.R());
            }
            if (note.h()>0)
            {
                q("NOTE",note.R());
            }
            return base.ApplyRequestParameters();
        }

        /// <summary>
        /// All four values are passed to the result on every call, with no presence check, so a key
        /// missing from a response replaces the earlier value with whatever GetResponseValue
        /// returns.
        /// </summary>
        protected internal override int ReadResponseHeaders()
        {
            result.SetRefundTransactionId(GetResponseValue("REFUNDTRANSACTIONID"));
            result.SetFeeRefundAmount(GetResponseValue("FEEREFUNDAMT"));
            result.SetGrossRefundAmount(GetResponseValue("GROSSREFUNDAMT"));
            result.SetNetRefundAmount(GetResponseValue("NETREFUNDAMT"));
            return base.ReadResponseHeaders();
        }

        /// <summary>
        /// Only 0 and 1 have literals; every other value, including 2, which SetRefundType accepts,
        /// gives the empty string.
        /// </summary>
        private string RefundTypeName(int type)
        {
            switch(type){
                case 0:{
                    return "Full";
                }
                case 1:{
                    return "Partial";
                }
                default:{
                    return "";
                }
            }
        }
    }
}
