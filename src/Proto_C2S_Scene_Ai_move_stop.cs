/*
 * Same layout as the Ai_move message without the destination: base.write, objId, three floats for
 * the stopping point, then tick.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Ai_move_stop : ProtoBase {
    public int objId;
    public float fromposX;
    public float fromposY;
    public float fromposZ;
    public int tick;

    public Proto_C2S_Scene_Ai_move_stop()  {
        m_ModId = 2;
        m_MsgId = 51;
        // 2*256 + 51 = 563, matching the mod and msg ids above.
        m_ProtoId = 563;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(objId);
        kByte.WriteFloat(fromposX);
        kByte.WriteFloat(fromposY);
        kByte.WriteFloat(fromposZ);
        kByte.WriteInt(tick);
    }

}
