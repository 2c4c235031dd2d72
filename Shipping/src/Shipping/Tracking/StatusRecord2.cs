/*
 * Holds a status entry made of an int flags bitfield, an int code and five text buffers. The
 * convenience constructors all funnel into the six-argument one. Flags are read back either bit by
 * bit through the HasBit methods or as a coarse kind through GetStatusKind.
 */
using System;
namespace Shipping.Tracking
{
	sealed class StatusRecord2 : System.ICloneable
	{
		private int flags;
		private int code;
		private TextBuffer message=new TextBuffer();
		private TextBuffer title=new TextBuffer();
		private TextBuffer prefix=new TextBuffer();
		private TextBuffer postfix=new TextBuffer();
		private TextBuffer detail=new TextBuffer();
		public StatusRecord2()
		{
			this.flags=0;
			code=0;
		}
		/// <summary>
		/// Arguments go to the full constructor by position, in the order flags, code, title,
		/// detail, postfix, prefix. So here postfix lands in the fifth slot, and code, detail and
		/// prefix get 0 or an empty string.
		/// </summary>
		public StatusRecord2(int flags,string title,string postfix):this(flags,0,title,"",postfix,""){}
		public StatusRecord2(int flags,string title):this(flags,0,title,"","",""){}
		public StatusRecord2(int flags,int code,string title):this(flags,code,title,"","",""){}
		public StatusRecord2(string detail,string prefix):this(0,0,"",detail,"",prefix){}
		/// <summary>
		/// message is not among these arguments; SetMessage is the only method here that writes it.
		/// </summary>
		public StatusRecord2(int flags,int code,string title,string detail,string postfix,string prefix)
		{
			this.flags=flags;
			this.code=code;
			this.title.Y(title);
			this.detail.Y(detail);
			this.postfix.Y(postfix);
			this.prefix.Y(prefix);
		}
		public string GetMessage()
		{
			return message.i();
		}
		public string GetTitle()
		{
			return this.title.i();
		}
		/// <summary>
		/// Bit 64 is tested before bit 128, so it wins when both are set. Flags 64 or 192 give 1,
		/// flags 128 gives 2, and a value with neither bit, such as 7, gives 0.
		/// </summary>
		public int GetStatusKind()
		{
			if((this.flags&64)!=0)
			{
				return 1;
			}
			if((this.flags&128)!=0)
			{
				return 2;
			}
			return 0;
		}
		public string GetPrefix()
		{
			return prefix.i();
		}
		public string GetPostfix()
		{
			return postfix.i();
		}
		/// <summary>
		/// HasBit0 to HasBit3 test the values 1, 2, 4 and 8, and HasBit8 tests 256; each one
		/// ignores every other bit.
		/// </summary>
		public bool HasBit0()
		{
			return(this.flags&1)!=0;
		}
		public bool HasBit1()
		{
			return(this.flags&2)!=0;
		}
		public bool HasBit2()
		{
			return(this.flags&4)!=0;
		}
		public bool HasBit3()
		{
			return(this.flags&8)!=0;
		}
		public bool HasBit8()
		{
			return(this.flags&256)!=0;
		}
		public string GetDetail()
		{
			return this.detail.i();
		}
		public int GetFlags()
		{
			return this.flags;
		}
		public int GetCode()
		{
			return code;
		}
		public void SetMessage(string value)
		{
			message.Y(value);
		}
		public void SetTitle(string value)
		{
			this.title.Y(value);
		}
		public void SetPrefix(string value)
		{
			prefix.Y(value);
		}
		public void SetPostfix(string value)
		{
			postfix.Y(value);
		}
		public void SetDetail(string value)
		{
			this.detail.Y(value);
		}
		public void SetFlags(int value)
		{
			this.flags=value;
		}
		public void SetCode(int value)
		{
			code=value;
		}
		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
