/*
 * Collects bytes one at a time in a ByteBuffer and compares the text built from them with strings.
 */
using System;

namespace App.Certificates {
	sealed class TextBuffer2 {
		public TextBuffer2() { buffer = new ByteBuffer(); }
		
		ByteBuffer buffer;
		
		public int AppendByte(byte str) 
		{
			buffer.r(str);
			return 0;
		}
		
		public bool EqualsText(string s) 
		{ 
 			// A null argument compares as the empty string.
 			if (s==null) s="";
			return GetText().Equals(s); 
		}	

		public string GetText() { return UrlEncoder.pd(buffer.S()); }

		public byte[] GetBytes() { return buffer.S(); }

		public override bool Equals(object obj) 
		{
			// Only strings get a text comparison, and any other object goes to the inherited
			// reference equality.
			if (obj is string) 
				return EqualsText((string) obj);
			else
				return base.Equals(obj);
		}

		public override int GetHashCode() 
		{
			return  base.GetHashCode();
		}
	}
}
