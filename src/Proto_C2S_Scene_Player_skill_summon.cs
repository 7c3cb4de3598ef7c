/*
 * Serializes a summon skill: skillId, the sbyte skillLv, groupId, serialId through WriteString, a
 * direction and an end point as three floats each, then tick.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Player_skill_summon : ProtoBase {
    public int skillId;
    public sbyte skillLv;
    public int groupId;
    public string serialId;
    public float dircX;
    public float dircY;
    public float dircZ;
    public float endX;
    public float endY;
    public float endZ;
    public int tick;

    public Proto_C2S_Scene_Player_skill_summon()  {
        m_ModId = 2;
        m_MsgId = 69;
        m_ProtoId = 581;
    }

    /// <summary>
    /// Unlike Player_skill_move, no mapId and no camp byte are written, so serialId is followed
    /// directly by dircX.
    /// </summary>
    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(skillId);
        kByte.WriteByte(skillLv);
        kByte.WriteInt(groupId);
        kByte.WriteString(serialId);
        kByte.WriteFloat(dircX);
        kByte.WriteFloat(dircY);
        kByte.WriteFloat(dircZ);
        kByte.WriteFloat(endX);
        kByte.WriteFloat(endY);
        kByte.WriteFloat(endZ);
        kByte.WriteInt(tick);
    }

}
