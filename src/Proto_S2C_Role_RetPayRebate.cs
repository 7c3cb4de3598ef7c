/*
 * Decodes one int, id, from a ByteArray after the base fields.
 */
using Engine;

public class Proto_S2C_Role_RetPayRebate : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public int id;

	public Proto_S2C_Role_RetPayRebate()
				{
								m_ModId = 5;
								m_MsgId = 30;
								// Module id times 256 plus message id: 5 * 256 + 30 = 1310.
								m_ProtoId = 1310;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		id = kByte.ReadInt();

    }
}
