/*
 * Event data for a server certificate, giving its encoded bytes, subject, issuer and status, plus
 * an Accept flag that event handlers can change.
 */
using System;
using App.Certificates;

namespace nsoftware.InPayPal {
  public class TransactiondetailsSSLServerAuthenticationEventArgs : EventArgs {
    public byte[] CertEncodedB { get { return _CertEncodedB;} }
    /// <summary>
    /// Worked out on every read from CertEncodedB and Charset through CertificateEncoder.s; the
    /// result is not stored.
    /// </summary>
    public string CertEncoded { get { return CertificateEncoder.s(CertEncodedB, Charset); } }
    public string CertSubject { get { return _CertSubject;} }
    public string CertIssuer { get { return _CertIssuer;} }
    public string Status { get { return _Status;} }
    /// <summary>
    /// The only writable member, and it starts as false.
    /// </summary>
    public bool Accept { get { return _Accept; } set { _Accept = value; } }

    internal string Charset = null;
  
    internal byte[] _CertEncodedB = null;
    internal string _CertSubject = null;
    internal string _CertIssuer = null;
    internal string _Status = null;
    internal bool _Accept = false;
  }

}
