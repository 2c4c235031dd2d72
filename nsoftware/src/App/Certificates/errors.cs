/*
 * Three holders of string fields, each field kept in a FieldStore behind a Get method and a Lookup
 * method that writes it: ResponseFields has eight, PayerFields fourteen and HeaderFields four.
 * ClearAll runs v on every field and returns 0. ResponseFields and HeaderFields call ClearAll from
 * their constructors; PayerFields does not. Each class implements Clone through MemberwiseClone, a
 * shallow copy of its fields.
 */
namespace App.Certificates {
	/// <summary>
	/// Eight fields named by ordinal. Each Lookup method writes its field through R and returns R's
	/// int result, and each Get method reads the field back.
	/// </summary>
	internal sealed class ResponseFields : System.ICloneable {
		#region ICloneable Members
		/// <summary>
		/// MemberwiseClone copies the field values one for one without running the constructor, so
		/// ClearAll is not run on the clone.
		/// </summary>
		public object Clone() { return this.MemberwiseClone(); }
		#endregion
		private FieldStore primary = new FieldStore();
		private FieldStore secondary = new FieldStore();
		private FieldStore tertiary = new FieldStore();
		private FieldStore quaternary = new FieldStore();
		private FieldStore quinary = new FieldStore();
		private FieldStore senary = new FieldStore();
		private FieldStore septenary = new FieldStore();
		private FieldStore octonary = new FieldStore();
		public ResponseFields() {
			this.ClearAll();
		}
		/// <summary>
		/// Runs v on all eight fields and returns 0; the constructor calls it so every field starts
		/// from v.
		/// </summary>
		public int ClearAll() {
			this.primary.v();
			this.secondary.v();
			this.tertiary.v();
			this.quaternary.v();
			this.quinary.v();
			this.senary.v();
			this.septenary.v();
			this.octonary.v();
			return 0;
		}
		/// <summary>
		/// Each Lookup method is a plain write; it does no lookup or validation beyond what R
		/// itself does.
		/// </summary>
		public int LookupPrimary(string value) {
			return this.primary.R(value);
		}
		public int LookupSecondary(string value) {
			return this.secondary.R(value);
		}
		public int LookupTertiary(string value) {
			return this.tertiary.R(value);
		}
		public int LookupQuaternary(string value) {
			return this.quaternary.R(value);
		}
		public int LookupQuinary(string value) {
			return this.quinary.R(value);
		}
		public int LookupSenary(string value) {
			return this.senary.R(value);
		}
		public int LookupSeptenary(string value) {
			return this.septenary.R(value);
		}
		public int LookupOctonary(string value) {
			return this.octonary.R(value);
		}
		public string GetPrimary() {
			return this.primary.R();
		}
		public string GetSecondary() {
			return this.secondary.R();
		}
		public string GetTertiary() {
			return this.tertiary.R();
		}
		public string GetQuaternary() {
			return this.quaternary.R();
		}
		public string GetQuinary() {
			return this.quinary.R();
		}
		public string GetSenary() {
			return this.senary.R();
		}
		public string GetSeptenary() {
			return this.septenary.R();
		}
		public string GetOctonary() {
			return this.octonary.R();
		}
	}

	/// <summary>
	/// Fourteen slot fields with the same Get and Lookup pairs; nothing in this class ties a slot
	/// to a meaning.
	/// </summary>
	internal sealed class PayerFields : System.ICloneable {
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
		/// <summary>
		/// Unlike the other two classes, this constructor does not call ClearAll, so the slots
		/// start in whatever state new FieldStore() gives them.
		/// </summary>
		public PayerFields() {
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
		/// <summary>
		/// Runs v on all fourteen slots and returns 0; call it explicitly to bring a new or reused
		/// instance to the same state as the other classes after construction.
		/// </summary>
		public int ClearAll() {
			this.slot01.v();
			this.slot02.v();
			this.slot03.v();
			this.slot04.v();
			this.slot06.v();
			this.slot05.v();
			this.slot07.v();
			this.slot08.v();
			this.slot09.v();
			this.slot10.v();
			this.slot11.v();
			this.slot12.v();
			this.slot13.v();
			this.slot14.v();
			return 0;
		}
		#region ICloneable Members
		public object Clone() { return this.MemberwiseClone(); }
		#endregion
	}

	/// <summary>
	/// The same pattern with four slots, cleared in its constructor and cloned shallowly.
	/// </summary>
	internal sealed class HeaderFields : System.ICloneable {
		#region ICloneable Members
		public object Clone() { return this.MemberwiseClone(); }
		#endregion
		private FieldStore slot01 = new FieldStore();
		private FieldStore slot02 = new FieldStore();
		private FieldStore slot03 = new FieldStore();
		private FieldStore slot04 = new FieldStore();
		public HeaderFields() {
			this.ClearAll();
		}
		public int ClearAll() {
			this.slot01.v();
			this.slot02.v();
			this.slot03.v();
			this.slot04.v();
			return 0;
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
	}
}
