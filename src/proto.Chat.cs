/*
 * Decodes the module-9 chat messages from the server: channel and private broadcasts, voice data,
 * chat history, a contact list, a cleared-history notice and a league system message. Each read
 * override calls ProtoBase.read, then takes fields in wire order. Each list is read as a short
 * count followed by that many elements. Nested records are handed to their own read method.
 * Strings come from ByteArray.ReadString, so their encoding is whatever that method uses. Protocol
 * numbers equal m_ModId * 256 + m_MsgId, e.g. 9 * 256 + 13 = 2317.
 */
using System.Reflection;
using System.Collections.Generic;

public class Proto_S2C_Chat_BroadcastLeagueSysMsg : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public Proto_p_league_log league_sys_msg;

    public Proto_S2C_Chat_BroadcastLeagueSysMsg()
    {
        m_ModId = 9;
        m_MsgId = 13;
        m_ProtoId = 2317;
        // Allocated here because read calls league_sys_msg.read on the existing object and never
        // creates one itself.
        league_sys_msg  = new Proto_p_league_log();
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        this.league_sys_msg.read(kByte);
    }
}

public class Proto_S2C_Chat_Broadcast_channel_chat_info : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public sbyte channel_type;
    public int send_roleid;
    public string send_role_name;
    public string send_role_nick;
    public sbyte send_role_viplv;
    public sbyte send_role_lv;
    public sbyte send_proto_id;
    public string msg_content;
    public int voice_id;
    public sbyte bg_show;
    public int photo_id;
    public string league_name;

    public Proto_S2C_Chat_Broadcast_channel_chat_info()
    {
        m_ModId = 9;
        m_MsgId = 4;
        m_ProtoId = 2308;
    }

    public override void read(Engine.ByteArray kByte)
    {
        // Twelve fields, scalars and strings only, read in declaration order. channel_type, the
        // VIP level, the level, send_proto_id and bg_show are each a single signed byte.
        base.read(kByte);
        this.channel_type = kByte.ReadByte();
        this.send_roleid = kByte.ReadInt();
        this.send_role_name = kByte.ReadString();
        this.send_role_nick = kByte.ReadString();
        this.send_role_viplv = kByte.ReadByte();
        this.send_role_lv = kByte.ReadByte();
        this.send_proto_id = kByte.ReadByte();
        this.msg_content = kByte.ReadString();
        this.voice_id = kByte.ReadInt();
        this.bg_show = kByte.ReadByte();
        this.photo_id = kByte.ReadInt();
        this.league_name = kByte.ReadString();
    }
}

public class Proto_S2C_Chat_Broadcast_private_chat_info : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public int send_roleid;
    public string send_role_name;
    public string send_role_nick;
    public sbyte send_role_viplv;
    public sbyte send_role_lv;
    public sbyte send_proto_id;
    public string msg_content;
    public int voice_id;
    public List<sbyte> voice_msg = new List<sbyte>();
    public int time;
    public int photo_id;
    public string league_name;

    public Proto_S2C_Chat_Broadcast_private_chat_info()
    {
        m_ModId = 9;
        m_MsgId = 2;
        m_ProtoId = 2306;
    }

    public override void read(Engine.ByteArray kByte)
    {
        // The sender header matches the channel broadcast except that it has no channel_type. The
        // voice bytes sit between voice_id and time, and the league name comes last.
        base.read(kByte);
        short kSize = 0;
        int i = 0;
        this.send_roleid = kByte.ReadInt();
        this.send_role_name = kByte.ReadString();
        this.send_role_nick = kByte.ReadString();
        this.send_role_viplv = kByte.ReadByte();
        this.send_role_lv = kByte.ReadByte();
        this.send_proto_id = kByte.ReadByte();
        this.msg_content = kByte.ReadString();
        this.voice_id = kByte.ReadInt();
        // The voice bytes are prefixed by a short count, so one message can carry at most 32767 of
        // them. Bytes are appended, so a reused instance keeps its earlier bytes in front.
        kSize = kByte.ReadShort();
        for (i = 0; i < kSize; i++) {
            this.voice_msg.Add(kByte.ReadByte());
        }
        this.time = kByte.ReadInt();
        this.photo_id = kByte.ReadInt();
        this.league_name = kByte.ReadString();
    }
}

public class Proto_S2C_Chat_Ret_clear_chat_logger : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public int recvId;

    public Proto_S2C_Chat_Ret_clear_chat_logger()
    {
        m_ModId = 9;
        m_MsgId = 10;
        m_ProtoId = 2314;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        // The body is just recvId as one int after the base part.
        this.recvId = kByte.ReadInt();
    }
}

public class Proto_S2C_Chat_Ret_contrct : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public List<Proto_p_role_brief_info> brief_info = new List<Proto_p_role_brief_info>();

    public Proto_S2C_Chat_Ret_contrct()
    {
        m_ModId = 9;
        m_MsgId = 12;
        m_ProtoId = 2316;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        short kSize = 0;
        int i = 0;
        // Each entry is read by Proto_p_role_brief_info itself, so the loop stays aligned only if
        // that read consumes exactly one record.
        kSize = kByte.ReadShort();
        for (i = 0; i < kSize; i++) {
            Proto_p_role_brief_info obj = new Proto_p_role_brief_info();
            obj.read(kByte);
            this.brief_info.Add(obj);
        }
    }
}

public class Proto_S2C_Chat_Send_chat_logger : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public List<Proto_chat_logger_info> logger_list = new List<Proto_chat_logger_info>();

    public Proto_S2C_Chat_Send_chat_logger()
    {
        m_ModId = 9;
        m_MsgId = 8;
        m_ProtoId = 2312;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        short kSize = 0;
        int i = 0;
        kSize = kByte.ReadShort();
        // The history arrives as a short count of Proto_chat_logger_info records, each decoded by
        // its own read.
        for (i = 0; i < kSize; i++) {
            Proto_chat_logger_info obj = new Proto_chat_logger_info();
            obj.read(kByte);
            this.logger_list.Add(obj);
        }
    }
}

public class Proto_S2C_Chat_Send_voice_msg : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public int roleId;
    public string roleName;
    public string nick;
    public sbyte channel_type;
    public int voice_id;
    public List<sbyte> voice_msg = new List<sbyte>();

    public Proto_S2C_Chat_Send_voice_msg()
    {
        m_ModId = 9;
        m_MsgId = 6;
        m_ProtoId = 2310;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        short kSize = 0;
        int i = 0;
        // roleId, roleName, nick, channel_type and voice_id come first. The voice bytes come last,
        // prefixed by a short count.
        this.roleId = kByte.ReadInt();
        this.roleName = kByte.ReadString();
        this.nick = kByte.ReadString();
        this.channel_type = kByte.ReadByte();
        this.voice_id = kByte.ReadInt();
        kSize = kByte.ReadShort();
        for (i = 0; i < kSize; i++) {
            this.voice_msg.Add(kByte.ReadByte());
        }
    }
}
