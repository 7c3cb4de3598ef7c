/*
 * Keeps the local team's id, members, captain and friend list from server team messages. The
 * constructor creates both lists, then registers five handlers. Team info replaces the member
 * list, id and captain and raises C2C_TEAM_INFO_CHANGE. The friend list is replaced the same way,
 * creation stores the team id and opens GroupPanel, a match result of 0 loads MatchPanel, and
 * invites go to TeamInviteManager.
 */
using Engine;
using System.Collections.Generic;
using LuaFramework;

/// <summary>
/// 组队数据层处理
/// </summary>
public class TeamModel:BaseModel
{

    private int teamId;
    private List<Proto_p_team_role_info> teamLis;
    private List<Proto_p_role_brief_info> friendList;
    private int captain;

    public TeamModel()
    {
        TeamLis = new List<Proto_p_team_role_info>();
        friendList = new List<Proto_p_role_brief_info>();
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Team_Match, onMatchResult);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Team_Friend_list, onTeamFriend);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Team_Team_info, onTeamInfoChange);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Team_Send_invite, onTeamInvite);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Team_Create_result, onTeamCreate);
    }

    //匹配结果
    private void onMatchResult(ProtoBase protocalData)
    {
        Proto_S2C_Team_Match cmd = protocalData as Proto_S2C_Team_Match;

        // Only result 0 loads the match panel; other results are ignored.
        if (cmd.result == 0)
        {
            MatchPanel.Instance.load();
        }
    }

    // 发送好友列表
    private void onTeamFriend(ProtoBase protocalData)
    {
        Proto_S2C_Team_Friend_list cmd = protocalData as Proto_S2C_Team_Friend_list;
        FriendList = cmd.friend_list;
        GameDispatcher.Dispatch(CSharpGameEvent.C2C_TEAM_FRIEND);
    }
    

    // 队伍信息变化
    private void onTeamInfoChange(ProtoBase protocalData)
    {
        Proto_S2C_Team_Team_info cmd = protocalData as Proto_S2C_Team_Team_info;
        // Clear empties the old list object before the field is pointed at the server's list, so a
        // caller still holding the previous TeamLis reference sees it emptied.
        TeamLis.Clear();
        TeamLis = cmd.role_list;
        teamId = cmd.team_id;
        captain = cmd.captain;
        GameDispatcher.Dispatch(CSharpGameEvent.C2C_TEAM_INFO_CHANGE);

       
    }

    //邀请信息
    private void onTeamInvite(ProtoBase protocalData)
    {
        Proto_S2C_Team_Send_invite cmd = protocalData as Proto_S2C_Team_Send_invite;
        TeamInviteManager.GetInstance().invite(cmd.role_name, cmd.team_id);
    }

    //队伍创建结果
    private void onTeamCreate(ProtoBase protocalData)
    {
        Proto_S2C_Team_Create_result cmd = protocalData as Proto_S2C_Team_Create_result;
        // Only teamId is set here; members and captain wait for the next team info message.
        teamId = cmd.team_id;
        GroupPanel.Instance.load();
    }


    

    public int TeamId
    {
        get
        {
            return teamId;
        }

        set
        {
            teamId = value;
        }
    }

    public List<Proto_p_team_role_info> TeamLis
    {
        get
        {
            return teamLis;
        }

        set
        {
            teamLis = value;
        }
    }

    

    public int Captain
    {
        get
        {
            return captain;
        }

        set
        {
            captain = value;
        }
    }

    public List<Proto_p_role_brief_info> FriendList
    {
        get
        {
            return friendList;
        }

        set
        {
            friendList = value;
        }
    }

}
