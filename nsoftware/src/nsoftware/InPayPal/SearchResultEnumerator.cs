/*
 * Turns an untyped enumerator over summaries into a typed SearchResult enumerator, wrapping each
 * Current with the delegate it was given. MoveNext and Reset go straight through to the inner
 * enumerator.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;

using App.Certificates;

namespace nsoftware.InPayPal {
public class SearchResultEnumerator : IEnumerator<SearchResult> {
  private WrapFunction Wrap;

  private IEnumerator m_Enumerator = null;

  internal SearchResultEnumerator(IEnumerator enumerator, WrapFunction wrap) {
    this.m_Enumerator = enumerator;
    this.Wrap = wrap;
  }

  protected object WrapHelper(object o) {
    return o == null ? null : Wrap(o);
  }

  public SearchResult Current {
    get { return (SearchResult)WrapHelper(m_Enumerator.Current); }
  }

  object IEnumerator.Current {
    get { return WrapHelper(m_Enumerator.Current); }
  }

  public bool MoveNext() {
    return m_Enumerator.MoveNext();
  }

  public void Reset() {
    m_Enumerator.Reset();
  }

  /// <summary>
  /// Only lets go of the inner enumerator reference, leaving later calls with nothing to forward
  /// to.
  /// </summary>
  public void Dispose() {
    m_Enumerator = null;
  }
}
}
