/*
 * Carries one int key and one int value, which read and write move through a ByteArray with the
 * key first.
 */
using System.Reflection;
using Engine;

public class Proto_p_kvi : ProtoBase
{
	public int key = 0;
	public int value = 0;
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_kvi() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		key = kByte.ReadInt();
		value = kByte.ReadInt();
	}
	
	public override void write(ByteArray kByte) {
		kByte.WriteInt(key);
		kByte.WriteInt(value);
	}
}
