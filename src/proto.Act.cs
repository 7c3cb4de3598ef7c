/*
 * Decodes the module-27 messages that the server sends about activities: activity lists, progress,
 * vitality, reward results, and double-point and double-card counters. Each class sets its module,
 * message and protocol numbers in its constructor. Its read override first lets ProtoBase.read
 * consume the shared part of the buffer, then pulls its own fields in one fixed order. Lists are
 * created with the object, and read only appends to them. In every class here m_ProtoId equals
 * m_ModId * 256 + m_MsgId, e.g. 27 * 256 + 24 = 6936.
 */
using System.Reflection;
using System.Collections.Generic;

public class Proto_S2C_Act_NtfDoubleCardUse : ProtoBase
{
    /// <summary>
    /// Set by the type initializer. There GetCurrentMethod returns the static constructor, so
    /// DeclaringType is this class and the value is its full type name. Each S2C class repeats the
    /// line to get its own name.
    /// </summary>
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public short use_num;
    public short use_count;
    public short rest_count;
    public short limit_type;

    public Proto_S2C_Act_NtfDoubleCardUse()
    {
        m_ModId = 27;
        m_MsgId = 24;
        m_ProtoId = 6936;
    }

    public override void read(Engine.ByteArray kByte)
    {
        // base.read has to run first so the shared part is consumed. The four 16-bit values then
        // follow in declaration order: use_num, use_count, rest_count, limit_type.
        base.read(kByte);
        this.use_num = kByte.ReadShort();
        this.use_count = kByte.ReadShort();
        this.rest_count = kByte.ReadShort();
        this.limit_type = kByte.ReadShort();
    }
}

public class Proto_S2C_Act_NtfDoublePointChg : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public int type;
    public short cost_double_point;
    public int usable_double_point;
    public int frozen_double_point;

    public Proto_S2C_Act_NtfDoublePointChg()
    {
        m_ModId = 27;
        m_MsgId = 23;
        m_ProtoId = 6935;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        // The widths are mixed: type is an int, cost_double_point a short, then two ints. Retyping
        // or reordering any one field shifts every later read.
        this.type = kByte.ReadInt();
        this.cost_double_point = kByte.ReadShort();
        this.usable_double_point = kByte.ReadInt();
        this.frozen_double_point = kByte.ReadInt();
    }
}

public class Proto_S2C_Act_NtfUpdateAct : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public List<int> open_act_ids = new List<int>();

    public Proto_S2C_Act_NtfUpdateAct()
    {
        m_ModId = 27;
        m_MsgId = 21;
        m_ProtoId = 6933;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        short kSize = 0;
        int i = 0;
        // A 16-bit count precedes the ids, so at most 32767 can be described. A count of zero or
        // below runs the loop zero times and leaves the list as it was.
        kSize = kByte.ReadShort();
        for (i = 0; i < kSize; i++) {
            this.open_act_ids.Add(kByte.ReadInt());
        }
    }
}

public class Proto_S2C_Act_NtfUpdateProgress : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public int vitality;
    public Proto_p_act_info act;

    public Proto_S2C_Act_NtfUpdateProgress()
    {
        m_ModId = 27;
        m_MsgId = 22;
        m_ProtoId = 6934;
        act = new Proto_p_act_info();
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        // act is read before vitality, although vitality is declared first; the read sequence sets
        // the wire order, not the field order. The nested object comes from the constructor, so
        // its own read fills it in place.
        this.act.read(kByte);
        this.vitality = kByte.ReadInt();
    }
}

public class Proto_S2C_Act_RspFreezeDoublePoint : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public sbyte result;
    public int usable_double_point;
    public int frozen_double_point;

    public Proto_S2C_Act_RspFreezeDoublePoint()
    {
        m_ModId = 27;
        m_MsgId = 8;
        m_ProtoId = 6920;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        // result is one signed byte, followed by the usable and frozen totals as ints.
        this.result = kByte.ReadByte();
        this.usable_double_point = kByte.ReadInt();
        this.frozen_double_point = kByte.ReadInt();
    }
}

public class Proto_S2C_Act_RspGetDoublePoint : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public sbyte result;
    public int usable_double_point;
    public int frozen_double_point;

    public Proto_S2C_Act_RspGetDoublePoint()
    {
        m_ModId = 27;
        m_MsgId = 6;
        m_ProtoId = 6918;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        // Same layout as the freeze reply: a signed result byte, then usable and frozen points as
        // ints.
        this.result = kByte.ReadByte();
        this.usable_double_point = kByte.ReadInt();
        this.frozen_double_point = kByte.ReadInt();
    }
}

public class Proto_S2C_Act_RspGetReward : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public sbyte result;
    public int reward_id;

    public Proto_S2C_Act_RspGetReward()
    {
        m_ModId = 27;
        m_MsgId = 4;
        m_ProtoId = 6916;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        // A signed result byte, then the reward id as an int.
        this.result = kByte.ReadByte();
        this.reward_id = kByte.ReadInt();
    }
}

public class Proto_S2C_Act_RspInfo : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public int vitality;
    public int usable_double_point;
    public int frozen_double_point;
    public List<Proto_p_act_info> act_list = new List<Proto_p_act_info>();
    public List<int> open_act_ids = new List<int>();
    public List<sbyte> reward_list = new List<sbyte>();

    public Proto_S2C_Act_RspInfo()
    {
        m_ModId = 27;
        m_MsgId = 2;
        m_ProtoId = 6914;
    }

    public override void read(Engine.ByteArray kByte)
    {
        // Six parts follow the base part in this order: act entries, open activity ids, vitality,
        // reward bytes, usable points, frozen points. kSize is reused for all three lists. For
        // example, counts 2, 0 and 3 read two act records, no ids, the vitality int, three reward
        // bytes and then the two point ints.
        base.read(kByte);
        short kSize = 0;
        int i = 0;
        kSize = kByte.ReadShort();
        for (i = 0; i < kSize; i++) {
            // A new object for each entry, because the list keeps every record by reference.
            Proto_p_act_info obj = new Proto_p_act_info();
            obj.read(kByte);
            this.act_list.Add(obj);
        }
        kSize = kByte.ReadShort();
        for (i = 0; i < kSize; i++) {
            this.open_act_ids.Add(kByte.ReadInt());
        }
        this.vitality = kByte.ReadInt();
        kSize = kByte.ReadShort();
        for (i = 0; i < kSize; i++) {
            this.reward_list.Add(kByte.ReadByte());
        }
        this.usable_double_point = kByte.ReadInt();
        this.frozen_double_point = kByte.ReadInt();
    }
}
