/*
 * Holds one pending notification for an FtpConnection and delivers it later. A Queue method stores
 * the arguments and a kind code from 1 to 4. Invoke then calls the matching connection method,
 * clears the code and calls ThreadSync.j with the shared lock object. RequestState is a separate
 * record of name, value, flag, count and description that can be copied.
 */
using System;

namespace PaymentGateway
{

	internal sealed class RequestState : CloneableBase
	{
		protected internal string Name;
		protected internal string Value;
		protected internal bool IsSet;
		protected internal long Count;
		protected internal string Description;
		public RequestState(string name, string value, bool isSet, long count, string description)
		{
			Name = name;
			Value = value;
			IsSet = isSet;
			this.Count = count;
			Description = description;
		}

		public RequestState()
		{
			Name = "";
			Value = "";
			IsSet = false;
			this.Count = 0L;
			Description = "";
		}

		public override object Clone()
		{
			// MemberwiseClone makes a shallow copy; every field is a string, bool or long, so the
			// two copies share nothing mutable.
			return MemberwiseClone();
		}
	}

	internal sealed class DeferredCall
	{
		private FtpConnection connection = null;
		private Object lockObject = null;
		/// <summary>
		/// 0 means nothing is queued; 1 to 4 pick the notification. Queueing again before Invoke
		/// overwrites the earlier arguments and kind.
		/// </summary>
		private int pendingKind = 0;
		private int number = 0;
		private string entryName = "";
		private string entryDetail = "";
		private bool entryFlag = false;
		private long entrySize = 0L;
		private long position = 0L;
		private byte[] data = TextHelper.A;
		private string entryTime = "";
		internal DeferredCall(FtpConnection owner, Object syncObject)
		{
			connection = owner;
			lockObject = syncObject;
		}

		internal void Invoke()
		{
			// The kind is read and reset before dispatch, so a call queued from inside the
			// notification is kept. ThreadSync.j runs even when nothing was queued.
			int kind = pendingKind;
			pendingKind = 0;

			switch (kind)
			{
				case 1:
					connection.NotifyProgress(this.number);
					break;
				case 2:
					connection.NotifyDirEntry(entryName, entryDetail, entryFlag, entrySize, entryTime);
					break;
				case 3:
					connection.NotifyData(this.number, this.position, data);
					break;
				case 4:
					connection.NotifyCount(this.number);
					break;
			}

			ThreadSync.j(lockObject);
		}

		internal bool IsIdle()
		{
			return pendingKind == 0;
		}

		internal void QueueRecordCall(int value)
		{
			this.number = value;
			pendingKind = 1;
		}

		internal void QueueTextCall(string name, string detail, bool flag, long size, string time)
		{
			entryName = name;
			entryDetail = detail;
			entryFlag = flag;
			entrySize = size;
			entryTime = time;
			pendingKind = 2;
		}

		internal void QueueDataCall(int value, long offset, byte[] bytes)
		{
			this.number = value;
			this.position = offset;
			data = bytes;
			pendingKind = 3;
		}

		internal void QueueStatusCall(int value)
		{
			this.number = value;
			pendingKind = 4;
		}
	}
}
