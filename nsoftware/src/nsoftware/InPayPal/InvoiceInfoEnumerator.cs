/*
 * Walks an inner untyped enumerator and applies the Wrap delegate to each raw item whenever
 * Current is read, so each read yields an InvoiceInfo, while null stays null. MoveNext and Reset
 * forward unchanged. Dispose only drops the inner enumerator, so any later call other than Dispose
 * throws NullReferenceException.
 */
using System;

namespace nsoftware.InPayPal {
  public class InvoiceInfoEnumerator : System.Collections.Generic.IEnumerator<InvoiceInfo>, IDisposable, System.Collections.IEnumerator {
    private App.Certificates.WrapFunction Wrap;
    private System.Collections.IEnumerator m_Enumerator = null;
    internal InvoiceInfoEnumerator(System.Collections.IEnumerator enumerator, App.Certificates.WrapFunction wrap) {
      m_Enumerator = enumerator;
      Wrap = wrap;
    }

    protected object WrapHelper(object o) { return o == null? null : Wrap(o); }
    public InvoiceInfo Current { get { return (InvoiceInfo) WrapHelper(m_Enumerator.Current); } }
    object System.Collections.IEnumerator.Current { get { return WrapHelper(m_Enumerator.Current); } }
    public bool MoveNext() { return m_Enumerator.MoveNext(); }
    public void Reset() { m_Enumerator.Reset(); }
    public void Dispose() { m_Enumerator = null; }
  }
}
