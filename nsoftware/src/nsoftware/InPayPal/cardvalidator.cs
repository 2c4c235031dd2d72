/*
 * Declares the exception and OnError argument types for a card validator, shaped like those of
 * Addressverify. The exception converts an engine ApiException through its internal constructor.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using App.Certificates;

namespace nsoftware.InPayPal {
[Serializable]
public class InPayPalCardvalidatorException : InPayPalException {
  public InPayPalCardvalidatorException() {}
  public InPayPalCardvalidatorException(string msg) : base(msg) {}
  public InPayPalCardvalidatorException(string msg, Exception e) : base(msg, e) {}
  protected InPayPalCardvalidatorException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}

  [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
  public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
    base.GetObjectData(info, context);
  }

  /// <summary>
  /// Conversion from an engine ApiException, mirroring the Addressverify exception.
  /// </summary>
  internal InPayPalCardvalidatorException(ApiException e) : base(e) {}
}

/// <summary>
/// Handlers can only read ErrorCode and Description. Code in this assembly fills the internal
/// fields before raising the event.
/// </summary>
public class CardvalidatorErrorEventArgs : EventArgs {
  public int ErrorCode { get { return _ErrorCode; } }
  public string Description { get { return _Description; } }

  internal string Charset = null;
  internal int _ErrorCode = 0;
  internal string _Description = null;  

  public CardvalidatorErrorEventArgs() {}
}

}
