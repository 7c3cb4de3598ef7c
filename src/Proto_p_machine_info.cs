/*
 * Combines a nested Proto_p_human_obj_view_info, a score int and three counted lists (skills,
 * fixed attributes and percent attributes) into one record that moves through a ByteArray. Each
 * list is a 16-bit count followed by that many entries, and each entry class reads or writes
 * itself. Both read and write use the order human_obj, bt_score, skill_info, attrFixed,
 * attrPercent, and reordering either side makes the other decode the wrong bytes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Engine;

public class Proto_p_machine_info : ProtoBase
{
	public Proto_p_human_obj_view_info human_obj = new Proto_p_human_obj_view_info();
	public int bt_score = 0;
	public List<Proto_skillInfo> skill_info = new List<Proto_skillInfo>();
	public List<Proto_attr> attrFixed = new List<Proto_attr>();
	public List<Proto_attr> attrPercent = new List<Proto_attr>();
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_machine_info() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		Int16 skill_infoCnt = 0;
		Int32 skill_infoI = 0;
		Int16 attrFixedCnt = 0;
		Int32 attrFixedI = 0;
		Int16 attrPercentCnt = 0;
		Int32 attrPercentI = 0;
		// human_obj is read first, so its whole record, including its own nested avatar, comes
		// before bt_score.
		human_obj.read(kByte);
		bt_score = kByte.ReadInt();
		skill_infoCnt = kByte.ReadShort();
		// Each loop builds a new element per entry and appends it; a count of zero or less reads
		// nothing for that list.
		for (skill_infoI = 0; skill_infoI < skill_infoCnt; skill_infoI++) {
			Proto_skillInfo nSkill_info = new Proto_skillInfo();
			nSkill_info.read(kByte);
			skill_info.Add(nSkill_info);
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
		Int16 skill_infoCnt = 0;
		Int32 skill_infoI = 0;
		Int16 attrFixedCnt = 0;
		Int32 attrFixedI = 0;
		Int16 attrPercentCnt = 0;
		Int32 attrPercentI = 0;
		human_obj.write(kByte);
		kByte.WriteInt(bt_score);
		// Each count is cast to Int16, so a list must stay at or below 32767 entries to
		// round-trip.
		skill_infoCnt = (Int16)skill_info.Count;
		kByte.WriteShort(skill_infoCnt);
		for (skill_infoI = 0; skill_infoI < skill_infoCnt; skill_infoI++) {
			skill_info[skill_infoI].write(kByte);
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
