/*
 * Carries certificate details to server-authentication handlers. Accept is the only writable
 * member, so a handler can decide whether to accept the certificate.
 */
using System;
namespace nsoftware.InPay {
	public class EcheckSSLServerAuthenticationEventArgs : EventArgs {
		
		public byte[] CertEncodedB {
			get {return _CertEncodedB;}
		}
		public string CertEncoded {
			// Decodes the raw certificate bytes as text using the Charset set by the firing
			// component.
			get {return PaymentGateway.TextConverter.BytesToString(CertEncodedB, Charset); }
		}
		
		public string CertSubject {
			get {return _CertSubject;}
		}
		
		public string CertIssuer {
			get {return _CertIssuer;}
		}
		
		public string Status {
			get {return _Status;}
		}
		
		public bool Accept {
			get {return _Accept;}
			set {_Accept = value;}
		}
		
		internal string Charset = null;
		internal byte[] _CertEncodedB = null;
		internal string _CertSubject = null;
		internal string _CertIssuer = null;
		internal string _Status = null;
		internal bool _Accept = false;
	}
}
