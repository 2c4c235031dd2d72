/*
 * Holds a start, end and note string in three buffers, with plain forwarding getters and setters.
 */
using System;
namespace Shipping.Tracking
{
	sealed class HourBlock : System.ICloneable
	{
		private TextBuffer start=new TextBuffer();
		private TextBuffer end=new TextBuffer();
		private TextBuffer note=new TextBuffer();
		public HourBlock(){}
		public string GetStart()
		{
			return start.i();
		}
		public string GetEnd()
		{
			return end.i();
		}
		public string GetNote()
		{
			return note.i();
		}
		public void SetStart(string value)
		{
			start.Y(value);
		}
		public void SetEnd(string value)
		{
			end.Y(value);
		}
		public void SetNote(string value)
		{
			note.Y(value);
		}
		/// <summary>
		/// Tests equality, not order: it returns 0 when String.Equals matches and -1 otherwise, so
		/// ("a","b") and ("b","a") both give -1.
		/// </summary>
		public int CompareValues(string first,string second)
		{
			return first.Equals(second)?0:-1;
		}
		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
