/*
 * Decodes an int skillId and an Int16 lv from a ByteArray, after the base fields.
 */
using System;
using Engine;

public class Proto_S2C_Role_RetRoleSkillUp : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public int skillId;
	public Int16 lv;

	public Proto_S2C_Role_RetRoleSkillUp()
				{
								m_ModId = 5;
								m_MsgId = 14;
								// 5 * 256 + 14 = 1294.
								m_ProtoId = 1294;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		skillId = kByte.ReadInt();
		lv = kByte.ReadShort();

    }
}
