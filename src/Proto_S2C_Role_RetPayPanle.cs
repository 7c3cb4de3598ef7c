/*
 * Decodes money, realGold, then a short-counted list of ints into id, from a ByteArray.
 */
using System;
using System.Collections.Generic;
using Engine;

public class Proto_S2C_Role_RetPayPanle : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public int money;
	public List<int> id = new List<int>();
	public int realGold;

	public Proto_S2C_Role_RetPayPanle()
				{
								m_ModId = 5;
								m_MsgId = 28;
								m_ProtoId = 1308;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

				Int16 _utf16id = 0;
        int i = 0;
		money = kByte.ReadInt();
		// realGold is read before the id list although it is declared after it; the wire order,
		// not the declaration order, decides.
		realGold = kByte.ReadInt();
		_utf16id = kByte.ReadShort();

        for (i = 0; i < _utf16id; i++) {
			id.Add(kByte.ReadInt());
	    }

    }
}
