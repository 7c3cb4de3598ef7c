/*
 * Decodes a single Int16, vigour, from a ByteArray after the base fields; System is imported for
 * Int16.
 */
using System;
using Engine;

public class Proto_S2C_Role_RetAcceptVigour : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public Int16 vigour;

	public Proto_S2C_Role_RetAcceptVigour()
				{
								m_ModId = 5;
								m_MsgId = 21;
								// 5 * 256 + 21 = 1301.
								m_ProtoId = 1301;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		vigour = kByte.ReadShort();

    }
}
