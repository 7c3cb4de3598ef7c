/*
 * Sends one sbyte isAuto after base.write; Auto_shoot carries an isAuto of the same type among
 * other fields.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Player_autofight : ProtoBase {
    public sbyte isAuto;

    public Proto_C2S_Scene_Player_autofight()  {
        m_ModId = 2;
        m_MsgId = 74;
        m_ProtoId = 586;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteByte(isAuto);
    }

}
