/*
 * Decodes objId, a single position as three floats X, Y, Z and an int tick from a ByteArray, after
 * the base fields.
 */
using Engine;

public class Proto_S2C_Scene_Ai_move_stop : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public int objId;
	public float fromposX;
	public float fromposY;
	public float fromposZ;
	public int tick;

	public Proto_S2C_Scene_Ai_move_stop()
				{
								m_ModId = 2;
								m_MsgId = 52;
								// Module id times 256 plus message id: 2 * 256 + 52 = 564.
								m_ProtoId = 564;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		objId = kByte.ReadInt();
		fromposX = kByte.ReadFloat();
		fromposY = kByte.ReadFloat();
		fromposZ = kByte.ReadFloat();
		tick = kByte.ReadInt();

    }
}
