/*
 * Decodes an int rs followed by the string roleName from a ByteArray, after the base fields.
 */
using Engine;

public class Proto_S2C_Role_RetRename : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public int rs;
	public string roleName;

	public Proto_S2C_Role_RetRename()
				{
								m_ModId = 5;
								m_MsgId = 34;
								// 5 * 256 + 34 = 1314.
								m_ProtoId = 1314;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		rs = kByte.ReadInt();
		roleName = kByte.ReadString();

    }
}
