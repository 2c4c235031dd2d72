/*
 * Presents a non-generic enumerator as an IEnumerator of Payment. MoveNext and Reset delegate
 * unchanged, and Current wraps the raw element with the delegate supplied at construction, leaving
 * null as null.
 */
using System.Collections;
using System.Collections.Generic;
using App.Certificates;

namespace nsoftware.InPayPal {
public class PaymentEnumerator : IEnumerator<Payment>
{
    private IEnumerator m_Enumerator = null;
    internal PaymentEnumerator( IEnumerator enumerator, WrapFunction wrap )
    {
        m_Enumerator = enumerator;
        Wrap = wrap;
    }
    protected object WrapHelper( object o )
    {
        // The delegate runs on every Current read; with PaymentList.Wrap, each read creates a new
        // Payment around a stored ResponseBase.
        return o == null ? null : Wrap( o ); 
    }
    private WrapFunction Wrap;
    public Payment Current
    {
        get { return (Payment)WrapHelper( m_Enumerator.Current ); }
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
        // The inner enumerator is dropped, not disposed, and any further call throws
        // NullReferenceException.
        m_Enumerator = null;
    }
}
}
