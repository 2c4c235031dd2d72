/*
 * Defines the exception thrown for card validator failures and the argument object passed with its
 * error events. The exception adds no state of its own: every constructor and its serialization
 * defer to InPayException. The event arguments expose the code and description read-only, and only
 * code in the same assembly fills their fields.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Security;
using System.ComponentModel;

namespace nsoftware.InPay {
[Serializable]
public class InPayCardvalidatorException : InPayException {

	#region Constructors

	public InPayCardvalidatorException() { }

	public InPayCardvalidatorException(string msg) : base(msg) { }

	public InPayCardvalidatorException(string msg, Exception e) : base(msg, e) { }

	protected InPayCardvalidatorException(SerializationInfo info, StreamingContext context) : 
		base(info, context) { }

	[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
	public override void GetObjectData(SerializationInfo info, StreamingContext context) {
		base.GetObjectData(info, context);
	}
	#endregion

	/// <summary>
	/// Lets same-assembly code turn an engine GatewayException into this public exception type.
	/// </summary>
	internal InPayCardvalidatorException(PaymentGateway.GatewayException e) : base (e) {}
}

	public class CardvalidatorErrorEventArgs : EventArgs {
		/// <summary>
		/// Filled by the raising code from the engine's charset and not exposed publicly.
		/// </summary>
		internal string Charset = null;

		public int ErrorCode {
			get {
				return _ErrorCode;
			}
		}
		internal int _ErrorCode = 0;

		public string Description {
			get {
				return _Description;
			}
		}
		internal string _Description = null;

	}

}
