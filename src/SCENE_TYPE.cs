/// <summary>
/// Scene types (SceneVo.stype): up to 10 a city, 11 to 50 PVE, above 50 PVP (52 bounty, 53
/// melee, 54 resource war); 1 is the home base the players gather in. The other holders are the
/// same values as files from other versions name them.
/// </summary>
public struct SCENE_TYPE
{
    public const int FIREBASE = 1;

    public static bool IsCityScene(int sceneType)
    {
        return DataEntry.sceneModel.IsCitySceneByType(sceneType);
    }
}

public struct SceneType
{
    public const int City = SCENE_TYPE.FIREBASE;
}

public class GAMEDEFINE
{
    public enum SCENE_TYPE
    {
        PVE_1 = 11
    }
}

/// <summary>
/// Whom a search looks at (UpdateView's type: 2 enemies), and the single arena, the city scene
/// type where positions are synced.
/// </summary>
public enum TargetMode
{
    SINGLE_ARENA = SCENE_TYPE.FIREBASE,
    PVP = 2
}
