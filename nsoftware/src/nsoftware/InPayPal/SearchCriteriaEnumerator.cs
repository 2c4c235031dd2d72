/*
 * Turns an untyped enumerator over inner requests into an IEnumerator of SearchCriteria. Each
 * Current goes through a wrap delegate supplied by the list that created it, while MoveNext and
 * Reset go straight to the inner enumerator.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;

using App.Certificates;

namespace nsoftware.InPayPal {
public class SearchCriteriaEnumerator : IEnumerator<SearchCriteria> {
  private WrapFunction Wrap;

  private IEnumerator m_Enumerator = null;

  internal SearchCriteriaEnumerator(IEnumerator enumerator, WrapFunction wrap) {
    this.m_Enumerator = enumerator;
    this.Wrap = wrap;
  }

  protected object WrapHelper(object o) {
    // A null item stays null and never reaches the delegate.
    return o == null ? null : Wrap(o);
  }

  public SearchCriteria Current {
    get { return (SearchCriteria)WrapHelper(m_Enumerator.Current); }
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

  public void Dispose() {
    m_Enumerator = null;
  }
}
}
