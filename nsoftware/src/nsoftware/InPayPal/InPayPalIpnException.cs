/*
 * Exception raised by Ipn's members when an engine call fails; it carries no extra state, so each
 * constructor and GetObjectData only defer to InPayPalException.
 */
namespace nsoftware.InPayPal
{
	using System;
	using System.Runtime.Serialization;
	using System.Security.Permissions;

	[Serializable]
	public class InPayPalIpnException : InPayPalException
	{
		public InPayPalIpnException()
		{
		}

		public InPayPalIpnException(string msg) : base(msg)
		{
		}

		public InPayPalIpnException(string msg, Exception e) : base(msg, e)
		{
		}

		protected InPayPalIpnException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Used by Ipn's members to rethrow a caught ApiException as this public type.
		/// </summary>
		internal InPayPalIpnException(App.Certificates.ApiException e) : base(e)
		{
		}
	}
}
