/*
 * Event data carrying one SSL status message, which handlers can read but only this assembly can
 * set.
 */
using System;


namespace nsoftware.InShip{
	public class FedexfreightratesSSLStatusEventArgs : EventArgs {
		public string Message {
			get { return _Message; }
		}

		internal string Charset = null;
		internal string _Message = null;

		public FedexfreightratesSSLStatusEventArgs() {}
	}

}
