/*
 * Reverses the low 16 bits of a value nibble by nibble, using a 16-entry table of 4-bit reversals.
 * ReverseBits(1) gives 0x8000, which the short cast turns into -32768.
 */
namespace App.Certificates {
	sealed class BitReverser 
	{					
		
		static byte[] table = null;
		
		static BitReverser() {
			table = new byte[16];
			table[0] = 0;
			table[1] = 8;
			table[2] = 4;
			table[3] = 12;
			for (int i=0;i<4;i++) 
			{
				table[4+i] = (byte)((table[i] + 2) & 0xF);
				table[8+i] = (byte)((table[i] + 1) & 0xF);
				table[12+i] = (byte)((table[i] + 3) & 0xF);
			}			
		}
		
		public static short ReverseBits(int n) 
		{				
			return 
			     (short)( ( 
					(table[ ( n )& 15 ]<<12) |
					(table[ (n>>4)& 15]<<8) |
					(table[ (n>>8)& 15]<<4) |
					(table[ (n>>12)] & 15))&0xFFFF);
		}
	}
}
