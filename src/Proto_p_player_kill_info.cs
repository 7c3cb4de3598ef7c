/*
 * Keeps a gid and a role id as ints and three 16-bit counts for kills, times killed and assists,
 * which read and write move through a ByteArray in that order.
 */
using System;
using System.Reflection;
using Engine;

public class Proto_p_player_kill_info : ProtoBase
{
	public int gid = 0;
	public int roleId = 0;
	public Int16 kill_num = 0;
	public Int16 be_kill_num = 0;
	public Int16 assist_num = 0;
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_player_kill_info() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		gid = kByte.ReadInt();
		roleId = kByte.ReadInt();
		// The three counts are Int16, so each one stays at or below 32767.
		kill_num = kByte.ReadShort();
		be_kill_num = kByte.ReadShort();
		assist_num = kByte.ReadShort();
	}
	
	public override void write(ByteArray kByte) {
		kByte.WriteInt(gid);
		kByte.WriteInt(roleId);
		kByte.WriteShort(kill_num);
		kByte.WriteShort(be_kill_num);
		kByte.WriteShort(assist_num);
	}
}
