/*
 * Exposes a read-only set of invoice status fields by wrapping one
 * App.Certificates.InvoiceDetails3 instance held in obj. Every property getter forwards to the
 * matching call on obj. It turns an App.Certificates.ApiException into an InPayPalException that
 * carries it, and lets other exception types pass through unchanged. InvoiceDetailsList stores the
 * inner objects and builds these wrappers on demand through the internal constructor, and Unwrap
 * hands the inner object back, so several wrappers can share one inner object. Clone wraps a clone
 * of the inner object, and Dispose releases it.
 */
using nsoftware.InPayPal;
using System;
using System.ComponentModel;

namespace nsoftware.InPayPal {
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class InvoiceDetails : ICloneable, IDisposable, App.Certificates.IDescriptiveProps {
    internal static char[] SeparatorChars;
    /// <summary>
    /// The one inner object every member reads from; it becomes null only in Dispose, and after
    /// that every property and Clone throws NullReferenceException, which the catch clauses do not
    /// translate.
    /// </summary>
    private App.Certificates.InvoiceDetails3 obj = null;
    public InvoiceDetails() {
      obj = new App.Certificates.InvoiceDetails3();
    }

    /// <summary>
    /// Wraps an existing inner object without copying it, so changes through either reference are
    /// seen by both; InvoiceDetailsList.Wrap builds its wrappers this way.
    /// </summary>
    internal InvoiceDetails(App.Certificates.InvoiceDetails3 obj) {
      this.obj = obj;
    }

    /// <summary>
    /// Returns the shared inner object, not a copy; the list classes use it to store and compare
    /// inner objects.
    /// </summary>
    internal App.Certificates.InvoiceDetails3 Unwrap() {
      return obj;
    }

    /// <summary>
    /// DefaultValue only tells designers and serializers which value counts as unchanged; it does
    /// not assign anything, and the real value always comes from obj.
    /// </summary>
    [DefaultValue("")]    
    public string CanceledBy     {
      get      {
        try        {
          return obj.CanceledBy();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
    }

    [DefaultValue("")]    
    public string CanceledByActor     {
      get      {
        try        {
          return obj.CanceledByActor();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
    }

    [DefaultValue("")]    
    public string CanceledDate     {
      get      {
        try        {
          return obj.CanceledDate();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
    }

    [DefaultValue("")]    
    public string CreatedBy     {
      get      {
        try        {
          return obj.CreatedBy();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
    }

    [DefaultValue("")]    
    public string CreatedDate     {
      get      {
        try        {
          return obj.CreatedDate();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
    }

    [DefaultValue("")]    
    public string FirstSentDate     {
      get      {
        try        {
          return obj.FirstSentDate();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
    }

    /// <summary>
    /// The value from obj is cast straight to InvoiceCreationOrigins, with no check against the
    /// defined members.
    /// </summary>
    [DefaultValue(InvoiceCreationOrigins.coWeb)]    
    public InvoiceCreationOrigins Origin     {
      get      {
        try        {
          return (InvoiceCreationOrigins) obj.Origin();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
    }

    [DefaultValue("")]    
    public string Status     {
      get      {
        try        {
          return obj.Status();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
    }

    [DefaultValue("")]    
    public string TotalAmount     {
      get      {
        try        {
          return obj.TotalAmount();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
    }

    [DefaultValue("")]    
    public string LastSentBy     {
      get      {
        try        {
          return obj.LastSentBy();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
    }

    [DefaultValue("")]    
    public string LastSentDate     {
      get      {
        try        {
          return obj.LastSentDate();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
    }

    [DefaultValue("")]    
    public string LastUpdatedBy     {
      get      {
        try        {
          return obj.LastUpdatedBy();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
    }

    [DefaultValue("")]    
    public string LastUpdatedDate     {
      get      {
        try        {
          return obj.LastUpdatedDate();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
    }

    [DefaultValue("")]    
    public string PaidDate     {
      get      {
        try        {
          return obj.PaidDate();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
    }

    /// <summary>
    /// Disposes the inner object when it implements IDisposable and then drops it. A wrapper read
    /// from a list shares the list's inner object, so disposing it also disposes the item the list
    /// still holds.
    /// </summary>
    public void Dispose() {
      if (obj != null && obj is IDisposable) {
        ((IDisposable) obj).Dispose();
      }
      obj = null;
    }

    /// <summary>
    /// Wraps a clone of the inner object, so the copy does not share obj with this wrapper.
    /// </summary>
    public object Clone() {
      return new InvoiceDetails((App.Certificates.InvoiceDetails3)obj.Clone());
    }

    /// <summary>
    /// Forwards to obj when it implements App.Certificates.IDescriptiveProps and otherwise returns
    /// an empty array; EditorBrowsable Never hides it from code completion.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      if (obj is App.Certificates.IDescriptiveProps) {
        return ((App.Certificates.IDescriptiveProps) obj).GetDescriptiveProps();
      } else return new string[0];
    }

    /// <summary>
    /// Same forwarding rule as GetDescriptiveProps, with false as the fallback.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      if (obj is App.Certificates.IDescriptiveProps) {
        return ((App.Certificates.IDescriptiveProps) obj).GetShouldSerialize();
      } else return false;
    }

  }
}
