/*
 * Decodes one int, gid, from a ByteArray after the base fields.
 */
using Engine;

public class Proto_S2C_Scene_Changeweapon_done : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public int gid;

	public Proto_S2C_Scene_Changeweapon_done()
				{
								m_ModId = 2;
								m_MsgId = 64;
								// Module id times 256 plus message id: 2 * 256 + 64 = 576.
								m_ProtoId = 576;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		gid = kByte.ReadInt();

    }
}
