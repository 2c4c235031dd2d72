/*
 * Turns a non-generic enumerator into an IEnumerator of InvoiceCancellationInfo. Position changes
 * go straight to the inner enumerator, while each read of Current passes the raw element through
 * the supplied wrap delegate and casts it. Null elements bypass the delegate and come back as
 * null.
 */
using System.Collections;
using System.Collections.Generic;
using App.Certificates;

namespace nsoftware.InPayPal {
public class InvoiceCancellationInfoEnumerator : IEnumerator<InvoiceCancellationInfo>
{
    private IEnumerator m_Enumerator = null;
    internal InvoiceCancellationInfoEnumerator( IEnumerator enumerator, WrapFunction wrap )
    {
        m_Enumerator = enumerator;
        Wrap = wrap;
    }
    protected object WrapHelper( object o )
    {
        // The null check keeps the wrap delegate from ever seeing null, and the result is not
        // stored, so every Current read wraps afresh.
        return o == null ? null : Wrap( o ); 
    }
    private WrapFunction Wrap;
    public InvoiceCancellationInfo Current
    {
        get { return (InvoiceCancellationInfo)WrapHelper( m_Enumerator.Current ); }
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
        // Disposing just clears the reference and does not dispose the inner enumerator; later use
        // throws NullReferenceException.
        m_Enumerator = null;
    }
}
}
