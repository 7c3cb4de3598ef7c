/*
 * Decodes objId, a from position and a to position as three floats each, and an int tick, from a
 * ByteArray after the base fields.
 */
using Engine;

public class Proto_S2C_Scene_Ai_move : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public int objId;
	public float fromposX;
	public float fromposY;
	public float fromposZ;
	public float toposX;
	public float toposY;
	public float toposZ;
	public int tick;

	public Proto_S2C_Scene_Ai_move()
				{
								m_ModId = 2;
								m_MsgId = 50;
								m_ProtoId = 562;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		objId = kByte.ReadInt();
		// Coordinates arrive as X, Y, Z for the from point, then X, Y, Z for the to point.
		fromposX = kByte.ReadFloat();
		fromposY = kByte.ReadFloat();
		fromposZ = kByte.ReadFloat();
		toposX = kByte.ReadFloat();
		toposY = kByte.ReadFloat();
		toposZ = kByte.ReadFloat();
		tick = kByte.ReadInt();

    }
}
