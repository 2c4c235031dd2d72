/*
 * Exposes a PayerInfo through the Email, Id and Status strings. Each getter and setter delegates
 * to the wrapped object, reading through a GetSlot member and writing through the matching
 * LookupSlot member. Any ApiException is rethrown as an InPayPalException. The internal
 * constructor and Unwrap let IPNPayerList store bare PayerInfo items and rewrap them on read.
 */
namespace nsoftware.InPayPal
{
  using System;
  using System.ComponentModel;
  using App.Certificates;
  
  [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
  public  class IPNPayer:ICloneable, IDisposable, IDescriptiveProps
  {
    /// <summary>
    /// Kept by reference from the internal constructor, so wrappers made from the same PayerInfo
    /// share its values. Dispose sets it to null.
    /// </summary>
    private PayerInfo obj = null;
    
    public IPNPayer()
    {
      obj = new PayerInfo();
    }
    
    internal IPNPayer(PayerInfo obj)
    {
      this.obj = obj;
    }
    
    internal PayerInfo Unwrap()
    {
      return obj;
    }
    [DefaultValueAttribute("")]
    public string Email
    {
      get
      {
        try
        {
          return this.obj.GetSlot07();
        }
        catch(ApiException ex)
        {
          throw new InPayPalException(ex);
        }
      }
      
      set
      {
        try
        {
          this.obj.LookupSlot07(value);
        }
        catch(ApiException ex)
        {
          throw new InPayPalException(ex);
        }
      }
    }
    [DefaultValueAttribute("")]
    public string Id
    {
      get
      {
        try
        {
          return this.obj.GetSlot09();
        }
        catch(ApiException ex)
        {
          throw new InPayPalException(ex);
        }
      }
      
      set
      {
        try
        {
          this.obj.LookupSlot09(value);
        }
        catch(ApiException ex)
        {
          throw new InPayPalException(ex);
        }
      }
    }
    [DefaultValueAttribute("")]
    public string Status
    {
      get
      {
        try
        {
          return this.obj.GetSlot14();
        }
        catch(ApiException ex)
        {
          throw new InPayPalException(ex);
        }
      }
      
      set
      {
        try
        {
          this.obj.LookupSlot14(value);
        }
        catch(ApiException ex)
        {
          throw new InPayPalException(ex);
        }
      }
    }
    
    /// <summary>
    /// Disposes the inner object only if it implements IDisposable, then clears the field, so later
    /// member calls cannot be served.
    /// </summary>
    public void  Dispose()
    {
      if(obj != null && obj is IDisposable)
      {
        ((IDisposable)obj).Dispose();
      }
      obj = null;
    }
    
    /// <summary>
    /// The copy wraps the result of PayerInfo's own Clone.
    /// </summary>
    public object  Clone()
    {
      return  new IPNPayer((PayerInfo)obj.Clone());
    }
    /// <summary>
    /// Returns the inner object's list when it implements IDescriptiveProps, otherwise an empty
    /// array; hidden from editor member lists.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[]  GetDescriptiveProps()
    {
      if(obj is IDescriptiveProps)
      {
        return ((IDescriptiveProps)obj).GetDescriptiveProps();
      }
      else
        return new string[0];
    }
    /// <summary>
    /// Returns false when the inner object does not implement IDescriptiveProps.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool  GetShouldSerialize()
    {
      if(obj is IDescriptiveProps)
      {
        return ((IDescriptiveProps)obj).GetShouldSerialize();
      }
      else
        return false;
    }
  }
}
