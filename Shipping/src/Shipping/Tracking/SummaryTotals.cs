/*
 * Holds three integer totals and three text buffers for a summary. ClearAll resets all six
 * together, and IsEmpty checks that all six are at their empty values.
 */
using System;
namespace Shipping.Tracking
{
	sealed class SummaryTotals
	{
		private int units;
		private int minutes;
		private int overtime;
		internal static byte[] Buffer;
		private TextBuffer label=new TextBuffer();
		private TextBuffer notes=new TextBuffer();
		private TextBuffer reference=new TextBuffer();
		public SummaryTotals(){}
		public void ClearAll()
		{
			label.O();
			notes.O();
			reference.O();
			units=0;
			this.minutes=0;
			this.overtime=0;
		}
		public string GetLabel()
		{
			return label.i();
		}
		public string GetNotes()
		{
			return notes.i();
		}
		public string GetReference()
		{
			return reference.i();
		}
		public int GetOvertime()
		{
			return this.overtime;
		}
		public int GetUnits()
		{
			return units;
		}
		public int GetMinutes()
		{
			return this.minutes;
		}
		/// <summary>
		/// True only when e() is 0 on all three buffers and all three integers are exactly 0. A
		/// negative total counts as non-empty.
		/// </summary>
		public bool IsEmpty()
		{
			return(label.e()==0)&&(notes.e()==0)&&(reference.e()==0)&&(this.overtime==0)&&(units==0)&&(this.minutes==0);
		}
		public void SetLabel(string value)
		{
			label.Y(value);
		}
		public void SetNotes(string value)
		{
			notes.Y(value);
		}
		public void SetReference(string value)
		{
			reference.Y(value);
		}
		public void SetOvertime(int value)
		{
			this.overtime=value;
		}
		public void SetUnits(int value)
		{
			units=value;
		}
		public void SetMinutes(int value)
		{
			this.minutes=value;
		}
		/// <summary>
		/// A named method rather than an ICloneable implementation. The shallow copy carries the
		/// integers but shares the three buffers with the original.
		/// </summary>
		public object CloneTotals()
		{
			return MemberwiseClone();
		}
	}
}
