/*
 * Serializes a skill use by object gid: skillId, the sbytes skillLv and camp, then position,
 * direction, a two-float forward vector, the end point, and finally tick, targetId and comboId as
 * ints.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Obj_skill_use : ProtoBase {
    public int gid;
    public int skillId;
    public sbyte skillLv;
    public sbyte camp;
    public float posX;
    public float posY;
    public float posZ;
    public float dircX;
    public float dircY;
    public float dircZ;
    public float forwardX;
    public float forwardZ;
    public float endX;
    public float endY;
    public float endZ;
    public int tick;
    public int targetId;
    public int comboId;

    public Proto_C2S_Scene_Obj_skill_use()  {
        m_ModId = 2;
        m_MsgId = 44;
        m_ProtoId = 556;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        // Compared with Player_skill_use, this adds gid at the front, skillLv after skillId and
        // comboId at the end.
        kByte.WriteInt(gid);
        kByte.WriteInt(skillId);
        kByte.WriteByte(skillLv);
        kByte.WriteByte(camp);
        kByte.WriteFloat(posX);
        kByte.WriteFloat(posY);
        kByte.WriteFloat(posZ);
        kByte.WriteFloat(dircX);
        kByte.WriteFloat(dircY);
        kByte.WriteFloat(dircZ);
        // Only the X and Z of the forward vector are sent; no Y component is written between them.
        kByte.WriteFloat(forwardX);
        kByte.WriteFloat(forwardZ);
        kByte.WriteFloat(endX);
        kByte.WriteFloat(endY);
        kByte.WriteFloat(endZ);
        kByte.WriteInt(tick);
        kByte.WriteInt(targetId);
        kByte.WriteInt(comboId);
    }

}
