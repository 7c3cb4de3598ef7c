/*
 * Writes sceneProto as a short and curhp as an int after base.write; ids 2 and 14 give 526.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Single_victory : ProtoBase {
    public short sceneProto;
    public int curhp;

    public Proto_C2S_Scene_Single_victory()  {
        m_ModId = 2;
        m_MsgId = 14;
        m_ProtoId = 526;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteShort(sceneProto);
        kByte.WriteInt(curhp);
    }

}
