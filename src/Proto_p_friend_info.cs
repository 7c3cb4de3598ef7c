/*
 * Keeps a role's id, proto, name, two level bytes, score, league name and photo id. read and write
 * move them through a ByteArray in the same field order.
 */
using System.Reflection;
using Engine;

public class Proto_p_friend_info : ProtoBase
{
	public int roleId = 0;
	public int roleProto = 0;
	public string roleName;
	public sbyte lv = 0;
	public sbyte vipLv = 0;
	public int btScore = 0;
	public string leagueName;
	public int photoId = 0;
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_friend_info() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		roleId = kByte.ReadInt();
		roleProto = kByte.ReadInt();
		roleName = kByte.ReadString();
		// lv and vipLv are signed bytes, so levels above 127 do not fit.
		lv = kByte.ReadByte();
		vipLv = kByte.ReadByte();
		btScore = kByte.ReadInt();
		// leagueName is read in the middle of the record, so photoId is taken from wherever that
		// string ends.
		leagueName = kByte.ReadString();
		photoId = kByte.ReadInt();
	}
	
	public override void write(ByteArray kByte) {
		kByte.WriteInt(roleId);
		kByte.WriteInt(roleProto);
		kByte.WriteString(roleName);
		kByte.WriteByte(lv);
		kByte.WriteByte(vipLv);
		kByte.WriteInt(btScore);
		kByte.WriteString(leagueName);
		kByte.WriteInt(photoId);
	}
}
