/*
 * Like Player_move without the direction: mapId, three position floats and tick follow base.write.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Player_move_stop : ProtoBase {
    public int mapId;
    public float posX;
    public float posY;
    public float posZ;
    public int tick;

    public Proto_C2S_Scene_Player_move_stop()  {
        m_ModId = 2;
        m_MsgId = 24;
        m_ProtoId = 536;
    }

    /// <summary>
    /// Five writes in a fixed order, with tick last as in Player_move, so both end in the same
    /// trailing int.
    /// </summary>
    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(mapId);
        kByte.WriteFloat(posX);
        kByte.WriteFloat(posY);
        kByte.WriteFloat(posZ);
        kByte.WriteInt(tick);
    }

}
