/*
 * Keeps three int ids and a force value, which read and write move through a ByteArray in the
 * order baseId, carrierId, protoId, force.
 */
using System.Reflection;
using Engine;

public class Proto_p_carrier_info : ProtoBase
{
	public int baseId = 0;
	public int carrierId = 0;
	public int protoId = 0;
	public sbyte force = 0;
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_carrier_info() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		baseId = kByte.ReadInt();
		carrierId = kByte.ReadInt();
		protoId = kByte.ReadInt();
		// force is a single signed byte, so it only holds values from -128 to 127.
		force = kByte.ReadByte();
	}
	
	public override void write(ByteArray kByte) {
		kByte.WriteInt(baseId);
		kByte.WriteInt(carrierId);
		kByte.WriteInt(protoId);
		kByte.WriteByte(force);
	}
}
