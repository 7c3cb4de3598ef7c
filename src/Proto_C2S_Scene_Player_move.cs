/*
 * Serializes player movement: mapId, a two-component direction (X and Z, no Y), the position as
 * three floats, and tick, all after base.write.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Player_move : ProtoBase {
    public int mapId;
    public float moveDircX;
    public float moveDircZ;
    public float posX;
    public float posY;
    public float posZ;
    public int tick;

    public Proto_C2S_Scene_Player_move()  {
        m_ModId = 2;
        // 2*256 + 22 = 534; Player_move_stop uses 24 and 536.
        m_MsgId = 22;
        m_ProtoId = 534;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(mapId);
        kByte.WriteFloat(moveDircX);
        kByte.WriteFloat(moveDircZ);
        kByte.WriteFloat(posX);
        kByte.WriteFloat(posY);
        kByte.WriteFloat(posZ);
        kByte.WriteInt(tick);
    }

}
