/*
 * Decodes an int gid, a signed-byte type and an int castGid from a ByteArray, after the base
 * fields.
 */
using Engine;

public class Proto_S2C_Scene_Del_object : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public int gid;
	public sbyte type;
	public int castGid;

	public Proto_S2C_Scene_Del_object()
				{
								m_ModId = 2;
								m_MsgId = 114;
								// 2 * 256 + 114 = 626.
								m_ProtoId = 626;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		gid = kByte.ReadInt();
		type = kByte.ReadByte();
		castGid = kByte.ReadInt();

    }
}
