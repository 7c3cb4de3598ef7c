using System;
using System.IO;
using UnityEngine;
using Engine;

/// <summary>
/// The client's local folders and versions: localResPath holds the shipped files (read with WWW, after
/// GetFileSymbol()), localCachePath the files the client writes. GetVersionPath reads the versions from
/// localResPath + "version.txt" (lines "subVersion=..." and "resVersion=...").
/// </summary>
public static class URL
{
    public static string subVersion = Application.version;
    public static string resVersion = string.Empty;

    public static string localResPath
    {
        get { return Application.streamingAssetsPath + "/"; }
    }

    public static string localCachePath
    {
        get { return Application.persistentDataPath + "/"; }
    }

    /// <summary>
    /// Set when the tester's server file localCachePath + "probe.cfg" is present: the device then takes server entry 2.
    /// </summary>
    public static bool ProbeCFGFile
    {
        get { return File.Exists(localCachePath + "probe.cfg"); }
    }

    public static string GetFileSymbol()
    {
        return "file://";
    }

    /// <summary>
    /// Reads the versions and then calls onRead; onRead is not called when the file can't be read.
    /// </summary>
    public static void GetVersionPath(Action onRead)
    {
        GameTools.simpleLoader.Load(GetFileSymbol() + localResPath + "version.txt", (WWW www) =>
        {
            foreach (string line in www.text.Split('\n'))
            {
                string[] pair = line.Trim().Split('=');
                if (pair.Length < 2)
                {
                    continue;
                }
                if (pair[0] == "subVersion")
                {
                    subVersion = pair[1];
                }
                else if (pair[0] == "resVersion")
                {
                    resVersion = pair[1];
                }
            }
            if (onRead != null)
            {
                onRead();
            }
        }, null, null);
    }
}
