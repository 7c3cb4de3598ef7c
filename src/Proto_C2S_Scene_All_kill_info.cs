/*
 * Carries no fields; write emits only what base.write produces, so the ids alone identify the
 * request.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_All_kill_info : ProtoBase {

    public Proto_C2S_Scene_All_kill_info()  {
        m_ModId = 2;
        m_MsgId = 115;
        m_ProtoId = 627;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
    }

}
