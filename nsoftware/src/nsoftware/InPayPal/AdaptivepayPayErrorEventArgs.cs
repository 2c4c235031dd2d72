/*
 * Carries one payment error's details as event arguments: each public property reads back an
 * internal field, which code in the same assembly fills in after the parameterless constructor
 * runs.
 */
using System;

namespace nsoftware.InPayPal {
	public class AdaptivepayPayErrorEventArgs : EventArgs {
		public string ErrorCode { get { return _ErrorCode; } }
		public string Message { get { return _Message; } }
		public string Severity { get { return _Severity; } }
		public string RecipientEmail { get { return _RecipientEmail; } }
		public string InvoiceId { get { return _InvoiceId; } }
		public bool Primary { get { return _Primary; } }
	
		/// <summary>
		/// Charset has no public property, and it starts as null like the string fields.
		/// </summary>
		internal string Charset = null;
		internal string _ErrorCode = null;
		internal string _Message = null;
		internal string _Severity = null;
		internal string _RecipientEmail = null;
		internal string _InvoiceId = null;
		internal bool _Primary = false;
	
		public AdaptivepayPayErrorEventArgs() { }
	}
}
