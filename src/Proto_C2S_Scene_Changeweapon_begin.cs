/*
 * Sends the int gid after base.write; it has the same layout as Changeweapon_done and differs only
 * in ids 61/573.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Changeweapon_begin : ProtoBase {
    public int gid;

    public Proto_C2S_Scene_Changeweapon_begin()  {
        m_ModId = 2;
        m_MsgId = 61;
        m_ProtoId = 573;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(gid);
    }

}
