/*
 * Serializes a skill move on mapId: ints mapId and skillId, the sbyte skillLv, the int groupId,
 * serialId through WriteString, the sbyte camp, a direction and an end point as three floats each,
 * and tick.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Player_skill_move : ProtoBase {
    public int mapId;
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

    public Proto_C2S_Scene_Player_skill_move()  {
        m_ModId = 2;
        m_MsgId = 71;
        m_ProtoId = 583;
    }

    /// <summary>
    /// Thirteen writes follow base.write; Obj_skill_move writes the same sequence with gid in place
    /// of mapId.
    /// </summary>
    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(mapId);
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
