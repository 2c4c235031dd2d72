using System;
using nsoftware.InPayPal;

namespace nsoftware.InPayPal {
  /// <summary>
  /// Adapts a plain enumerator so each element is handed out through the wrap delegate. A null
  /// element stays null and is never passed to the delegate.
  /// </summary>
  public class InvoiceCancellationInfoEnumerator : System.Collections.Generic.IEnumerator<InvoiceCancellationInfo>, IDisposable, System.Collections.IEnumerator {
    private App.Certificates.WrapFunction Wrap;
    private System.Collections.IEnumerator m_Enumerator = null;
    internal InvoiceCancellationInfoEnumerator(System.Collections.IEnumerator enumerator, App.Certificates.WrapFunction wrap) {
      m_Enumerator = enumerator;
      Wrap = wrap;
    }

    protected object WrapHelper(object o) { return o == null? null : Wrap(o); }
    /// <summary>
    /// The cast throws if the wrap delegate returns something other than an
    /// InvoiceCancellationInfo.
    /// </summary>
    public InvoiceCancellationInfo Current { get { return (InvoiceCancellationInfo) WrapHelper(m_Enumerator.Current); } }
    object System.Collections.IEnumerator.Current { get { return WrapHelper(m_Enumerator.Current); } }
    public bool MoveNext() { return m_Enumerator.MoveNext(); }
    public void Reset() { m_Enumerator.Reset(); }
    /// <summary>
    /// After Dispose the inner enumerator is dropped, so any later MoveNext, Reset or Current
    /// throws a NullReferenceException.
    /// </summary>
    public void Dispose() { m_Enumerator = null; }
  }
}
