/*
 * Adapts a non-generic enumerator into an IEnumerator<IPNPayment>. It runs each current element
 * through a wrap delegate given at construction, so callers receive IPNPayment objects. MoveNext
 * and Reset pass straight to the underlying enumerator.
 */
using System.Collections.Generic;
using nsoftware.InPayPal;
namespace nsoftware.InPayPal {
  public class IPNPaymentEnumerator : IEnumerator<IPNPayment> {
    private App.Certificates.WrapFunction Wrap;
    
#region member fields
    private System.Collections.IEnumerator m_Enumerator = null;
#endregion

#region constructors
    internal IPNPaymentEnumerator (System.Collections.IEnumerator enumerator,App.Certificates.WrapFunction wrap) {
      m_Enumerator = enumerator;
      Wrap = wrap;
    }
#endregion

#region methods

    protected object WrapHelper(object o) {
      return o == null ? null : Wrap(o);
    }

    public IPNPayment Current {
      get { return (IPNPayment) WrapHelper(m_Enumerator.Current); }
    }
    object System.Collections.IEnumerator.Current {
      get { return WrapHelper(m_Enumerator.Current); }
    }
    public bool MoveNext () {
      return m_Enumerator.MoveNext ();
    }

    public void Reset () {
      m_Enumerator.Reset ();
    }

    /// <summary>
    /// Only drops the reference to the underlying enumerator, which is not disposed, so later calls
    /// find it null.
    /// </summary>
    public void Dispose () {
      m_Enumerator = null;
    }
#endregion
  }
} 
