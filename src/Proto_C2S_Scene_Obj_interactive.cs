/*
 * Writes the sbyte rType first and the int gid second, after base.write; ids 2 and 67 give
 * m_ProtoId 579.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Obj_interactive : ProtoBase {
    public sbyte rType;
    public int gid;

    public Proto_C2S_Scene_Obj_interactive()  {
        m_ModId = 2;
        m_MsgId = 67;
        m_ProtoId = 579;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteByte(rType);
        kByte.WriteInt(gid);
    }

}
