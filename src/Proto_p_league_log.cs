/*
 * Keeps a log id byte, a time int and a list of strings. read and write move these through a
 * ByteArray, with the list sent as a 16-bit count followed by that many strings.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Engine;

public class Proto_p_league_log : ProtoBase
{
	public sbyte log_id = 0;
	public int log_time = 0;
	public List<string> param_list = new List<string>();
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_league_log() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		Int16 param_listCnt = 0;
		Int32 param_listI = 0;
		log_id = kByte.ReadByte();
		log_time = kByte.ReadInt();
		param_listCnt = kByte.ReadShort();
		// Strings are appended to param_list, so reading into a reused instance also keeps the old
		// entries.
		for (param_listI = 0; param_listI < param_listCnt; param_listI++) {
			string nParam_list = "";
			nParam_list = kByte.ReadString();
			param_list.Add(nParam_list);
		}
	}
	
	public override void write(ByteArray kByte) {
		Int16 param_listCnt = 0;
		Int32 param_listI = 0;
		kByte.WriteByte(log_id);
		kByte.WriteInt(log_time);
		// The count is cast to Int16, so at most 32767 strings round-trip.
		param_listCnt = (Int16)param_list.Count;
		kByte.WriteShort(param_listCnt);
		for (param_listI = 0; param_listI < param_listCnt; param_listI++) {
			kByte.WriteString(param_list[param_listI]);
		}
	}
}
