/*
 * Decodes one int, rs, from a ByteArray after the base fields.
 */
using Engine;

public class Proto_S2C_Role_RetMoneyConvert : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public int rs;

	public Proto_S2C_Role_RetMoneyConvert()
				{
								m_ModId = 5;
								m_MsgId = 32;
								// Module id times 256 plus message id: 5 * 256 + 32 = 1312.
								m_ProtoId = 1312;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		rs = kByte.ReadInt();

    }
}
