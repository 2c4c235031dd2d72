/*
 * Adapts a non-generic enumerator into a typed one. MoveNext and Reset pass straight through to
 * the inner enumerator. Current runs each element through the wrap delegate and casts the result
 * to ContactInfo; a null element stays null.
 */
using System.Collections;
using System.Collections.Generic;
using App.Certificates;

namespace nsoftware.InPayPal {
public class ContactInfoEnumerator : IEnumerator<ContactInfo>
{
    private IEnumerator m_Enumerator = null;
    internal ContactInfoEnumerator( IEnumerator enumerator, WrapFunction wrap )
    {
        m_Enumerator = enumerator;
        Wrap = wrap;
    }
    protected object WrapHelper( object o )
    {
        // The wrap delegate is called on every read of Current, so nothing is cached between
        // reads.
        return o == null ? null : Wrap( o ); 
    }
    private WrapFunction Wrap;
    public ContactInfo Current
    {
        get { return (ContactInfo)WrapHelper( m_Enumerator.Current ); }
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
        // Only the reference is dropped; the inner enumerator is not disposed. Any later MoveNext,
        // Reset or Current dereferences null and throws NullReferenceException.
        m_Enumerator = null;
    }
}
}
