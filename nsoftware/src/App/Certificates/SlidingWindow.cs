/*
 * Keeps a circular byte history of size bytes, where size must be a power of two because positions
 * wrap through mask. Writes, back-reference copies and FillFrom advance end and raise filled, and
 * ReadInto hands out the oldest pending bytes and lowers filled.
 */
namespace App.Certificates {
	sealed class SlidingWindow 
	{
		private int size=0;
		private int mask=0;
		private byte[] window=null;
		private int filled=0;
		private int end=0;

		public SlidingWindow(int size) 
		{
			this.size=size;
			mask=size-1;
			window=new byte[size];
		}

		public void WriteByte(int value) 
		{
			filled++;
			window[end++]=(byte)value;
			end&=mask;
		}

		private void CopyWrapped(int from, int len, int dist) 
		{
			for (int i=0;i<len;i++) 
			{
				window[end++]=window[from++];
				end&=mask;
				from&=mask;
			}
		}

		public void CopyDistance(int len, int dist) 
		{
			filled+=len;
			// The source position wraps as well: with size 32768, end 10 and dist 20, from is
			// 32758.
			int from=(end-dist) & mask;
			int border=size-len;

			if (from<=border && end<border) 
			{
				// When len exceeds dist, source and target overlap, so a byte-by-byte copy repeats
				// the pattern. With dist 1 and len 5 it writes the previous byte five times.
				if (len<=dist) 
				{
					ArrayHelper.e(window, from, window, end, len);
					end+=len;
				} 
				else 
				{
					for (int i=0;i<len;i++)
						window[end++]=window[from+i];
				}
			} 
			else 
			{
				CopyWrapped(from, len, dist);
			}
		}

		public int FillFrom(BitReader input, int len) 
		{
			if (len>size-filled) len=size-filled;
			if (len>input.GetRemainingBytes()) len=input.GetRemainingBytes();

			int tail=size-end;
			int copied;
			if (len>tail) 
			{
				copied=input.ReadBytes(window, end, tail);
				if (copied==tail)
					copied+=input.ReadBytes(window, 0, len-tail);
			} 
			else 
			{
				copied=input.ReadBytes(window, end, len);
			}

			end=(end+copied) & mask;
			filled+=copied;
			return copied;
		}

		public int GetFreeSpace() 
		{
			return size-filled;
		}

		public int GetPendingCount() 
		{
			return filled;
		}

		public int ReadInto(byte[] output, int off, int len) 
		{
			int copyEnd=end;
			if (len>filled) 
				len=filled;
			else 
				copyEnd=(end-filled+len) & mask;

			int copied=len;
			// With size 16, end 3 and five pending bytes, copyEnd is 3 and tail is 2, so
			// window[14..15] is copied before window[0..2].
			int tail=len-copyEnd;
			if (tail>0) 
			{
				ArrayHelper.e(window, size-tail, output, off, tail);
				off+=tail;
				len=copyEnd;
			}
			ArrayHelper.e(window, copyEnd-len, output, off, len);
			filled-=copied;
			if (filled<0) 
				throw new ApiException(199, "window not filled");
			return copied;
		}
	}
}
