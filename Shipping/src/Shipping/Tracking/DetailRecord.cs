/*
 * Holds a detail record made of twenty-six text buffers and one PostalAddress. Entry values are
 * read and written through per-entry accessors that forward to each buffer's i and Y members.
 * Within this class the address is written only through the SetRecordPart methods, which map by
 * position onto its street, office address, city, province, country and postal-code setters.
 * ResetAll, which the constructor calls, sends all twenty-seven held objects through their own
 * reset members.
 */
using System;
namespace Shipping.Tracking
{
	sealed class DetailRecord : System.ICloneable
	{
		/// <summary>
		/// Each buffer is created here and never reassigned, so every accessor acts on the same
		/// instance. Being internal, these fields can also be read or changed directly by other
		/// code in the assembly, bypassing the accessors.
		/// </summary>
		internal TextBuffer Entry01=new TextBuffer();
		internal TextBuffer Entry02=new TextBuffer();
		internal TextBuffer Entry03=new TextBuffer();
		internal TextBuffer Entry04=new TextBuffer();
		internal TextBuffer Entry05=new TextBuffer();
		internal TextBuffer Entry06=new TextBuffer();
		internal TextBuffer Entry07=new TextBuffer();
		internal TextBuffer Entry08=new TextBuffer();
		internal TextBuffer Entry09=new TextBuffer();
		internal TextBuffer Entry10=new TextBuffer();
		internal TextBuffer Entry11=new TextBuffer();
		internal TextBuffer Entry12=new TextBuffer();
		internal TextBuffer Entry13=new TextBuffer();
		internal TextBuffer Entry14=new TextBuffer();
		internal TextBuffer Entry15=new TextBuffer();
		internal TextBuffer Entry16=new TextBuffer();
		internal TextBuffer Entry17=new TextBuffer();
		internal TextBuffer Entry18=new TextBuffer();
		internal TextBuffer Entry19=new TextBuffer();
		internal TextBuffer Entry20=new TextBuffer();
		internal TextBuffer Entry21=new TextBuffer();
		internal TextBuffer Entry22=new TextBuffer();
		internal TextBuffer Entry23=new TextBuffer();
		internal TextBuffer Entry24=new TextBuffer();
		internal TextBuffer Entry25=new TextBuffer();
		internal TextBuffer Entry26=new TextBuffer();
		/// <summary>
		/// Created once like the entries; the SetRecordPart methods write into it and ResetAll
		/// calls its Reset.
		/// </summary>
		internal PostalAddress Records=new PostalAddress();
		public DetailRecord()
		{
			ResetAll();
		}
		/// <summary>
		/// Calls O on all 26 entry buffers and Reset on Records. The constructor relies on it for
		/// the starting state, and it can be called again to reuse an instance instead of building
		/// a new one.
		/// </summary>
		public void ResetAll()
		{
			Entry01.O();
			Records.Reset();
			Entry02.O();
			Entry03.O();
			this.Entry04.O();
			Entry05.O();
			Entry06.O();
			Entry07.O();
			this.Entry08.O();
			Entry09.O();
			Entry10.O();
			this.Entry11.O();
			Entry12.O();
			Entry13.O();
			Entry14.O();
			Entry15.O();
			Entry16.O();
			Entry17.O();
			Entry18.O();
			Entry19.O();
			Entry20.O();
			Entry21.O();
			Entry22.O();
			Entry23.O();
			Entry24.O();
			Entry25.O();
			Entry26.O();
		}
		/// <summary>
		/// Each getter returns the buffer's i() result as is, with no copying, trimming or null
		/// substitution at this level.
		/// </summary>
		public string GetEntry01()
		{
			return Entry01.i();
		}
		public string GetEntry02()
		{
			return Entry02.i();
		}
		public string GetEntry03()
		{
			return Entry03.i();
		}
		public string GetEntry04()
		{
			return this.Entry04.i();
		}
		public string GetEntry05()
		{
			return Entry05.i();
		}
		public string GetEntry07()
		{
			return Entry07.i();
		}
		public string GetEntry06()
		{
			return Entry06.i();
		}
		public string GetEntry09()
		{
			return Entry09.i();
		}
		public string GetEntry10()
		{
			return Entry10.i();
		}
		public string GetEntry11()
		{
			return this.Entry11.i();
		}
		public string GetEntry12()
		{
			return Entry12.i();
		}
		public string GetEntry13()
		{
			return Entry13.i();
		}
		public string GetEntry14()
		{
			return Entry14.i();
		}
		public string GetEntry15()
		{
			return Entry15.i();
		}
		public string GetEntry16()
		{
			return Entry16.i();
		}
		public string GetEntry17()
		{
			return Entry17.i();
		}
		public string GetEntry18()
		{
			return Entry18.i();
		}
		public string GetEntry19()
		{
			return Entry19.i();
		}
		public string GetEntry20()
		{
			return Entry20.i();
		}
		public string GetEntry21()
		{
			return Entry21.i();
		}
		public string GetEntry22()
		{
			return Entry22.i();
		}
		public string GetEntry23()
		{
			return Entry23.i();
		}
		public string GetEntry23Copy()
		{
			return Entry23.i();
		}
		public string GetEntry25()
		{
			return Entry25.i();
		}
		public string GetEntry26()
		{
			return Entry26.i();
		}
		/// <summary>
		/// The six part setters map by position: 1 street, 2 office address, 3 city, 4 province, 5
		/// country and 6 postal code. Each passes the value through unchanged.
		/// </summary>
		public void SetRecordPart1(string value)
		{
			Records.SetStreet(value);
		}
		public void SetRecordPart2(string value)
		{
			Records.SetOfficeAddress(value);
		}
		public void SetRecordPart3(string value)
		{
			Records.SetCity(value);
		}
		public void SetRecordPart4(string value)
		{
			Records.SetProvince(value);
		}
		public void SetRecordPart5(string value)
		{
			Records.SetCountry(value);
		}
		public void SetRecordPart6(string value)
		{
			Records.SetPostalCode(value);
		}
		/// <summary>
		/// Entry setters hand the string straight to the buffer's Y member, and no validation or
		/// conversion happens here.
		/// </summary>
		public void SetEntry01(string value)
		{
			Entry01.Y(value);
		}
		public void SetEntry02(string value)
		{
			Entry02.Y(value);
		}
		public void SetEntry03(string value)
		{
			Entry03.Y(value);
		}
		public void SetEntry04(string value)
		{
			this.Entry04.Y(value);
		}
		public void SetEntry05(string value)
		{
			Entry05.Y(value);
		}
		public void SetEntry06(string value)
		{
			Entry06.Y(value);
		}
		public void SetEntry07(string value)
		{
			Entry07.Y(value);
		}
		public void SetEntry08(string value)
		{
			this.Entry08.Y(value);
		}
		public void SetEntry09(string value)
		{
			Entry09.Y(value);
		}
		public void SetEntry10(string value)
		{
			Entry10.Y(value);
		}
		public void SetEntry11(string value)
		{
			this.Entry11.Y(value);
		}
		public void SetEntry12(string value)
		{
			Entry12.Y(value);
		}
		public void SetEntry13(string value)
		{
			Entry13.Y(value);
		}
		public void SetEntry14(string value)
		{
			Entry14.Y(value);
		}
		public void SetEntry15(string value)
		{
			Entry15.Y(value);
		}
		public void SetEntry16(string value)
		{
			Entry16.Y(value);
		}
		public void SetEntry17(string value)
		{
			Entry17.Y(value);
		}
		public void SetEntry18(string value)
		{
			Entry18.Y(value);
		}
		public void SetEntry19(string value)
		{
			Entry19.Y(value);
		}
		public void SetEntry20(string value)
		{
			Entry20.Y(value);
		}
		public void SetEntry21(string value)
		{
			Entry21.Y(value);
		}
		public void SetEntry22(string value)
		{
			Entry22.Y(value);
		}
		public void SetEntry23(string value)
		{
			Entry23.Y(value);
		}
		public void SetEntry24(string value)
		{
			Entry24.Y(value);
		}
		public void SetEntry25(string value)
		{
			Entry25.Y(value);
		}
		public void SetEntry26(string value)
		{
			Entry26.Y(value);
		}
		/// <summary>
		/// MemberwiseClone copies only the field references, so the clone and the original share
		/// all 26 buffers and Records. A setter called on either one is then visible through the
		/// other.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
