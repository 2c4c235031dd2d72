/*
 * Splits a string into tokens separated by any character of a delimiter set. The set is whitespace
 * after Reset and is replaced by SetText. HasMoreTokens skips leading delimiters and caches the
 * token start in delimiterindex. NextToken reuses that start, scans on to the next delimiter, and
 * passes both indexes to UrlEncoder.E. Because the MoveNext and Current overrides map onto these
 * two methods, each Current call consumes a token.
 */
using System;

namespace App.Certificates {
	sealed class StringTokenizer2 : TokenReaderBase 
	{
		
		internal StringTokenizer2() 
		{
			Reset();
		}
		
		private int here=0;
		private int delimiterindex=-1;
		private int length=0;
		private string str;
		private string delimiter;
		private bool returnDelimiters=false;
		private bool invalidated;
		private char maxDelimiter;

		internal static byte[] cachedBytes;
		
		private bool skipDelimiters=true;
		
		public void Reset()
		{
			str="";
			here=0;
			delimiterindex=-1;
			invalidated=false;
			length=0;
			delimiter=" \t\n\r\f";
			returnDelimiters=false;
			skipDelimiters=true;
		}
		
		public void SetText(string t, string dlm)
		{
			here=0;
			delimiterindex=-1;
			invalidated=false;
			str=t;
			length=str.Length;
			delimiter=dlm;
			returnDelimiters=false;
			// maxDelimiter lets the scans skip IndexOf for any character above the highest
			// delimiter.
			setlow();
		}
		
		public string ReadToken() {return NextToken();}
		
		void setlow()
		{
			
			if (delimiter==null)
			{
				maxDelimiter=(char)0; return;
			}
			
			char low=(char)0;
			
			for (int i=0;i<delimiter.Length;i++)
			{
				char c=delimiter[i];
				
				if (low<c) 
					low=c;
			}
			maxDelimiter=low;
		}
		
		int findfirst(int current)
		{
			
			if (delimiter==null) delimiter="";
			int i=current;
			if(!(skipDelimiters)) return i;
			
			while (!returnDelimiters && i<length)
			{
				char ch=str[i];
				if (ch>maxDelimiter || delimiter.IndexOf(ch)<0) break;
				i++;
			}
		
			return i;
		}

		int findlast(int current)
		{		
			int i=current;
			
			while (i<length)
			{
				char ch=str[i];
				if (ch<=maxDelimiter && delimiter.IndexOf(ch)>=0) break;
				i++;
			}
			
			// a lone delimiter is returned as a token of its own
			if (returnDelimiters && current==i) 
			{
				char ch=str[i];
				
				if (ch<=maxDelimiter && delimiter.IndexOf(ch)>=0)
					i++;
			}
			
			return i;
		}
		
		
		public bool HasMoreTokens() 
		{
			delimiterindex=findfirst(here);
			return delimiterindex<length;
		}
		
		public string NextToken()
		{	
			// A negative delimiterindex means HasMoreTokens was not called since the last token,
			// so leading delimiters are skipped here instead.
			here = (delimiterindex<0 || invalidated) ? findfirst(here) : delimiterindex;
			
			invalidated=false;
			delimiterindex=-1;
			
			if (here>=length) return "";
			
			int myhere=here;
			
			here=findlast(here);
			
			
			if(!skipDelimiters)
			{
				// Steps past the delimiter that ended the token so it is not read again.
				here++;
				return UrlEncoder.E(str, myhere, here-1);
			} 
			
			return UrlEncoder.E(str, myhere, here);
			
		}
		
		public override bool MoveNext() { return HasMoreTokens(); }
	
		public override System.Object Current() { return NextToken(); }
	}
}
