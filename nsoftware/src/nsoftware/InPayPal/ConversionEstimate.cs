/*
 * Exposes four string values held in a HeaderFields object as read-only properties, and rethrows
 * any ApiException from a read as InPayPalException. The wrapper holds one HeaderFields instance:
 * the public constructor creates an empty one, the internal constructor adopts an existing one,
 * and Unwrap returns that same instance. Clone wraps a clone of it. Dispose releases it and clears
 * the field, after which the properties and Clone have no object to read from.
 */
using System;
using App.Certificates;

namespace nsoftware.InPayPal{
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class ConversionEstimate : System.ICloneable, IDisposable, IDescriptiveProps {
		/// <summary>
		/// This reference is shared with whoever passed it to the internal constructor or called
		/// Unwrap, so values set on the other side show up in these getters.
		/// </summary>
		private HeaderFields obj = null;

		public ConversionEstimate() {
			obj = new HeaderFields();
		}
		internal ConversionEstimate(HeaderFields obj) {
			this.obj = obj;
		}

		internal HeaderFields Unwrap() {
			return obj;
		}

		/// <summary>Base currency amount to convert.</summary>
		[System.ComponentModel.DefaultValue("")]
		public string BaseAmount {
			get {
				try {
					return obj.GetSlot01();
				}
				catch (ApiException e) {
					throw new InPayPalException(e);
				}
			}
		}

		[System.ComponentModel.DefaultValue("")]
		public string BaseCode {
			get {
				try {
					return obj.GetSlot02();
				}
				catch (ApiException e) {
					throw new InPayPalException(e);
				}
			}
		}

		/// <summary>Requested currency amount.</summary>
		[System.ComponentModel.DefaultValue("")]
		public string ConvertedAmount {
			get {
				try {
					return obj.GetSlot03();
				}
				catch (ApiException e) {
					throw new InPayPalException(e);
				}
			}
		}

		[System.ComponentModel.DefaultValue("")]
		public string ConvertedCode {
			get {
				try {
					return obj.GetSlot04();
				}
				catch (ApiException e) {
					throw new InPayPalException(e);
				}
			}
		}

		#region ICloneable Members

		public void Dispose() {
			if(obj != null && obj is IDisposable)
				((IDisposable)obj).Dispose();
			this.obj = null;
		}

		public object Clone() {
			return new ConversionEstimate((HeaderFields)this.obj.Clone());
		}

		#endregion

		#region IDescriptiveProps Members
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public string[] GetDescriptiveProps() {
			// The is test is false for a null field too, so after Dispose this returns an empty
			// array instead of throwing.
			if(obj is IDescriptiveProps)
				return ((IDescriptiveProps)obj).GetDescriptiveProps();
			else return new string[0];
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool GetShouldSerialize() {
			// Falls back to false, both when the wrapped object lacks the interface and after
			// Dispose has cleared the field.
			if(obj is IDescriptiveProps)
				return ((IDescriptiveProps)obj).GetShouldSerialize();
			else return false;
		}
		#endregion
	}
}
