/*
 * Wraps a NameValuePair to expose an amount and currency code, keeping the amount in the pair's
 * name slot and the code in its value slot. Each accessor rethrows ApiException as
 * InPayPalException, and Dispose, Clone and the descriptive-prop queries all forward to the
 * wrapped pair.
 */
using App.Certificates;
using System;
using System.ComponentModel;
namespace nsoftware.InPayPal {
[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))] 
public class SourceCurrency : ICloneable, IDisposable, IDescriptiveProps {
	private NameValuePair obj = null;
	public SourceCurrency() {
	  obj = new NameValuePair();
	}

	public SourceCurrency(String amount, String code) {
	  obj = new NameValuePair(amount, code);
	}

	internal SourceCurrency(NameValuePair obj) {
	  this.obj = obj;
	}

	internal NameValuePair Unwrap() {
	  return this.obj;
	}
	[DefaultValue(@"")]
	public string Amount {
		get { try { return obj.GetName(); } catch (ApiException _ex) { throw new InPayPalException(_ex); } }
		set { try { obj.SetName(value);} catch (ApiException _ex) { throw new InPayPalException(_ex); } }
	}

	[DefaultValue(@"")]
	public string Code {
		get { try { return obj.GetValue(); } catch (ApiException _ex) { throw new InPayPalException(_ex); } }
		set { try { obj.SetValue(value);} catch (ApiException _ex) { throw new InPayPalException(_ex); } }
	}

	public void Dispose() {
	  if (obj != null && obj is IDisposable) ((IDisposable)obj).Dispose();
	  // After Dispose the field is null, so a later property access or Clone throws
	  // NullReferenceException, which the ApiException handlers do not catch.
	  obj = null;
	}

	public Object Clone() {
	  // Returns a new wrapper around the result of the pair's own Clone, not around this
	  // instance's pair.
	  return new SourceCurrency((NameValuePair)obj.Clone());
	}
    [EditorBrowsable(EditorBrowsableState.Never)]
	public String[] GetDescriptiveProps() {
	  if (obj is IDescriptiveProps) return ((IDescriptiveProps)obj).GetDescriptiveProps();
	  // When the wrapped pair lacks IDescriptiveProps, an empty array here and false below report
	  // that there is nothing to serialize.
	  return new String[0];
	}
    [EditorBrowsable(EditorBrowsableState.Never)]
	public bool GetShouldSerialize() {
	  if (obj is IDescriptiveProps) return ((IDescriptiveProps)obj).GetShouldSerialize();
	  return false;
	}
}
}
