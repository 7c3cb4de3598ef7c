/*
 * Carries no fields; only what base.write writes is sent, and ids 2 and 135 combine to 647.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Leave_observe : ProtoBase {

    public Proto_C2S_Scene_Leave_observe()  {
        m_ModId = 2;
        m_MsgId = 135;
        m_ProtoId = 647;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
    }

}
