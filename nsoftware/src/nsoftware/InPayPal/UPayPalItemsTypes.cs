/*
 * Payment holds a single ResponseBase and exposes values from it as read-only strings, rethrowing
 * ApiException as InPayPalException. PaymentList shares a non-generic IList whose elements are
 * stored unwrapped, as ResponseBase. It wraps each element into a Payment on every read and
 * unwraps a Payment back to its ResponseBase on every write or lookup. The typed and non-generic
 * enumerators apply the same static Wrap. A read-only flag fixed at construction blocks every
 * mutating member.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using App.Certificates;

namespace nsoftware.InPayPal {

/// <summary>
/// ExpandableObjectConverter lets designer property grids expand a Payment to show its properties.
/// </summary>
[TypeConverter(typeof(ExpandableObjectConverter))]
public class Payment : ICloneable, IDisposable, IDescriptiveProps
{
    /// <summary>
    /// A public instance always starts with a fresh ResponseBase of its own.
    /// </summary>
    public Payment()
    {
        obj = new ResponseBase();
    }
    /// <summary>
    /// The given object is stored by reference, so this wrapper and the list element behind it
    /// share the same ResponseBase.
    /// </summary>
    internal Payment( ResponseBase obj )
    {
        this.obj = obj;
    }
    
    /// <summary>
    /// PaymentList uses this to store the underlying object instead of the wrapper.
    /// </summary>
    internal ResponseBase Unwrap()
    {
        return obj;
    }
    
    /// <summary>
    /// Each getter reads one value from the held object and rethrows an ApiException as an
    /// InPayPalException built from it. Other exceptions pass through unchanged.
    /// </summary>
    [DefaultValue("")]
    public String Date
    {
        get 
        { 
                try
        {
        return obj.h();
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
         
        }
        
    }
    
    [DefaultValue("")]
    public String ExchangeRate
    {
        get 
        { 
                try
        {
        return obj.J();
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
         
        }
        
    }
    
    [DefaultValue("")]
    public String FeeAmount
    {
        get 
        { 
                try
        {
        return obj.e();
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
         
        }
        
    }
    
    [DefaultValue("")]
    public String GrossAmount
    {
        get 
        { 
                try
        {
        return obj.b();
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
         
        }
        
    }
    
    [DefaultValue("")]
    public String PaymentType
    {
        get 
        { 
                try
        {
        return obj.C();
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
         
        }
        
    }
    
    [DefaultValue("")]
    public String PendingReason
    {
        get 
        { 
                try
        {
        return obj.v();
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
         
        }
        
    }
    
    [DefaultValue("")]
    public String SettleAmount
    {
        get 
        { 
                try
        {
        return obj.k();
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
         
        }
        
    }
    
    [DefaultValue("")]
    public String Status
    {
        get 
        { 
                try
        {
        return obj.n();
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
         
        }
        
    }
    
    [DefaultValue("")]
    public String TaxAmount
    {
        get 
        { 
                try
        {
        return obj.w();
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
         
        }
        
    }
    
    [DefaultValue("")]
    public String TransactionId
    {
        get 
        { 
                try
        {
        return obj.G();
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
         
        }
        
    }
    
    [DefaultValue("")]
    public String TransactionType
    {
        get 
        { 
                try
        {
        return obj.hd();
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
         
        }
        
    }
    
    public void Dispose()
    {
        // The held object is disposed only when it implements IDisposable. Nulling the field
        // afterward makes a second Dispose call skip the check.
        if ( obj != null && obj is IDisposable )
        {
            ((IDisposable)obj).Dispose();
        }
        obj = null;
    }
    private ResponseBase obj = null;
    public object Clone()
    {
        // The copy wraps a clone of the held object rather than sharing it. The cast throws
        // InvalidCastException if that clone is not a ResponseBase.
        return new Payment( (ResponseBase)obj.Clone() );
    }
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public String [] GetDescriptiveProps()
    {
        // This forwards to the held object when it implements IDescriptiveProps and otherwise
        // reports no properties.
        if ( obj is IDescriptiveProps )
            return ((IDescriptiveProps)obj).GetDescriptiveProps();
        else return new String [0];
    }
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public bool GetShouldSerialize()
    {
        // Without IDescriptiveProps on the held object, nothing is marked for serialization.
        if ( obj is IDescriptiveProps )
            return ((IDescriptiveProps)obj).GetShouldSerialize();
        else return false;
    }
}

/// <summary>
/// Exposes a shared non-generic list as a list of Payment, converting elements on each access.
/// </summary>
public sealed class PaymentList : IList<Payment>, IList, ICloneable
{
    /// <summary>
    /// The list is kept by reference, not copied, so changes made through either view appear in
    /// both.
    /// </summary>
    internal PaymentList( IList list, bool readOnly )
    {
        m_List = list;
        this.readOnly = readOnly;
    }
    private IList m_List = null;
    
    public void Add( Payment value )
    {
        // Each mutating member checks this flag first, while reads and lookups stay allowed on a
        // read-only list.
        if (readOnly ) throw new NotSupportedException( "Operation prohibited: list is read-only." );
        m_List.Add( UnwrapHelper( value ) );
    }
    public bool Contains( Payment value )
    {
        // Contains and IndexOf unwrap the argument, so matching compares stored ResponseBase
        // objects rather than Payment wrappers, which differ on each read.
        return m_List.Contains( UnwrapHelper( value ) );
    }
    public int IndexOf( Payment value )
    {
        return m_List.IndexOf( UnwrapHelper( value ) );
    }
    public void Insert( int index, Payment value )
    {
        if ( readOnly ) throw new NotSupportedException( "Operation prohibited: list is read-only." );
        m_List.Insert( index, UnwrapHelper( value ) );
    }
    public bool Remove( Payment value )
    {
        if ( readOnly ) throw new NotSupportedException( "Operation prohibited: list is read-only." );
        // Presence is checked before removal so the method can report a result that IList.Remove
        // does not return.
        bool ret = m_List.Contains( UnwrapHelper( value ) );
        m_List.Remove( UnwrapHelper( value ) );
        return ret;
    }
    
    public void CopyTo( Payment [] array, int index )
    {
        IEnumerator en = GetEnumerator();
        // Copying stops at the end of the array without throwing. For example, with 5 items, an
        // array of length 3 and index 1, items 0 and 1 land in slots 1 and 2 and the rest are
        // skipped.
        while ( en.MoveNext() && index < array.Length )
            array.SetValue( WrapHelper( en.Current ), index++ );
    }
    
    public IEnumerator<Payment> GetEnumerator()
    {
        return new PaymentEnumerator( m_List.GetEnumerator(), new WrapFunction( Wrap ) );
    }
    public int Add( Object value )
    {
        if ( readOnly ) throw new NotSupportedException( "Operation prohibited: list is read-only." );
        return m_List.Add( UnwrapHelper( value ) );
    }
    public bool Contains( Object value )
    {
        return m_List.Contains( UnwrapHelper( value ) );
    }
    public int IndexOf( Object value )
    {
        return m_List.IndexOf( UnwrapHelper( value ) );
    }
    public void Insert( int index, Object value )
    {
        if ( readOnly ) throw new NotSupportedException( "Operation prohibited: list is read-only." );
        m_List.Insert( index, UnwrapHelper( value ) );
    }
    Object IList.this[int index]
    {
        get
        {
            return WrapHelper( m_List[index] );
        }
        set
        {
            if ( readOnly ) throw new NotSupportedException( "Operation prohibited: list is read-only." );
            m_List[index] = UnwrapHelper( value );
        }
    }
    public void Remove( Object value )
    {
        if ( readOnly ) throw new NotSupportedException( "Operation prohibited: list is read-only." );
        m_List.Remove( UnwrapHelper( value ) );
    }
    
    public void CopyTo( Array array, int index )
    {
        // This enumerates the raw list and wraps each element itself, with the same end-of-array
        // cutoff as the typed overload.
        IEnumerator en = m_List.GetEnumerator();
        while ( en.MoveNext() && index < array.Length )
            array.SetValue( WrapHelper( en.Current ), index++ );
    }
    
    private static Object Wrap( Object o )
    {
            // A Payment element is returned as-is. Anything else is cast to ResponseBase and gets
            // a new wrapper, so repeated reads of one element give distinct Payment objects over
            // the same data. Other element types throw InvalidCastException.
            if ( o is Payment ) return o;
            else return new Payment( (ResponseBase)o );
    }
    private static Object Unwrap( Object o )
    {
            // This is the inverse of Wrap: a ResponseBase passes through, and anything else must
            // be a Payment, whose held object is stored.
            if ( o is ResponseBase ) return o;
            else return ((Payment)o).Unwrap();
    }
    private Object WrapHelper( Object o )
    {
        // Null bypasses both conversions, so null entries can be stored and read back as null.
        return o == null ? null : Wrap( o );
    }
    private Object UnwrapHelper( Object o )
    {
        return o == null ? null : Unwrap( o );
    }    
    public int Count
    {
        get
        {
            return m_List.Count;
        }
    }
    public bool IsSynchronized
    {
        get
        {
            return m_List.IsSynchronized;
        }
    }
    public Object SyncRoot
    {
        get
        {
            return m_List.SyncRoot;
        }
    }
    
    public void AddRange( PaymentList coll )
    {
        // Each item is cloned before adding, so the two lists do not share elements, and the
        // read-only check applies through Add.
        foreach ( Payment i in coll )
            Add( (Payment)(i.Clone()) );
    }
    public void Clear()
    {
        if ( readOnly ) throw new NotSupportedException( "Operation prohibited: list is read-only." );
        m_List.Clear();
    }
    public bool IsFixedSize
    {
        get
        {
            return m_List.IsFixedSize;
        }
    }
    private bool readOnly = false;
    public bool IsReadOnly
    {
        get
        {
            return readOnly;
        }
    }
    public void RemoveAt( int index )
    {
        if ( readOnly ) throw new NotSupportedException( "Operation prohibited: list is read-only." );
        m_List.RemoveAt( index );
    }
    
    public Payment this [ int index ]
    {
        get
        {
                // Every read builds its wrapper anew; writes store the unwrapped ResponseBase.
                return (Payment) WrapHelper( m_List[index] );
        }
        set
        {
            if ( readOnly ) throw new NotSupportedException( "Operation prohibited: list is read-only." );
            m_List[index] = UnwrapHelper( value );
        }
    }
    
    IEnumerator IEnumerable.GetEnumerator()
    {
        // The non-generic path wraps elements with the same static Wrap as the typed enumerator.
        return new WrappingEnumerator( m_List.GetEnumerator(), new WrapFunction( Wrap ) );
    }

    public object Clone()
    {
        // The copy gets a new backing ObjectList filled with clones of each element's underlying
        // object, and it keeps this list's read-only flag.
        ObjectList l = new ObjectList();
        for (int i = 0; i < Count; i++) {
            l.Add(UnwrapHelper(this[i].Clone()));
        }
        return new PaymentList( l, readOnly );
    }
    
}
}
