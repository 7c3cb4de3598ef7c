// Stand-in for Unity's Gizmos, GL and StaticBatchingUtility (UnityEngine): drawing and batching calls that do nothing.
namespace UnityEngine;

public static class Gizmos
{
    public static Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    public static void DrawSphere(Vector3 center, float radius) { }
    public static void DrawWireCube(Vector3 center, Vector3 size) { }
}

public static class GL
{
    public static void IssuePluginEvent(int eventID) { }
}

public static class StaticBatchingUtility
{
    public static void Combine(GameObject staticBatchRoot) { }
}
