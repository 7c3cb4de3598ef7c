/*
 * Decodes an int roleId followed by two signed bytes, type and index, from a ByteArray after the
 * base fields.
 */
using Engine;

public class Proto_S2C_Scene_Broadcast_turn_card : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public int roleId;
	public sbyte type;
	public sbyte index;

	public Proto_S2C_Scene_Broadcast_turn_card()
				{
								m_ModId = 2;
								m_MsgId = 33;
								// 2 * 256 + 33 = 545.
								m_ProtoId = 545;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		roleId = kByte.ReadInt();
		type = kByte.ReadByte();
		index = kByte.ReadByte();

    }
}
