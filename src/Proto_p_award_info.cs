/*
 * Carries an item id and a count, which read and write move through a ByteArray as two ints with
 * itemProto first.
 */
using System.Reflection;
using Engine;

public class Proto_p_award_info : ProtoBase
{
	public int itemProto = 0;
	public int itemCnt = 0;
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_award_info() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		itemProto = kByte.ReadInt();
		itemCnt = kByte.ReadInt();
	}
	
	public override void write(ByteArray kByte) {
		kByte.WriteInt(itemProto);
		kByte.WriteInt(itemCnt);
	}
}
