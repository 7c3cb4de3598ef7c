using System.Collections.Generic;
using Engine;

/// <summary>
/// The bundles a scene wants before it starts: the preload list of its scene table row, and in
/// bundles the effects every role preloads (preloading table).
/// </summary>
public static class PreLoadManager
{
    public static List<string> GetPreLoadList(int sceneId, out List<string> bundles)
    {
        bundles = new List<string>();
        List<int> effects = DataEntry.roleModel.GetPreLoadRoleSkill();
        for (int i = 0; i < effects.Count; i++)
        {
            bundles.Add(URLConst.GetEffect(effects[i].ToString()));
        }
        SceneVo vo = DataEntry.sceneModel.GetSceneVo(sceneId);
        return vo == null ? new List<string>() : vo.preload;
    }
}
