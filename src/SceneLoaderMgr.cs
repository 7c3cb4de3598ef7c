using System.Collections.Generic;
using UnityEngine;
using Engine;

/// <summary>
/// Loads a scene: the bundles of its preload list and its prefab (URLConst.GetScenePrefab: the
/// scene's objects, ground, walls, born points, camera), then makes the scene object from the
/// prefab and hands it to the caller. Only the latest Load finishes.
/// </summary>
public class SceneLoaderMgr : Singleton<SceneLoaderMgr>
{
    /// <summary>
    /// kSceneGO is the new scene object, null when the prefab could not be read.
    /// </summary>
    public delegate void ON_LOAD_FINISH(GameObject kSceneGO);

    /// <summary>
    /// True while a loaded scene is up; entities do not update without one.
    /// </summary>
    public static bool hasEnterScene;

    public static SceneLoaderMgr instance
    {
        get { return Instance; }
    }

    public int curSceneId;
    private int m_iSceneType;
    private int m_iLoadCount;

    /// <summary>
    /// Whether the scene loaded last is a city scene (the main scene players gather in).
    /// </summary>
    public bool IsMainScene()
    {
        return SCENE_TYPE.IsCityScene(m_iSceneType);
    }

    /// <summary>
    /// With checkFreeLoad, bundles of the scene still waiting in the idle-time download list are
    /// fetched first behind SceneLoaderLittleMgr's progress window, which calls Load again without
    /// the check.
    /// </summary>
    public void Load(int sceneId, string sceneName, ON_LOAD_FINISH callBack, string[] preloadAssets, int sType, bool checkFreeLoad)
    {
        hasEnterScene = false;
        List<string> urls = new List<string>(preloadAssets ?? new string[0]);
        string prefabUrl = URLConst.GetScenePrefab(sceneName);
        urls.Add(prefabUrl);

        if (checkFreeLoad && GameTools.freeLoads.Exists(f => urls.Contains(f) || urls.Contains(f + LuaFramework.AppConst.ExtName)))
        {
            Singleton<SceneLoaderLittleMgr>.Instance.Show(sceneId, sceneName, callBack, preloadAssets, sType);
            return;
        }

        curSceneId = sceneId;
        m_iSceneType = sType;
        int loadCount = ++m_iLoadCount;
        ResourceManager.Instance.DownLoadBundles(urls.ToArray(), delegate(object userData)
        {
            // A later Load replaced this one.
            if (loadCount != m_iLoadCount)
            {
                return;
            }
            GameObject kSceneGO = ResourceManager.GetGameObject(prefabUrl, false);
            if (kSceneGO != null)
            {
                kSceneGO.name = sceneName;
                hasEnterScene = true;
            }
            if (callBack != null)
            {
                callBack(kSceneGO);
            }
        });
    }
}
