// Stand-in for Unity's Application (UnityEngine): a desktop player's platform, folders (from the environment or the working directory), frame rate and Quit.
using System;
using System.IO;

namespace UnityEngine;

public enum RuntimePlatform { OSXEditor = 0, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

public static class Application
{
    // The game's code takes its desktop path (mouse through OnGUI, local file URLs) for the Windows/OSX entries only.
    public static RuntimePlatform platform => RuntimePlatform.WindowsPlayer;
    public static bool isEditor => false;
    public static bool isPlaying => true;
    public static string version => "1.0";
    public static int targetFrameRate { get; set; } = -1;
    public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;

    // Stand-in only: set by Quit(); the host reads it to end its frame loop.
    public static bool isQuitting { get; internal set; }
    public static void Quit() => isQuitting = true;

    static string Env(string name)
    {
        string v = Environment.GetEnvironmentVariable(name);
        return string.IsNullOrEmpty(v) ? null : Path.GetFullPath(v).TrimEnd('/', '\\');
    }

    static string Made(string dir) { Directory.CreateDirectory(dir); return dir; }

    // UNITY_STREAMING_ASSETS, else the StreamingAssets folder of the nearest directory (the current one or an ancestor) that has one.
    public static string streamingAssetsPath
    {
        get
        {
            string env = Env("UNITY_STREAMING_ASSETS");
            if (env != null) return env;
            string cwd = Directory.GetCurrentDirectory();
            for (var d = new DirectoryInfo(cwd); d != null; d = d.Parent)
                if (Directory.Exists(Path.Combine(d.FullName, "StreamingAssets"))) return Path.Combine(d.FullName, "StreamingAssets");
            return Path.Combine(cwd, "StreamingAssets");
        }
    }

    // As in the editor, the folder that holds StreamingAssets.
    public static string dataPath => Path.GetDirectoryName(streamingAssetsPath);

    public static string persistentDataPath => Made(Env("UNITY_PERSISTENT_DATA") ?? Path.Combine(Path.GetTempPath(), "UnityStandIn", "persistent"));

    public static string temporaryCachePath => Made(Path.Combine(Path.GetTempPath(), "UnityStandIn", "cache"));
}
