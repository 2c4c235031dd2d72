/*
 * Event data carrying one read-only Message filled through the internal _Message field; Charset is
 * stored but unread here.
 */
using System;

namespace nsoftware.InPayPal {
public class AdaptivepaySSLStatusEventArgs : EventArgs {

  #region Properties
  public string Message { get { return _Message; } }
	
	#endregion

#region Fields
internal string Charset = null;

internal string _Message = null;
#endregion

  #region Constructors
  public AdaptivepaySSLStatusEventArgs() { }
	#endregion
}

}
