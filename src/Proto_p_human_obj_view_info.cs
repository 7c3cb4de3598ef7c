/*
 * Keeps a role's id, career, level, name, scene, position, a nested avatar, force, speed, hit
 * points, two gun slots, guild, grade, title and photo. read and write move these through a
 * ByteArray in one fixed order that differs from the declaration order. The nested avatar's own
 * read and write are called at its place in that order.
 */
using System;
using System.Reflection;
using Engine;

public class Proto_p_human_obj_view_info : ProtoBase
{
	public int roleId = 0;
	public sbyte career = 0;
	public sbyte lv = 0;
	public string roleName;
	public Int16 sceneProto = 0;
	/// <summary>
	/// The avatar is created here and filled in place by read, so it is not null unless a caller
	/// replaces it.
	/// </summary>
	public Proto_p_human_avatar_info avatar = new Proto_p_human_avatar_info();
	public float posX = 0f;
	public float posY = 0f;
	public float posZ = 0f;
	public sbyte force = 0;
	public float speed = 0f;
	public int maxhp = 0;
	public int curhp = 0;
	public Int16 gun1 = 0;
	public Int16 gun2 = 0;
	public string guildName;
	public Int16 grade_lv = 0;
	public int title = 0;
	public int photo_id = 0;
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_human_obj_view_info() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		roleId = kByte.ReadInt();
		career = kByte.ReadByte();
		lv = kByte.ReadByte();
		roleName = kByte.ReadString();
		sceneProto = kByte.ReadShort();
		posX = kByte.ReadFloat();
		posY = kByte.ReadFloat();
		posZ = kByte.ReadFloat();
		// The avatar comes after posZ on the stream, not after sceneProto, where it is declared.
		avatar.read(kByte);
		force = kByte.ReadByte();
		speed = kByte.ReadFloat();
		maxhp = kByte.ReadInt();
		curhp = kByte.ReadInt();
		gun1 = kByte.ReadShort();
		gun2 = kByte.ReadShort();
		guildName = kByte.ReadString();
		grade_lv = kByte.ReadShort();
		title = kByte.ReadInt();
		photo_id = kByte.ReadInt();
	}
	
	public override void write(ByteArray kByte) {
		kByte.WriteInt(roleId);
		kByte.WriteByte(career);
		kByte.WriteByte(lv);
		kByte.WriteString(roleName);
		kByte.WriteShort(sceneProto);
		kByte.WriteFloat(posX);
		kByte.WriteFloat(posY);
		kByte.WriteFloat(posZ);
		avatar.write(kByte);
		kByte.WriteByte(force);
		kByte.WriteFloat(speed);
		kByte.WriteInt(maxhp);
		kByte.WriteInt(curhp);
		kByte.WriteShort(gun1);
		kByte.WriteShort(gun2);
		kByte.WriteString(guildName);
		kByte.WriteShort(grade_lv);
		kByte.WriteInt(title);
		kByte.WriteInt(photo_id);
	}
}
