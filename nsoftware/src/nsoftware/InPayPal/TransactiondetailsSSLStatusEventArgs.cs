/*
 * Event data with a single read-only status message, set through internal fields.
 */
using System;

namespace nsoftware.InPayPal {
  public class TransactiondetailsSSLStatusEventArgs : EventArgs {
    public string Message { get { return _Message;} }

    internal string Charset = null;
  
    internal string _Message = null;
  }

}
