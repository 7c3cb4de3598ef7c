/*
 * Writes sceneProto as a short and an end point as three floats after base.write; ids 2 and 5
 * combine to m_ProtoId 517.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Sync_city : ProtoBase {
    public short sceneProto;
    public float endX;
    public float endY;
    public float endZ;

    public Proto_C2S_Scene_Sync_city()  {
        m_ModId = 2;
        m_MsgId = 5;
        m_ProtoId = 517;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteShort(sceneProto);
        kByte.WriteFloat(endX);
        kByte.WriteFloat(endY);
        kByte.WriteFloat(endZ);
    }

}
