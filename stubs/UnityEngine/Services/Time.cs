// Stand-in for Unity's Time (UnityEngine): a simulated clock advanced only by EngineLoop.RunFrame.
namespace UnityEngine;

public static class Time
{
    static double now, unscaledNow, levelNow;
    static float scale = 1f;

    public static float time => (float)now;
    public static float deltaTime { get; private set; }
    public static float unscaledDeltaTime { get; private set; }
    public static float realtimeSinceStartup => (float)unscaledNow;
    public static float timeSinceLevelLoad => (float)levelNow;
    public static int frameCount { get; private set; }
    public static float fixedDeltaTime { get; set; } = 0.02f;

    public static float timeScale
    {
        get => scale;
        set { if (value < 0f) Debug.LogError("Time.timeScale can't be negative"); else scale = value; }
    }

    // One frame of dt unscaled seconds (called by EngineLoop.RunFrame before the frame's updates).
    internal static void Advance(float dt)
    {
        unscaledDeltaTime = dt;
        deltaTime = dt * scale;
        unscaledNow += dt;
        now += deltaTime;
        levelNow += deltaTime;
        frameCount++;
    }

    internal static void Reset()
    {
        now = unscaledNow = levelNow = 0;
        deltaTime = unscaledDeltaTime = 0f;
        frameCount = 0;
        scale = 1f;
        fixedDeltaTime = 0.02f;
    }
}
