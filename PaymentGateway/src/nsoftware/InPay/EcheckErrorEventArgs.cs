/*
 * Carries an error code and description to error handlers. The fields are filled internally and
 * exposed read-only.
 */
using System;
namespace nsoftware.InPay {
	public class EcheckErrorEventArgs : EventArgs {
		
		public int ErrorCode {
			get {return _ErrorCode;}
		}
		
		public string Description {
			get {return _Description;}
		}
		
		internal string Charset = null;
		internal int _ErrorCode = 0;
		internal string _Description = null;
	}
}
