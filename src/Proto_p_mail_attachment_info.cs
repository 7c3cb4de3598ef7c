/*
 * Keeps one attachment's item id and number, which read and write move through a ByteArray as two
 * ints with itemId first.
 */
using System.Reflection;
using Engine;

public class Proto_p_mail_attachment_info : ProtoBase
{
	public int itemId = 0;
	public int itemNum = 0;
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_mail_attachment_info() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		itemId = kByte.ReadInt();
		itemNum = kByte.ReadInt();
	}
	
	public override void write(ByteArray kByte) {
		kByte.WriteInt(itemId);
		kByte.WriteInt(itemNum);
	}
}
