/*
 * Writes two ints, csend then ssend, after base.write; the class sets neither, so both stay 0
 * unless the caller assigns them.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Tick_check : ProtoBase {
    public int csend;
    public int ssend;

    public Proto_C2S_Scene_Tick_check()  {
        m_ModId = 2;
        m_MsgId = 26;
        m_ProtoId = 538;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(csend);
        kByte.WriteInt(ssend);
    }

}
