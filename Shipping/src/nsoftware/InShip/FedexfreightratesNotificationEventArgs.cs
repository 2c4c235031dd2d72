/*
 * Event data carrying one message, which handlers can read but only this assembly can set.
 */
using System;


namespace nsoftware.InShip{
	public class FedexfreightratesNotificationEventArgs : EventArgs {
		public string Message {
			get { return _Message; }
		}

		internal string Charset = null;
		internal string _Message = null;

		public FedexfreightratesNotificationEventArgs() {}
	}

}
