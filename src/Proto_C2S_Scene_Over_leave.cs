/*
 * No fields: write sends only what base.write produces, under ids 2/86, combined as 598.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Over_leave : ProtoBase {

    public Proto_C2S_Scene_Over_leave()  {
        m_ModId = 2;
        m_MsgId = 86;
        m_ProtoId = 598;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
    }

}
