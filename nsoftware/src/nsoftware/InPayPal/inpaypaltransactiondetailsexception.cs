/*
 * Exception that wraps an internal ApiException through its internal constructor, or takes a
 * message and an inner exception like any exception. Construction, serialization and GetObjectData
 * all defer to InPayPalException, so it carries no state of its own.
 */
using System;
using System.Runtime.Serialization;

namespace nsoftware.InPayPal
{
  [Serializable]
  public class InPayPalTransactiondetailsException : InPayPalException
  {
    public InPayPalTransactiondetailsException() {}
    public InPayPalTransactiondetailsException(String msg) : base(msg) {}
    public InPayPalTransactiondetailsException(String msg, Exception e) : base(msg, e) {}
    protected InPayPalTransactiondetailsException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
    }

    internal InPayPalTransactiondetailsException(App.Certificates.ApiException e) : base(e) {}
  }
}
