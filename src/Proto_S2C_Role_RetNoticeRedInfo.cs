/*
 * Decodes a short count followed by that many Proto_p_kvi entries, each reading itself from the
 * same ByteArray, into infos.
 */
using System;
using System.Collections.Generic;
using Engine;

public class Proto_S2C_Role_RetNoticeRedInfo : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public List<Proto_p_kvi> infos = new List<Proto_p_kvi>();

	public Proto_S2C_Role_RetNoticeRedInfo()
				{
								m_ModId = 5;
								m_MsgId = 101;
								m_ProtoId = 1381;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

				Int16 _utf16infos = 0;
        int i = 0;
		// Zero or a negative count skips the loop; an Int16 caps it at 32767 entries.
		_utf16infos = kByte.ReadShort();

        for (i = 0; i < _utf16infos; i++) {
            Proto_p_kvi e = new Proto_p_kvi();
            e.read(kByte);
            infos.Add(e);
        }

    }
}
