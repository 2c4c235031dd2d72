using System;
using System.ComponentModel;

namespace nsoftware.InPay {
using PaymentGateway;
  // **
  // * The event args class for the Recurringbilling.Error event, which fires when errors occur during data delivery.
  // **
  public class RecurringbillingErrorEventArgs : EventArgs
  {
    // **
    // * The error code.
    // **
    public int ErrorCode {
      get {
        return _ErrorCode;
      }
    }
    
    // **
    // * The error description.
    // **
    public string Description {
      get {
        return _Description;
      }
    }
    
    internal string Charset = null;
    
    internal int _ErrorCode = 0;
    internal string _Description = null;

  }
  
  // **
  // * The event args class for the Recurringbilling.SSLServerAuthentication event, which is fired when whenever a server cert is received.
  // **
  public class RecurringbillingSSLServerAuthenticationEventArgs : EventArgs
  {
    // **
    // * The raw bytes of the server certificate.
    // **
    public byte[] CertEncodedB {
      get {
        return _CertEncodedB;
      }
    }
    
    // **
    // * The raw bytes of the server certificate.
    // **
    public string CertEncoded {
      get {
        // The text is decoded from the raw bytes on each read, using the charset the raising
        // component supplied. When CertEncodedB is null, the result depends on TextConverter.
        return TextConverter.DecodeBytes(CertEncodedB, Charset);
      }
    }
    
    // **
    // * The subject of the certificate used for client authentication.
    // **
    public string CertSubject {
      get {
        return _CertSubject;
      }
    }
    
    // **
    // * The issuer of the certificate used for client authentication.
    // **
    public string CertIssuer {
      get {
        return _CertIssuer;
      }
    }
    
    // **
    // * The status of the certificate used for client authentication.
    // **
    public string Status {
      get {
        return _Status;
      }
    }
    
    // **
    // * Set this parameter to true to accept the certificate and continue with the connection. By default, Accept is set to true if the status information indicates success, and to false otherwise.
    // **
    public bool Accept {
      // This is the one writable member. A handler sets it to decide whether the connection
      // continues, and the raising code reads it back after the handler returns.
      get {
        return _Accept;
      }
      set {
        _Accept = value;
      }
    }
    
    internal string Charset = null;
    
    internal byte[] _CertEncodedB = null;
    internal string _CertSubject = null;
    internal string _CertIssuer = null;
    internal string _Status = null;
    /// <summary>
    /// false is only the field default. The raising code sets the starting value before handlers
    /// see it.
    /// </summary>
    internal bool _Accept = false;

  }
  
  // **
  // * The event args class for the Recurringbilling.SSLStatus event, which is fired when secure connection progress messages are available.
  // **
  public class RecurringbillingSSLStatusEventArgs : EventArgs
  {
    // **
    // * The progress message reported.
    // **
    public string Message {
      get {
        return _Message;
      }
    }
    
    internal string Charset = null;
    
    internal string _Message = null;

  }
}
