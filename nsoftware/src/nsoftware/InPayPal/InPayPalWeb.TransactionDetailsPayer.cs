using System;
using App.Certificates;

namespace nsoftware.InPayPal {

[System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class TransactionDetailsPayer : System.ICloneable, System.IDisposable, IDescriptiveProps
{
	/// <summary>
	/// Every property reads this inner object. No setters exist, so the payer's details cannot be
	/// edited through this wrapper.
	/// </summary>
	private AddressFields obj = null;

	
 	/// <summary>
 	/// A new instance starts with a new AddressFields and its own starting values.
 	/// </summary>
 	public TransactionDetailsPayer() {
		obj = new AddressFields();
	}

 	/// <summary>
 	/// Wraps the given AddressFields without copying it, so changes made elsewhere to that object
 	/// show here.
 	/// </summary>
 	internal TransactionDetailsPayer(AddressFields obj) {
		this.obj = obj;
	}

 	internal AddressFields Unwrap() {
		return obj;
	}

	/**
	 * Name used in association with the Address.
	 */
	 [System.ComponentModel.DefaultValue("")]
	 public string AddressName {
		get {
			// ApiException becomes InPayPalException, so callers only need to catch the
			// component's own exception.
			try {
				return obj.GetSlot01();
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
	}

	/**
	 * Status of address.
	 */
	 [System.ComponentModel.DefaultValue("")]
	 public string AddressStatus {
		get {
			try {
				return obj.GetSlot02();
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
	}

	/**
	 * Address of the business indicated in the payment page.
	 */
	 [System.ComponentModel.DefaultValue("")]
	 public string Business {
		get {
			try {
				return obj.GetSlot03();
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
	}

	/**
	 * City in which address is located.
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
	}

	/**
	 * ISO 3166 country code of the address, up to 2 characters.
	 */
	 [System.ComponentModel.DefaultValue("US")]
	 public string CountryCode {
		get {
			try {
				return obj.GetSlot05();
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
	}

	/**
	 * Name of the country assciated with the address.
	 */
	 [System.ComponentModel.DefaultValue("US")]
	 public string CountryName {
		get {
			try {
				return obj.GetSlot06();
			} catch (ApiException ue) {
			throw new InPayPalException(ue);
			}
		}
	}

	/**
	 * The email address related to the transaction.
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
	}

	/**
	 * First name of the account holder.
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
	}

	/**
	 * The account ID of the payer.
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
	}

	/**
	 * Last name of the account holder.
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
	}

	/**
	 * Middle name of the account holder.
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
	}

	/**
	 * Salutation of the account holder.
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
	}

	/**
	 * Status of the payer's account.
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
	}

	/**
	 * First street address line of the payer.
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
	}

	/**
	 * Secondary street address of the payer, for additional street details.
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
	}

	/**
	 * Suffix of the account holder.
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
	}



	/**
	 * Dispose the object, freeing up memory.
	 */
	public void Dispose() {
		// Once disposed, obj is null and every getter throws NullReferenceException.
		if (obj != null && obj is System.IDisposable) {
			((System.IDisposable)obj).Dispose();
		}
		// Clearing the reference makes repeated Dispose calls do nothing.
		obj = null;
	}

	

	/// <summary>Creates a new copy of the object and returns it.</summary>
	public object Clone() {
		// Clones the inner AddressFields, so the copy is independent of this payer.
		return new TransactionDetailsPayer((AddressFields) obj.Clone());
	}

	/// <summary>
	/// Hidden from IntelliSense. It returns an empty array when the inner object does not implement
	/// IDescriptiveProps.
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
		// Without IDescriptiveProps on the inner object, nothing is marked for serialization.
		return false;
	}
}

}
