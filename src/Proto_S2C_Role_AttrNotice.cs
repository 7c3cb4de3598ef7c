/*
 * Decodes a message from a ByteArray: after the base fields it reads btscore, then a short count
 * followed by that many Proto_attr entries into attrChange.
 */
using System;
using System.Collections.Generic;
using Engine;

public class Proto_S2C_Role_AttrNotice : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public int btscore;
	public List<Proto_attr> attrChange = new List<Proto_attr>();

	public Proto_S2C_Role_AttrNotice()
				{
								m_ModId = 5;
								m_MsgId = 19;
								m_ProtoId = 1299;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

				Int16 _utf16attrChange = 0;
        int i = 0;
		btscore = kByte.ReadInt();
		// A zero or negative count adds nothing, and each Proto_attr consumes its own bytes before
		// the next one is read.
		_utf16attrChange = kByte.ReadShort();

        for (i = 0; i < _utf16attrChange; i++) {
            Proto_attr e = new Proto_attr();
            e.read(kByte);
            attrChange.Add(e);
        }

    }
}
