/*
 * Keeps an object's gid, type byte, proto id, position, force byte, index, group, facing and
 * current hit points. read and write both move them through a ByteArray in that order.
 */
using System;
using System.Reflection;
using Engine;

public class Proto_p_obj_viewin : ProtoBase
{
	public int gid = 0;
	public sbyte otype = 0;
	public int protoid = 0;
	public float posX = 0f;
	public float posY = 0f;
	public float posZ = 0f;
	public sbyte forceId = 0;
	public Int16 index = 0;
	public Int16 group = 0;
	public float face = 0f;
	public int curhp = 0;
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_obj_viewin() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		gid = kByte.ReadInt();
		otype = kByte.ReadByte();
		protoid = kByte.ReadInt();
		posX = kByte.ReadFloat();
		posY = kByte.ReadFloat();
		posZ = kByte.ReadFloat();
		forceId = kByte.ReadByte();
		// index and group are 16-bit fields between the force byte and the face float, so widening
		// either one shifts face and curhp on the stream.
		index = kByte.ReadShort();
		group = kByte.ReadShort();
		face = kByte.ReadFloat();
		curhp = kByte.ReadInt();
	}
	
	public override void write(ByteArray kByte) {
		kByte.WriteInt(gid);
		kByte.WriteByte(otype);
		kByte.WriteInt(protoid);
		kByte.WriteFloat(posX);
		kByte.WriteFloat(posY);
		kByte.WriteFloat(posZ);
		kByte.WriteByte(forceId);
		kByte.WriteShort(index);
		kByte.WriteShort(group);
		kByte.WriteFloat(face);
		kByte.WriteInt(curhp);
	}
}
