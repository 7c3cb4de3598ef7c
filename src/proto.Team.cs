/// <summary>
/// Encodes the module-14 team requests from the client: choosing a skill, creating, joining or
/// quitting a team, inviting and answering invites, kicking, matching, swapping the captain, asking
/// for a role's team id and requesting a friend list. Each write override calls ProtoBase.write and
/// then appends its fields in declaration order; some messages have no fields at all. Protocol
/// numbers equal m_ModId * 256 + m_MsgId, e.g. 14 * 256 + 17 = 3601.
/// </summary>
public class Proto_C2S_Team_Choose_skill_proto : ProtoBase
{
    public int matchId;
    public int skillId;
    public int protoId;

    public Proto_C2S_Team_Choose_skill_proto()
    {
        m_ModId = 14;
        m_MsgId = 17;
        m_ProtoId = 3601;
    }

    public override void write(Engine.ByteArray kByte)
    {
        base.write(kByte);
        // Three ints in the order matchId, skillId, protoId. The protoId field is payload and is
        // separate from the m_ProtoId set in the constructor.
        kByte.WriteInt(this.matchId);
        kByte.WriteInt(this.skillId);
        kByte.WriteInt(this.protoId);
    }
}

public class Proto_C2S_Team_Create_team : ProtoBase
{
    public int type;

    public Proto_C2S_Team_Create_team()
    {
        m_ModId = 14;
        m_MsgId = 2;
        m_ProtoId = 3586;
    }

    public override void write(Engine.ByteArray kByte)
    {
        base.write(kByte);
        // type goes out as one int.
        kByte.WriteInt(this.type);
    }
}

public class Proto_C2S_Team_Get_friend_list : ProtoBase
{

    public Proto_C2S_Team_Get_friend_list()
    {
        m_ModId = 14;
        m_MsgId = 4;
        m_ProtoId = 3588;
    }

    public override void write(Engine.ByteArray kByte)
    {
        // Only the base part is written; the request has no fields.
        base.write(kByte);
    }
}

public class Proto_C2S_Team_Invite_response : ProtoBase
{
    public int team_id;
    public sbyte result;

    public Proto_C2S_Team_Invite_response()
    {
        m_ModId = 14;
        m_MsgId = 14;
        m_ProtoId = 3598;
    }

    public override void write(Engine.ByteArray kByte)
    {
        base.write(kByte);
        // team_id as an int, then result as one signed byte.
        kByte.WriteInt(this.team_id);
        kByte.WriteByte(this.result);
    }
}

public class Proto_C2S_Team_Invite_role : ProtoBase
{
    public int role_id;

    public Proto_C2S_Team_Invite_role()
    {
        m_ModId = 14;
        m_MsgId = 12;
        m_ProtoId = 3596;
    }

    public override void write(Engine.ByteArray kByte)
    {
        base.write(kByte);
        // The invited role's id, as one int.
        kByte.WriteInt(this.role_id);
    }
}

public class Proto_C2S_Team_Join : ProtoBase
{
    public int team_id;

    public Proto_C2S_Team_Join()
    {
        m_ModId = 14;
        m_MsgId = 6;
        m_ProtoId = 3590;
    }

    public override void write(Engine.ByteArray kByte)
    {
        base.write(kByte);
        // The target team id, as one int.
        kByte.WriteInt(this.team_id);
    }
}

public class Proto_C2S_Team_Kick_role : ProtoBase
{
    public int role_id;

    public Proto_C2S_Team_Kick_role()
    {
        m_ModId = 14;
        m_MsgId = 10;
        m_ProtoId = 3594;
    }

    public override void write(Engine.ByteArray kByte)
    {
        base.write(kByte);
        // The id of the role to remove, as one int.
        kByte.WriteInt(this.role_id);
    }
}

public class Proto_C2S_Team_Match : ProtoBase
{
    public int type;

    public Proto_C2S_Team_Match()
    {
        m_ModId = 14;
        m_MsgId = 11;
        m_ProtoId = 3595;
    }

    public override void write(Engine.ByteArray kByte)
    {
        base.write(kByte);
        // The match type, as one int.
        kByte.WriteInt(this.type);
    }
}

public class Proto_C2S_Team_Quit_team : ProtoBase
{

    public Proto_C2S_Team_Quit_team()
    {
        m_ModId = 14;
        m_MsgId = 9;
        m_ProtoId = 3593;
    }

    public override void write(Engine.ByteArray kByte)
    {
        // Only the base part is written; leaving needs no fields.
        base.write(kByte);
    }
}

public class Proto_C2S_Team_Req_team_id : ProtoBase
{
    public int role_id;

    public Proto_C2S_Team_Req_team_id()
    {
        m_ModId = 14;
        m_MsgId = 20;
        m_ProtoId = 3604;
    }

    public override void write(Engine.ByteArray kByte)
    {
        base.write(kByte);
        // The role whose team id is asked for, as one int.
        kByte.WriteInt(this.role_id);
    }
}

public class Proto_C2S_Team_Swap_captain : ProtoBase
{
    public int target_role_id;

    public Proto_C2S_Team_Swap_captain()
    {
        m_ModId = 14;
        m_MsgId = 8;
        m_ProtoId = 3592;
    }

    public override void write(Engine.ByteArray kByte)
    {
        base.write(kByte);
        // The role to become captain, as one int.
        kByte.WriteInt(this.target_role_id);
    }
}
