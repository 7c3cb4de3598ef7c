/*
 * Serializes skill_id as an int, name through WriteString and role_proto as one sbyte, in that
 * order after base.write; ids 2 and 131 give 643.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Enter_new_hand_map : ProtoBase {
    public int skill_id;
    public string name;
    public sbyte role_proto;

    public Proto_C2S_Scene_Enter_new_hand_map()  {
        m_ModId = 2;
        m_MsgId = 131;
        m_ProtoId = 643;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(skill_id);
        kByte.WriteString(name);
        kByte.WriteByte(role_proto);
    }

}
