using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

/// <summary>
/// Starts the program as the Player does: a fresh scene with one GameObject holding LuaFramework.Main,
/// pointed at the server stand-in, and runs its frames.
/// </summary>
static class Play
{
    public static LuaFramework.Main Start(params string[] settings)
    {
        // One process runs the program many times: the last run's lobby session and statics go first.
        Engine.NetManager.Instance.Destruct();
        EngineLoop.Reset();
        Fresh.Restore();
        Application.targetFrameRate = LuaFramework.AppConst.GameFrameRate;
        var args = new System.Collections.Generic.List<string>(settings);
        args.AddRange(Servers.Args);
        LuaFramework.Main.args = args.ToArray();
        var main = new GameObject("Main").AddComponent<LuaFramework.Main>();
        EngineLoop.RunFrame();
        return main;
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineLoop.RunFrame();
        }
    }

    /// <summary>Runs frames in real time (the servers answer over sockets) until done or the time is up.</summary>
    public static bool Until(Func<bool> done, double seconds = 30)
    {
        var clock = Stopwatch.StartNew();
        while (!done())
        {
            if (clock.Elapsed.TotalSeconds > seconds) return false;
            EngineLoop.RunFrame();
            Thread.Sleep(5);
        }
        return true;
    }
}
