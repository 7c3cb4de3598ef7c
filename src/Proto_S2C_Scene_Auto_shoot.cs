/*
 * Decodes an int roleId, a signed-byte isAuto and two ints, autoID and autoLv, from a ByteArray
 * after the base fields.
 */
using Engine;

public class Proto_S2C_Scene_Auto_shoot : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public int roleId;
	public sbyte isAuto;
	public int autoID;
	public int autoLv;

	public Proto_S2C_Scene_Auto_shoot()
				{
								m_ModId = 2;
								m_MsgId = 82;
								// 2 * 256 + 82 = 594.
								m_ProtoId = 594;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		roleId = kByte.ReadInt();
		isAuto = kByte.ReadByte();
		autoID = kByte.ReadInt();
		autoLv = kByte.ReadInt();

    }
}
