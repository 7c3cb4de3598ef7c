/*
 * Encodes three module-2 messages that the client sends. Each write override calls ProtoBase.write
 * first, then appends its fields in a fixed order. Lists go out as a short count followed by their
 * elements. Protocol numbers equal m_ModId * 256 + m_MsgId, e.g. 2 * 256 + 65 = 577.
 */
using System.Collections.Generic;

public class Proto_C2S_Scene_Trigger_sync : ProtoBase
{
    public int toroleid;
    public List<int> idlist = new List<int>();
    public List<string> conditionlist = new List<string>();
    public List<string> actionlist = new List<string>();

    public Proto_C2S_Scene_Trigger_sync()
    {
        m_ModId = 2;
        m_MsgId = 65;
        m_ProtoId = 577;
    }

    public override void write(Engine.ByteArray kByte)
    {
        base.write(kByte);
        short kSize = 0;
        int i = 0;
        kByte.WriteInt(this.toroleid);
        // The count is cast to short, and the loop runs to that same cast value, so the count
        // written always matches the number of elements written. For example, 40000 ids cast to
        // -25536 and none follow, while 70000 cast to 4464 and 4464 follow.
        kSize = (short)this.idlist.Count;
        kByte.WriteShort(kSize);
        for (i = 0; i < kSize; i++) {
            kByte.WriteInt(this.idlist[i]);
        }
        // kSize is reused, so each list's count is recomputed right before its own loop.
        kSize = (short)this.conditionlist.Count;
        kByte.WriteShort(kSize);
        for (i = 0; i < kSize; i++) {
            kByte.WriteString(this.conditionlist[i]);
        }
        kSize = (short)this.actionlist.Count;
        kByte.WriteShort(kSize);
        for (i = 0; i < kSize; i++) {
            kByte.WriteString(this.actionlist[i]);
        }
    }
}

public class Proto_C2S_Scene_Ui_info : ProtoBase
{

    public Proto_C2S_Scene_Ui_info()
    {
        m_ModId = 2;
        m_MsgId = 110;
        m_ProtoId = 622;
    }

    public override void write(Engine.ByteArray kByte)
    {
        // Nothing beyond what base.write writes; the message has no fields of its own.
        base.write(kByte);
    }
}

public class Proto_C2S_Scene_Use_specal_skill : ProtoBase
{
    public short skill_id;
    public float x;
    public float y;
    public float z;

    public Proto_C2S_Scene_Use_specal_skill()
    {
        m_ModId = 2;
        m_MsgId = 120;
        m_ProtoId = 632;
    }

    public override void write(Engine.ByteArray kByte)
    {
        base.write(kByte);
        // skill_id as a short, then the x, y and z floats in that order.
        kByte.WriteShort(this.skill_id);
        kByte.WriteFloat(this.x);
        kByte.WriteFloat(this.y);
        kByte.WriteFloat(this.z);
    }
}
