/*
 * Decodes result, nick, sign and sex from a ByteArray after the base fields, in that order.
 */
using Engine;

public class Proto_S2C_Role_Change_nick_sign_sex : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public sbyte result;
	public string nick;
	public string sign;
	public sbyte sex;

	public Proto_S2C_Role_Change_nick_sign_sex()
				{
								m_ModId = 5;
								m_MsgId = 105;
								m_ProtoId = 1385;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		// Two strings sit between the two signed bytes, so swapping reads would misalign
 		// everything after them.
 		result = kByte.ReadByte();
		nick = kByte.ReadString();
		sign = kByte.ReadString();
		sex = kByte.ReadByte();

    }
}
