/*
 * Carries a progress message from the secure connection, set by FireSSLStatus, to OnSSLStatus
 * handlers.
 */
using System;

namespace nsoftware.InPayPal
{
  public class RefundtransactionSSLStatusEventArgs : EventArgs
  {
    internal string Charset = null;

    internal string _Message = null;

    public string Message
    {
      get { return _Message; }
    }

    public RefundtransactionSSLStatusEventArgs() {}
  }
}
