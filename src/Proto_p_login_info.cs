/*
 * Keeps a role's id, proto, name and level, followed by a nested Proto_p_human_avatar_info. Its
 * read and write are called last, so its seven ints follow the level byte on the stream.
 */
using System.Reflection;
using Engine;

public class Proto_p_login_info : ProtoBase
{
	public int roleId = 0;
	public int roleProto = 0;
	public string roleName;
	public sbyte lv = 0;
	public Proto_p_human_avatar_info p_human_avatar_info = new Proto_p_human_avatar_info();
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_login_info() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		roleId = kByte.ReadInt();
		roleProto = kByte.ReadInt();
		roleName = kByte.ReadString();
		lv = kByte.ReadByte();
		// The nested avatar is created at construction and filled in place rather than replaced.
		p_human_avatar_info.read(kByte);
	}
	
	public override void write(ByteArray kByte) {
		kByte.WriteInt(roleId);
		kByte.WriteInt(roleProto);
		kByte.WriteString(roleName);
		kByte.WriteByte(lv);
		p_human_avatar_info.write(kByte);
	}
}
