/*
 * Keeps a text builder and ten string lists; FlushAll calls j on the builder and then A on each
 * list, plus ExtraNames and ExtraValues, in one fixed order.
 */
namespace PaymentGateway
{
	internal class BufferSet : BufferBase
	{
		protected internal TextBuilder Context;
		protected internal StringList HeaderSegment;
		protected internal StringList BodySegment;
		protected internal StringList Pending;
		protected internal StringList IndexSegment;
		protected internal StringList Active;
		protected internal StringList Backup;
		protected internal StringList Retry;
		protected internal StringList Committed;
		protected internal StringList OverflowSegment;
		protected internal StringList Idle;

		protected internal int FlushAll()
		{
			int ac = 0;
			this.Context.j();
			this.HeaderSegment.A();
			this.BodySegment.A();
			this.Pending.A();
			this.IndexSegment.A();
			// ExtraNames and ExtraValues are not declared in this class.
			ExtraNames.A();
			ExtraValues.A();
			this.Active.A();
			this.Backup.A();
			this.Retry.A();
			this.Committed.A();
			this.OverflowSegment.A();
			this.Idle.A();
			// ac is set to zero and never changed, so FlushAll always returns 0.
			return ac;
		}
	}
}
