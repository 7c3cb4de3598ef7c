/*
 * The constructor subscribes to the match success message. OnMatched replaces all four lists with
 * the message's own lists and then raises C2C_MATCH_SUCCESS. Listeners to that event can therefore
 * read Force1, Force2, Robot1 and Robot2 as filled. Before any match the lists are empty.
 */
using System.Collections.Generic;
using Engine;

/// <summary>
/// The ranked match being formed: players and robots of each side.
/// </summary>
public class MatchModel : BaseModel
{
    public List<Proto_p_role_brief_info> Force1 = new List<Proto_p_role_brief_info>();
    public List<Proto_p_role_brief_info> Force2 = new List<Proto_p_role_brief_info>();
    public List<Proto_p_role_brief_info> Robot1 = new List<Proto_p_role_brief_info>();
    public List<Proto_p_role_brief_info> Robot2 = new List<Proto_p_role_brief_info>();

    public MatchModel()
    {
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Team_Match_sucess, OnMatched);
    }

    private void OnMatched(ProtoBase protocalData)
    {
        Proto_S2C_Team_Match_sucess cmd = protocalData as Proto_S2C_Team_Match_sucess;
        // The lists are swapped for the message's lists, not filled item by item, so earlier
        // references to them keep the old players.
        Force1 = cmd.force1;
        Robot1 = cmd.machine1;
        Force2 = cmd.force2;
        Robot2 = cmd.machine2;
        // Raised after all four lists are set.
        GameDispatcher.Dispatch(CSharpGameEvent.C2C_MATCH_SUCCESS);
    }
}
