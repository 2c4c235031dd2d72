/*
 * Event data describing a server certificate. Handlers read its raw bytes, subject, issuer and
 * status, and Accept is the only property they can set.
 */
using System;


namespace nsoftware.InShip{
	public class FedexfreightratesSSLServerAuthenticationEventArgs : EventArgs {
		public byte[] CertEncodedB {
			get { return _CertEncodedB; }
		}

		public string CertEncoded {
			// Converts the raw bytes to text on every read, using the stored Charset, and does not
			// cache the result.
			get { return Shipping.Tracking.CertificateTextConverter.BytesToString(CertEncodedB, Charset); }
		}

		public string CertSubject {
			get { return _CertSubject; }
		}

		public string CertIssuer {
			get { return _CertIssuer; }
		}

		public string Status {
			get { return _Status; }
		}

		public bool Accept {
			get { return _Accept; }
			set { _Accept = value; }
		}

		internal string Charset = null;
		internal byte[] _CertEncodedB = null;
		internal string _CertSubject = null;
		internal string _CertIssuer = null;
		internal string _Status = null;
		/// <summary>
		/// Accept stays false unless a handler sets it.
		/// </summary>
		internal bool _Accept = false;

		public FedexfreightratesSSLServerAuthenticationEventArgs() {}
	}

}
