/*
 * Sends cityId as a short through WriteShort after base.write, so ids above 32767 cannot be
 * carried.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_City_skip : ProtoBase {
    public short cityId;

    public Proto_C2S_Scene_City_skip()  {
        m_ModId = 2;
        m_MsgId = 8;
        m_ProtoId = 520;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteShort(cityId);
    }

}
