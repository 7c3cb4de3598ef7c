/*
 * Keeps seven int slot ids and moves them through a ByteArray as seven consecutive ints in
 * declaration order. Proto_p_login_info and Proto_p_human_obj_view_info embed this record by
 * calling its read and write in the middle of their own.
 */
using System.Reflection;
using Engine;

public class Proto_p_human_avatar_info : ProtoBase
{
	public int fashion = 0;
	public int head = 0;
	public int body = 0;
	public int gun = 0;
	public int wing = 0;
	public int hand = 0;
	public int shoe = 0;
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_human_avatar_info() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		fashion = kByte.ReadInt();
		head = kByte.ReadInt();
		body = kByte.ReadInt();
		gun = kByte.ReadInt();
		wing = kByte.ReadInt();
		hand = kByte.ReadInt();
		shoe = kByte.ReadInt();
	}
	
	public override void write(ByteArray kByte) {
		kByte.WriteInt(fashion);
		kByte.WriteInt(head);
		kByte.WriteInt(body);
		kByte.WriteInt(gun);
		kByte.WriteInt(wing);
		kByte.WriteInt(hand);
		kByte.WriteInt(shoe);
	}
}
