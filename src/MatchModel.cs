using System.Collections.Generic;

/// <summary>
/// The ranked match being formed: players and robots of each side.
/// </summary>
public class MatchModel : BaseModel
{
    public List<Proto_p_role_brief_info> Force1 = new List<Proto_p_role_brief_info>();
    public List<Proto_p_role_brief_info> Force2 = new List<Proto_p_role_brief_info>();
    public List<Proto_p_role_brief_info> Robot1 = new List<Proto_p_role_brief_info>();
    public List<Proto_p_role_brief_info> Robot2 = new List<Proto_p_role_brief_info>();
}
