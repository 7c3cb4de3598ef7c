/*
 * Player_move with an extra sbyte mtype after mapId: mapId, mtype, direction X and Z, position as
 * three floats, then tick.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Player_special_move : ProtoBase {
    public int mapId;
    public sbyte mtype;
    public float moveDircX;
    public float moveDircZ;
    public float posX;
    public float posY;
    public float posZ;
    public int tick;

    public Proto_C2S_Scene_Player_special_move()  {
        m_ModId = 2;
        m_MsgId = 36;
        m_ProtoId = 548;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(mapId);
        // mtype sits between mapId and moveDircX, so the two-float direction starts one write
        // later than in Player_move.
        kByte.WriteByte(mtype);
        kByte.WriteFloat(moveDircX);
        kByte.WriteFloat(moveDircZ);
        kByte.WriteFloat(posX);
        kByte.WriteFloat(posY);
        kByte.WriteFloat(posZ);
        kByte.WriteInt(tick);
    }

}
