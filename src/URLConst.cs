using UnityEngine;
using LuaFramework;

/// <summary>
/// The bundle path of every asset the code loads: BUNDLE_ROOT + "<folder>/<name in lower case>" + AppConst.ExtName,
/// BUNDLE_ROOT being Application.streamingAssetsPath + "/Assetbundles/" (AppConst.AssetDir). Bundle names are lower case,
/// as Unity makes them.
/// </summary>
public static class URLConst
{
    public static string BUNDLE_ROOT
    {
        get { return Application.streamingAssetsPath + "/Assetbundles/"; }
    }

    /// <summary>
    /// The UI bundle shared by the screens (atlases, fonts).
    /// </summary>
    public static readonly string SHARED_PATH = GetUI("shared");

    /// <summary>
    /// "AI/", "RobotPlayer_5_1" gives BUNDLE_ROOT + "ai/robotplayer_5_1.unity3d".
    /// </summary>
    public static string GetPath(string folder, string name)
    {
        return BUNDLE_ROOT + (folder.TrimEnd('/') + "/" + name).ToLower() + AppConst.ExtName;
    }

    public static string GetUI(string name)
    {
        return GetPath("ui", name);
    }

    public static string GetModel(string prefabId)
    {
        return GetPath("model", prefabId);
    }

    public static string GetAvatar(string name)
    {
        return GetPath("avatar", name);
    }

    public static string GetEffect(string id)
    {
        return GetPath("effect", id);
    }

    public static string GetMusic(string name)
    {
        return GetPath("music", name);
    }

    public static string GetSound(string name)
    {
        return GetPath("sound", name);
    }

    public static string GetScene(string name)
    {
        return GetPath("scene", name);
    }

    /// <summary>
    /// The scene's objects (ground, wall, born points...) as a prefab, beside the scene itself.
    /// </summary>
    public static string GetScenePrefab(string name)
    {
        return GetPath("sceneprefab", name);
    }

    public static string GetTracer(string id)
    {
        return GetPath("tracer", id);
    }

    public static string GetRunTimeMaterial(string name)
    {
        return GetPath("material", name);
    }

    public static string GetUIParticleEffect(int id)
    {
        return GetPath("uiparticle", id.ToString());
    }
}
