/*
 * Carries the server certificate details to OnSSLServerAuthentication handlers and returns their
 * decision. FireSSLServerAuthentication fills the internal fields and seeds Accept from the
 * caller, then copies Accept back once the handlers have run. CertEncoded converts the raw bytes
 * to text using the Charset set by the firing method.
 */
using System;

namespace nsoftware.InPayPal
{
  public class RefundtransactionSSLServerAuthenticationEventArgs : EventArgs
  {
    internal string Charset = null;

    internal byte[] _CertEncodedB = null;

    public byte[] CertEncodedB
    {
      get { return _CertEncodedB; }
    }

    public string CertEncoded
    {
      get { return App.Certificates.CertificateEncoder.BytesToString(CertEncodedB, Charset); }
    }
    internal string _CertSubject = null;

    public string CertSubject
    {
      get { return _CertSubject; }
    }
    internal string _CertIssuer = null;

    public string CertIssuer
    {
      get { return _CertIssuer; }
    }
    internal string _Status = null;

    public string Status
    {
      get { return _Status; }
    }
    internal bool _Accept = false;

    public bool Accept
    {
      get { return _Accept; }
      set { _Accept = value; }
    }

    public RefundtransactionSSLServerAuthenticationEventArgs() {}
  }
}
