/*
 * Event data that exposes an error code and description read-only; only code in this assembly can
 * set the internal backing fields.
 */
using System;


namespace nsoftware.InShip{
	public class FedexfreightratesErrorEventArgs : EventArgs {
		public int ErrorCode {
			get { return _ErrorCode; }
		}

		public string Description {
			get { return _Description; }
		}

		internal string Charset = null;
		internal int _ErrorCode = 0;
		internal string _Description = null;

		public FedexfreightratesErrorEventArgs() {}
	}

}
