/*
 * Sends only the int index after base.write, with ids 2 and 76 combining to 588.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Judge_removeobj : ProtoBase {
    public int index;

    public Proto_C2S_Scene_Judge_removeobj()  {
        m_ModId = 2;
        m_MsgId = 76;
        m_ProtoId = 588;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(index);
    }

}
