/*
 * Carries an int key, an int value and a string, which read and write move through a ByteArray in
 * that order; Proto_p_player reads each buff entry as one of these.
 */
using System.Reflection;
using Engine;

public class Proto_p_param : ProtoBase
{
	public int key = 0;
	public int value = 0;
	public string param;
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_param() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		key = kByte.ReadInt();
		value = kByte.ReadInt();
		param = kByte.ReadString();
	}
	
	public override void write(ByteArray kByte) {
		kByte.WriteInt(key);
		kByte.WriteInt(value);
		kByte.WriteString(param);
	}
}
