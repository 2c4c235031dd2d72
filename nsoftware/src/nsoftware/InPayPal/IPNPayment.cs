/*
 * Exposes a PaymentDetails2 as six read-only strings: Currency, Date, FeeAmount, GrossAmount,
 * PaymentType and Status. Each getter delegates to the wrapped object and turns an ApiException
 * into an InPayPalException. The internal constructor and Unwrap let IPNPaymentList store bare
 * PaymentDetails2 items and rewrap them on each read. There are no setters, so values can change
 * only through the inner object.
 */
namespace nsoftware.InPayPal
{
  using System;
  using System.ComponentModel;
  using App.Certificates;
  
  [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
  public  class IPNPayment:ICloneable, IDisposable, IDescriptiveProps
  {
    /// <summary>
    /// Held by reference from the internal constructor. Dispose sets it to null.
    /// </summary>
    private PaymentDetails2 obj = null;
    
    public IPNPayment()
    {
      obj = new PaymentDetails2();
    }
    
    internal IPNPayment(PaymentDetails2 obj)
    {
      this.obj = obj;
    }
    
    internal PaymentDetails2 Unwrap()
    {
      return obj;
    }
    [DefaultValueAttribute("")]
    public string Currency
    {
      get
      {
        try
        {
          return this.obj.h();
        }
        catch(ApiException ex)
        {
          throw new InPayPalException(ex);
        }
      }
    }
    [DefaultValueAttribute("")]
    public string Date
    {
      get
      {
        try
        {
          // The cast makes this call bind to h as seen on ResponseBase, which need not be the
          // member Currency reaches through PaymentDetails2. Removing the cast could change which
          // value comes back.
          return ((ResponseBase)this.obj).h();
        }
        catch(ApiException ex)
        {
          throw new InPayPalException(ex);
        }
      }
    }
    [DefaultValueAttribute("")]
    public string FeeAmount
    {
      get
      {
        try
        {
          return this.obj.e();
        }
        catch(ApiException ex)
        {
          throw new InPayPalException(ex);
        }
      }
    }
    [DefaultValueAttribute("")]
    public string GrossAmount
    {
      get
      {
        try
        {
          return this.obj.b();
        }
        catch(ApiException ex)
        {
          throw new InPayPalException(ex);
        }
      }
    }
    [DefaultValueAttribute("")]
    public string PaymentType
    {
      get
      {
        try
        {
          return this.obj.C();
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
          return this.obj.n();
        }
        catch(ApiException ex)
        {
          throw new InPayPalException(ex);
        }
      }
    }
    
    /// <summary>
    /// Disposes the inner object only when it implements IDisposable, then clears the field, so the
    /// wrapper must not be used afterwards.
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
    /// The copy is built around PaymentDetails2's own Clone result.
    /// </summary>
    public object  Clone()
    {
      return  new IPNPayment((PaymentDetails2)obj.Clone());
    }
    /// <summary>
    /// Hidden from editor member lists. Yields an empty array when the inner object does not
    /// implement IDescriptiveProps.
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
    /// Yields false when the inner object does not implement IDescriptiveProps.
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
