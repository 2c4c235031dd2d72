/*
 * Turns a non-generic enumerator over stored items into one that yields Address values. Current
 * passes each item through the wrap delegate given at construction, and nulls stay null. MoveNext
 * and Reset go straight to the inner enumerator.
 */
namespace nsoftware.InPayPal{
using System.Collections;
using System.Collections.Generic;
using App.Certificates;

public class AddressEnumerator : IEnumerator<Address>
{
  private WrapFunction Wrap;
  private IEnumerator m_Enumerator = null;

  internal AddressEnumerator(IEnumerator enumerator, WrapFunction wrap)
  {
    m_Enumerator = enumerator;
    Wrap = wrap;
  }
  protected object WrapHelper(object o)
  {
    return o == null ? null : Wrap(o);
  }

  public Address Current
  {
    get
    {
      return (Address)WrapHelper(m_Enumerator.Current);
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
  /// Only drops the inner reference; the inner enumerator itself is not disposed.
  /// </summary>
  public void Dispose()
  {
    m_Enumerator = null;
  }
}

}
