/*
 * Keeps a role id, a nested Proto_p_move_info and three counted lists: buffs as Proto_p_param,
 * then fixed and percent Proto_attr entries. read and write move them through a ByteArray in that
 * order, with each list as a 16-bit count followed by its entries, so the two methods must keep
 * the same sequence.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Engine;

public class Proto_p_player : ProtoBase
{
	public int roleID = 0;
	public Proto_p_move_info move = new Proto_p_move_info();
	public List<Proto_p_param> buffs = new List<Proto_p_param>();
	public List<Proto_attr> attrFixed = new List<Proto_attr>();
	public List<Proto_attr> attrPercent = new List<Proto_attr>();
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_player() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		Int16 buffsCnt = 0;
		Int32 buffsI = 0;
		Int16 attrFixedCnt = 0;
		Int32 attrFixedI = 0;
		Int16 attrPercentCnt = 0;
		Int32 attrPercentI = 0;
		roleID = kByte.ReadInt();
		// The move record's five floats and tick come right after roleID and before the buff
		// count.
		move.read(kByte);
		buffsCnt = kByte.ReadShort();
		// Each loop builds a new element per entry and appends it, so a reused instance keeps its
		// older entries; a count of zero or less adds none.
		for (buffsI = 0; buffsI < buffsCnt; buffsI++) {
			Proto_p_param nBuffs = new Proto_p_param();
			nBuffs.read(kByte);
			buffs.Add(nBuffs);
		}
		attrFixedCnt = kByte.ReadShort();
		for (attrFixedI = 0; attrFixedI < attrFixedCnt; attrFixedI++) {
			Proto_attr nAttrFixed = new Proto_attr();
			nAttrFixed.read(kByte);
			attrFixed.Add(nAttrFixed);
		}
		attrPercentCnt = kByte.ReadShort();
		for (attrPercentI = 0; attrPercentI < attrPercentCnt; attrPercentI++) {
			Proto_attr nAttrPercent = new Proto_attr();
			nAttrPercent.read(kByte);
			attrPercent.Add(nAttrPercent);
		}
	}
	
	public override void write(ByteArray kByte) {
		Int16 buffsCnt = 0;
		Int32 buffsI = 0;
		Int16 attrFixedCnt = 0;
		Int32 attrFixedI = 0;
		Int16 attrPercentCnt = 0;
		Int32 attrPercentI = 0;
		kByte.WriteInt(roleID);
		move.write(kByte);
		// Counts are cast to Int16, so each list must hold at most 32767 entries to round-trip.
		buffsCnt = (Int16)buffs.Count;
		kByte.WriteShort(buffsCnt);
		for (buffsI = 0; buffsI < buffsCnt; buffsI++) {
			buffs[buffsI].write(kByte);
		}
		attrFixedCnt = (Int16)attrFixed.Count;
		kByte.WriteShort(attrFixedCnt);
		for (attrFixedI = 0; attrFixedI < attrFixedCnt; attrFixedI++) {
			attrFixed[attrFixedI].write(kByte);
		}
		attrPercentCnt = (Int16)attrPercent.Count;
		kByte.WriteShort(attrPercentCnt);
		for (attrPercentI = 0; attrPercentI < attrPercentCnt; attrPercentI++) {
			attrPercent[attrPercentI].write(kByte);
		}
	}
}
