/*
 * Exposes a non-generic enumerator over stored name/value pairs as an IEnumerator<NVPParam>. It
 * wraps the current element through the delegate supplied by NVPParamList each time Current is
 * read.
 */
using System.Collections.Generic;
using nsoftware.InPayPal;
namespace nsoftware.InPayPal {
  public class NVPParamEnumerator : IEnumerator<NVPParam> {
    private App.Certificates.WrapFunction Wrap;
    
#region member fields
    private System.Collections.IEnumerator m_Enumerator = null;
#endregion

#region constructors
    internal NVPParamEnumerator (System.Collections.IEnumerator enumerator,App.Certificates.WrapFunction wrap) {
      m_Enumerator = enumerator;
      Wrap = wrap;
    }
#endregion

#region methods

    /// <summary>
    /// Null elements stay null instead of reaching the delegate.
    /// </summary>
    protected object WrapHelper(object o) {
      return o == null ? null : Wrap(o);
    }

    public NVPParam Current {
      get { return (NVPParam) WrapHelper(m_Enumerator.Current); }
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
    /// Drops the underlying enumerator without disposing it.
    /// </summary>
    public void Dispose () {
      m_Enumerator = null;
    }
#endregion
  }
} 
