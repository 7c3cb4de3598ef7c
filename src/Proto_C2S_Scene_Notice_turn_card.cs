/*
 * Writes two sbytes after base.write, type then index, so each value must fit -128..127 before it
 * is assigned.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Notice_turn_card : ProtoBase {
    public sbyte type;
    public sbyte index;

    public Proto_C2S_Scene_Notice_turn_card()  {
        m_ModId = 2;
        m_MsgId = 32;
        m_ProtoId = 544;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteByte(type);
        kByte.WriteByte(index);
    }

}
