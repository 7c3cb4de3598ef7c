/*
 * Sends only the int gid after base.write; Skill_move_stop uses msg id 106 and adds a position.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Skill_move_start : ProtoBase {
    public int gid;

    public Proto_C2S_Scene_Skill_move_start()  {
        m_ModId = 2;
        m_MsgId = 105;
        m_ProtoId = 617;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(gid);
    }

}
