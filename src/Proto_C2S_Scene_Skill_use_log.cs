/*
 * Sends a short count, then lets each Proto_p_skill_log write itself into the same buffer; an
 * empty list writes the count 0 and nothing else.
 */
using System.Collections.Generic;
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Skill_use_log : ProtoBase {
    public List<Proto_p_skill_log> logs = new List<Proto_p_skill_log>();

    public Proto_C2S_Scene_Skill_use_log()  {
        m_ModId = 2;
        m_MsgId = 78;
        m_ProtoId = 590;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        short len = 0;
        int idx = 0;
        len = (short)logs.Count;
        kByte.WriteShort(len);
        for (idx = 0; idx < len; idx++) {
            logs[idx].write(kByte);
        }
    }

}
