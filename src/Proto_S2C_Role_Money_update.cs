/*
 * Decodes a signed-byte type followed by an int value from a ByteArray, after the base fields.
 */
using Engine;

public class Proto_S2C_Role_Money_update : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public sbyte type;
	public int value;

	public Proto_S2C_Role_Money_update()
				{
								m_ModId = 5;
								m_MsgId = 110;
								// 5 * 256 + 110 = 1390.
								m_ProtoId = 1390;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		type = kByte.ReadByte();
		value = kByte.ReadInt();

    }
}
