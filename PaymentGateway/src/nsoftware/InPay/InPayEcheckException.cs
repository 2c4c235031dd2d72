using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
namespace nsoftware.InPay {
	/// <summary>
	/// Exception arising in the Check21 component.
	/// </summary>
	[Serializable]
	public class InPayEcheckException : nsoftware.InPay.InPayException {

		public InPayEcheckException() : base() {}

		public InPayEcheckException(string msg)
			: base(msg) {
		}

		public InPayEcheckException(string msg, System.Exception e)
			: base(msg, e) {
		}

		protected InPayEcheckException(SerializationInfo info, StreamingContext context) : base(info, context) {}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
		}
		
		//Maps internal gateway exceptions to InPay exceptions.
		//Not intended for external usage.
		internal InPayEcheckException(PaymentGateway.GatewayException e) :base(e) {}
	}
}
