/*
 * Serializes atk_gid, gid and skillId as ints, then serialId through WriteString, after
 * base.write; the same serialId field also appears in the skill move and shoot messages.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Skill_impact : ProtoBase {
    public int atk_gid;
    public int gid;
    public int skillId;
    public string serialId;

    public Proto_C2S_Scene_Skill_impact()  {
        m_ModId = 2;
        m_MsgId = 53;
        m_ProtoId = 565;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(atk_gid);
        kByte.WriteInt(gid);
        kByte.WriteInt(skillId);
        kByte.WriteString(serialId);
    }

}
