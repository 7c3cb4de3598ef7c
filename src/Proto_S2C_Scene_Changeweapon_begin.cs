/*
 * Decodes one int, gid, from a ByteArray after the base fields, the same body
 * Proto_S2C_Scene_Changeweapon_done reads.
 */
using Engine;

public class Proto_S2C_Scene_Changeweapon_begin : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public int gid;

	public Proto_S2C_Scene_Changeweapon_begin()
				{
								m_ModId = 2;
								m_MsgId = 62;
								// 2 * 256 + 62 = 574.
								m_ProtoId = 574;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		gid = kByte.ReadInt();

    }
}
