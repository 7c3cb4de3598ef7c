using UnityEngine;

/// <summary>
/// The frame rate, measured from the last frame's length, and the lobby packet counts.
/// </summary>
public static class FPS
{
    /// <summary>
    /// Below this many frames a second the costly hit effects are skipped.
    /// </summary>
    private const float LOW_FPS = 20f;

    public static int recPackageNum;
    public static int senPackageNum;

    /// <summary>
    /// 0 before the first frame.
    /// </summary>
    public static float fps
    {
        get { return Time.unscaledDeltaTime > 0f ? 1f / Time.unscaledDeltaTime : 0f; }
    }

    public static bool isLowFps
    {
        get { return Time.unscaledDeltaTime > 1f / LOW_FPS; }
    }
}
