/*
 * Adapts a non-generic enumerator so it yields IPNPayer values, wrapping each item through the
 * given delegate and leaving nulls as null. Moving and resetting are forwarded.
 */
namespace nsoftware.InPayPal{
using System.Collections;
using System.Collections.Generic;
using App.Certificates;

public class IPNPayerEnumerator : IEnumerator<IPNPayer>
{
  private WrapFunction Wrap;
  private IEnumerator m_Enumerator = null;

  internal IPNPayerEnumerator(IEnumerator enumerator, WrapFunction wrap)
  {
    m_Enumerator = enumerator;
    Wrap = wrap;
  }
  protected object WrapHelper(object o)
  {
    return o == null ? null : Wrap(o);
  }

  public IPNPayer Current
  {
    get
    {
      return (IPNPayer)WrapHelper(m_Enumerator.Current);
    }
  }
  object IEnumerator.Current
  {
    get
    {
      return WrapHelper(m_Enumerator.Current);
    }
  }

  public bool MoveNext()
  {
    return m_Enumerator.MoveNext();
  }

  public void Reset()
  {
    m_Enumerator.Reset();
  }
  /// <summary>
  /// Releases only the reference to the inner enumerator, which is not disposed.
  /// </summary>
  public void Dispose()
  {
    m_Enumerator = null;
  }
}

}
