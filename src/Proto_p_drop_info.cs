/*
 * Moves a 16-bit objTag followed by three ints, itemProto, itemCnt and roleId, through a ByteArray
 * in that order.
 */
using System;
using System.Reflection;
using Engine;

public class Proto_p_drop_info : ProtoBase
{
	public Int16 objTag = 0;
	public int itemProto = 0;
	public int itemCnt = 0;
	public int roleId = 0;
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_drop_info() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		// objTag is read and written as a short, unlike the int fields after it.
		objTag = kByte.ReadShort();
		itemProto = kByte.ReadInt();
		itemCnt = kByte.ReadInt();
		roleId = kByte.ReadInt();
	}
	
	public override void write(ByteArray kByte) {
		kByte.WriteShort(objTag);
		kByte.WriteInt(itemProto);
		kByte.WriteInt(itemCnt);
		kByte.WriteInt(roleId);
	}
}
