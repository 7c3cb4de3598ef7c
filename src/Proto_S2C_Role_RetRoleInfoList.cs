/*
 * Decodes a short count and then that many Proto_p_role_brief_info records into roleBriefInfo,
 * from a ByteArray after the base fields.
 */
using System;
using System.Collections.Generic;
using Engine;

public class Proto_S2C_Role_RetRoleInfoList : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public List<Proto_p_role_brief_info> roleBriefInfo = new List<Proto_p_role_brief_info>();

	public Proto_S2C_Role_RetRoleInfoList()
				{
								m_ModId = 5;
								m_MsgId = 16;
								m_ProtoId = 1296;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

				Int16 _utf16roleBriefInfo = 0;
        int i = 0;
		// A zero or negative count adds nothing; a second read on this instance appends rather
		// than replaces.
		_utf16roleBriefInfo = kByte.ReadShort();

        for (i = 0; i < _utf16roleBriefInfo; i++) {
            Proto_p_role_brief_info e = new Proto_p_role_brief_info();
            e.read(kByte);
            roleBriefInfo.Add(e);
        }

    }
}
