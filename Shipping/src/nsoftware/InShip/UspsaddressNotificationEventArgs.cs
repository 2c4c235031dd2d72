namespace nsoftware.InShip {
  using System;

  /// <summary>This event is fired for information messages from the USPSAddress.</summary>
  public class UspsaddressNotificationEventArgs : EventArgs
  {

    /// <summary>
    /// Charset is internal and has no public accessor, so handlers cannot read it.
    /// </summary>
    internal string Charset = null;

    /// <summary>The information message from the USPSAddress.</summary>
    public string Message 
    {
      get 
      {
        return _Message;
      }
    }
    /// <summary>
    /// Null until the component assigns it; handlers see it read-only.
    /// </summary>
    internal string _Message = null;
  }
}
