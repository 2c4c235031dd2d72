/*
 * Provides an editable cancellation message and a typed list of them, both views over core
 * InvoiceMessage objects. InvoiceCancellationInfo holds one message and forwards Note,
 * SendMerchantCopy and Subject to same-named core calls, turning ApiException into
 * InPayPalException. InvoiceCancellationInfoList stores raw messages in an untyped IList: items
 * are unwrapped on the way in and wrapped in a new InvoiceCancellationInfo on the way out.
 * Messages are shared by reference between wrappers and list, while Clone on either type copies
 * them.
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
/// Editable note, subject and merchant-copy flag for an invoice cancellation; core errors come back
/// as InPayPalException.
/// </summary>
[TypeConverter(typeof(ExpandableObjectConverter))]
public class InvoiceCancellationInfo : ICloneable, IDisposable, IDescriptiveProps
{
    public InvoiceCancellationInfo()
    {
        // A new message belongs to no list until Add stores it. After that, edits through this
        // same object change that entry.
        obj = new InvoiceMessage();
    }
    /// <summary>
    /// Keeps the given message by reference, so changes through this wrapper show in any list that
    /// holds it.
    /// </summary>
    internal InvoiceCancellationInfo( InvoiceMessage obj )
    {
        this.obj = obj;
    }
    
    /// <summary>
    /// Gives out the live message, not a copy, because the list stores messages rather than
    /// wrappers.
    /// </summary>
    internal InvoiceMessage Unwrap()
    {
        return obj;
    }
    
    [DefaultValue("")]
    public String Note
    {
        get 
        { 
                try
        {
        // The getter and setter call the same name, NoteForPayer, and differ only in arguments.
        // Each read asks the core again, with no caching.
        return obj.NoteForPayer();
        }
        catch ( ApiException e )
        {
        // Only ApiException is converted; any other exception, such as NullReferenceException
        // after Dispose, passes out unchanged.
        throw new InPayPalException( e ); 
        }
         
        }
        set 
        { 
                try
        {
        obj.NoteForPayer( value );
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
        }
        
    }
    
    /// <summary>
    /// The default of false applies to the designer only; the starting value comes from the new
    /// inner message.
    /// </summary>
    [DefaultValue(false)]
    public bool SendMerchantCopy
    {
        get 
        { 
                try
        {
        return obj.SendCopyToMerchant();
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
         
        }
        set 
        { 
                try
        {
        obj.SendCopyToMerchant( value );
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
        }
        
    }
    
    [DefaultValue("")]
    public String Subject
    {
        get 
        { 
                try
        {
        return obj.Subject();
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
         
        }
        set 
        { 
                try
        {
        obj.Subject( value );
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
        }
        
    }
    
    /// <summary>
    /// After this the inner message is null, so every member access throws NullReferenceException.
    /// </summary>
    public void Dispose()
    {
        // Disposes the message only when it implements IDisposable. A second call finds obj null
        // and does nothing.
        if ( obj != null && obj is IDisposable )
        {
            ((IDisposable)obj).Dispose();
        }
        obj = null;
    }
    private InvoiceMessage obj = null;
    public object Clone()
    {
        // Copies the inner message so the clone can be edited without touching the original.
        return new InvoiceCancellationInfo( (InvoiceMessage)obj.Clone() );
    }
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public String [] GetDescriptiveProps()
    {
        // A null obj after Dispose fails the is test, so this returns an empty array and
        // GetShouldSerialize returns false rather than throwing.
        if ( obj is IDescriptiveProps )
            return ((IDescriptiveProps)obj).GetDescriptiveProps();
        else return new String [0];
    }
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public bool GetShouldSerialize()
    {
        if ( obj is IDescriptiveProps )
            return ((IDescriptiveProps)obj).GetShouldSerialize();
        else return false;
    }
}

/// <summary>
/// Typed list view over raw invoice messages; every change is refused with NotSupportedException
/// while the list is read-only.
/// </summary>
public sealed class InvoiceCancellationInfoList : IList<InvoiceCancellationInfo>, IList, ICloneable
{
    internal InvoiceCancellationInfoList( IList list, bool readOnly )
    {
        m_List = list;
        // The flag is fixed at construction, and no member changes it afterwards.
        this.readOnly = readOnly;
    }
    private IList m_List = null;
    
    public void Add( InvoiceCancellationInfo value )
    {
        // Only members that change the list check the flag, so reads, Contains and IndexOf still
        // work on a read-only list.
        if (readOnly ) throw new NotSupportedException( "Operation prohibited: list is read-only." );
        // A null value reaches the inner list as null and is not rejected here.
        m_List.Add( UnwrapHelper( value ) );
    }
    public bool Contains( InvoiceCancellationInfo value )
    {
        // Compares inner messages, so a clone of a stored item is not found unless the message
        // type defines equality.
        return m_List.Contains( UnwrapHelper( value ) );
    }
    public int IndexOf( InvoiceCancellationInfo value )
    {
        return m_List.IndexOf( UnwrapHelper( value ) );
    }
    public void Insert( int index, InvoiceCancellationInfo value )
    {
        if ( readOnly ) throw new NotSupportedException( "Operation prohibited: list is read-only." );
        m_List.Insert( index, UnwrapHelper( value ) );
    }
    public bool Remove( InvoiceCancellationInfo value )
    {
        if ( readOnly ) throw new NotSupportedException( "Operation prohibited: list is read-only." );
        // IList.Remove reports nothing, so the return value comes from a separate Contains check
        // made first.
        bool ret = m_List.Contains( UnwrapHelper( value ) );
        m_List.Remove( UnwrapHelper( value ) );
        return ret;
    }
    
    /// <summary>
    /// Stops copying without error once the array runs out of room.
    /// </summary>
    public void CopyTo( InvoiceCancellationInfo [] array, int index )
    {
        // Items from the typed enumerator are already wrapped, so WrapHelper passes them through
        // unchanged.
        IEnumerator en = GetEnumerator();
        // With 4 items, an array of length 3 and index 1, the first two items go to slots 1 and 2,
        // then index reaches 3 and copying ends.
        while ( en.MoveNext() && index < array.Length )
            array.SetValue( WrapHelper( en.Current ), index++ );
    }
    
    public IEnumerator<InvoiceCancellationInfo> GetEnumerator()
    {
        // Each message is wrapped when it is reached, so each pass yields new wrapper objects over
        // the same messages.
        return new InvoiceCancellationInfoEnumerator( m_List.GetEnumerator(), new WrapFunction( Wrap ) );
    }
    public int Add( Object value )
    {
        if ( readOnly ) throw new NotSupportedException( "Operation prohibited: list is read-only." );
        return m_List.Add( UnwrapHelper( value ) );
    }
    public bool Contains( Object value )
    {
        // Accepts either a wrapper or a raw message, since Unwrap handles both.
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
        IEnumerator en = m_List.GetEnumerator();
        while ( en.MoveNext() && index < array.Length )
            array.SetValue( WrapHelper( en.Current ), index++ );
    }
    
    private static Object Wrap( Object o )
    {
            if ( o is InvoiceCancellationInfo ) return o;
            else return new InvoiceCancellationInfo( (InvoiceMessage)o );
    }
    private static Object Unwrap( Object o )
    {
            // An item of any other type fails with InvalidCastException.
            if ( o is InvoiceMessage ) return o;
            else return ((InvoiceCancellationInfo)o).Unwrap();
    }
    private Object WrapHelper( Object o )
    {
        // Null is handled here so that Wrap and Unwrap never see it; a null entry reads back as
        // null.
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
    
    /// <summary>
    /// Each item is cloned before it is added, so the two lists never share messages.
    /// </summary>
    public void AddRange( InvoiceCancellationInfoList coll )
    {
        foreach ( InvoiceCancellationInfo i in coll )
            Add( (InvoiceCancellationInfo)(i.Clone()) );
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
    /// <summary>
    /// Reports only this view's flag; the inner list's own read-only state is not consulted.
    /// </summary>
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
    
    public InvoiceCancellationInfo this [ int index ]
    {
        get
        {
                // Each read builds a new wrapper, but edits through it still reach the stored
                // message.
                return (InvoiceCancellationInfo) WrapHelper( m_List[index] );
        }
        set
        {
            if ( readOnly ) throw new NotSupportedException( "Operation prohibited: list is read-only." );
            m_List[index] = UnwrapHelper( value );
        }
    }
    
    IEnumerator IEnumerable.GetEnumerator()
    {
        // Non-generic enumeration uses WrappingEnumerator with the same Wrap function as the typed
        // enumerator.
        return new WrappingEnumerator( m_List.GetEnumerator(), new WrapFunction( Wrap ) );
    }

    /// <summary>
    /// Deep copy that keeps the read-only flag.
    /// </summary>
    public object Clone()
    {
        // A new ObjectList holds the copies, so the clone shares neither the inner list nor any
        // message with this one.
        ObjectList l = new ObjectList();
        for (int i = 0; i < Count; i++) {
            // For each item, this[i] wraps the stored message, Clone wraps a copied message, and
            // UnwrapHelper keeps only that copy.
            l.Add(UnwrapHelper(this[i].Clone()));
        }
        return new InvoiceCancellationInfoList( l, readOnly );
    }
    
}
}
