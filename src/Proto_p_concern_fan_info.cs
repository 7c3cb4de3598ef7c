/*
 * Keeps a role's id, proto, name, grade, status bytes, counters, profile strings, photo, star,
 * remark name and cup. read and write move all of these through a ByteArray in one fixed order,
 * and any change to a field's position or width has to be made in both methods.
 */
using System.Reflection;
using Engine;

public class Proto_p_concern_fan_info : ProtoBase
{
	public int roleId = 0;
	public int roleProto = 0;
	public string roleName;
	public int grade = 0;
	public sbyte online = 0;
	public sbyte concern = 0;
	public int friend_value = 0;
	public int ffa_count = 0;
	public int dead_count = 0;
	public string nick;
	public string sign;
	public sbyte sex = 0;
	public int photo_id = 0;
	public int star = 0;
	public string remarkName;
	public int cup = 0;
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_concern_fan_info() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		roleId = kByte.ReadInt();
		roleProto = kByte.ReadInt();
		// Strings are interleaved with fixed-width fields, so a change in how strings are encoded
		// shifts every field after this one.
		roleName = kByte.ReadString();
		grade = kByte.ReadInt();
		online = kByte.ReadByte();
		concern = kByte.ReadByte();
		friend_value = kByte.ReadInt();
		ffa_count = kByte.ReadInt();
		dead_count = kByte.ReadInt();
		nick = kByte.ReadString();
		sign = kByte.ReadString();
		sex = kByte.ReadByte();
		photo_id = kByte.ReadInt();
		star = kByte.ReadInt();
		remarkName = kByte.ReadString();
		cup = kByte.ReadInt();
	}
	
	public override void write(ByteArray kByte) {
		kByte.WriteInt(roleId);
		kByte.WriteInt(roleProto);
		// roleName, nick, sign and remarkName have no initializer, so they stay null until read
		// runs or a caller sets them.
		kByte.WriteString(roleName);
		kByte.WriteInt(grade);
		kByte.WriteByte(online);
		kByte.WriteByte(concern);
		kByte.WriteInt(friend_value);
		kByte.WriteInt(ffa_count);
		kByte.WriteInt(dead_count);
		kByte.WriteString(nick);
		kByte.WriteString(sign);
		kByte.WriteByte(sex);
		kByte.WriteInt(photo_id);
		kByte.WriteInt(star);
		kByte.WriteString(remarkName);
		kByte.WriteInt(cup);
	}
}
