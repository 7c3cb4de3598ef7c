/*
 * Keeps X and Z direction components, a three-part position and an int tick, which read and write
 * move through a ByteArray as five floats followed by the tick.
 */
using System.Reflection;
using Engine;

public class Proto_p_move_info : ProtoBase
{
	/// <summary>
	/// Only the X and Z direction components are stored; there is no Y direction field.
	/// </summary>
	public float moveDircX = 0f;
	public float moveDircZ = 0f;
	public float posX = 0f;
	public float posY = 0f;
	public float posZ = 0f;
	public int tick = 0;
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_move_info() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		moveDircX = kByte.ReadFloat();
		moveDircZ = kByte.ReadFloat();
		posX = kByte.ReadFloat();
		posY = kByte.ReadFloat();
		posZ = kByte.ReadFloat();
		tick = kByte.ReadInt();
	}
	
	public override void write(ByteArray kByte) {
		kByte.WriteFloat(moveDircX);
		kByte.WriteFloat(moveDircZ);
		kByte.WriteFloat(posX);
		kByte.WriteFloat(posY);
		kByte.WriteFloat(posZ);
		kByte.WriteInt(tick);
	}
}
