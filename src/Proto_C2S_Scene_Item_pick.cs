/*
 * Sends objTag as a short after base.write, so a tag outside -32768..32767 has to be narrowed by
 * the caller.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Item_pick : ProtoBase {
    public short objTag;

    public Proto_C2S_Scene_Item_pick()  {
        m_ModId = 2;
        m_MsgId = 12;
        m_ProtoId = 524;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteShort(objTag);
    }

}
