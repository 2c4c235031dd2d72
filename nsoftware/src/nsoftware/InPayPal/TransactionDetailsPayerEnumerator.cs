/*
 * Wraps an untyped enumerator over AddressFields so callers can iterate TransactionDetailsPayer
 * objects. Each Current goes through the supplied wrap delegate, null items come back as null, and
 * MoveNext and Reset are forwarded unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;

using App.Certificates;

namespace nsoftware.InPayPal {
public class TransactionDetailsPayerEnumerator : IEnumerator<TransactionDetailsPayer> {
  private WrapFunction Wrap;

  private IEnumerator m_Enumerator = null;

  internal TransactionDetailsPayerEnumerator(IEnumerator enumerator, WrapFunction wrap) {
    this.m_Enumerator = enumerator;
    this.Wrap = wrap;
  }

  protected object WrapHelper(object o) {
    return o == null ? null : Wrap(o);
  }

  /// <summary>
  /// With the delegate the list supplies, each read of Current builds a new wrapper, so two reads
  /// at one position give distinct objects over the same AddressFields.
  /// </summary>
  public TransactionDetailsPayer Current {
    get { return (TransactionDetailsPayer)WrapHelper(m_Enumerator.Current); }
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
