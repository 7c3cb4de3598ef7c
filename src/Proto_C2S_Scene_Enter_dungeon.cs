/*
 * Sends the short sceneProto after base.write; Mission_fail uses the same one-short body with msg
 * id 17.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Enter_dungeon : ProtoBase {
    public short sceneProto;

    public Proto_C2S_Scene_Enter_dungeon()  {
        m_ModId = 2;
        m_MsgId = 1;
        m_ProtoId = 513;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteShort(sceneProto);
    }

}
