/*
 * Has no payload fields; the message is only what base.write writes, keyed by ids 2, 3 and 515.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Get_viewin : ProtoBase {

    public Proto_C2S_Scene_Get_viewin()  {
        m_ModId = 2;
        m_MsgId = 3;
        m_ProtoId = 515;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
    }

}
