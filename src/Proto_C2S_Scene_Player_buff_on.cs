/*
 * Serializes casterId, victimId and buffId as ints, the float t, and paramStr through WriteString,
 * in that order after base.write; the string's content format is not set here.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Player_buff_on : ProtoBase {
    public int casterId;
    public int victimId;
    public int buffId;
    public float t;
    public string paramStr;

    public Proto_C2S_Scene_Player_buff_on()  {
        m_ModId = 2;
        m_MsgId = 45;
        m_ProtoId = 557;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(casterId);
        kByte.WriteInt(victimId);
        kByte.WriteInt(buffId);
        kByte.WriteFloat(t);
        kByte.WriteString(paramStr);
    }

}
