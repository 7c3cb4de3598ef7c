/*
 * Sends five lists as separate count-prefixed arrays, in the order gid, diffHP, itype, attrId,
 * attrVal, each as a short Count followed by its elements; nothing here checks that the lists have
 * equal lengths.
 */
using System.Collections.Generic;
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Scene_Judge_attr_change : ProtoBase {
    public List<int> gid = new List<int>();
    public List<int> diffHP = new List<int>();
    public List<short> itype = new List<short>();
    public List<sbyte> attrId = new List<sbyte>();
    public List<float> attrVal = new List<float>();

    public Proto_C2S_Scene_Judge_attr_change()  {
        m_ModId = 2;
        m_MsgId = 55;
        m_ProtoId = 567;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        // len and idx are shared by all five lists; each len is reset from that list's Count
        // before its loop.
        short len = 0;
        int idx = 0;
        // Count is narrowed to short: 40000 items become -25536, so the loop writes none while
        // that prefix is still written.
        len = (short)gid.Count;
        kByte.WriteShort(len);
        for (idx = 0; idx < len; idx++) {
            kByte.WriteInt(gid[idx]);
        }
        len = (short)diffHP.Count;
        kByte.WriteShort(len);
        for (idx = 0; idx < len; idx++) {
            kByte.WriteInt(diffHP[idx]);
        }
        len = (short)itype.Count;
        kByte.WriteShort(len);
        for (idx = 0; idx < len; idx++) {
            kByte.WriteShort(itype[idx]);
        }
        len = (short)attrId.Count;
        kByte.WriteShort(len);
        for (idx = 0; idx < len; idx++) {
            kByte.WriteByte(attrId[idx]);
        }
        len = (short)attrVal.Count;
        kByte.WriteShort(len);
        for (idx = 0; idx < len; idx++) {
            kByte.WriteFloat(attrVal[idx]);
        }
    }

}
