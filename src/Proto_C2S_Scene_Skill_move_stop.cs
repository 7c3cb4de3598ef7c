/*
 * Writes gid as an int, then posx, posy and posz as floats, after base.write; ids 2 and 106
 * combine to 618.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Skill_move_stop : ProtoBase {
    public int gid;
    public float posx;
    public float posy;
    public float posz;

    public Proto_C2S_Scene_Skill_move_stop()  {
        m_ModId = 2;
        m_MsgId = 106;
        m_ProtoId = 618;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(gid);
        kByte.WriteFloat(posx);
        kByte.WriteFloat(posy);
        kByte.WriteFloat(posz);
    }

}
