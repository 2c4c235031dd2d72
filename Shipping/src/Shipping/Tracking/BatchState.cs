/*
 * Keeps one batch's cursor and mark integers, five text buffers, an AddressInfo and two
 * ContactAddress objects, each created once and never reassigned. The constructor runs Reset,
 * which zeroes both integers and calls each held object's own reset member. Only header, footer,
 * cursor and the live items contact are reachable from outside.
 */
using System;
namespace Shipping.Tracking
{
	sealed class BatchState : System.ICloneable
	{
		private int cursor;
		private int mark;
		private TextBuffer header=new TextBuffer();
		private TextBuffer footer=new TextBuffer();
		private TextBuffer part3=new TextBuffer();
		private TextBuffer part4=new TextBuffer();
		private TextBuffer part5=new TextBuffer();
		private AddressInfo address=new AddressInfo();
		private ContactAddress otherContact=new ContactAddress();
		private ContactAddress items=new ContactAddress();
		public BatchState()
		{
			Reset();
		}
		public void Reset()
		{
			this.header.O();
			this.footer.O();
			part3.O();
			part4.O();
			this.part5.O();
			this.cursor=0;
			this.mark=0;
			address.p();
			otherContact.Reset();
			items.Reset();
		}
		public ContactAddress GetItems()
		{
			return items;
		}
		public string GetHeader()
		{
			return this.header.i();
		}
		public string GetFooter()
		{
			return this.footer.i();
		}
		public int GetCursor()
		{
			return this.cursor;
		}
		public void SetHeader(string value)
		{
			this.header.Y(value);
		}
		public void SetFooter(string value)
		{
			this.footer.Y(value);
		}
		public void SetCursor(int value)
		{
			this.cursor=value;
		}
		/// <summary>
		/// MemberwiseClone is shallow: the copy shares these same buffers and contacts, so
		/// SetHeader on either one changes both.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
