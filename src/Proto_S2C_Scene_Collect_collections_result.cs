/*
 * Decodes one Int16, typeId, from a ByteArray after the base fields.
 */
using System;
using Engine;

public class Proto_S2C_Scene_Collect_collections_result : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public Int16 typeId;

	public Proto_S2C_Scene_Collect_collections_result()
				{
								m_ModId = 2;
								m_MsgId = 122;
								// Module id times 256 plus message id: 2 * 256 + 122 = 634.
								m_ProtoId = 634;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		typeId = kByte.ReadShort();

    }
}
