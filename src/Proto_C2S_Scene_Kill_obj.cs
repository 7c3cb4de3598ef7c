/*
 * Writes objIdx as a short, then posX, posY and posZ as floats, after base.write; the short limits
 * objIdx to -32768..32767.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Kill_obj : ProtoBase {
    public short objIdx;
    public float posX;
    public float posY;
    public float posZ;

    public Proto_C2S_Scene_Kill_obj()  {
        m_ModId = 2;
        m_MsgId = 13;
        m_ProtoId = 525;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteShort(objIdx);
        kByte.WriteFloat(posX);
        kByte.WriteFloat(posY);
        kByte.WriteFloat(posZ);
    }

}
