using System;
using Shipping.Tracking;



namespace nsoftware.InShip{
	/// <summary>
	/// The argument passed to the ServerAuthentication event.
	/// </summary>
	public class UpsfreightratesSSLServerAuthenticationEventArgs : System.EventArgs {

		/// <summary>
		/// Null unless the component assigns it before raising the event.
		/// </summary>
		internal string Charset = null;

		/// <summary>
		/// The server certificate.
		/// </summary>
		public byte[] CertEncodedB { get  { return _CertEncodedB; } }

		/// <summary>
		/// CertEncoded is rebuilt from these bytes and Charset each time it is read, so changes to
		/// either field show up in the text form.
		/// </summary>
		internal byte[] _CertEncodedB = null;

		/// <summary>
		/// A text representation of the server certificate.
		/// </summary>
		public string CertEncoded { get  { return CertificateTextConverter.X(CertEncodedB, Charset); } }

		/// <summary>
		/// The subject of the certificate used for authentication.
		/// </summary>
		public string CertSubject { get  { return _CertSubject; } }

		internal string _CertSubject = null;

		/// <summary>
		/// The certificate issuer (authority).
		/// </summary>
		public string CertIssuer { get  { return _CertIssuer; } }

		internal string _CertIssuer = null;

		/// <summary>
		/// The status message from the certificate validation.
		/// </summary>
		public string Status { get  { return _Status; } }

		internal string _Status = null;

		/// <summary>
		/// Set this to true to accept the server certificate or false to decline the certificate and abort the connection.
		/// </summary>
		public bool Accept {
			get {
				return _Accept;
			}
			set {
				_Accept = value;
			}
		}

		/// <summary>
		/// Defaults to false, so the certificate stays declined unless an event handler sets Accept
		/// to true.
		/// </summary>
		internal bool _Accept = false;

		public UpsfreightratesSSLServerAuthenticationEventArgs() {}
	}
}
