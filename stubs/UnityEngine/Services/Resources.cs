// Stand-in for Unity's Resources and Caching (UnityEngine): nothing is cached or unloaded by hand, so these do nothing.
namespace UnityEngine;

public static class Resources
{
    public static void UnloadAsset(Object assetToUnload) { }
    public static void UnloadUnusedAssets() { }
}

public static class Caching
{
    public static bool CleanCache() => true;
}
