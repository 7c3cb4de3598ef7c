/*
 * Decodes sceneProto as an Int16, a position as three floats, three signed bytes force, judger and
 * sync, and an int observeredId, from a ByteArray after the base fields.
 */
using System;
using Engine;

public class Proto_S2C_Scene_Enter_scene : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public Int16 sceneProto;
	public float posX;
	public float posY;
	public float posZ;
	public sbyte force;
	public sbyte judger;
	public sbyte sync;
	public int observeredId;

	public Proto_S2C_Scene_Enter_scene()
				{
								m_ModId = 2;
								m_MsgId = 9;
								// Module id times 256 plus message id: 2 * 256 + 9 = 521.
								m_ProtoId = 521;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		sceneProto = kByte.ReadShort();
		posX = kByte.ReadFloat();
		posY = kByte.ReadFloat();
		posZ = kByte.ReadFloat();
		force = kByte.ReadByte();
		judger = kByte.ReadByte();
		sync = kByte.ReadByte();
		observeredId = kByte.ReadInt();

    }
}
