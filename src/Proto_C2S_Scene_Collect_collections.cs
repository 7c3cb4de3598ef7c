/*
 * Writes two ints after base.write, roleGid before gid; swapping the calls would swap the values
 * at those byte positions.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Collect_collections : ProtoBase {
    public int roleGid;
    public int gid;

    public Proto_C2S_Scene_Collect_collections()  {
        m_ModId = 2;
        m_MsgId = 117;
        m_ProtoId = 629;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(roleGid);
        kByte.WriteInt(gid);
    }

}
