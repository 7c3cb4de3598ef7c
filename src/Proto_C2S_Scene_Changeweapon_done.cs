/*
 * Same one-int gid body as Changeweapon_begin; msg id 63 gives m_ProtoId 2*256 + 63 = 575.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Changeweapon_done : ProtoBase {
    public int gid;

    public Proto_C2S_Scene_Changeweapon_done()  {
        m_ModId = 2;
        m_MsgId = 63;
        m_ProtoId = 575;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(gid);
    }

}
