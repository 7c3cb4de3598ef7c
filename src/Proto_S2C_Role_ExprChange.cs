/*
 * Decodes roleId, a signed-byte lv and expr from a ByteArray, after the base fields.
 */
using Engine;

public class Proto_S2C_Role_ExprChange : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public int roleId;
	public sbyte lv;
	public int expr;

	public Proto_S2C_Role_ExprChange()
				{
								m_ModId = 5;
								m_MsgId = 10;
								m_ProtoId = 1290;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		roleId = kByte.ReadInt();
		// lv is an sbyte, so it holds only -128 to 127.
		lv = kByte.ReadByte();
		expr = kByte.ReadInt();

    }
}
