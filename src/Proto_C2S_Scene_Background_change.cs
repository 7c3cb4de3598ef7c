/*
 * Sends only the sbyte isBack through WriteByte after base.write; ids 2 and 29 combine to
 * m_ProtoId 541.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Background_change : ProtoBase {
    public sbyte isBack;

    public Proto_C2S_Scene_Background_change()  {
        m_ModId = 2;
        m_MsgId = 29;
        m_ProtoId = 541;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteByte(isBack);
    }

}
