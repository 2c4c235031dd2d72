/*
 * Event-argument classes for the Paypalrequest component, shaped like the Masspay ones. Public
 * read-only properties sit over internal fields that the component fills in before raising each
 * event. Charset holds the text encoding that CertEncoded uses to turn certificate bytes into a
 * string. In the server-authentication args, Accept is the one writable member, through which a
 * handler reports its decision back to the component.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.CompilerServices;


namespace nsoftware.InPayPal {
	public class PaypalrequestErrorEventArgs : EventArgs {
		public int ErrorCode { get { return _ErrorCode;}  }
		public string Description { get { return _Description;}  }

		internal String Charset = null;
		internal int _ErrorCode = 0;
		internal String _Description = null;

    public PaypalrequestErrorEventArgs() {} //default constructor
  }
	/// <summary>
	/// Accept starts out false; a handler sets it to report whether the server certificate is
	/// accepted.
	/// </summary>
	public class PaypalrequestSSLServerAuthenticationEventArgs : EventArgs {
		public byte[] CertEncodedB { get { return _CertEncodedB;}  }
		/// <summary>
		/// Converts CertEncodedB on each read using the Charset stored in these args.
		/// </summary>
		public String CertEncoded { get { return App.Certificates.CertificateEncoder.BytesToString(CertEncodedB, Charset);}  }
		public String CertSubject { get { return _CertSubject;}  }
		public String CertIssuer { get { return _CertIssuer;}  }
		public String Status { get { return _Status;}  }
    public bool Accept { get { return _Accept; } set { _Accept = value; } }

		internal String Charset = null;
		internal byte[] _CertEncodedB = null;
		internal String _CertSubject = null;
		internal String _CertIssuer = null;
		internal String _Status = null;
    internal bool _Accept = false;

    public PaypalrequestSSLServerAuthenticationEventArgs() {} //default constructor
  }
	public class PaypalrequestSSLStatusEventArgs : EventArgs {
		public String Message { get { return _Message;}  }

		internal String Charset = null;
		internal String _Message = null;

    public PaypalrequestSSLStatusEventArgs() {} //default constructor
  }

}
