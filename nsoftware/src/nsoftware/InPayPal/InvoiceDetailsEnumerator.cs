/*
 * Walks an inner untyped enumerator and turns each raw item into an InvoiceDetails through the
 * supplied Wrap delegate each time Current is read, leaving a null item as null. MoveNext and
 * Reset forward unchanged. Dispose only drops the inner enumerator, after which any other call
 * throws NullReferenceException.
 */
using System;

namespace nsoftware.InPayPal {
  public class InvoiceDetailsEnumerator : System.Collections.Generic.IEnumerator<InvoiceDetails>, IDisposable, System.Collections.IEnumerator {
    private App.Certificates.WrapFunction Wrap;
    private System.Collections.IEnumerator m_Enumerator = null;
    internal InvoiceDetailsEnumerator(System.Collections.IEnumerator enumerator, App.Certificates.WrapFunction wrap) {
      m_Enumerator = enumerator;
      Wrap = wrap;
    }

    protected object WrapHelper(object o) { return o == null? null : Wrap(o); }
    public InvoiceDetails Current { get { return (InvoiceDetails) WrapHelper(m_Enumerator.Current); } }
    object System.Collections.IEnumerator.Current { get { return WrapHelper(m_Enumerator.Current); } }
    public bool MoveNext() { return m_Enumerator.MoveNext(); }
    public void Reset() { m_Enumerator.Reset(); }
    public void Dispose() { m_Enumerator = null; }
  }
}
