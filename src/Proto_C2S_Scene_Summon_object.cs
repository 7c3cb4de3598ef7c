/*
 * Writes five ints after base.write in a fixed order: type, protoid, masterid, lifetime and
 * attrrate; no field here is narrower than an int.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Summon_object : ProtoBase {
    public int type;
    public int protoid;
    public int masterid;
    public int lifetime;
    public int attrrate;

    public Proto_C2S_Scene_Summon_object()  {
        m_ModId = 2;
        m_MsgId = 107;
        // 2*256 + 107 = 619.
        m_ProtoId = 619;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(type);
        kByte.WriteInt(protoid);
        kByte.WriteInt(masterid);
        kByte.WriteInt(lifetime);
        kByte.WriteInt(attrrate);
    }

}
