/*
 * Decodes two ints, skillIdOn then pos, from a ByteArray after the base fields.
 */
using Engine;

public class Proto_S2C_Role_RetRoleSkillOn : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public int skillIdOn;
	public int pos;

	public Proto_S2C_Role_RetRoleSkillOn()
				{
								m_ModId = 5;
								m_MsgId = 24;
								// Module id times 256 plus message id: 5 * 256 + 24 = 1304.
								m_ProtoId = 1304;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		skillIdOn = kByte.ReadInt();
		pos = kByte.ReadInt();

    }
}
