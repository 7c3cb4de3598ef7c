/*
 * Sends roleId, then a short-prefixed list of Proto_p_obj_viewin entries, each of which serializes
 * itself into the same buffer.
 */
using System.Collections.Generic;
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Obj_sync : ProtoBase {
    public int roleId;
    public List<Proto_p_obj_viewin> objs = new List<Proto_p_obj_viewin>();

    public Proto_C2S_Scene_Obj_sync()  {
        m_ModId = 2;
        m_MsgId = 79;
        m_ProtoId = 591;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        short len = 0;
        int idx = 0;
        kByte.WriteInt(roleId);
        // A count above 32767 wraps when cast to short, so the prefix and the loop bound both take
        // the wrapped value.
        len = (short)objs.Count;
        kByte.WriteShort(len);
        for (idx = 0; idx < len; idx++) {
            objs[idx].write(kByte);
        }
    }

}
