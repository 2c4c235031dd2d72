using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Resources;
using Shipping.Tracking;

namespace nsoftware.InShip {
    #region Event Arg Classes
	/// <summary>
	/// Fields are internal so only the Fire methods fill them; handlers see read-only properties.
	/// </summary>
	public class FedextrackErrorEventArgs : System.EventArgs {
		/// <summary>
		/// Charset is filled only when the args are built in FireError. Args built in the other
		/// handlers' catch blocks leave it unset.
		/// </summary>
		internal string Charset;
		internal string _Description;
		internal int _ErrorCode;
		
		/// <summary>
		///Returns the human-readable description of the error encountered.
		///</summary>
		public string Description { get { return _Description; } }

		/// <summary>
		///Returns the error code of the error encountered.
		///</summary>
		public int ErrorCode { get { return _ErrorCode; } }
	}

    public class FedextrackNotificationEventArgs : System.EventArgs {
        internal string Charset;
        internal string _Message;
        
        /// <summary>
        ///The type of message being returned.
        ///</summary>
        public string Message { get { return _Message; } }

	}

	/// <summary>
	/// Only Accept is writable. Its final value is read back into the caller's accept slot after
	/// the handler returns.
	/// </summary>
	public class FedextrackSSLServerAuthenticationEventArgs : System.EventArgs {
		internal string Charset;
		internal byte[] _CertEncodedB;
		internal string _CertSubject;
		internal string _CertIssuer;
		internal string _Status;
		internal bool _Accept;
			   
		/// <summary>
		///The encoded certificate.
		///</summary>
        public byte[] CertEncodedB {get { return _CertEncodedB; } }
        
		/// <summary>
		///The certificate subject.
		///</summary>
        public string CertSubject {get { return _CertSubject; } }
        
		/// <summary>
		///The certificate issuer.
		///</summary>
        public string CertIssuer {get { return _CertIssuer; } }
        
		/// <summary>
		///The status of the certificate.
		///</summary>
        public string Status {get { return _Status; } }
        
		/// <summary>
		///Set this parameter to True to accept the certificate, or False to terminate the current connection.
		///</summary>
        public bool Accept {
			// The getter starts at the verdict passed in by the client.
			get { return _Accept; }
			set { _Accept = value; }
        }
        
	}

	public class FedextrackSSLStatusEventArgs : System.EventArgs {
        internal string Charset;
        internal string _Message;
        
        /// <summary>
        ///Message describing the SSL/TLS status.
        ///</summary>
        public string Message { get { return _Message; } }

	}

    #endregion

}
