/*
 * Event data for a warning, holding error code, severity, message and parameter as read-only
 * strings filled through internal fields.
 */
using System;

namespace nsoftware.InPayPal {
public class AdaptivepayWarningEventArgs : EventArgs {

  #region Properties
  public string ErrorCode { get { return _ErrorCode; } }

  public string Severity { get { return _Severity; } }

  public string Message { get { return _Message; } }

  public string Parameter { get { return _Parameter; } }
	
	#endregion

#region Fields
/// <summary>
/// No member of this class reads this value.
/// </summary>
internal string Charset = null;

internal string _ErrorCode = null;
internal string _Severity = null;
internal string _Message = null;
internal string _Parameter = null;
#endregion

  #region Constructors
  public AdaptivepayWarningEventArgs() { }
	#endregion
}

}
