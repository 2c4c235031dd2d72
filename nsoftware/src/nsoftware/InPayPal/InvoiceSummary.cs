using System;
using System.ComponentModel;
using App.Certificates;
namespace nsoftware.InPayPal {
	/// <summary>
	///   Details for an invoice.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class InvoiceSummary : ICloneable, IDisposable, IDescriptiveProps {
		/// <summary>
		/// All values are read from this wrapped object; the class exposes getters only, so a
		/// summary cannot be changed through it.
		/// </summary>
		private InvoiceOptions obj = null;
		
		public InvoiceSummary() {
			obj = new InvoiceOptions();
		}
		
		/// <summary>
		/// Shares the given object without copying it; the list classes use this to wrap stored
		/// items.
		/// </summary>
		internal InvoiceSummary(InvoiceOptions obj) {
			this.obj = obj;
		}
		
		/// <summary>
		/// Returns the shared inner instance, which the list uses for storage and comparison.
		/// </summary>
		internal InvoiceOptions Unwrap() {
			return obj;
		}
		
		/// <summary>Business name of the person who is billed based on the invoice.</summary>
		[DefaultValue("")]
		public string BillingBusinessName {
			get {
				try {
					// Every getter turns ApiException into InPayPalException so callers see one
					// exception type.
					return obj.Name();
				}catch(ApiException ex){
					throw new InPayPalException(ex);
				}
			}
		}
		
		/// <summary>First name of the person who is billed based on the invoice.</summary>
		[DefaultValue("")]
		public string BillingFirstName {
			get {
				try {
					return obj.Subject();
				}catch(ApiException ex){
					throw new InPayPalException(ex);
				}
			}
		}
		
		/// <summary>Last name of the person who is billed based on the invoice.</summary>
		[DefaultValue("")]
		public string BillingLastName {
			get {
				try {
					return obj.Body();
				}catch(ApiException ex){
					throw new InPayPalException(ex);
				}
			}
		}
		
		/// <summary>Currency used in the invoice.</summary>
		[DefaultValue("")]
		public string CurrencyCode {
			get {
				try {
					return obj.Sender();
				}catch(ApiException ex){
					throw new InPayPalException(ex);
				}
			}
		}
		
		/// <summary>Date on which the bill for the invoice amount is due.</summary>
		[DefaultValue("")]
		public string DueDate {
			get {
				try {
					return obj.Recipient();
				}catch(ApiException ex){
					throw new InPayPalException(ex);
				}
			}
		}
		
		/// <summary>Date on which the invoice was created.</summary>
		[DefaultValue("")]
		public string InvoiceDate {
			get {
				try {
					return obj.Account();
				}catch(ApiException ex){
					throw new InPayPalException(ex);
				}
			}
		}
		
		/// <summary>The invoice ID for the invoice.</summary>
		[DefaultValue("")]
		public string InvoiceId {
			get {
				try {
					return obj.Identifier();
				}catch(ApiException ex){
					throw new InPayPalException(ex);
				}
			}
		}
		
		/// <summary>Invoice number for the invoice.</summary>
		[DefaultValue("")]
		public string InvoiceNumber {
			get {
				try {
					return obj.Category();
				}catch(ApiException ex){
					throw new InPayPalException(ex);
				}
			}
		}
		
		/// <summary>Email address of the merchant through which the invoice was created.</summary>
		[DefaultValue("")]
		public string MerchantEmail {
			get {
				try {
					return obj.Kind();
				}catch(ApiException ex){
					throw new InPayPalException(ex);
				}
			}
		}
		
		/// <summary>Origin from which the invoice was created. The allowed value is WEB.</summary>
		[DefaultValue(InvoiceCreationOrigins.coWeb)]
		public InvoiceCreationOrigins Origin {
			get {
				try {
					// The cast does not validate, so an integer outside the enum's defined values
					// comes back as an undefined enum value.
					return (InvoiceCreationOrigins)obj.Origin();
				}catch(ApiException ex){
					throw new InPayPalException(ex);
				}
			}
		}
		
		/// <summary>Email address of the person who is billed based on the invoice.</summary>
		[DefaultValue("")]
		public string PayerEmail {
			get {
				try {
					return obj.Detail();
				}catch(ApiException ex){
					throw new InPayPalException(ex);
				}
			}
		}
		
		/// <summary>Business name of the person who is to receive shipping of items included in the invoice.</summary>
		[DefaultValue("")]
		public string ShippingBusinessName {
			get {
				try {
					return obj.Owner();
				}catch(ApiException ex){
					throw new InPayPalException(ex);
				}
			}
		}
		
		/// <summary>First name of the person who is to receive shipping of items included in the invoice.</summary>
		[DefaultValue("")]
		public string ShippingFirstName {
			get {
				try {
					return obj.Status();
				}catch(ApiException ex){
					throw new InPayPalException(ex);
				}
			}
		}
		
		/// <summary>Last name of the person who is to receive shipping of items included in the invoice.</summary>
		[DefaultValue("")]
		public string ShippingLastName {
			get {
				try {
					return obj.Code();
				}catch(ApiException ex){
					throw new InPayPalException(ex);
				}
			}
		}
		
		/// <summary>Status of the invoice.</summary>
		[DefaultValue("")]
		public string Status {
			get {
				try {
					return obj.Message();
				}catch(ApiException ex){
					throw new InPayPalException(ex);
				}
			}
		}
		
		/// <summary>Total amount to be charged for the invoice.</summary>
		[DefaultValue("")]
		public string TotalAmount {
			get {
				try {
					return obj.Extra();
				}catch(ApiException ex){
					throw new InPayPalException(ex);
				}
			}
		}
			
		/// <summary>
		///   Shuts down the active instance of the component.
		/// </summary>
		public void Dispose(){
			// Clearing obj makes a second Dispose harmless; any getter used afterwards fails on
			// the null reference.
			if(obj!=null && obj is IDisposable){
				((IDisposable)obj).Dispose();
			}
			obj=null;
		}
		
		/// <summary>
		///   Clones the InvoiceSummary object.
		/// </summary>
		public object Clone() {
			// A deep copy of the inner object, so the clone does not share state with this
			// instance.
			return new InvoiceSummary((InvoiceOptions)obj.Clone());
		}
	
		/// <summary>
		///	Gets the array of property names and values for the object.
		///	</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string[] GetDescriptiveProps(){
			if(obj is IDescriptiveProps){
				return ((IDescriptiveProps)obj).GetDescriptiveProps();
			}
			// An empty array, never null, when the inner object has no descriptive properties.
			return new string[0];
		}
		
		/// <summary>
		///	Gets whether the object should be serialized
		///	</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetShouldSerialize(){
			if(obj is IDescriptiveProps){
				return ((IDescriptiveProps)obj).GetShouldSerialize();
			}
			// Reports false when the inner object cannot describe itself.
			return false;
		}

	}
}
