/*
 * Exception that the Level II data component raises when its internal gateway layer fails. It adds
 * no state of its own and passes each constructor and the serialization hook on to InPayException.
 */
using System;
 
 
 
 
 
 
 
#pragma warning disable 1591
using System.Runtime.Serialization;
using System.Security.Permissions;
namespace nsoftware.InPay {
[Serializable]
public class InPayLevel2Exception: InPayException
{

			// Attend: Don't add fields to this class!!! It would break the serialization process.

			public InPayLevel2Exception(): base() {}

	    public InPayLevel2Exception(string msg): base(msg) {}
	    public InPayLevel2Exception(string msg, Exception e): base(msg, e) {}
	
        /// <summary>
        /// The serialization infrastructure calls this when it rebuilds the exception, and the base
        /// restores all of its state.
        /// </summary>
        protected InPayLevel2Exception(SerializationInfo info, StreamingContext context): base(info, context){}
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{ 
			base.GetObjectData(info, context); 
		}



	/// <summary>
	/// Level2 uses this to rethrow a caught GatewayException, handing the gateway error to the base
	/// constructor.
	/// </summary>
	internal InPayLevel2Exception(PaymentGateway.GatewayException e) : base(e){}
}
}
