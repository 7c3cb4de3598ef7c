/*
 * Decodes the module-6 social messages from the server. They carry relation counters, concern,
 * fan, liked and enemy lists, friend and friend-request lists, three vigour id lists, and add,
 * apply and delete notices. After ProtoBase.read, each read override takes scalars directly and
 * reads a short count before each list. Every list entry and nested record is decoded by its own
 * read method. A new object is built for each entry, and lists are appended to and never cleared.
 * Protocol numbers equal m_ModId * 256 + m_MsgId, e.g. 6 * 256 + 101 = 1637.
 */
using System.Reflection;
using System.Collections.Generic;

public class Proto_S2C_Friend_Brief_num : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public int fans_num;
    public int concern_num;
    public int like_num;
    public int liked_num;
    public int enemy_num;

    public Proto_S2C_Friend_Brief_num()
    {
        m_ModId = 6;
        m_MsgId = 18;
        m_ProtoId = 1554;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        // Five ints in a fixed order: fans, concerns, likes given, likes received, enemies. There
        // is no list, so the body is exactly five 32-bit values after the base part.
        this.fans_num = kByte.ReadInt();
        this.concern_num = kByte.ReadInt();
        this.like_num = kByte.ReadInt();
        this.liked_num = kByte.ReadInt();
        this.enemy_num = kByte.ReadInt();
    }
}

public class Proto_S2C_Friend_Concern_list : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public int count;
    public List<Proto_p_concern_fan_info> concern_list = new List<Proto_p_concern_fan_info>();

    public Proto_S2C_Friend_Concern_list()
    {
        m_ModId = 6;
        m_MsgId = 25;
        m_ProtoId = 1561;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        short kSize = 0;
        int i = 0;
        // count is an int sent ahead of the list and does not drive the loop. Only the short kSize
        // decides how many records follow, so count and concern_list.Count can differ.
        this.count = kByte.ReadInt();
        kSize = kByte.ReadShort();
        for (i = 0; i < kSize; i++) {
            Proto_p_concern_fan_info obj = new Proto_p_concern_fan_info();
            obj.read(kByte);
            this.concern_list.Add(obj);
        }
    }
}

public class Proto_S2C_Friend_Detail_num : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public int roleId;
    public int fans_num;
    public int concern_num;
    public int like_num;
    public int liked_num;
    public int enemy_num;
    public List<Proto_p_role_brief_info> last_liked_list = new List<Proto_p_role_brief_info>();
    public sbyte isConcern;
    public sbyte isLike;

    public Proto_S2C_Friend_Detail_num()
    {
        m_ModId = 6;
        m_MsgId = 20;
        m_ProtoId = 1556;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        short kSize = 0;
        int i = 0;
        // roleId and the five counters come first, then the recent-likers list with its short
        // count. The two flag bytes are read only after every list record has been consumed.
        this.roleId = kByte.ReadInt();
        this.fans_num = kByte.ReadInt();
        this.concern_num = kByte.ReadInt();
        this.like_num = kByte.ReadInt();
        this.liked_num = kByte.ReadInt();
        this.enemy_num = kByte.ReadInt();
        kSize = kByte.ReadShort();
        for (i = 0; i < kSize; i++) {
            Proto_p_role_brief_info obj = new Proto_p_role_brief_info();
            obj.read(kByte);
            this.last_liked_list.Add(obj);
        }
        this.isConcern = kByte.ReadByte();
        this.isLike = kByte.ReadByte();
    }
}

public class Proto_S2C_Friend_Enemy_list : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public List<Proto_p_concern_fan_info> enemy_list = new List<Proto_p_concern_fan_info>();

    public Proto_S2C_Friend_Enemy_list()
    {
        m_ModId = 6;
        m_MsgId = 31;
        m_ProtoId = 1567;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        short kSize = 0;
        int i = 0;
        // The enemy list is only a short count and that many Proto_p_concern_fan_info records.
        kSize = kByte.ReadShort();
        for (i = 0; i < kSize; i++) {
            Proto_p_concern_fan_info obj = new Proto_p_concern_fan_info();
            obj.read(kByte);
            this.enemy_list.Add(obj);
        }
    }
}

public class Proto_S2C_Friend_Fan_list : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public int count;
    public List<Proto_p_concern_fan_info> fan_list = new List<Proto_p_concern_fan_info>();

    public Proto_S2C_Friend_Fan_list()
    {
        m_ModId = 6;
        m_MsgId = 29;
        m_ProtoId = 1565;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        short kSize = 0;
        int i = 0;
        // As in the concern list, the int count is read separately, and the short kSize alone
        // sizes the loop.
        this.count = kByte.ReadInt();
        kSize = kByte.ReadShort();
        for (i = 0; i < kSize; i++) {
            Proto_p_concern_fan_info obj = new Proto_p_concern_fan_info();
            obj.read(kByte);
            this.fan_list.Add(obj);
        }
    }
}

