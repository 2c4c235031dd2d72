/*
 * Exposes a FieldEntry through the Name, Value and ContentType strings. Each accessor delegates to
 * the wrapped entry and rethrows an ApiException as an InPayPalException, while other exceptions
 * pass through unchanged. The internal constructor and Unwrap let FormVarList keep bare FieldEntry
 * items and put a fresh FormVar around one on each read.
 */
namespace nsoftware.InPayPal
{
  using System;
  using System.ComponentModel;
  using App.Certificates;
  
  [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
  public  class FormVar:ICloneable, IDisposable, IDescriptiveProps
  {
    /// <summary>
    /// The internal constructor stores the given entry reference, so every FormVar built around the
    /// same entry reads and writes the same values. Dispose sets this field to null.
    /// </summary>
    private FieldEntry obj = null;
    
    public FormVar()
    {
      obj = new FieldEntry();
    }
    
    public FormVar(string name, string value)
    {
      obj = new FieldEntry(name, value);
    }
    
    internal FormVar(FieldEntry obj)
    {
      this.obj = obj;
    }
    
    internal FieldEntry Unwrap()
    {
      return obj;
    }
    [DefaultValueAttribute("")]
    public string ContentType
    {
      get
      {
        try
        {
          return this.obj.S();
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
          this.obj.uV(value);
        }
        catch(ApiException ex)
        {
          throw new InPayPalException(ex);
        }
      }
    }
    [DefaultValueAttribute("")]
    public string Name
    {
      get
      {
        try
        {
          return this.obj.dX();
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
          this.obj.Q(value);
        }
        catch(ApiException ex)
        {
          throw new InPayPalException(ex);
        }
      }
    }
    [DefaultValueAttribute("")]
    public string Value
    {
      get
      {
        try
        {
          return this.obj.F();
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
          this.obj.r(value);
        }
        catch(ApiException ex)
        {
          throw new InPayPalException(ex);
        }
      }
    }
    
    /// <summary>
    /// Disposes the entry only when it implements IDisposable, and always clears the field, so the
    /// object must not be used afterwards.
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
    /// Builds the copy around the result of the entry's own Clone rather than around the entry
    /// itself.
    /// </summary>
    public object  Clone()
    {
      return  new FormVar((FieldEntry)obj.Clone());
    }
    /// <summary>
    /// Hidden from editor member lists. When the entry does not implement IDescriptiveProps, an
    /// empty array is returned.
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
    /// Falls back to false when the entry does not implement IDescriptiveProps.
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
