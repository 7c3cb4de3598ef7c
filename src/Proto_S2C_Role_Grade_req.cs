/*
 * Decodes a fixed sequence of fields from a ByteArray after the base fields: roleId, roleName, ten
 * ints from grade to total_kill, nick, sign, sex, photo_id and max_cup, read in the same order
 * they are declared.
 */
using Engine;

public class Proto_S2C_Role_Grade_req : ProtoBase
{
	/// <summary>
	/// Assigned during type initialization, where GetCurrentMethod's declaring type is this class,
	/// so it holds this class's full name.
	/// </summary>
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public int roleId;
	public string roleName;
	public int grade;
	public int star;
	public int cup;
	public int honorGold;
	public int max_one_life_kill;
	public int ffa_battle_count;
	public int max_ffa_score;
	public int max_grade;
	public int champion_count;
	public int total_kill;
	public string nick;
	public string sign;
	public sbyte sex;
	public int photo_id;
	public int max_cup;

	public Proto_S2C_Role_Grade_req()
				{
								m_ModId = 5;
								m_MsgId = 103;
								m_ProtoId = 1383;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		roleId = kByte.ReadInt();
		roleName = kByte.ReadString();
		grade = kByte.ReadInt();
		star = kByte.ReadInt();
		cup = kByte.ReadInt();
		honorGold = kByte.ReadInt();
		max_one_life_kill = kByte.ReadInt();
		ffa_battle_count = kByte.ReadInt();
		max_ffa_score = kByte.ReadInt();
		max_grade = kByte.ReadInt();
		champion_count = kByte.ReadInt();
		total_kill = kByte.ReadInt();
		nick = kByte.ReadString();
		sign = kByte.ReadString();
		sex = kByte.ReadByte();
		photo_id = kByte.ReadInt();
		max_cup = kByte.ReadInt();

    }
}
