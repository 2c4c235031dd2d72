/*
 * Holds eleven independent note buffers, each with a getter that returns the buffer's i() result
 * and a setter that passes the value to its Y member. No note's accessors touch any other note.
 */
using System;
namespace Shipping.Tracking
{
	sealed class NoteRecord : System.ICloneable
	{
		private TextBuffer note01=new TextBuffer();
		private TextBuffer note02=new TextBuffer();
		private TextBuffer note03=new TextBuffer();
		private TextBuffer note04=new TextBuffer();
		private TextBuffer note05=new TextBuffer();
		private TextBuffer note06=new TextBuffer();
		private TextBuffer note07=new TextBuffer();
		private TextBuffer note08=new TextBuffer();
		private TextBuffer note09=new TextBuffer();
		private TextBuffer note10=new TextBuffer();
		private TextBuffer note11=new TextBuffer();
		/// <summary>
		/// Calls nothing on the buffers, and the class has no reset method, so reusing an instance
		/// means setting each note again.
		/// </summary>
		public NoteRecord(){}
		public string GetNote01()
		{
			return note01.i();
		}
		public string GetNote02()
		{
			return note02.i();
		}
		public string GetNote03()
		{
			return note03.i();
		}
		public string GetNote04()
		{
			return note04.i();
		}
		public string GetNote05()
		{
			return note05.i();
		}
		public string GetNote06()
		{
			return note06.i();
		}
		public string GetNote07()
		{
			return note07.i();
		}
		public string GetNote08()
		{
			return note08.i();
		}
		public string GetNote09()
		{
			return note09.i();
		}
		public string GetNote10()
		{
			return note10.i();
		}
		public string GetNote11()
		{
			return this.note11.i();
		}
		public void SetNote01(string value)
		{
			note01.Y(value);
		}
		public void SetNote02(string value)
		{
			note02.Y(value);
		}
		public void SetNote03(string value)
		{
			note03.Y(value);
		}
		public void SetNote04(string value)
		{
			note04.Y(value);
		}
		public void SetNote05(string value)
		{
			note05.Y(value);
		}
		public void SetNote06(string value)
		{
			note06.Y(value);
		}
		public void SetNote07(string value)
		{
			note07.Y(value);
		}
		public void SetNote08(string value)
		{
			note08.Y(value);
		}
		public void SetNote09(string value)
		{
			note09.Y(value);
		}
		public void SetNote10(string value)
		{
			note10.Y(value);
		}
		public void SetNote11(string value)
		{
			this.note11.Y(value);
		}
		/// <summary>
		/// Shallow: the copy shares all eleven buffers, so SetNote01 on the copy is also seen
		/// through the original's GetNote01.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
