/*
 * Fieldless request: write hands everything to base.write, and ids 2/112 yield m_ProtoId 624.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Monsters_refresh_info : ProtoBase {

    public Proto_C2S_Scene_Monsters_refresh_info()  {
        m_ModId = 2;
        m_MsgId = 112;
        m_ProtoId = 624;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
    }

}
