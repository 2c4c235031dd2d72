/*
 * Read-only event data with an error code and description, filled through internal fields from
 * inside the assembly.
 */
using System;
using System.ComponentModel;

namespace nsoftware.InPayPal {
  public class TransactiondetailsErrorEventArgs : EventArgs {
    public int ErrorCode { get { return _ErrorCode; } }
    public string Description { get { return _Description;} }

    internal string Charset = null;
  
    internal int _ErrorCode = 0;
    internal string _Description = null;
  }

}
