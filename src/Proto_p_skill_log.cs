/*
 * Serializes a skill id and a use count; read and write handle the two fields in the same order,
 * an int then a short.
 */
using Engine;

public class Proto_p_skill_log : ProtoBase
{
	public int skillId = 0;
	public short count = 0;
	public Proto_p_skill_log() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		skillId = kByte.ReadInt();
		count = kByte.ReadShort();
	}

	public override void write(ByteArray kByte) {
		kByte.WriteInt(skillId);
		kByte.WriteShort(count);
	}
}
