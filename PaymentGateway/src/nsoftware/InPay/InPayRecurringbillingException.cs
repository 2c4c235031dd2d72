/*
 * Exception raised for failures in the recurring billing component's gateway layer. It adds no
 * state of its own and passes each constructor and the serialization hook on to InPayException, so
 * anything serialized lives in the base class.
 */
using System;
 
 
 
 
 
 
 
#pragma warning disable 1591
using System.Runtime.Serialization;
using System.Security.Permissions;
namespace nsoftware.InPay {
[Serializable]
public class InPayRecurringbillingException: InPayException
{

			// Attend: Don't add fields to this class!!! It would break the serialization process.

			public InPayRecurringbillingException(): base() {}

	    public InPayRecurringbillingException(string msg): base(msg) {}
	    public InPayRecurringbillingException(string msg, Exception e): base(msg, e) {}
	
        /// <summary>
        /// The serialization infrastructure calls this when it rebuilds the exception, and the base
        /// restores all of its state.
        /// </summary>
        protected InPayRecurringbillingException(SerializationInfo info, StreamingContext context): base(info, context){}
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{ 
			base.GetObjectData(info, context); 
		}



	/// <summary>
	/// Converts a caught GatewayException from the internal layer into this public exception type
	/// by passing it to the base constructor.
	/// </summary>
	internal InPayRecurringbillingException(PaymentGateway.GatewayException e) : base(e){}
}
}
