/*
 * Exception raised by the transaction search component's members when an engine call fails. Every
 * constructor forwards straight to InPayPalException, including the serialization constructor and
 * the GetObjectData override needed for round-tripping.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
namespace nsoftware.InPayPal {
[System.Serializable]
public class InPayPalTransactionsearchException : InPayPalException {
	public InPayPalTransactionsearchException() : base() {}
	public InPayPalTransactionsearchException(string msg) : base(msg) {}
	public InPayPalTransactionsearchException(string msg, Exception e) : base(msg, e) {}
	protected InPayPalTransactionsearchException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
	public override void GetObjectData(SerializationInfo info, StreamingContext context) { base.GetObjectData(info, context); }
/// <summary>
/// Wraps an engine ApiException; Transactionsearch uses this constructor in each of its catch
/// blocks except the one in Results.
/// </summary>
internal InPayPalTransactionsearchException(App.Certificates.ApiException e) : base(e) { }
}
}
