/*
 * Wraps a full Proto_p_rank_info followed by separate kill and dead ints, which read and write
 * move through a ByteArray with the nested rank first.
 */
using System.Reflection;
using Engine;

public class Proto_p_self_rank_info : ProtoBase
{
	public Proto_p_rank_info rank = new Proto_p_rank_info();
	public int kill = 0;
	public int dead = 0;
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_self_rank_info() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		rank.read(kByte);
		// These kill and dead values come after the nested rank record's own kill and dead fields
		// on the stream.
		kill = kByte.ReadInt();
		dead = kByte.ReadInt();
	}
	
	public override void write(ByteArray kByte) {
		rank.write(kByte);
		kByte.WriteInt(kill);
		kByte.WriteInt(dead);
	}
}
