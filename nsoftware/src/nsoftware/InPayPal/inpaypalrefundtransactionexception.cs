/*
 * Exception thrown by Refundtransaction. Most of its property accessors and methods catch the
 * internal ApiException and rethrow it wrapped through the internal constructor. The other
 * constructors and GetObjectData pass straight through to InPayPalException, so serialization adds
 * no fields of its own.
 */
using System;
using System.Runtime.Serialization;

namespace nsoftware.InPayPal
{
  [Serializable]
  public class InPayPalRefundtransactionException : InPayPalException
  {
    public InPayPalRefundtransactionException() {}
    public InPayPalRefundtransactionException(String msg) : base(msg) {}
    public InPayPalRefundtransactionException(String msg, Exception e) : base(msg, e) {}
    protected InPayPalRefundtransactionException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
    }

    internal InPayPalRefundtransactionException(App.Certificates.ApiException e) : base(e) {}
  }
}
