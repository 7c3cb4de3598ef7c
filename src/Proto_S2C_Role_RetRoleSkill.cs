/*
 * Decodes two short-counted lists from a ByteArray after the base fields: Proto_skillInfo records
 * into skillList, then plain ints into skillOns.
 */
using System;
using System.Collections.Generic;
using Engine;

public class Proto_S2C_Role_RetRoleSkill : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public List<Proto_skillInfo> skillList = new List<Proto_skillInfo>();
	public List<int> skillOns = new List<int>();

	public Proto_S2C_Role_RetRoleSkill()
				{
								m_ModId = 5;
								m_MsgId = 12;
								// 5 * 256 + 12 = 1292.
								m_ProtoId = 1292;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

				Int16 _utf16skillList = 0;
				Int16 _utf16skillOns = 0;
        int i = 0;
		_utf16skillList = kByte.ReadShort();

        for (i = 0; i < _utf16skillList; i++) {
            Proto_skillInfo e = new Proto_skillInfo();
            e.read(kByte);
            skillList.Add(e);
        }

		// This count comes right after the last skill record, so skillList must be fully read
		// first; zero or negative adds nothing.
		_utf16skillOns = kByte.ReadShort();

        for (i = 0; i < _utf16skillOns; i++) {
			skillOns.Add(kByte.ReadInt());
	    }

    }
}
