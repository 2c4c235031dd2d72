/*
 * Carries the error code and description handed to OnError handlers; FireError and both SSL fire
 * methods fill its internal fields before raising it.
 */
using System;

namespace nsoftware.InPayPal
{
  public class RefundtransactionErrorEventArgs : EventArgs
  {
    internal string Charset = null;

    internal int _ErrorCode = 0;

    public int ErrorCode
    {
      get { return _ErrorCode; }
    }
    internal string _Description = null;

    public string Description
    {
      get { return _Description; }
    }

    public RefundtransactionErrorEventArgs() {}
  }
}
