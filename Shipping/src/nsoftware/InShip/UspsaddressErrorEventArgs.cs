namespace nsoftware.InShip {
  using System;

  /// <summary>
  /// Event data for a failed address check; both values are read-only to handlers.
  /// </summary>
  public class UspsaddressErrorEventArgs : EventArgs
  {

    internal string Charset = null;

    /// <summary>Provides access to error information.</summary>
    public int ErrorCode 
    {
      get 
      {
        return _ErrorCode;
      }
    } 
    /// <summary>
    /// Stays 0 until the component fills it in before raising the event.
    /// </summary>
    internal int _ErrorCode = 0;

    /// <summary>Provides access to the native error description.</summary>
    public string Description 
    {
      get 
      {
        return _Description;
      }
    }
    /// <summary>
    /// Null until set internally, so handlers should allow for a missing description.
    /// </summary>
    internal string _Description = null;
  }
}
