using Engine;

/// <summary>
/// Answers team invites: each one asks the player; accepting sends the answer (result 0) and opens
/// the team panel, refusing sends result 1.
/// </summary>
public class TeamInviteManager
{
    private static TeamInviteManager m_kInstance;

    public static TeamInviteManager GetInstance()
    {
        if (m_kInstance == null)
        {
            m_kInstance = new TeamInviteManager();
        }
        return m_kInstance;
    }

    public void invite(string roleName, int teamId)
    {
        AlertManager.GetInstance().showAlert(roleName + "邀请你加入队伍", obj =>
        {
            Answer(teamId, 0);
            GroupPanel.Instance.load();
        }, obj => Answer(teamId, 1));
    }

    private void Answer(int teamId, sbyte result)
    {
        NetManager.Instance.SendMessage(new Proto_C2S_Team_Invite_response { team_id = teamId, result = result });
    }
}
