/*
 * Decodes an Int16 sceneProto and two signed bytes, relive and isSingle, from a ByteArray after
 * the base fields.
 */
using System;
using Engine;

public class Proto_S2C_Scene_Dungeon_info : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public Int16 sceneProto;
	public sbyte relive;
	public sbyte isSingle;

	public Proto_S2C_Scene_Dungeon_info()
				{
								m_ModId = 2;
								m_MsgId = 21;
								// Module id times 256 plus message id: 2 * 256 + 21 = 533.
								m_ProtoId = 533;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		sceneProto = kByte.ReadShort();
		relive = kByte.ReadByte();
		isSingle = kByte.ReadByte();

    }
}
