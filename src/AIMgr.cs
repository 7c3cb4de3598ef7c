using AI;

/// <summary>
/// Makes the code-built AI trees: CreateAI by the id of the monster table's ai column (and of buff PushAI and
/// Action_DoAI), with that row's parameters in the order the tree's SetParams reads them.
/// 1 AI_TestMonster, 2 AI_Sequence_Monster, 3 AI_SkillOnDistance, 4 AI_Sweep_Monster, 5 AI_Slave; any other id
/// gives no AI.
/// </summary>
public class AIMgr : Singleton<AIMgr>
{
    public AIBase CreateAI(int id, object[] list)
    {
        AIBase ai;
        switch (id)
        {
            case 1: ai = new AI_TestMonster(); break;
            case 2: ai = new AI_Sequence_Monster(); break;
            case 3: ai = new AI_SkillOnDistance(); break;
            case 4: ai = new AI_Sweep_Monster(); break;
            case 5: ai = new AI_Slave(); break;
            default: return null;
        }
        return Build(ai, list);
    }

    /// <summary>
    /// The tree of the 5v5 arena robots (EntityRobotPlayer5V5).
    /// </summary>
    public AIBase CreateAI_5V5()
    {
        return Build(new AI_Robot5V5(), new object[0]);
    }

    private AIBase Build(AIBase ai, object[] list)
    {
        ai.SetParams(list);
        ai.Refresh();
        return ai;
    }
}
