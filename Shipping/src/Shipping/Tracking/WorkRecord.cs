/*
 * Holds one work entry: text fields, a flags bitfield, a lookup contact, a parameter AddressInfo,
 * and five ItemLists (carriers plus normal, shift, effective and exceptional hours), each paired
 * with a selected-index field. Callers size a list with its Ensure method, pick an element with
 * its Select method, and then use the per-element getters and setters, which act on whatever
 * element the index names. Indexes are range-checked only in the Select methods; the per-element
 * accessors trust the current index. Flags are built up bit by bit.
 */
using System;
namespace Shipping.Tracking
{
	sealed class WorkRecord : System.ICloneable
	{
		/// <summary>
		/// Bitfield that is only ever ORed into by the SetFlagBit methods, so within this class a
		/// bit, once set, stays set.
		/// </summary>
		private int flags;
		private int sequence;
		private int lineNumber;
		/// <summary>
		/// Selected positions in the lists below. They change only through the Select methods and
		/// are not adjusted when an Ensure method shrinks a list, so they can end up at or past the
		/// new count.
		/// </summary>
		private int carrierIndex;
		private int normalHourIndex;
		private int shiftHourIndex;
		private int exceptionalHourIndex;
		private int effectiveHourIndex;
		private TextBuffer code=new TextBuffer();
		private TextBuffer description=new TextBuffer();
		private TextBuffer name=new TextBuffer();
		private TextBuffer reference=new TextBuffer();
		private TextBuffer label=new TextBuffer();
		private TextBuffer tagText=new TextBuffer();
		/// <summary>
		/// Grown only with CarrierRecord items by EnsureCarrierCount, which matches the casts in
		/// the carrier accessors. In the same way normalHours receives TextPair items and the other
		/// three lists receive HourBlock items.
		/// </summary>
		private ItemList carriers=new ItemList();
		private ItemList normalHours=new ItemList();
		private ItemList shiftHours=new ItemList();
		private ItemList effectiveHours=new ItemList();
		private ItemList exceptionalHours=new ItemList();
		private AddressInfo parameter=new AddressInfo();
		private ContactAddress lookup=new ContactAddress();
		/// <summary>
		/// Every int field ends up zero (effectiveHourIndex through default initialization), so the
		/// accessors start out aimed at the first element of each list.
		/// </summary>
		public WorkRecord()
		{
			flags=0;
			lineNumber=0;
			sequence=0;
			lineNumber=0;
			carrierIndex=0;
			normalHourIndex=0;
			shiftHourIndex=0;
			exceptionalHourIndex=0;
			exceptionalHourIndex=0;
		}
		/// <summary>
		/// Reads lookup.FormatFullName() while SetLookupKey writes through firstName2, so the value
		/// read back is whatever FormatFullName builds from the contact, not necessarily the exact
		/// string that was set.
		/// </summary>
		public string GetLookupKey()
		{
			return lookup.FormatFullName();
		}
		public string GetLookupLabel()
		{
			return lookup.company();
		}
		public string GetLookupCategory()
		{
			return lookup.suffix();
		}
		public string GetLookupSubcategory()
		{
			return lookup.title2();
		}
		public string GetLookupNote()
		{
			return lookup.email2();
		}
		/// <summary>
		/// Each parameter getter and its setter call different one-letter members of AddressInfo;
		/// for example, the name is read with X but written with t.
		/// </summary>
		public string GetParameterName()
		{
			return parameter.X();
		}
		public string GetParameterValue()
		{
			return parameter.C();
		}
		public string GetParameterUnit()
		{
			return parameter.F();
		}
		public string GetParameterSource()
		{
			return parameter.Y();
		}
		public string GetParameterType()
		{
			return parameter.H();
		}
		public string GetReference()
		{
			return reference.i();
		}
		public int GetFlags()
		{
			return flags;
		}
		/// <summary>
		/// Each count comes from the list's p member, and it is the upper bound that the matching
		/// Select method checks against.
		/// </summary>
		public int GetCarrierCount()
		{
			return this.carriers.p();
		}
		public int GetCarrierIndex()
		{
			return carrierIndex;
		}
		public int GetEffectiveHourCount()
		{
			return effectiveHours.p();
		}
		public int GetEffectiveHourIndex()
		{
			return effectiveHourIndex;
		}
		public string GetTagText()
		{
			return tagText.i();
		}
		public int GetExceptionalHourCount()
		{
			return exceptionalHours.p();
		}
		public int GetExceptionalHourIndex()
		{
			return exceptionalHourIndex;
		}
		public string GetName()
		{
			return name.i();
		}
		public int GetNormalHourCount()
		{
			return normalHours.p();
		}
		public int GetNormalHourIndex()
		{
			return normalHourIndex;
		}
		public string GetCode()
		{
			return code.i();
		}
		public int GetLineNumber()
		{
			return lineNumber;
		}
		public string GetLabel()
		{
			return label.i();
		}
		public int GetShiftHourCount()
		{
			return shiftHours.p();
		}
		public int GetShiftHourIndex()
		{
			return shiftHourIndex;
		}
		public string GetDescription()
		{
			return description.i();
		}
		public int GetSequence()
		{
			return sequence;
		}
		/// <summary>
		/// Reads the CarrierRecord at carrierIndex with no bounds check of its own. On an empty
		/// list, or with an index left past a shrunk list, the result is whatever ItemList.S does,
		/// so size and select first.
		/// </summary>
		public int GetCarrierFirstValue()
		{
			return ((CarrierRecord)this.carriers.S(carrierIndex)).u();
		}
		public int GetCarrierSecondValue()
		{
			return ((CarrierRecord)this.carriers.S(carrierIndex)).w();
		}
		public int GetCarrierThirdValue()
		{
			return ((CarrierRecord)this.carriers.S(carrierIndex)).p();
		}
		public int GetCarrierFourthValue()
		{
			return ((CarrierRecord)this.carriers.S(carrierIndex)).i();
		}
		public int GetCarrierFifthValue()
		{
			return ((CarrierRecord)this.carriers.S(carrierIndex)).C();
		}
		public int GetCarrierSixthValue()
		{
			return ((CarrierRecord)this.carriers.S(carrierIndex)).H();
		}
		public string GetCarrierText1()
		{
			return ((CarrierRecord)this.carriers.S(carrierIndex)).E();
		}
		public string GetCarrierText2()
		{
			return ((CarrierRecord)this.carriers.S(carrierIndex)).b();
		}
		public string GetCarrierText3()
		{
			return ((CarrierRecord)this.carriers.S(carrierIndex)).A();
		}
		public string GetCarrierText4()
		{
			return ((CarrierRecord)this.carriers.S(carrierIndex)).Q();
		}
		public string GetCarrierText5()
		{
			return ((CarrierRecord)this.carriers.S(carrierIndex)).S();
		}
		public string GetCarrierText6()
		{
			return ((CarrierRecord)this.carriers.S(carrierIndex)).R();
		}
		public int GetCarrierFlag()
		{
			return ((CarrierRecord)this.carriers.S(carrierIndex)).t();
		}
		public string GetCarrierText7()
		{
			return ((CarrierRecord)this.carriers.S(carrierIndex)).O();
		}
		/// <summary>
		/// The hour-list accessors follow the carrier pattern with their own index field: they cast
		/// the element to HourBlock and forward to its Start, End or Note accessor.
		/// </summary>
		public string GetEffectiveHourStart()
		{
			return ((HourBlock)effectiveHours.S(effectiveHourIndex)).GetStart();
		}
		public string GetEffectiveHourEnd()
		{
			return ((HourBlock)effectiveHours.S(effectiveHourIndex)).GetEnd();
		}
		public string GetEffectiveHourNote()
		{
			return ((HourBlock)effectiveHours.S(effectiveHourIndex)).GetNote();
		}
		public string GetExceptionalHourStart()
		{
			return ((HourBlock)exceptionalHours.S(exceptionalHourIndex)).GetStart();
		}
		public string GetExceptionalHourEnd()
		{
			return ((HourBlock)exceptionalHours.S(exceptionalHourIndex)).GetEnd();
		}
		public string GetExceptionalHourNote()
		{
			return ((HourBlock)exceptionalHours.S(exceptionalHourIndex)).GetNote();
		}
		/// <summary>
		/// Normal hours are TextPair items: start is stored as the pair's value and end as its key,
		/// and SetNormalHourStart and SetNormalHourEnd use the same mapping.
		/// </summary>
		public string GetNormalHourStart()
		{
			return ((TextPair)normalHours.S(normalHourIndex)).GetValue();
		}
		public string GetNormalHourEnd()
		{
			return ((TextPair)normalHours.S(normalHourIndex)).GetKey();
		}
		public string GetShiftHourStart()
		{
			return ((HourBlock)shiftHours.S(shiftHourIndex)).GetStart();
		}
		public string GetShiftHourEnd()
		{
			return ((HourBlock)shiftHours.S(shiftHourIndex)).GetEnd();
		}
		public string GetShiftHourNote()
		{
			return ((HourBlock)shiftHours.S(shiftHourIndex)).GetNote();
		}
		public void SetLookupKey(string value)
		{
			lookup.firstName2(value);
		}
		public void SetLookupLabel(string value)
		{
			lookup.company(value);
		}
		public void SetLookupCategory(string value)
		{
			lookup.suffix(value);
		}
		public void SetLookupSubcategory(string value)
		{
			lookup.title2(value);
		}
		public void SetLookupNote(string value)
		{
			lookup.email2(value);
		}
		public void SetParameterName(string value)
		{
			parameter.t(value);
		}
		public void SetParameterValue(string value)
		{
			parameter.H(value);
		}
		public void SetParameterUnit(string value)
		{
			parameter.i(value);
		}
		public void SetParameterSource(string value)
		{
			parameter.u(value);
		}
		public void SetParameterType(string value)
		{
			parameter.w(value);
		}
		public void SetTagText(string value)
		{
			tagText.Y(value);
		}
		public void SetName(string value)
		{
			name.Y(value);
		}
		public void SetCode(string value)
		{
			code.Y(value);
		}
		public void SetLineNumber(int value)
		{
			lineNumber=value;
		}
		public void SetLabel(string value)
		{
			label.Y(value);
		}
		public void SetDescription(string value)
		{
			description.Y(value);
		}
		public void SetSequence(int value)
		{
			sequence=value;
		}
		/// <summary>
		/// Carrier setters write into the selected CarrierRecord in place. The change is visible
		/// through every reference to that record, including a shallow Clone of this WorkRecord.
		/// </summary>
		public void SetCarrierFirstValue(int value)
		{
			((CarrierRecord)this.carriers.S(carrierIndex)).p(value);
		}
		public void SetCarrierSecondValue(int value)
		{
			((CarrierRecord)this.carriers.S(carrierIndex)).m(value);
		}
		public void SetCarrierThirdValue(int value)
		{
			((CarrierRecord)this.carriers.S(carrierIndex)).S(value);
		}
		public void SetCarrierFourthValue(int value)
		{
			((CarrierRecord)this.carriers.S(carrierIndex)).Q(value);
		}
		public void SetCarrierFifthValue(int value)
		{
			((CarrierRecord)this.carriers.S(carrierIndex)).E(value);
		}
		public void SetCarrierSixthValue(int value)
		{
			((CarrierRecord)this.carriers.S(carrierIndex)).J(value);
		}
		public void SetCarrierText1(string value)
		{
			((CarrierRecord)this.carriers.S(carrierIndex)).l(value);
		}
		public void SetCarrierText2(string value)
		{
			((CarrierRecord)this.carriers.S(carrierIndex)).i(value);
		}
		public void SetCarrierText3(string value)
		{
			((CarrierRecord)this.carriers.S(carrierIndex)).R(value);
		}
		public void SetCarrierText4(string value)
		{
			((CarrierRecord)this.carriers.S(carrierIndex)).X(value);
		}
		public void SetCarrierText5(string value)
		{
			((CarrierRecord)this.carriers.S(carrierIndex)).t(value);
		}
		public void SetCarrierText6(string value)
		{
			((CarrierRecord)this.carriers.S(carrierIndex)).n(value);
		}
		public void SetCarrierFlag(int value)
		{
			((CarrierRecord)this.carriers.S(carrierIndex)).H(value);
		}
		public void SetCarrierText7(string value)
		{
			((CarrierRecord)this.carriers.S(carrierIndex)).d(value);
		}
		public void SetEffectiveHourStart(string value)
		{
			((HourBlock)effectiveHours.S(effectiveHourIndex)).SetStart(value);
		}
		public void SetEffectiveHourEnd(string value)
		{
			((HourBlock)effectiveHours.S(effectiveHourIndex)).SetEnd(value);
		}
		public void SetEffectiveHourNote(string value)
		{
			((HourBlock)effectiveHours.S(effectiveHourIndex)).SetNote(value);
		}
		public void SetExceptionalHourStart(string value)
		{
			((HourBlock)exceptionalHours.S(exceptionalHourIndex)).SetStart(value);
		}
		public void SetExceptionalHourEnd(string value)
		{
			((HourBlock)exceptionalHours.S(exceptionalHourIndex)).SetEnd(value);
		}
		public void SetExceptionalHourNote(string value)
		{
			((HourBlock)exceptionalHours.S(exceptionalHourIndex)).SetNote(value);
		}
		public void SetNormalHourStart(string value)
		{
			((TextPair)normalHours.S(normalHourIndex)).SetValue(value);
		}
		public void SetNormalHourEnd(string value)
		{
			((TextPair)normalHours.S(normalHourIndex)).SetKey(value);
		}
		public void SetShiftHourStart(string value)
		{
			((HourBlock)shiftHours.S(shiftHourIndex)).SetStart(value);
		}
		public void SetShiftHourEnd(string value)
		{
			((HourBlock)shiftHours.S(shiftHourIndex)).SetEnd(value);
		}
		public void SetShiftHourNote(string value)
		{
			((HourBlock)shiftHours.S(shiftHourIndex)).SetNote(value);
		}
		/// <summary>
		/// When the list holds more than value items it calls i(value) on it and adds nothing.
		/// Otherwise the loop counts down from value to count+1, appending one new CarrierRecord
		/// per step. Example: count 2 and value 5 run for index 5, 4 and 3 and add three records,
		/// giving 5; a value equal to count does nothing. Existing records are untouched, and
		/// carrierIndex is left alone.
		/// </summary>
		public void EnsureCarrierCount(int value)
		{
			int count=this.carriers.p();
			int index;
			CarrierRecord item;
			if(count>value)this.carriers.i(value);
			else for(index=value;index>count;index--)
			{
				item=new CarrierRecord();
				this.carriers.Add(item);
			}
		}
		/// <summary>
		/// Same grow-or-call-i pattern as EnsureCarrierCount, appending empty HourBlock items; the
		/// shift and exceptional versions behave the same way.
		/// </summary>
		public void EnsureEffectiveHourCount(int value)
		{
			int count=effectiveHours.p();
			int index;
			HourBlock item;
			if(count>value)effectiveHours.i(value);
			else for(index=value;index>count;index--)
			{
				item=new HourBlock();
				effectiveHours.Add(item);
			}
		}
		public void EnsureExceptionalHourCount(int value)
		{
			int count=exceptionalHours.p();
			int index;
			HourBlock item;
			if(count>value)exceptionalHours.i(value);
			else for(index=value;index>count;index--)
			{
				item=new HourBlock();
				exceptionalHours.Add(item);
			}
		}
		public void EnsureShiftHourCount(int value)
		{
			int count=shiftHours.p();
			int index;
			HourBlock item;
			if(count>value)shiftHours.i(value);
			else for(index=value;index>count;index--)
			{
				item=new HourBlock();
				shiftHours.Add(item);
			}
		}
		/// <summary>
		/// Same pattern, but it appends TextPair items, which the normal-hour accessors cast to.
		/// </summary>
		public void EnsureNormalHourCount(int value)
		{
			int count=normalHours.p();
			int index;
			TextPair item;
			if(count>value)normalHours.i(value);
			else for(index=value;index>count;index--)
			{
				item=new TextPair();
				normalHours.Add(item);
			}
		}
		/// <summary>
		/// Accepts 0 to count-1 and otherwise throws ServiceException 432 before any state changes.
		/// After moving carrierIndex it passes 0 to the sixth, fourth and fifth value setters on
		/// the newly selected record. Selecting a carrier, even reselecting the current one,
		/// therefore overwrites what those setters stored. The first to third values, the texts and
		/// the flag are not written.
		/// </summary>
		public void SelectCarrier(int value)
		{
			if((value<0||value>=this.carriers.p()))
			{
				throw new ServiceException(432,"No carrier exists for the specified index.");
			}
			carrierIndex=value;
			SetCarrierSixthValue(0);
			SetCarrierFourthValue(0);
			SetCarrierFifthValue(0);
		}
		/// <summary>
		/// Same range check and error code as SelectCarrier, but only the index changes, and
		/// nothing in the selected element is written.
		/// </summary>
		public void SelectEffectiveHour(int value)
		{
			if((value<0||value>=effectiveHours.p()))
			{
				throw new ServiceException(432,"No EffectiveHours exist for the specified index.");
			}
			effectiveHourIndex=value;
		}
		public void SelectExceptionalHour(int value)
		{
			if((value<0||value>=exceptionalHours.p()))
			{
				throw new ServiceException(432,"No ExceptionalHours exist for the specified index.");
			}
			exceptionalHourIndex=value;
		}
		public void SelectNormalHour(int value)
		{
			if((value<0||value>=normalHours.p()))
			{
				throw new ServiceException(432,"No NormalHours exist for the specified index.");
			}
			normalHourIndex=value;
		}
		public void SelectShiftHour(int value)
		{
			if((value<0||value>=shiftHours.p()))
			{
				throw new ServiceException(432,"No NormalHours exist for the specified index.");
			}
			shiftHourIndex=value;
		}
		/// <summary>
		/// Each SetFlagBitN ORs in 2 to the power N and leaves the other bits as they are, so
		/// repeating a call changes nothing. Example: after SetFlagBit0 and SetFlagBit3, flags is
		/// 9.
		/// </summary>
		public void SetFlagBit0()
		{
			flags|=1;
		}
		public void SetFlagBit1()
		{
			flags|=2;
		}
		public void SetFlagBit2()
		{
			flags|=4;
		}
		public void SetFlagBit3()
		{
			flags|=8;
		}
		public void SetFlagBit4()
		{
			flags|=16;
		}
		public void SetFlagBit5()
		{
			flags|=32;
		}
		public void SetFlagBit6()
		{
			flags|=64;
		}
		public void SetFlagBit7()
		{
			flags|=128;
		}
		public void SetFlagBit8()
		{
			flags|=256;
		}
		public void SetFlagBit9()
		{
			flags|=512;
		}
		public void SetFlagBit10()
		{
			flags|=1024;
		}
		public void SetFlagBit11()
		{
			flags|=2048;
		}
		public void SetFlagBit12()
		{
			flags|=4096;
		}
		public void SetFlagBit13()
		{
			flags|=8192;
		}
		public void SetFlagBit14()
		{
			flags|=16384;
		}
		public void SetFlagBit15()
		{
			flags|=32768;
		}
		public void SetFlagBit16()
		{
			flags|=65536;
		}
		public void SetFlagBit17()
		{
			flags|=131072;
		}
		public void SetFlagBit18()
		{
			flags|=262144;
		}
		public void SetFlagBit19()
		{
			flags|=524288;
		}
		public void SetFlagBit20()
		{
			flags|=1048576;
		}
		public void SetFlagBit21()
		{
			flags|=2097152;
		}
		public void SetFlagBit22()
		{
			flags|=4194304;
		}
		public void SetFlagBit23()
		{
			flags|=8388608;
		}
		public void SetFlagBit24()
		{
			flags|=16777216;
		}
		/// <summary>
		/// Tests equality, not order: it returns 0 when the ordinal String.Equals matches and -1
		/// otherwise, never 1. A null first argument throws NullReferenceException, while a null
		/// second argument just yields -1.
		/// </summary>
		public int CompareValues(string first,string second)
		{
			return first.Equals(second)?0:-1;
		}
		/// <summary>
		/// Shallow copy: the ints, including the selected indexes, are copied, but the clone shares
		/// the same buffers, lists, lookup and parameter objects. Ensure calls and per-element
		/// setters on one therefore affect the other. Select calls change only the caller's index,
		/// although SelectCarrier's zeroing lands in the shared record.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
