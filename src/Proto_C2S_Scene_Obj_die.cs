/*
 * Serializes gid as an int, index as a short, three position floats and killer as an int, in that
 * order after base.write.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Obj_die : ProtoBase {
    public int gid;
    public short index;
    public float posX;
    public float posY;
    public float posZ;
    public int killer;

    public Proto_C2S_Scene_Obj_die()  {
        m_ModId = 2;
        m_MsgId = 19;
        // 2*256 + 19 = 531; index is a short here, narrower than the int gid and killer around it.
        m_ProtoId = 531;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(gid);
        kByte.WriteShort(index);
        kByte.WriteFloat(posX);
        kByte.WriteFloat(posY);
        kByte.WriteFloat(posZ);
        kByte.WriteInt(killer);
    }

}
