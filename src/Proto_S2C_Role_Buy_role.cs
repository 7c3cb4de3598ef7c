/*
 * Decodes two signed bytes, roleProto then result, from a ByteArray after the base fields.
 */
using Engine;

public class Proto_S2C_Role_Buy_role : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public sbyte roleProto;
	public sbyte result;

	public Proto_S2C_Role_Buy_role()
				{
								m_ModId = 5;
								m_MsgId = 112;
								// Module id times 256 plus message id: 5 * 256 + 112 = 1392.
								m_ProtoId = 1392;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		roleProto = kByte.ReadByte();
		result = kByte.ReadByte();

    }
}
