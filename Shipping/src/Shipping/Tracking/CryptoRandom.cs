/*
 * Overrides Random so that integers, doubles and byte arrays come from a RandomNumberGenerator;
 * Next and NextDouble draw through NextBytes into one shared four-byte buffer.
 */
using System;
using System.Security.Cryptography;
using Shipping.Tracking;
namespace Shipping.Tracking
{
	sealed class CryptoRandom : Random
	{
		private RandomNumberGenerator generator = CryptoHelper.h("RNG");
		private byte[] buffer = new byte[4];
		public CryptoRandom() : base() { }
		public override int Next()
		{
			NextBytes(this.buffer);
			// All four bytes are random; the sign bit is masked off so the result is never negative.
			return BitConverter.ToInt32(this.buffer, 0) & Int32.MaxValue;
		}
		public override int Next(int maxValue)
		{
			if (maxValue < 0)
			throw new ArgumentOutOfRangeException("maxValue");
			return Next(0, maxValue);
		}
		public override int Next(int minValue, int maxValue)
		{
			if (minValue > maxValue)
			throw new ArgumentOutOfRangeException("minValue is greater than maxValue.");
			// Subtracting 0.5, rounding away from zero and clamping keeps results within the
			// bounds: for 0 and 10, NextDouble 0.97 gives 9.2, so 9, while 0 gives -0.5, rounded
			// to -1 and clamped to 0.
			return (int)Math.Min(Math.Max(Math.Round(minValue + NextDouble() * (maxValue - minValue) - 0.5, 0, MidpointRounding.AwayFromZero), minValue), maxValue);
		}
		public override void NextBytes(byte[] bytes)
		{
			if (bytes == null)
			throw new ArgumentOutOfRangeException("buffer");
			CryptoHelper.j(this.generator, bytes, 0, bytes.Length);
		}
		public override double NextDouble()
		{
			NextBytes(this.buffer);
			UInt32 value = BitConverter.ToUInt32(this.buffer, 0);
			// Dividing by 2^32 rather than UInt32.MaxValue keeps the result below 1.
			return value / (UInt32.MaxValue + 1.0);
		}
	}
}
