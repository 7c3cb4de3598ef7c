/*
 * Keeps one member's role id, name, proto, level, kill, death and assist counts, camp, an exit
 * byte and photo id. read and write move these through a ByteArray in the order they list them.
 */
using System;
using System.Reflection;
using Engine;

public class Proto_p_member_fight_info : ProtoBase
{
	public int role_id = 0;
	public string role_name;
	public int proto_id = 0;
	public Int16 lv = 0;
	public Int16 kill_num = 0;
	public Int16 dead = 0;
	public sbyte camp = 0;
	/// <summary>
	/// lv, kill_num, dead and assist are 16-bit signed on the stream, so each holds at most 32767.
	/// </summary>
	public Int16 assist = 0;
	public sbyte is_exit = 0;
	public int photo_id = 0;
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_member_fight_info() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		role_id = kByte.ReadInt();
		role_name = kByte.ReadString();
		proto_id = kByte.ReadInt();
		lv = kByte.ReadShort();
		kill_num = kByte.ReadShort();
		dead = kByte.ReadShort();
		camp = kByte.ReadByte();
		assist = kByte.ReadShort();
		is_exit = kByte.ReadByte();
		photo_id = kByte.ReadInt();
	}
	
	public override void write(ByteArray kByte) {
		kByte.WriteInt(role_id);
		kByte.WriteString(role_name);
		kByte.WriteInt(proto_id);
		kByte.WriteShort(lv);
		kByte.WriteShort(kill_num);
		kByte.WriteShort(dead);
		kByte.WriteByte(camp);
		kByte.WriteShort(assist);
		kByte.WriteByte(is_exit);
		kByte.WriteInt(photo_id);
	}
}
