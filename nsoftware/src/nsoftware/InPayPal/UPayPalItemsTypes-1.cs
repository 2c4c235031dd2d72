/*
 * Provides an editable contact object and a typed list of them, both thin views over core records
 * of type PayerFields. ContactInfo holds one record and forwards each of its fourteen string
 * properties to a numbered GetSlot/LookupSlot pair, turning a core ApiException into
 * InPayPalException. ContactInfoList holds an untyped IList of raw records. Items are unwrapped to
 * their record on the way in and wrapped in a new ContactInfo on the way out, so wrappers
 * themselves are never stored. Wrappers and list share records by reference, so an edit through
 * any wrapper read from the list changes the stored entry, while Clone on either type makes a
 * separate copy.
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
/// Editable contact record: every getter and setter delegates to the inner field set and rethrows
/// ApiException as InPayPalException.
/// </summary>
[TypeConverter(typeof(ExpandableObjectConverter))]
public class ContactInfo : ICloneable, IDisposable, IDescriptiveProps
{
    /// <summary>
    /// The public constructor starts from a fresh record that belongs to no list. Once Add stores
    /// that record, later edits through this same wrapper also change the list entry.
    /// </summary>
    public ContactInfo()
    {
        obj = new PayerFields();
    }
    /// <summary>
    /// Wraps the given field set without copying it, so setters change the record held by any list
    /// that contains it.
    /// </summary>
    internal ContactInfo( PayerFields obj )
    {
        this.obj = obj;
    }
    
    /// <summary>
    /// Returns the live record, not a copy. The list's Unwrap uses this to store records instead of
    /// wrappers, which is how two wrappers over one record stay in step.
    /// </summary>
    internal PayerFields Unwrap()
    {
        return obj;
    }
    
    /// <summary>
    /// GetSlot01 reads and LookupSlot01 writes the same field; each of the other thirteen
    /// properties follows this pattern with its own slot number, up to 14 for Zip.
    /// </summary>
    [DefaultValue("")]
    public String BusinessName
    {
        // Each read calls the core again and nothing is cached here, so a value changed through
        // another wrapper over the same record shows on the next read.
        get 
        { 
                try
        {
        return obj.GetSlot01();
        }
        catch ( ApiException e )
        {
        // Only ApiException is converted; any other exception from the core, including
        // NullReferenceException after Dispose, passes out unchanged.
        throw new InPayPalException( e ); 
        }
         
        }
        set 
        { 
                try
        {
        // A setter writes straight into the shared record; no validation happens here beyond what
        // the core does.
        obj.LookupSlot01( value );
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
        }
        
    }
    
    [DefaultValue("")]
    public String City
    {
        get 
        { 
                try
        {
        return obj.GetSlot02();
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
        obj.LookupSlot02( value );
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
        }
        
    }
    
    [DefaultValue("")]
    public String CountryCode
    {
        get 
        { 
                try
        {
        return obj.GetSlot03();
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
        obj.LookupSlot03( value );
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
        }
        
    }
    
    [DefaultValue("")]
    public String CustomValue
    {
        get 
        { 
                try
        {
        return obj.GetSlot04();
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
        obj.LookupSlot04( value );
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
        }
        
    }
    
    [DefaultValue("")]
    public String Email
    {
        get 
        { 
                try
        {
        return obj.GetSlot05();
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
        obj.LookupSlot05( value );
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
        }
        
    }
    
    [DefaultValue("")]
    public String Fax
    {
        get 
        { 
                try
        {
        return obj.GetSlot06();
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
        obj.LookupSlot06( value );
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
        }
        
    }
    
    [DefaultValue("")]
    public String FirstName
    {
        get 
        { 
                try
        {
        return obj.GetSlot07();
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
        obj.LookupSlot07( value );
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
        }
        
    }
    
    [DefaultValue("")]
    public String LastName
    {
        get 
        { 
                try
        {
        return obj.GetSlot08();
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
        obj.LookupSlot08( value );
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
        }
        
    }
    
    [DefaultValue("")]
    public String Phone
    {
        get 
        { 
                try
        {
        return obj.GetSlot09();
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
        obj.LookupSlot09( value );
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
        }
        
    }
    
    [DefaultValue("")]
    public String State
    {
        get 
        { 
                try
        {
        return obj.GetSlot10();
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
        obj.LookupSlot10( value );
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
        }
        
    }
    
    [DefaultValue("")]
    public String Street1
    {
        get 
        { 
                try
        {
        return obj.GetSlot11();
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
        obj.LookupSlot11( value );
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
        }
        
    }
    
    [DefaultValue("")]
    public String Street2
    {
        get 
        { 
                try
        {
        return obj.GetSlot12();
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
        obj.LookupSlot12( value );
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
        }
        
    }
    
    [DefaultValue("")]
    public String Website
    {
        get 
        { 
                try
        {
        return obj.GetSlot13();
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
        obj.LookupSlot13( value );
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
        }
        
    }
    
    [DefaultValue("")]
    public String Zip
    {
        get 
        { 
                try
        {
        return obj.GetSlot14();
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
        obj.LookupSlot14( value );
        }
        catch ( ApiException e )
        {
        throw new InPayPalException( e ); 
        }
        }
        
    }
    
    /// <summary>
    /// Clears the inner record, after which every property, Clone or further use throws
    /// NullReferenceException.
    /// </summary>
    public void Dispose()
    {
        // The inner record is disposed only when its type implements IDisposable. On a second call
        // obj is already null, so the check fails and nothing happens.
        if ( obj != null && obj is IDisposable )
        {
            ((IDisposable)obj).Dispose();
        }
        obj = null;
    }
    /// <summary>
    /// This is null only after Dispose, because both constructors set it.
    /// </summary>
    private PayerFields obj = null;
    public object Clone()
    {
        // Clones the inner fields, so editing the copy leaves the original record unchanged.
        return new ContactInfo( (PayerFields)obj.Clone() );
    }
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public String [] GetDescriptiveProps()
    {
        // After Dispose obj is null, and a null never passes the is test, so this returns an empty
        // array and GetShouldSerialize returns false instead of throwing.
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
/// Typed list view over raw contact records; values are converted on every access and all changes
/// are blocked when readOnly is set.
/// </summary>
public sealed class ContactInfoList : IList<ContactInfo>, IList, ICloneable
{
    /// <summary>
    /// Stores the caller's list by reference; this class makes no copy.
    /// </summary>
    internal ContactInfoList( IList list, bool readOnly )
    {
        m_List = list;
        // The read-only flag is set once here and no member changes it, so a list stays read-only
        // or writable for its whole life.
        this.readOnly = readOnly;
    }
    private IList m_List = null;
    
    public void Add( ContactInfo value )
    {
        // Only members that change the list check the flag, so Contains, IndexOf, Count and reads
        // still work on a read-only list.
        if (readOnly ) throw new NotSupportedException( "Operation prohibited: list is read-only." );
        // A null value passes through UnwrapHelper as null and is handed to the inner list
        // unchanged, not rejected here.
        m_List.Add( UnwrapHelper( value ) );
    }
    public bool Contains( ContactInfo value )
    {
        // Matching is done on the inner records, so a cloned ContactInfo is not found unless the
        // record type defines equality.
        return m_List.Contains( UnwrapHelper( value ) );
    }
    public int IndexOf( ContactInfo value )
    {
        // Like Contains, this compares records, so it gives the position of the first entry equal
        // to the given wrapper's record.
        return m_List.IndexOf( UnwrapHelper( value ) );
    }
    public void Insert( int index, ContactInfo value )
    {
        if ( readOnly ) throw new NotSupportedException( "Operation prohibited: list is read-only." );
        // Index range checks are left to the inner list.
        m_List.Insert( index, UnwrapHelper( value ) );
    }
    public bool Remove( ContactInfo value )
    {
        if ( readOnly ) throw new NotSupportedException( "Operation prohibited: list is read-only." );
        // The preceding Contains supplies the return value that IList.Remove does not give.
        bool ret = m_List.Contains( UnwrapHelper( value ) );
        m_List.Remove( UnwrapHelper( value ) );
        return ret;
    }
    
    /// <summary>
    /// Copying stops once the array is full, with no exception; the remaining items are not copied.
    /// </summary>
    public void CopyTo( ContactInfo [] array, int index )
    {
        // The typed enumerator yields items that are already wrapped, so WrapHelper passes them
        // through; the Array overload below reads raw records and wraps them itself.
        IEnumerator en = GetEnumerator();
        // With 3 items, an array of length 5 and index 4, the first item goes to slot 4, index
        // becomes 5 and the loop ends with two items not copied.
        while ( en.MoveNext() && index < array.Length )
            array.SetValue( WrapHelper( en.Current ), index++ );
    }
    
    public IEnumerator<ContactInfo> GetEnumerator()
    {
        // The enumerator wraps each raw record as it is reached, so every pass hands out new
        // wrappers over the same stored records.
        return new ContactInfoEnumerator( m_List.GetEnumerator(), new WrapFunction( Wrap ) );
    }
    public int Add( Object value )
    {
        if ( readOnly ) throw new NotSupportedException( "Operation prohibited: list is read-only." );
        // Returns whatever position the inner list reports for the added entry.
        return m_List.Add( UnwrapHelper( value ) );
    }
    public bool Contains( Object value )
    {
        // The object overloads take either a ContactInfo or a raw record, since Unwrap accepts
        // both.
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
            // Storing the record of the given wrapper makes the entry and that wrapper share one
            // record from then on.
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
            // Values that are already wrapped pass through unchanged, so wrapping them a second
            // time has no effect.
            if ( o is ContactInfo ) return o;
            else return new ContactInfo( (PayerFields)o );
    }
    private static Object Unwrap( Object o )
    {
            // Objects of any other type throw InvalidCastException.
            if ( o is PayerFields ) return o;
            else return ((ContactInfo)o).Unwrap();
    }
    private Object WrapHelper( Object o )
    {
        // The null checks live here so that Wrap and Unwrap never see null; a null entry reads
        // back as null, not as a wrapper.
        return o == null ? null : Wrap( o );
    }
    private Object UnwrapHelper( Object o )
    {
        return o == null ? null : Unwrap( o );
    }    
    /// <summary>
    /// Count, IsSynchronized, SyncRoot and IsFixedSize all report the inner list's current values,
    /// including changes its owner makes to it directly.
    /// </summary>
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
    /// Copies clones of each item so the two lists stay independent; passing this same list changes
    /// it while it is being enumerated.
    /// </summary>
    public void AddRange( ContactInfoList coll )
    {
        foreach ( ContactInfo i in coll )
            Add( (ContactInfo)(i.Clone()) );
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
    /// Reports only this view's flag; the inner list's own read-only state is never consulted.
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
        // No wrapping step is needed here because no item is passed in or returned.
        m_List.RemoveAt( index );
    }
    
    public ContactInfo this [ int index ]
    {
        get
        {
                // Each read builds a new wrapper, but edits through it still reach the stored
                // record.
                return (ContactInfo) WrapHelper( m_List[index] );
        }
        set
        {
            if ( readOnly ) throw new NotSupportedException( "Operation prohibited: list is read-only." );
            m_List[index] = UnwrapHelper( value );
        }
    }
    
    IEnumerator IEnumerable.GetEnumerator()
    {
        // Non-generic enumeration goes through WrappingEnumerator instead of
        // ContactInfoEnumerator, but both receive the same Wrap function.
        return new WrappingEnumerator( m_List.GetEnumerator(), new WrapFunction( Wrap ) );
    }

    /// <summary>
    /// The copy is deep, and it keeps the source list's read-only flag.
    /// </summary>
    public object Clone()
    {
        // The copies go into a new ObjectList, so the cloned view shares neither the inner list
        // nor any record with this one.
        ObjectList l = new ObjectList();
        for (int i = 0; i < Count; i++) {
            // For one item, this[i] builds a wrapper over the stored record, Clone builds a second
            // wrapper over a copied record, and UnwrapHelper keeps only that copied record for the
            // new list.
            l.Add(UnwrapHelper(this[i].Clone()));
        }
        return new ContactInfoList( l, readOnly );
    }
    
}
}