public class Proto_S2C_Friend_Get_friend_apply_list : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public List<Proto_p_friend_info> friendApplyList = new List<Proto_p_friend_info>();

    public Proto_S2C_Friend_Get_friend_apply_list()
    {
        m_ModId = 6;
        m_MsgId = 102;
        m_ProtoId = 1638;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        short kSize = 0;
        int i = 0;
        // Friend requests use the same record type as the friend list, each read by
        // Proto_p_friend_info.
        kSize = kByte.ReadShort();
        for (i = 0; i < kSize; i++) {
            Proto_p_friend_info obj = new Proto_p_friend_info();
            obj.read(kByte);
            this.friendApplyList.Add(obj);
        }
    }
}

public class Proto_S2C_Friend_Get_friend_list : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public List<Proto_p_friend_info> friendList = new List<Proto_p_friend_info>();

    public Proto_S2C_Friend_Get_friend_list()
    {
        m_ModId = 6;
        m_MsgId = 101;
        m_ProtoId = 1637;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        short kSize = 0;
        int i = 0;
        // A short count, then that many Proto_p_friend_info records. A count of zero leaves
        // friendList empty.
        kSize = kByte.ReadShort();
        for (i = 0; i < kSize; i++) {
            Proto_p_friend_info obj = new Proto_p_friend_info();
            obj.read(kByte);
            this.friendList.Add(obj);
        }
    }
}

public class Proto_S2C_Friend_Get_vigour_info : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public List<int> give = new List<int>();
    public List<int> got = new List<int>();
    /// <summary>
    /// The @ makes this a verbatim identifier; the field's name is get, and read refers to it as
    /// this.get.
    /// </summary>
    public List<int> @get = new List<int>();

    public Proto_S2C_Friend_Get_vigour_info()
    {
        m_ModId = 6;
        m_MsgId = 108;
        m_ProtoId = 1644;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        short kSize = 0;
        int i = 0;
        // Three int lists, each with its own short count, in the order give, got, get. For
        // example, counts 1, 0 and 2 put one id in give, none in got and two in get.
        kSize = kByte.ReadShort();
        for (i = 0; i < kSize; i++) {
            this.give.Add(kByte.ReadInt());
        }
        kSize = kByte.ReadShort();
        for (i = 0; i < kSize; i++) {
            this.got.Add(kByte.ReadInt());
        }
        kSize = kByte.ReadShort();
        for (i = 0; i < kSize; i++) {
            this.get.Add(kByte.ReadInt());
        }
    }
}

public class Proto_S2C_Friend_Liked_list : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public List<Proto_p_concern_fan_info> liked_list = new List<Proto_p_concern_fan_info>();

    public Proto_S2C_Friend_Liked_list()
    {
        m_ModId = 6;
        m_MsgId = 27;
        m_ProtoId = 1563;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        short kSize = 0;
        int i = 0;
        // A short count, then that many Proto_p_concern_fan_info records.
        kSize = kByte.ReadShort();
        for (i = 0; i < kSize; i++) {
            Proto_p_concern_fan_info obj = new Proto_p_concern_fan_info();
            obj.read(kByte);
            this.liked_list.Add(obj);
        }
    }
}

public class Proto_S2C_Friend_Notice_add_friend : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public Proto_p_friend_info friend;

    public Proto_S2C_Friend_Notice_add_friend()
    {
        m_ModId = 6;
        m_MsgId = 103;
        m_ProtoId = 1639;
        // Allocated in the constructor because read fills the existing object through
        // Proto_p_friend_info.read.
        friend  = new Proto_p_friend_info();
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        this.friend.read(kByte);
    }
}

public class Proto_S2C_Friend_Notice_apply_friend : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public Proto_p_friend_info friend;

    public Proto_S2C_Friend_Notice_apply_friend()
    {
        m_ModId = 6;
        m_MsgId = 104;
        m_ProtoId = 1640;
        // Same layout as the add notice: one Proto_p_friend_info, filled in place.
        friend  = new Proto_p_friend_info();
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        this.friend.read(kByte);
    }
}

public class Proto_S2C_Friend_Notice_del_friend : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public int roleId;

    public Proto_S2C_Friend_Notice_del_friend()
    {
        m_ModId = 6;
        m_MsgId = 107;
        m_ProtoId = 1643;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        // Only the removed role's id, as one int.
        this.roleId = kByte.ReadInt();
    }
}
