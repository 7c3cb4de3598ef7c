/*
 * Serializes a skill move for object gid: skillId, the sbyte skillLv, groupId, serialId as a
 * string, the sbyte camp, then a direction and an end point as three floats each, and tick last.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Obj_skill_move : ProtoBase {
    public int gid;
    public int skillId;
    public sbyte skillLv;
    public int groupId;
    public string serialId;
    public sbyte camp;
    public float dircX;
    public float dircY;
    public float dircZ;
    public float endX;
    public float endY;
    public float endZ;
    public int tick;

    public Proto_C2S_Scene_Obj_skill_move()  {
        m_ModId = 2;
        m_MsgId = 73;
        m_ProtoId = 585;
    }

    /// <summary>
    /// Matches Player_skill_move field for field, except that the leading int is gid rather than
    /// mapId.
    /// </summary>
    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(gid);
        kByte.WriteInt(skillId);
        kByte.WriteByte(skillLv);
        kByte.WriteInt(groupId);
        kByte.WriteString(serialId);
        kByte.WriteByte(camp);
        kByte.WriteFloat(dircX);
        kByte.WriteFloat(dircY);
        kByte.WriteFloat(dircZ);
        kByte.WriteFloat(endX);
        kByte.WriteFloat(endY);
        kByte.WriteFloat(endZ);
        kByte.WriteInt(tick);
    }

}
