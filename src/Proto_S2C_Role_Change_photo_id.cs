/*
 * Decodes a single int, photo_id, from a ByteArray after whatever the base read consumes.
 */
using Engine;

public class Proto_S2C_Role_Change_photo_id : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public int photo_id;

	public Proto_S2C_Role_Change_photo_id()
				{
								m_ModId = 5;
								m_MsgId = 108;
								// 5 * 256 + 108 = 1388.
								m_ProtoId = 1388;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		photo_id = kByte.ReadInt();

    }
}
