/*
 * Wraps a PayerInfo2 object as a payer record whose string properties each forward to a getter and
 * setter on that object. Any ApiException is rethrown as an InPayPalException, so callers only see
 * the latter. The wrapper either creates its own PayerInfo2 or adopts one passed in internally,
 * and Unwrap returns that same instance; the list classes use this to store inner objects while
 * handing out wrappers. Clone copies the inner object, Dispose releases it, and the two
 * descriptive-property methods defer to the inner object when it implements IDescriptiveProps.
 */
using System;
using App.Certificates;

namespace nsoftware.InPayPal {

/**
 * Contains party-related metadata regarding the payer.
 */
[System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class RecurringPaymentsPayer : System.ICloneable, System.IDisposable, IDescriptiveProps
{
	/// <summary>
	/// The single inner object that every property accessor reads and writes; Dispose sets it to
	/// null, so the wrapper must not be used after Dispose.
	/// </summary>
	private PayerInfo2 obj = null;

	
 	/// <summary>
 	/// Starts from a fresh PayerInfo2, so the properties begin at whatever values that new object
 	/// holds.
 	/// </summary>
 	public RecurringPaymentsPayer() {
		obj = new PayerInfo2();
	}

 	/// <summary>
 	/// Adopts the given object without copying, so changes made through this wrapper are seen by
 	/// every other holder of the same PayerInfo2, such as the list that wrapped it.
 	/// </summary>
 	internal RecurringPaymentsPayer(PayerInfo2 obj) {
		this.obj = obj;
	}

 	/// <summary>
 	/// Returns the held instance itself, not a copy; the list classes rely on this identity to
 	/// store, find and remove items.
 	/// </summary>
 	internal PayerInfo2 Unwrap() {
		return obj;
	}

	/**
	 * Address of the business indicated in the payment page.
	 */
	 [System.ComponentModel.DefaultValue("")]
	 public string Business {
		get {
			// Reads slot 03 of the inner object and turns an ApiException into an
			// InPayPalException, the pattern every accessor below repeats with its own slot
			// number.
			try {
				return obj.GetSlot03();
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
		set {
			try {
				// Writes go through the LookupSlot method whose number matches the getter's
				// GetSlot method.
				obj.LookupSlot03(value);
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
	}

	/**
	 * City in which the address is located.
	 */
	 [System.ComponentModel.DefaultValue("")]
	 public string City {
		get {
			try {
				return obj.GetSlot04();
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
		set {
			try {
				obj.LookupSlot04(value);
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
	}

	/**
	 * Two character country code.
	 */
	 [System.ComponentModel.DefaultValue("US")]
	 public string CountryCode {
		// The DefaultValue of "US" only informs designers and serializers; the value returned here
		// comes from slot 05 of the inner object, not from the attribute.
		get {
			try {
				return obj.GetSlot05();
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
		set {
			try {
				obj.LookupSlot05(value);
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
	}

	/**
	 * The email address of the billing party.
	 */
	 [System.ComponentModel.DefaultValue("")]
	 public string Email {
		get {
			try {
				return obj.GetSlot07();
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
		set {
			try {
				obj.LookupSlot07(value);
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
	}

	/**
	 * The payer's first name.
	 */
	 [System.ComponentModel.DefaultValue("")]
	 public string FirstName {
		get {
			try {
				return obj.GetSlot08();
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
		set {
			try {
				obj.LookupSlot08(value);
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
	}

	/**
	 * The billing party's reference identification number.
	 */
	 [System.ComponentModel.DefaultValue("")]
	 public string Id {
		get {
			try {
				return obj.GetSlot09();
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
		set {
			try {
				((AddressFields)obj).LookupSlot09(value);
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
	}

	/**
	 * The payer's last name.
	 */
	 [System.ComponentModel.DefaultValue("")]
	 public string LastName {
		get {
			try {
				return obj.GetSlot10();
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
		set {
			try {
				obj.LookupSlot10(value);
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
	}

	/**
	 * The payer's middle name.
	 */
	 [System.ComponentModel.DefaultValue("")]
	 public string MiddleName {
		get {
			try {
				return obj.GetSlot11();
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
		set {
			try {
				obj.LookupSlot11(value);
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
	}

	/**
	 * The telephone number of the billing party.
	 */
	 [System.ComponentModel.DefaultValue("")]
	 public string PhoneNumber {
		get {
			try {
				return obj.GetPhoneNumber();
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
		set {
			try {
				obj.LookupSlot09(value);
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
	}

	/**
	 * The payer's salutation.
	 */
	 [System.ComponentModel.DefaultValue("")]
	 public string Salutation {
		get {
			try {
				return obj.GetSlot12();
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
		set {
			try {
				obj.LookupSlot12(value);
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
	}

	/**
	 * State in which the address is located.
	 */
	 [System.ComponentModel.DefaultValue("")]
	 public string State {
		get {
			try {
				return obj.GetSlot13();
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
		set {
			try {
				obj.LookupSlot13(value);
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
	}

	/**
	 * Status of the address.
	 */
	 [System.ComponentModel.DefaultValue("")]
	 public string Status {
		get {
			try {
				return obj.GetSlot14();
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
		set {
			try {
				obj.LookupSlot14(value);
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
	}

	/**
	 * First street address line in the payer's shipping address.
	 */
	 [System.ComponentModel.DefaultValue("")]
	 public string Street1 {
		get {
			try {
				return obj.GetSlot15();
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
		set {
			try {
				obj.LookupSlot15(value);
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
	}

	/**
	 * Second street address line in the payer's shipping address.
	 */
	 [System.ComponentModel.DefaultValue("")]
	 public string Street2 {
		get {
			try {
				return obj.GetSlot16();
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
		set {
			try {
				obj.LookupSlot16(value);
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
	}

	/**
	 * The payer's suffix.
	 */
	 [System.ComponentModel.DefaultValue("")]
	 public string Suffix {
		get {
			try {
				return obj.GetSlot17();
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
		set {
			try {
				obj.LookupSlot17(value);
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
	}

	/**
	 * ZIP code in which the address is located.
	 */
	 [System.ComponentModel.DefaultValue("")]
	 public string Zip {
		get {
			try {
				return obj.GetSlot18();
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
		set {
			try {
				obj.LookupSlot18(value);
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
	}



	/**
	 * Dispose the object, freeing up memory.
	 */
	public void Dispose() {
		// The type test lets Dispose work whether or not the inner object is disposable, and obj
		// is cleared either way, so a second Dispose call finds null and does nothing more.
		if (obj != null && obj is System.IDisposable) {
			((System.IDisposable)obj).Dispose();
		}
		obj = null;
	}

	

	/// <summary>Creates a new copy of the object and returns it.</summary>
	public object Clone() {
		// Wraps the copy returned by PayerInfo2.Clone in a new wrapper; how independent the two
		// wrappers are depends on how deep that Clone copies.
		return new RecurringPaymentsPayer((PayerInfo2) obj.Clone());
	}

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public string[] GetDescriptiveProps() {
		// Falls back to an empty array when the inner object does not implement IDescriptiveProps,
		// including after Dispose, because the is test is false for null.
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
		// Without an IDescriptiveProps inner object, the wrapper reports that nothing needs
		// serializing.
		return false;
	}
}

}
