/*
 * Keeps two lists of Proto_attr and moves them through a ByteArray. Each list goes on the stream
 * as a 16-bit count followed by that many entries, with the fixed list first and the percent list
 * second.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Engine;

public class Proto_p_attr : ProtoBase
{
	public List<Proto_attr> attrFixed = new List<Proto_attr>();
	public List<Proto_attr> attrPercent = new List<Proto_attr>();
	/// <summary>
	/// Set in the type initializer, where GetCurrentMethod returns the static constructor, so this
	/// holds the class's own full name, Proto_p_attr, since the class has no namespace.
	/// </summary>
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_attr() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		Int16 attrFixedCnt = 0;
		Int32 attrFixedI = 0;
		attrFixedCnt = kByte.ReadShort();
		// Entries are appended to the existing list, so read expects empty lists; a count of zero
		// or less adds nothing.
		for (attrFixedI = 0; attrFixedI < attrFixedCnt; attrFixedI++) {
			Proto_attr nAttrFixed = new Proto_attr();
			nAttrFixed.read(kByte);
			attrFixed.Add(nAttrFixed);
		}
		Int16 attrPercentCnt = 0;
		Int32 attrPercentI = 0;
		attrPercentCnt = kByte.ReadShort();
		for (attrPercentI = 0; attrPercentI < attrPercentCnt; attrPercentI++) {
			Proto_attr nAttrPercent = new Proto_attr();
			nAttrPercent.read(kByte);
			attrPercent.Add(nAttrPercent);
		}
	}
	
	public override void write(ByteArray kByte) {
		Int16 attrFixedCnt = 0;
		Int32 attrFixedI = 0;
		// The count is cast to Int16, so each list must hold at most 32767 entries to round-trip.
		attrFixedCnt = (Int16)attrFixed.Count;
		kByte.WriteShort(attrFixedCnt);
		for (attrFixedI = 0; attrFixedI < attrFixedCnt; attrFixedI++) {
			attrFixed[attrFixedI].write(kByte);
		}
		Int16 attrPercentCnt = 0;
		Int32 attrPercentI = 0;
		attrPercentCnt = (Int16)attrPercent.Count;
		kByte.WriteShort(attrPercentCnt);
		for (attrPercentI = 0; attrPercentI < attrPercentCnt; attrPercentI++) {
			attrPercent[attrPercentI].write(kByte);
		}
	}
}
