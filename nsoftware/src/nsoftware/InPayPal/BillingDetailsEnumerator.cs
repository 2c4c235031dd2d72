/*
 * Walks a non-generic enumerator over stored inner objects and hands each one out as a
 * BillingDetails by running it through the wrap delegate the list supplies. Position, MoveNext and
 * Reset belong entirely to the underlying enumerator.
 */
using System.Collections.Generic;
using nsoftware.InPayPal;
namespace nsoftware.InPayPal {
  public class BillingDetailsEnumerator : IEnumerator<BillingDetails> {
    private App.Certificates.WrapFunction Wrap;
    
#region member fields
    private System.Collections.IEnumerator m_Enumerator = null;
#endregion

#region constructors
    internal BillingDetailsEnumerator (System.Collections.IEnumerator enumerator,App.Certificates.WrapFunction wrap) {
      m_Enumerator = enumerator;
      Wrap = wrap;
    }
#endregion

#region methods

    /// <summary>
    /// Null elements come back as null instead of being passed to the delegate.
    /// </summary>
    protected object WrapHelper(object o) {
      return o == null ? null : Wrap(o);
    }

    public BillingDetails Current {
      get { return (BillingDetails) WrapHelper(m_Enumerator.Current); }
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

    public void Dispose () {
      m_Enumerator = null;
    }
#endregion
  }
} 
