/*
 * Serializes a player shot: skillId, the sbyte skillLv, groupId, serialId as a string, the sbyte
 * camp, direction and position as three floats each, then targetId and tick as ints and range as a
 * float.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Player_skill_shoot : ProtoBase {
    public int skillId;
    public sbyte skillLv;
    public int groupId;
    public string serialId;
    public sbyte camp;
    public float dircX;
    public float dircY;
    public float dircZ;
    public float posX;
    public float posY;
    public float posZ;
    public int targetId;
    public int tick;
    public float range;

    public Proto_C2S_Scene_Player_skill_shoot()  {
        m_ModId = 2;
        m_MsgId = 38;
        m_ProtoId = 550;
    }

    /// <summary>
    /// Fourteen writes follow base.write with no leading object or map id; Obj_skill_shoot adds gid
    /// before skillId.
    /// </summary>
    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(skillId);
        kByte.WriteByte(skillLv);
        kByte.WriteInt(groupId);
        kByte.WriteString(serialId);
        kByte.WriteByte(camp);
        kByte.WriteFloat(dircX);
        kByte.WriteFloat(dircY);
        kByte.WriteFloat(dircZ);
        kByte.WriteFloat(posX);
        kByte.WriteFloat(posY);
        kByte.WriteFloat(posZ);
        kByte.WriteInt(targetId);
        kByte.WriteInt(tick);
        kByte.WriteFloat(range);
    }

}
