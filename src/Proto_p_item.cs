/*
 * Keeps an itemId and an endTime, which read and write move through a ByteArray as two ints in
 * that order.
 */
using System.Reflection;
using Engine;

public class Proto_p_item : ProtoBase
{
	public int itemId = 0;
	public int endTime = 0;
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_item() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		itemId = kByte.ReadInt();
		endTime = kByte.ReadInt();
	}
	
	public override void write(ByteArray kByte) {
		kByte.WriteInt(itemId);
		kByte.WriteInt(endTime);
	}
}
