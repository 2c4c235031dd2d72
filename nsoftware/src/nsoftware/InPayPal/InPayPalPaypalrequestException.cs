/*
 * Exception type for the Paypalrequest component, built the same way as the Masspay one. The
 * public constructors take an optional message and inner exception and forward them to
 * InPayPalException. The protected constructor and GetObjectData carry serialization through the
 * base class, and the internal constructor wraps a library ApiException.
 */
using System;
using System.Runtime.Serialization;

namespace nsoftware.InPayPal {
	
	/// <include file='docs.xml' path='docs/InPayPalException/InPayPalException/*'/>
	[ System.Serializable ]
	public class InPayPalPaypalrequestException : InPayPalException {
		
		public InPayPalPaypalrequestException() { }
		public InPayPalPaypalrequestException(string msg) : base(msg) { }
		public InPayPalPaypalrequestException(string msg, Exception e) : base(msg, e) { }
		protected InPayPalPaypalrequestException(System.Runtime.Serialization.SerializationInfo info, StreamingContext context) : base(info, context) { }
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, StreamingContext context) { base.GetObjectData(info, context); }
		/// <summary>
		/// Wraps a library ApiException so callers see a component-specific type.
		/// </summary>
		internal InPayPalPaypalrequestException(App.Certificates.ApiException e) : base(e) { }
	}

}
