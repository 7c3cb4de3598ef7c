/*
 * Decodes id as a signed byte, value as an int and op as an Int16 from a ByteArray, after the base
 * fields.
 */
using System;
using Engine;

public class Proto_S2C_Role_MoneyUpdate : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public sbyte id;
	public int value;
	public Int16 op;

	public Proto_S2C_Role_MoneyUpdate()
				{
								m_ModId = 5;
								m_MsgId = 5;
								// 5 * 256 + 5 = 1285.
								m_ProtoId = 1285;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		id = kByte.ReadByte();
		value = kByte.ReadInt();
		op = kByte.ReadShort();

    }
}
