/*
 * Reads and writes one skill record: base fields on read, then an int skillId and a short lv.
 */
using Engine;

public class Proto_skillInfo : ProtoBase
{
	public int skillId = 0;
	public short lv = 0;
	public Proto_skillInfo() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		skillId = kByte.ReadInt();
		lv = kByte.ReadShort();
	}

	public override void write(ByteArray kByte) {
		kByte.WriteInt(skillId);
		kByte.WriteShort(lv);
	}
}
