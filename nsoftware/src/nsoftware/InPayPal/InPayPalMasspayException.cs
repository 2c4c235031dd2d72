/*
 * Exception type raised by the Masspay component. Most Masspay properties and methods catch a
 * library ApiException and rethrow it through the internal constructor, while Transactions throws
 * the base InPayPalException instead. The other constructors and GetObjectData forward unchanged
 * to the base class, so the type serializes like its parent.
 */
using System;
using System.Runtime.Serialization;

namespace nsoftware.InPayPal {
	
	/// <include file='docs.xml' path='docs/InPayPalException/InPayPalException/*'/>
	[ System.Serializable ]
	public class InPayPalMasspayException : InPayPalException {
		
		public InPayPalMasspayException() { }
		public InPayPalMasspayException(string msg) : base(msg) { }
		public InPayPalMasspayException(string msg, Exception e) : base(msg, e) { }
		protected InPayPalMasspayException(System.Runtime.Serialization.SerializationInfo info, StreamingContext context) : base(info, context) { }
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, StreamingContext context) { base.GetObjectData(info, context); }
		/// <summary>
		/// Masspay's members use this to wrap a library ApiException.
		/// </summary>
		internal InPayPalMasspayException(App.Certificates.ApiException e) : base(e) { }
	}

}
