/*
 * Decodes two ints, forceID then ifTake, from a ByteArray after the base fields.
 */
using Engine;

public class Proto_S2C_Scene_Decide_hit : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public int forceID;
	public int ifTake;

	public Proto_S2C_Scene_Decide_hit()
				{
								m_ModId = 2;
								m_MsgId = 102;
								// Module id times 256 plus message id: 2 * 256 + 102 = 614.
								m_ProtoId = 614;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

 		forceID = kByte.ReadInt();
		ifTake = kByte.ReadInt();

    }
}
