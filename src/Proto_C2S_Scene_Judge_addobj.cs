/*
 * Serializes an object to add: after base.write come gid, otype and protoid as ints, the position
 * as three floats, then forceId, groupId, intype and index as ints, and face as a float last.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Judge_addobj : ProtoBase {
    public int gid;
    public int otype;
    public int protoid;
    public float posx;
    public float posy;
    public float posz;
    public int forceId;
    public int groupId;
    public int intype;
    public int index;
    public float face;

    public Proto_C2S_Scene_Judge_addobj()  {
        m_ModId = 2;
        m_MsgId = 59;
        m_ProtoId = 571;
    }

    /// <summary>
    /// Eleven writes follow base.write in a fixed order; reordering them changes the byte layout.
    /// </summary>
    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteInt(gid);
        kByte.WriteInt(otype);
        kByte.WriteInt(protoid);
        kByte.WriteFloat(posx);
        kByte.WriteFloat(posy);
        kByte.WriteFloat(posz);
        kByte.WriteInt(forceId);
        kByte.WriteInt(groupId);
        kByte.WriteInt(intype);
        kByte.WriteInt(index);
        kByte.WriteFloat(face);
    }

}
