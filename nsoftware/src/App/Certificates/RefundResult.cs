/*
 * Holds the four refund values from a response, the transaction id and the fee, gross and net
 * amounts, each in its own FieldStore. RefundApi.ReadResponseHeaders passes them in through the
 * setters, which return the store's R result. Clone uses MemberwiseClone, so reference-typed
 * fields are shared with the copy rather than duplicated.
 */
using System;

namespace App.Certificates
{
    internal sealed class RefundResult:System.ICloneable
    {
        private FieldStore feeRefundAmount=new FieldStore();
        private FieldStore grossRefundAmount=new FieldStore();
        private FieldStore netRefundAmount=new FieldStore();
        private FieldStore refundTransactionId=new FieldStore();

        public RefundResult()
        {
        }

        public string GetFeeRefundAmount()
        {
            return feeRefundAmount.R();
        }

        public string GetGrossRefundAmount()
        {
            return grossRefundAmount.R();
        }

        public string GetNetRefundAmount()
        {
            return netRefundAmount.R();
        }

        public string GetRefundTransactionId()
        {
            return refundTransactionId.R();
        }

        public int SetFeeRefundAmount(string value)
        {
            return feeRefundAmount.R(value);
        }

        public int SetGrossRefundAmount(string value)
        {
            return grossRefundAmount.R(value);
        }

        public int SetNetRefundAmount(string value)
        {
            return netRefundAmount.R(value);
        }

        public int SetRefundTransactionId(string value)
        {
            return refundTransactionId.R(value);
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
