/*
 * Sends the int roleId after base.write; ids 2 and 133 give m_ProtoId 2*256 + 133 = 645.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Observe : ProtoBase {
    public int roleId;

    public Proto_C2S_Scene_Observe()  {
        m_ModId = 2;
        m_MsgId = 133;
        m_ProtoId = 645;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(roleId);
    }

}
