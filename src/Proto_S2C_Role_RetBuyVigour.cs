/*
 * Decodes two Int16 values, vigour then vigourBuyNum, from a ByteArray after the base fields.
 */
using System;
using Engine;

public class Proto_S2C_Role_RetBuyVigour : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public Int16 vigour;
	public Int16 vigourBuyNum;

	public Proto_S2C_Role_RetBuyVigour()
				{
								m_ModId = 5;
								m_MsgId = 18;
								m_ProtoId = 1298;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		vigour = kByte.ReadShort();
		// Read after vigour, matching the order the bytes arrive in.
		vigourBuyNum = kByte.ReadShort();

    }
}
