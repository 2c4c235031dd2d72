using System;



namespace nsoftware.InShip{
	/// <summary>
	/// The argument passed to the SSLStatus event.
	/// </summary>
	public class UpsfreightratesSSLStatusEventArgs : System.EventArgs {

		internal string Charset = null;

		/// <summary>
		/// The status message.
		/// </summary>
		public string Message { get  { return _Message; } }

		internal string _Message = null;

		/// <summary>
		/// The message is set internally after construction, so it stays null until the component
		/// fills it in.
		/// </summary>
		public UpsfreightratesSSLStatusEventArgs() {}
	}
}
