/*
 * Serializes a player skill use: skillId, the sbyte camp, position and direction as three floats
 * each, forward as X and Z only, the end point, then tick and targetId.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Player_skill_use : ProtoBase {
    public int skillId;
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

    public Proto_C2S_Scene_Player_skill_use()  {
        m_ModId = 2;
        m_MsgId = 40;
        m_ProtoId = 552;
    }

    /// <summary>
    /// No skillLv is written here, unlike Obj_skill_use, which also adds gid and a trailing
    /// comboId; camp follows skillId directly.
    /// </summary>
    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(skillId);
        kByte.WriteByte(camp);
        kByte.WriteFloat(posX);
        kByte.WriteFloat(posY);
        kByte.WriteFloat(posZ);
        kByte.WriteFloat(dircX);
        kByte.WriteFloat(dircY);
        kByte.WriteFloat(dircZ);
        // forwardX and forwardZ are the only forward components; there is no forwardY field.
        kByte.WriteFloat(forwardX);
        kByte.WriteFloat(forwardZ);
        kByte.WriteFloat(endX);
        kByte.WriteFloat(endY);
        kByte.WriteFloat(endZ);
        kByte.WriteInt(tick);
        kByte.WriteInt(targetId);
    }

}
