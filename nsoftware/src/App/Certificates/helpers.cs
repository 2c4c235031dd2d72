/*
 * Holders of address-style string slots. AddressFields keeps eighteen FieldStore slots behind Get
 * and Lookup pairs, and ShippingAddressFields adds one extra slot. DirectPaymentRequest uses a
 * ShippingAddressFields as its billing address: most slots and the extra slot feed request keys,
 * and ClearAll runs on reset. Because ClearAll is virtual, that reset also reaches the extra slot.
 */
namespace App.Certificates {
	/// <summary>
	/// Slot numbers carry no meaning here; the code that reads a slot decides which request key it
	/// feeds.
	/// </summary>
	internal class AddressFields : System.ICloneable {
		private FieldStore slot01 = new FieldStore();
		private FieldStore slot02 = new FieldStore();
		private FieldStore slot03 = new FieldStore();
		private FieldStore slot04 = new FieldStore();
		private FieldStore slot05 = new FieldStore();
		private FieldStore slot06 = new FieldStore();
		private FieldStore slot07 = new FieldStore();
		private FieldStore slot08 = new FieldStore();
		private FieldStore slot09 = new FieldStore();
		private FieldStore slot10 = new FieldStore();
		private FieldStore slot11 = new FieldStore();
		private FieldStore slot12 = new FieldStore();
		private FieldStore slot13 = new FieldStore();
		private FieldStore slot14 = new FieldStore();
		private FieldStore slot15 = new FieldStore();
		private FieldStore slot16 = new FieldStore();
		private FieldStore slot17 = new FieldStore();
		private FieldStore slot18 = new FieldStore();
		/// <summary>
		/// The constructor runs no ClearAll, so the slots start as new FieldStore() leaves them.
		/// </summary>
		public AddressFields() {
		}
		public string GetSlot01() {
			return this.slot01.R();
		}
		public string GetSlot02() {
			return this.slot02.R();
		}
		public string GetSlot03() {
			return this.slot03.R();
		}
		public string GetSlot04() {
			return this.slot04.R();
		}
		public string GetSlot05() {
			return this.slot05.R();
		}
		public string GetSlot06() {
			return this.slot06.R();
		}
		public string GetSlot07() {
			return this.slot07.R();
		}
		public string GetSlot08() {
			return this.slot08.R();
		}
		public string GetSlot09() {
			return this.slot09.R();
		}
		public string GetSlot10() {
			return this.slot10.R();
		}
		public string GetSlot11() {
			return this.slot11.R();
		}
		public string GetSlot12() {
			return this.slot12.R();
		}
		public string GetSlot13() {
			return this.slot13.R();
		}
		public string GetSlot14() {
			return this.slot14.R();
		}
		public string GetSlot15() {
			return this.slot15.R();
		}
		public string GetSlot16() {
			return this.slot16.R();
		}
		public string GetSlot17() {
			return this.slot17.R();
		}
		public string GetSlot18() {
			return this.slot18.R();
		}
		public int LookupSlot01(string value) {
			return this.slot01.R(value);
		}
		public int LookupSlot02(string value) {
			return this.slot02.R(value);
		}
		public int LookupSlot03(string value) {
			return this.slot03.R(value);
		}
		public int LookupSlot04(string value) {
			return this.slot04.R(value);
		}
		public int LookupSlot05(string value) {
			return this.slot05.R(value);
		}
		public int LookupSlot06(string value) {
			return this.slot06.R(value);
		}
		public int LookupSlot07(string value) {
			return this.slot07.R(value);
		}
		public int LookupSlot08(string value) {
			return this.slot08.R(value);
		}
		public int LookupSlot09(string value) {
			return this.slot09.R(value);
		}
		public int LookupSlot10(string value) {
			return this.slot10.R(value);
		}
		public int LookupSlot11(string value) {
			return this.slot11.R(value);
		}
		public int LookupSlot12(string value) {
			return this.slot12.R(value);
		}
		public int LookupSlot13(string value) {
			return this.slot13.R(value);
		}
		public int LookupSlot14(string value) {
			return this.slot14.R(value);
		}
		public int LookupSlot15(string value) {
			return this.slot15.R(value);
		}
		public int LookupSlot16(string value) {
			return this.slot16.R(value);
		}
		public int LookupSlot17(string value) {
			return this.slot17.R(value);
		}
		public int LookupSlot18(string value) {
			return this.slot18.R(value);
		}
		/// <summary>
		/// Virtual so that ShippingAddressFields can add its own slot. Runs v on all eighteen slots
		/// and returns 0.
		/// </summary>
		public virtual int ClearAll() {
			this.slot01.v();
			this.slot02.v();
			this.slot03.v();
			this.slot04.v();
			this.slot05.v();
			this.slot06.v();
			this.slot07.v();
			this.slot08.v();
			this.slot09.v();
			this.slot10.v();
			this.slot11.v();
			this.slot12.v();
			this.slot13.v();
			this.slot14.v();
			this.slot15.v();
			this.slot16.v();
			this.slot17.v();
			this.slot18.v();
			return 0;
		}
		#region ICloneable Members
		/// <summary>
		/// MemberwiseClone creates an object of the runtime type, so cloning a
		/// ShippingAddressFields yields a ShippingAddressFields whose extra slot is copied as well.
		/// </summary>
		public object Clone() { return this.MemberwiseClone(); }
		#endregion
	}

    internal sealed class ShippingAddressFields : AddressFields {
		/// <summary>
		/// DirectPaymentRequest sends this slot's value as IPADDRESS.
		/// </summary>
		private FieldStore extraSlot = new FieldStore();
        public ShippingAddressFields() {
		}
		public string GetExtraSlot() {
			return this.extraSlot.R();
		}
		public int LookupExtraSlot(string value) {
			return this.extraSlot.R(value);
		}
		/// <summary>
		/// Runs v on the extra slot first, then the base slots, and returns the base result of 0.
		/// </summary>
		public override int ClearAll() {
			this.extraSlot.v();
			return base.ClearAll();
		}
	}
}
