/*
 * Reads bit fields from byte input, least significant bit first. Bytes are shifted into the bits
 * accumulator above the nextBits bits it already holds, and PeekBits, SkipBits and ReadBits
 * consume bits from its low end. AppendInput keeps the count of unread array bytes even, pulling
 * one byte into the accumulator when needed, because PeekBits normally loads two bytes at once.
 * ReadBytes drains whole buffered bytes before copying straight from the array.
 */
namespace App.Certificates {
	sealed class BitReader 
	{
		private byte[] buf;
		private int offset=0;
		private int end=0;
		private int bits=0;
		private int nextBits=0;

		public BitReader() 
		{
		}

		public void AppendInput(byte[] buf, int off, int len) 
		{
			// Unread bytes from the previous input are copied in front of the new ones so they are
			// not lost.
			if (offset<end)
			{
				byte[] nbuf=new byte[len+end-offset];
				ArrayHelper.e(this.buf, offset, nbuf, 0, end-offset);
				ArrayHelper.e(buf, off, nbuf, end - offset, len);
				off=0;
				len=nbuf.Length;
				buf=nbuf;
			}
			
			int limit=off+len;		

			if(off<0 || limit>buf.Length || (off>limit)) throw new ApiException(199,"Argument out of range");
			
			if ((len & 1)!=0)
			{
				bits |= (buf[off++] & 0xff)<<nextBits;
				nextBits += 8;
			}

			this.buf = buf;
			this.offset = off;
			this.end = limit;
		}
		
		// read up to 16 bits
		public int PeekBits(int n) 
		{
			
			if (nextBits<n)
			{
				if (offset==end) return -1; // cannot read

				if (offset==end-1) 
				{
					if(nextBits + 8<n) return -1; // cannot read
				
					bits|=(buf[offset++] & 0xff) << nextBits;
					nextBits += 8;
				} 
				else
				{
					bits |= ((buf[offset++] & 0xff) | (buf[offset++] & 0xff) << 8) << nextBits;
					nextBits += 16;
				}
			}

			// Masks the low n bits: with bits 0b10110 and n 3 this yields 0b110. Nothing is
			// consumed until SkipBits runs.
			return bits & (1 << n) - 1;
		}
		
		public void SkipBits(int n) 
		{
			bits >>= n;
			nextBits -= n;
		}
		
		public int ReadBits(int n) 
		{
			int r=PeekBits(n);
			
			if (r!=-1) SkipBits(n);
			return r;
		}
		
		
		public int TryReadBits(int n) 
		{
			int r=PeekBits(n);
			if (r!=-1) SkipBits(n);
			return r;
		}
		
		public int AvailableBits() { return nextBits; }
		
		
		public int GetRemainingBytes() 
		{
			return 	end - offset + (nextBits >> 3);
		}
		
		public void AlignToByte() 
		{
			bits >>= (nextBits & 7);
			nextBits &= 0xFFF8;
		}
		
		public bool IsAtEnd() { return offset==end; }
		
		public int ReadBytes(byte[] buffer, int off, int len) 
		{
			int copied=0;
			while (nextBits > 0 && len > 0) {

				buffer[off++] = (byte) bits;
				bits >>= 8;
				nextBits -= 8;
				len--;
				copied++;
			}
			
			if (len == 0) return copied;

			int more=end-offset;
			if (len>more) len=more;
			
			
			ArrayHelper.e(buf, offset, buffer, off, len);
			offset=offset+len;
			
			// Moves one byte into the accumulator so the count of unread array bytes is even
			// again, as AppendInput set it up.
			if((offset-end & 1)!=0) 
			{
				bits=buf[offset++] & 0xff;
				nextBits=8;
			}
			
			return copied + len;
		}
	}
}
