/*
 * Writes roleId, then lets the embedded Proto_p_carrier_info append its own fields; carrierInfo
 * starts as a new instance, so it is non-null unless reassigned.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_On_carrier : ProtoBase {
    public int roleId;
    public Proto_p_carrier_info carrierInfo = new Proto_p_carrier_info();

    public Proto_C2S_Scene_On_carrier()  {
        m_ModId = 2;
        m_MsgId = 83;
        m_ProtoId = 595;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(roleId);
        carrierInfo.write(kByte);
    }

}
