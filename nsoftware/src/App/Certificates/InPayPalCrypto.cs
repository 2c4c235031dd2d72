using System;
using System.Security.Cryptography;

namespace App.Certificates
{
    internal sealed class Factor : Node
	{
		/// <summary>
		/// Starts at 1, the value Absorb checks to decide whether to call I.
		/// </summary>
		internal int Multiplicity = 1;

		internal Factor()
		{
		}

		internal Factor(int value) : base(value) { }

		internal void CombineWith(Factor val)
		{
			// Equal multiplicities send val to I, and different ones fold k(val) into
			// Multiplicity; MergeWith does the reverse.
			if(Multiplicity==val.Multiplicity)
				I((Node)val);
			else
				Multiplicity *= this.k(val);
		}

        internal void Absorb(Node val)
        {
            if (Multiplicity == 1)
                I(val);
            else
                Multiplicity *= this.k(val);
        }

		internal void MergeWith(Factor val)
		{
			if(Multiplicity==val.Multiplicity)
				Multiplicity *= this.k(val);
			else
				I((Node)val);
		}

		// Returns a decimal String representation.
		public override string ToString()
		{
			// The Renderer gets both the node and its Multiplicity, so the text depends on both.
			Renderer bs = new Renderer((Node)this, Multiplicity);
			return bs.ToString();
		}
	}

    /// <summary>
    /// A random number generator backed by a cryptographic random number generator.
    /// </summary>
    internal sealed class CryptoRandom : Random
    {
        private RandomNumberGenerator B = CryptoUtil.E("RNG");

        // scratch space for 32-bit value
        private byte[] K = new byte[4];

        public override int Next()
        {
            NextBytes(K);
            // All 32 bits are used, so the result can be negative.
            return BitConverter.ToInt32(K, 0);
        }

        public override int Next(int maxValue)
        {
            if (maxValue < 0) throw new ArgumentOutOfRangeException("maxValue");
            return Next(0, maxValue);
        }

        public override int Next(int minValue, int maxValue)
        {
            if (minValue > maxValue) throw new ArgumentOutOfRangeException("minValue is greater than maxValue.");
            // For example, with min 0 and max 10: NextDouble 0.97 gives 9.7−0.5=9.2, which rounds
            // to 9. NextDouble 0 gives −0.5, which rounds away from zero to −1 and is then clamped
            // to 0.
            return (int)Math.Min(Math.Max(Math.Round(minValue + NextDouble() * ((double)maxValue - minValue) - 0.5, 0, MidpointRounding.AwayFromZero), (double)minValue), (double)maxValue);
        }

        public override void NextBytes(byte[] buffer)
        {
            if (buffer == null) throw new ArgumentOutOfRangeException("buffer");
            CryptoUtil.c(B, buffer, 0, buffer.Length);
        }

        public override double NextDouble()
        {
            NextBytes(K);
            // one-adjusted division necessary to cause results >= .99...
            uint val = BitConverter.ToUInt32(K, 0);
            // Dividing by 2^32 keeps every result below 1; a val of 2^31 gives 0.5.
            return val / (System.UInt32.MaxValue + 1.0);
        }
    }
}
