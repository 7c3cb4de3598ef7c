/*
 * Keeps a role's id, proto byte, three strings for name, nick and sign, a sex byte, and five ints
 * for photo, grade, star, cup and skill. read and write both move them through a ByteArray in that
 * order.
 */
using System.Reflection;
using Engine;

public class Proto_p_role_brief_info : ProtoBase
{
	public int roleId = 0;
	public sbyte roleProto = 0;
	public string roleName;
	public string nick;
	public string sign;
	public sbyte sex = 0;
	public int photo_id = 0;
	public int grade = 0;
	public int star = 0;
	public int cup = 0;
	public int skill_id = 0;
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_role_brief_info() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		roleId = kByte.ReadInt();
		roleProto = kByte.ReadByte();
		// The three strings are adjacent, so swapping two of them in only one of read or write
		// would swap their values without any error.
		roleName = kByte.ReadString();
		nick = kByte.ReadString();
		sign = kByte.ReadString();
		sex = kByte.ReadByte();
		photo_id = kByte.ReadInt();
		grade = kByte.ReadInt();
		star = kByte.ReadInt();
		cup = kByte.ReadInt();
		skill_id = kByte.ReadInt();
	}
	
	public override void write(ByteArray kByte) {
		kByte.WriteInt(roleId);
		kByte.WriteByte(roleProto);
		kByte.WriteString(roleName);
		kByte.WriteString(nick);
		kByte.WriteString(sign);
		kByte.WriteByte(sex);
		kByte.WriteInt(photo_id);
		kByte.WriteInt(grade);
		kByte.WriteInt(star);
		kByte.WriteInt(cup);
		kByte.WriteInt(skill_id);
	}
}
