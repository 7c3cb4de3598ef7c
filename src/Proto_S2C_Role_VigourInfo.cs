/*
 * Decodes two Int16 values, vigourCountDown then vigourBuyNum, from a ByteArray after the base
 * fields.
 */
using System;
using Engine;

public class Proto_S2C_Role_VigourInfo : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public Int16 vigourCountDown;
	public Int16 vigourBuyNum;

	public Proto_S2C_Role_VigourInfo()
				{
								m_ModId = 5;
								m_MsgId = 22;
								// Module id times 256 plus message id: 5 * 256 + 22 = 1302.
								m_ProtoId = 1302;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		vigourCountDown = kByte.ReadShort();
		vigourBuyNum = kByte.ReadShort();

    }
}
