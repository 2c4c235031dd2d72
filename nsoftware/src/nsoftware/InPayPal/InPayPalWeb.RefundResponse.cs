using System;
using App.Certificates;

namespace nsoftware.InPayPal {

[System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class RefundResponse : System.ICloneable, System.IDisposable, IDescriptiveProps
{
	/// <summary>
	/// Every property reads this inner object. The class has no setters, so a refund response is
	/// read-only through this wrapper.
	/// </summary>
	private RefundResult obj = null;

	
 	public RefundResponse() {
		obj = new RefundResult();
	}

 	/// <summary>
 	/// Wraps an existing RefundResult without copying it.
 	/// </summary>
 	internal RefundResponse(RefundResult obj) {
		this.obj = obj;
	}

 	internal RefundResult Unwrap() {
		return obj;
	}

	/**
	 * The fee charged for the transaction.
	 */
	 [System.ComponentModel.DefaultValue("")]
	 public string FeeAmount {
		get {
			// ApiException is turned into InPayPalException, so callers only need to catch the
			// component's own exception.
			try {
				return obj.GetFeeRefundAmount();
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
	}

	/**
	 * The gross amount of the transaction, including any fees.
	 */
	 [System.ComponentModel.DefaultValue("")]
	 public string GrossAmount {
		get {
			try {
				return obj.GetGrossRefundAmount();
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
	}

	/**
	 * The net amount of the transaction, excluding any fees.
	 */
	 [System.ComponentModel.DefaultValue("")]
	 public string NetAmount {
		get {
			try {
				return obj.GetNetRefundAmount();
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
	}

	/**
	 * The ID number associated with the refund transaction.
	 */
	 [System.ComponentModel.DefaultValue("")]
	 public string TransactionId {
		get {
			try {
				return obj.GetRefundTransactionId();
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
	}



	/**
	 * Dispose the object, freeing up memory.
	 */
	public void Dispose() {
		// After Dispose, obj is null, so later getters or Clone throw NullReferenceException.
		if (obj != null && obj is System.IDisposable) {
			((System.IDisposable)obj).Dispose();
		}
		obj = null;
	}

	

	/// <summary>Creates a new copy of the object and returns it.</summary>
	public object Clone() {
		// The copy holds a cloned RefundResult and shares no state with this object.
		return new RefundResponse((RefundResult) obj.Clone());
	}

	/// <summary>
	/// Returns an empty array when the inner object cannot describe its properties.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public string[] GetDescriptiveProps() {
		if (obj is IDescriptiveProps) {
			return ((IDescriptiveProps) obj).GetDescriptiveProps();
		}
		else return new string[]{};
	}

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public bool GetShouldSerialize() {
		if (obj is IDescriptiveProps) {
			return ((IDescriptiveProps) obj).GetShouldSerialize();
		}
		// When the inner object is not IDescriptiveProps, it reports that nothing should be
		// serialized.
		return false;
	}
}

}
