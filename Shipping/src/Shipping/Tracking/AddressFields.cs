/*
 * Holds four address text fields (two lines, city, and state or province), each in its own
 * TextBuffer behind a get and set pair, with Clear acting on all four together.
 */
using System;
namespace Shipping.Tracking {
	internal sealed class AddressFields : System.ICloneable
	{
		private TextBuffer line1 = new TextBuffer();
		private TextBuffer line2 = new TextBuffer();
		private TextBuffer city = new TextBuffer();
		private TextBuffer stateProvince = new TextBuffer();
	public AddressFields()
		{
		}

		public string GetLine1() {
			
			return line1.i();
		}

		public string GetLine2() {
			
			return line2.i();
		}

		public string GetCity() {
			
			return city.i();
		}

		public string GetStateProvince() {
			
			return stateProvince.i();
		}

		public void SetLine1(string value) {
			
			line1.Y(value);
		}

		public void SetLine2(string value) {
			
			line2.Y(value);
		}

		public void SetCity(string value) {
			
			city.Y(value);
		}

		public void SetStateProvince(string value) {
			
			stateProvince.Y(value);
		}

		public void Clear() {
			
			line1.O();line2.O();city.O();stateProvince.O();
		}

		public object Clone() {
			
			// MemberwiseClone copies the field references, so the clone shares the same four
			// TextBuffer objects with the original.
			return MemberwiseClone();
		}

	}
}
