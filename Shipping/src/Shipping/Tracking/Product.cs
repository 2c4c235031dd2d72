/*
 * An Operand carrying an integer Factor that absorbs other operands either through base.d or by
 * multiplying Factor by w, depending on how the factors compare.
 */
using Shipping.Tracking;
namespace Shipping.Tracking
{
	sealed class Product : Operand
	{
		internal int Factor = 1;
		internal Product() : base() { }
		internal Product(int f) : base(f) { }
		internal void CombineWithPeer(Product other)
		{
			if (this.Factor == other.Factor)
			base.d(other);
			else
			this.Factor *= w(other);
		}
		internal void CombineWithOperand(Operand other)
		{
			// Only a Factor still at its default of 1 goes to base.d.
			if (this.Factor == 1)
			base.d(other);
			else
			this.Factor *= w(other);
		}
		internal void CombineWithEqualFactor(Product other)
		{
			if (this.Factor == other.Factor)
			this.Factor *= w(other);
			else
			base.d(other);
		}
		public override string ToString()
		{
			Renderer renderer = new Renderer(this, this.Factor);
			return renderer.ToString();
		}
		
	}
}
