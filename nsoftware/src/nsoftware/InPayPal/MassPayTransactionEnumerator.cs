/*
 * Turns a non-generic enumerator over stored MassPayItem objects into an
 * IEnumerator<MassPayTransaction>. It wraps each current element with the delegate
 * MassPayTransactionList passes in, and it delegates moving and resetting unchanged.
 */
using System.Collections.Generic;
using nsoftware.InPayPal;
namespace nsoftware.InPayPal {
  public class MassPayTransactionEnumerator : IEnumerator<MassPayTransaction> {
    private App.Certificates.WrapFunction Wrap;
    
#region member fields
    private System.Collections.IEnumerator m_Enumerator = null;
#endregion

#region constructors
    internal MassPayTransactionEnumerator (System.Collections.IEnumerator enumerator,App.Certificates.WrapFunction wrap) {
      m_Enumerator = enumerator;
      Wrap = wrap;
    }
#endregion

#region methods

    protected object WrapHelper(object o) {
      return o == null ? null : Wrap(o);
    }

    public MassPayTransaction Current {
      // Wrapping happens on each read of Current, so two reads at the same position give different
      // wrapper objects over the same item.
      get { return (MassPayTransaction) WrapHelper(m_Enumerator.Current); }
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
