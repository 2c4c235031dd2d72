/*
 * Gives typed enumeration over a non-generic enumerator whose raw elements become
 * ExpressCheckoutPayer objects through the wrap delegate given at construction. MoveNext and Reset
 * delegate directly, and a null element is returned as null without calling the delegate.
 */
using System.Collections;
using System.Collections.Generic;
using App.Certificates;

namespace nsoftware.InPayPal {
public class ExpressCheckoutPayerEnumerator : IEnumerator<ExpressCheckoutPayer>
{
    private IEnumerator m_Enumerator = null;
    internal ExpressCheckoutPayerEnumerator( IEnumerator enumerator, WrapFunction wrap )
    {
        m_Enumerator = enumerator;
        Wrap = wrap;
    }
    protected object WrapHelper( object o )
    {
        // Wrap runs again on each read of Current, so two reads of the same position may yield
        // different objects.
        return o == null ? null : Wrap( o ); 
    }
    private WrapFunction Wrap;
    public ExpressCheckoutPayer Current
    {
        get { return (ExpressCheckoutPayer)WrapHelper( m_Enumerator.Current ); }
    }
    object IEnumerator.Current
    {
        get { return WrapHelper( m_Enumerator.Current ); }
    }
    public bool MoveNext()
    {
        return m_Enumerator.MoveNext();
    }
    public void Reset()
    {
        m_Enumerator.Reset();
    }
    public void Dispose()
    {
        // The inner enumerator is released but not disposed, and further calls on this instance
        // throw NullReferenceException.
        m_Enumerator = null;
    }
}
}
