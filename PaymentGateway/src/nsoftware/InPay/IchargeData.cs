using System;

namespace nsoftware.InPay {
public class IchargeErrorEventArgs : EventArgs {
/// <summary>Returns the error code. </summary>
/// <remarks>Returns the error code.</remarks>
public int ErrorCode {
	get {
		return _ErrorCode;
	}
}

/// <summary>Returns the error description.</summary>
/// <remarks><para>This property indicates the description of the error.</para></remarks>
public string Description {
	get {
		return _Description;
	}
}

/// <summary>
/// Filled in by the component, not by handlers; internal fields are the only way values get in,
/// since the public members are read-only.
/// </summary>
internal string Charset= null;
/// <summary>
/// Stays 0 unless the component sets it.
/// </summary>
internal int _ErrorCode= 0;
internal string _Description= null;
public IchargeErrorEventArgs() {}
}
} // end namespace nsoftware.InPay
namespace nsoftware.InPay {
public class IchargeSSLServerAuthenticationEventArgs : EventArgs {
/// <summary>The certificate. </summary>
/// <remarks>Contains the certificate.</remarks>
public byte[] CertEncodedB {
	get {
		return _CertEncodedB;
	}
}

/// <summary>The certificate. </summary>
/// <remarks>Contains the certificate.</remarks>
public string CertEncoded {
	get {
		// Decodes the raw certificate bytes with this event's Charset on every read and caches
		// nothing, so repeated reads convert again. The result rests on the bytes and charset the
		// component sets.
		return PaymentGateway.TextConverter.w(CertEncodedB, Charset);
	}
}

/// <summary>The subject of the certificate. </summary>
/// <remarks>The subject of the server certificate.</remarks>
public string CertSubject {
	get {
		return _CertSubject;
	}
}

/// <summary>The issuer of the certificate. </summary>
/// <remarks>The issuer of the server certificate.</remarks>
public string CertIssuer {
	get {
		return _CertIssuer;
	}
}

/// <summary>The status of the certificate being verified. </summary>
/// <remarks>The status of the certificate being verified.</remarks>
public string Status {
	get {
		return _Status;
	}
}

/// <summary>Lets the class know whether the server is acceptable. </summary>
/// <remarks>Set to true to accept the server certificate.</remarks>
public bool Accept {
	get {
		return _Accept;
	}
	set {
		_Accept = value;
	}
}

internal string Charset= null;
internal byte[] _CertEncodedB= null;
internal string _CertSubject= null;
internal string _CertIssuer= null;
internal string _Status= null;
/// <summary>
/// Defaults to false, so the server certificate stays rejected unless a handler sets Accept to
/// true.
/// </summary>
internal bool _Accept= false;
public IchargeSSLServerAuthenticationEventArgs() {}
}
} // end namespace nsoftware.InPay
namespace nsoftware.InPay {
public class IchargeSSLStatusEventArgs : EventArgs {
/// <summary>Shows the progress of the secure connection.</summary>
/// <remarks><para>The class fires this event to indicate the progress of secure connection initiation.</para></remarks>
public string Message {
	get {
		return _Message;
	}
}

internal string Charset= null;
internal string _Message= null;
public IchargeSSLStatusEventArgs() {}
}
} // end namespace nsoftware.InPay
