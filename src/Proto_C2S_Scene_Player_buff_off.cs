/*
 * Writes two ints after base.write, roleId then buffId; ids 2 and 47 combine to m_ProtoId 559.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Player_buff_off : ProtoBase {
    public int roleId;
    public int buffId;

    public Proto_C2S_Scene_Player_buff_off()  {
        m_ModId = 2;
        m_MsgId = 47;
        m_ProtoId = 559;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(roleId);
        kByte.WriteInt(buffId);
    }

}
