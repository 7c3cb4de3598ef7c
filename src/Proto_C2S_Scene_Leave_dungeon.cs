/*
 * Empty-bodied message: write adds nothing beyond base.write, and ids 2/2 give m_ProtoId 514.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Leave_dungeon : ProtoBase {

    public Proto_C2S_Scene_Leave_dungeon()  {
        m_ModId = 2;
        m_MsgId = 2;
        m_ProtoId = 514;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
    }

}
