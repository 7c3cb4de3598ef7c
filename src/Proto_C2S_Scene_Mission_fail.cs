/*
 * Sends sceneProto as one short after base.write, the same body as Enter_dungeon under msg id 17.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Mission_fail : ProtoBase {
    public short sceneProto;

    public Proto_C2S_Scene_Mission_fail()  {
        m_ModId = 2;
        m_MsgId = 17;
        m_ProtoId = 529;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteShort(sceneProto);
    }

}
