/*
 * Keeps an object's ids, type, position, facing and force, followed by a nested Proto_p_attr whose
 * two counted attribute lists end the record on the stream.
 */
using System.Reflection;
using Engine;

public class Proto_p_object : ProtoBase
{
	public int gid = 0;
	public int roleid = 0;
	/// <summary>
	/// otype is read and written with ReadInt and WriteInt here, while Proto_p_obj_viewin uses
	/// ReadByte and WriteByte for its otype.
	/// </summary>
	public int otype = 0;
	public int protoid = 0;
	public float posx = 0f;
	public float posy = 0f;
	public float posz = 0f;
	public float face = 0f;
	public sbyte forceId = 0;
	public Proto_p_attr attr = new Proto_p_attr();
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_object() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		gid = kByte.ReadInt();
		roleid = kByte.ReadInt();
		otype = kByte.ReadInt();
		protoid = kByte.ReadInt();
		posx = kByte.ReadFloat();
		posy = kByte.ReadFloat();
		posz = kByte.ReadFloat();
		face = kByte.ReadFloat();
		forceId = kByte.ReadByte();
		// attr is filled in place and appends to its lists, so it must be empty before read.
		attr.read(kByte);
	}
	
	public override void write(ByteArray kByte) {
		kByte.WriteInt(gid);
		kByte.WriteInt(roleid);
		kByte.WriteInt(otype);
		kByte.WriteInt(protoid);
		kByte.WriteFloat(posx);
		kByte.WriteFloat(posy);
		kByte.WriteFloat(posz);
		kByte.WriteFloat(face);
		kByte.WriteByte(forceId);
		attr.write(kByte);
	}
}
