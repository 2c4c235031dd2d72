/*
 * Event data exposing a certificate's bytes, subject, issuer and status read-only, filled through
 * internal fields, plus a writable Accept flag for handlers.
 */
using System;

namespace nsoftware.InPayPal {
public class AdaptivepaySSLServerAuthenticationEventArgs : EventArgs {

  #region Properties
  public byte[] CertEncodedB { get { return _CertEncodedB; } }

  /// <summary>
  /// Recomputed from CertEncodedB and Charset on every read; nothing is cached.
  /// </summary>
  public string CertEncoded { get { return App.Certificates.sU.s(CertEncodedB, Charset); } }

  public string CertSubject { get { return _CertSubject; } }

  public string CertIssuer { get { return _CertIssuer; } }

  public string Status { get { return _Status; } }

  public bool Accept { get { return _Accept; } set { _Accept = value; } }
	
	#endregion

#region Fields
internal string Charset = null;

internal byte[] _CertEncodedB = null;
internal string _CertSubject = null;
internal string _CertIssuer = null;
internal string _Status = null;
/// <summary>
/// Stays false unless a handler sets Accept.
/// </summary>
internal bool _Accept = false;
#endregion

  #region Constructors
  public AdaptivepaySSLServerAuthenticationEventArgs() { }
	#endregion
}

}
