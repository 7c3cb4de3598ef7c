/*
 * Uses the Enter_new_hand_map body with an int roleId in front: base.write, roleId, skill_id, name
 * through WriteString, then the sbyte role_proto.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Follow_enter_ffa_rome : ProtoBase {
    public int roleId;
    public int skill_id;
    public string name;
    public sbyte role_proto;

    public Proto_C2S_Scene_Follow_enter_ffa_rome()  {
        m_ModId = 2;
        m_MsgId = 129;
        // 2*256 + 129 = 641.
        m_ProtoId = 641;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(roleId);
        kByte.WriteInt(skill_id);
        kByte.WriteString(name);
        kByte.WriteByte(role_proto);
    }

}
