/*
 * Carries a status message to SSL progress handlers, exposed read-only.
 */
using System;
namespace nsoftware.InPay {
	public class EcheckSSLStatusEventArgs : EventArgs {
		
		public string Message {
			get {return _Message;}
		}
		
		internal string Charset = null;
		internal string _Message = null;
	}
}
