/*
 * Keeps one rank entry: ids, kill and death totals, most kills in one life, name, points, update
 * time, two flag bytes, profile strings, sex, photo, and the cup and gold amounts added. read and
 * write move all of it through a ByteArray in the same order, and Proto_p_self_rank_info embeds
 * this record at its start.
 */
using System.Reflection;
using Engine;

public class Proto_p_rank_info : ProtoBase
{
	public int gid = 0;
	public int roleId = 0;
	/// <summary>
	/// roleProto is a signed byte here, while Proto_p_concern_fan_info and Proto_p_friend_info send
	/// roleProto as an int.
	/// </summary>
	public sbyte roleProto = 0;
	public int kill = 0;
	public int dead = 0;
	public int maxOneLifeKillNum = 0;
	public string roleName;
	public int point = 0;
	public int lastUpdateTime = 0;
	public sbyte isConcern = 0;
	public sbyte isLike = 0;
	public string nick;
	public string sign;
	public sbyte sex = 0;
	public int photo_id = 0;
	public int add_cup = 0;
	public int add_gold = 0;
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_rank_info() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		gid = kByte.ReadInt();
		roleId = kByte.ReadInt();
		roleProto = kByte.ReadByte();
		kill = kByte.ReadInt();
		dead = kByte.ReadInt();
		maxOneLifeKillNum = kByte.ReadInt();
		roleName = kByte.ReadString();
		point = kByte.ReadInt();
		lastUpdateTime = kByte.ReadInt();
		// isConcern and isLike are each one signed byte on the stream.
		isConcern = kByte.ReadByte();
		isLike = kByte.ReadByte();
		nick = kByte.ReadString();
		sign = kByte.ReadString();
		sex = kByte.ReadByte();
		photo_id = kByte.ReadInt();
		add_cup = kByte.ReadInt();
		add_gold = kByte.ReadInt();
	}
	
	public override void write(ByteArray kByte) {
		kByte.WriteInt(gid);
		kByte.WriteInt(roleId);
		kByte.WriteByte(roleProto);
		kByte.WriteInt(kill);
		kByte.WriteInt(dead);
		kByte.WriteInt(maxOneLifeKillNum);
		kByte.WriteString(roleName);
		kByte.WriteInt(point);
		kByte.WriteInt(lastUpdateTime);
		kByte.WriteByte(isConcern);
		kByte.WriteByte(isLike);
		kByte.WriteString(nick);
		kByte.WriteString(sign);
		kByte.WriteByte(sex);
		kByte.WriteInt(photo_id);
		kByte.WriteInt(add_cup);
		kByte.WriteInt(add_gold);
	}
}
