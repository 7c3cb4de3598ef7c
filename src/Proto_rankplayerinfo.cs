/*
 * The wire layout is the fields in declaration order. Ints are used for ids and counts, strings
 * for nick and position, and one signed byte each for sex and isConcern. read and write must list
 * the fields in exactly the same order. Adding a field means inserting it at the same place in
 * both.
 */
using Engine;

/// <summary>
/// One row of a rank list (RankPanel); DanModel also fills grade and star for a cup count.
/// </summary>
public class Proto_rankplayerinfo : ProtoBase
{
	public int roleID = 0;
	public string nick;
	public int grade = 0;
	public int ranking = 0;
	public int rankingUp = 0;
	public int cup = 0;
	public int max_cup = 0;
	public int star = 0;
	public string position;
	public sbyte sex = 0;
	public int photo_id = 0;
	public sbyte isConcern = 0;
	public int fans = 0;
	public int champion_count = 0;
	public Proto_rankplayerinfo() {
	}
	/// <summary>
	/// After the base fields, fourteen values are read in declaration order. A type or order
	/// mismatch misaligns every later value.
	/// </summary>
	public override void read(ByteArray kByte) {
		base.read(kByte);
		roleID = kByte.ReadInt();
		nick = kByte.ReadString();
		grade = kByte.ReadInt();
		ranking = kByte.ReadInt();
		rankingUp = kByte.ReadInt();
		cup = kByte.ReadInt();
		max_cup = kByte.ReadInt();
		star = kByte.ReadInt();
		position = kByte.ReadString();
		sex = kByte.ReadByte();
		photo_id = kByte.ReadInt();
		isConcern = kByte.ReadByte();
		fans = kByte.ReadInt();
		champion_count = kByte.ReadInt();
	}

	/// <summary>
	/// Writes the same fourteen values in the same order, so a written row reads back field for
	/// field.
	/// </summary>
	public override void write(ByteArray kByte) {
		kByte.WriteInt(roleID);
		kByte.WriteString(nick);
		kByte.WriteInt(grade);
		kByte.WriteInt(ranking);
		kByte.WriteInt(rankingUp);
		kByte.WriteInt(cup);
		kByte.WriteInt(max_cup);
		kByte.WriteInt(star);
		kByte.WriteString(position);
		kByte.WriteByte(sex);
		kByte.WriteInt(photo_id);
		kByte.WriteByte(isConcern);
		kByte.WriteInt(fans);
		kByte.WriteInt(champion_count);
	}
}
