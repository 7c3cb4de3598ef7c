/*
 * Decodes one string, sign, from a ByteArray after whatever the base read consumes.
 */
using Engine;

public class Proto_S2C_Role_RetRoleChangeSign : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public string sign;

	public Proto_S2C_Role_RetRoleChangeSign()
				{
								m_ModId = 5;
								m_MsgId = 26;
								// 5 * 256 + 26 = 1306.
								m_ProtoId = 1306;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		sign = kByte.ReadString();

    }
}
