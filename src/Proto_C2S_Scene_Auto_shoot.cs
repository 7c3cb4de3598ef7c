/*
 * Serializes roleId, the sbyte isAuto, autoID and autoLv in that order after base.write; because
 * isAuto is an sbyte, it holds -128 to 127.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Auto_shoot : ProtoBase {
    public int roleId;
    public sbyte isAuto;
    public int autoID;
    public int autoLv;

    public Proto_C2S_Scene_Auto_shoot()  {
        m_ModId = 2;
        m_MsgId = 81;
        m_ProtoId = 593;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(roleId);
        kByte.WriteByte(isAuto);
        kByte.WriteInt(autoID);
        kByte.WriteInt(autoLv);
    }

}
