/*
 * Event data with a read-only Message, which stays null unless code within the assembly sets it.
 */
namespace nsoftware.InShip {
  using System;

  public class UspsaddressSSLStatusEventArgs : EventArgs
  {

    internal string Charset = null;

    public string Message 
    {
      get 
      {
        return _Message;
      }
    }
    internal string _Message = null;
  }
}
