/*
 * Sends one sbyte relive after base.write; ids 2 and 18 yield m_ProtoId 530.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Player_relive : ProtoBase {
    public sbyte relive;

    public Proto_C2S_Scene_Player_relive()  {
        m_ModId = 2;
        m_MsgId = 18;
        m_ProtoId = 530;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteByte(relive);
    }

}
