using Engine;

/// <summary>
/// A record no code reads a field of, so it carries none: read and write take no bytes.
/// </summary>
public class Proto_p_ui_member_info : ProtoBase
{
	public Proto_p_ui_member_info() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
	}

	public override void write(ByteArray kByte) {
	}
}
