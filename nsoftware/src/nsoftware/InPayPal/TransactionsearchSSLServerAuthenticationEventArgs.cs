/*
 * Event data for OnSSLServerAuthentication. Transactionsearch fills the internal fields, and
 * Accept is the only writable member, read back after the handlers run. CertEncoded converts the
 * raw bytes to a string through CertificateEncoder, using the Charset copied from the engine.
 */
using App.Certificates;
using System;
namespace nsoftware.InPayPal {
public class TransactionsearchSSLServerAuthenticationEventArgs : EventArgs {
internal String Charset = null;
public byte[] CertEncodedB {
get { return _CertEncodedB; }}
internal byte[] _CertEncodedB = null;
public string CertEncoded {
get { return CertificateEncoder.s(CertEncodedB, Charset); }}
public string CertSubject {
get { return _CertSubject; }}
internal string _CertSubject = null;
public string CertIssuer {
get { return _CertIssuer; }}
internal string _CertIssuer = null;
public string Status {
get { return _Status; }}
internal string _Status = null;
public bool Accept {
get { return _Accept; }
set { _Accept = value; }}
internal bool _Accept = false;
public TransactionsearchSSLServerAuthenticationEventArgs() {}
} }
