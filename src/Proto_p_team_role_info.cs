/*
 * Serializes a team member's nickname and photo id; read and write handle them in the same order,
 * a string then an int.
 */
using Engine;

public class Proto_p_team_role_info : ProtoBase
{
	public string nick;
	public int photo_id = 0;
	public Proto_p_team_role_info() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		nick = kByte.ReadString();
		photo_id = kByte.ReadInt();
	}

	public override void write(ByteArray kByte) {
		kByte.WriteString(nick);
		kByte.WriteInt(photo_id);
	}
}
