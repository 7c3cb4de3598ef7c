/*
 * Builds a message with ids 5/13/1293 whose body, after whatever base.write writes, is the int
 * skillId.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Role_ReqRoleSkillUp : ProtoBase {
    public int skillId;

    public Proto_C2S_Role_ReqRoleSkillUp()  {
        m_ModId = 5;
        m_MsgId = 13;
        m_ProtoId = 1293;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(skillId);
    }

}
