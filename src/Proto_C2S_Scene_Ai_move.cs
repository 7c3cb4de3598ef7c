/*
 * Serializes a move of object objId between two points: base.write first, then objId, three floats
 * for the start point, three for the end point, and tick last.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Ai_move : ProtoBase {
    public int objId;
    public float fromposX;
    public float fromposY;
    public float fromposZ;
    public float toposX;
    public float toposY;
    public float toposZ;
    public int tick;

    public Proto_C2S_Scene_Ai_move()  {
        m_ModId = 2;
        m_MsgId = 49;
        // Equals 2*256 + 49; every m_ProtoId in these messages is m_ModId * 256 + m_MsgId.
        m_ProtoId = 561;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(objId);
        kByte.WriteFloat(fromposX);
        kByte.WriteFloat(fromposY);
        kByte.WriteFloat(fromposZ);
        kByte.WriteFloat(toposX);
        kByte.WriteFloat(toposY);
        kByte.WriteFloat(toposZ);
        kByte.WriteInt(tick);
    }

}
