// Stand-in for Unity's Screen and SystemInfo (UnityEngine): a fixed-size screen and a stable device id.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine;

public static class Screen
{
    public static int width { get; private set; } = 1280;
    public static int height { get; private set; } = 720;

    // Unity API; the host uses it to choose the screen size.
    public static void SetResolution(int width, int height, bool fullscreen)
    {
        Screen.width = width;
        Screen.height = height;
    }
}

public static class SystemInfo
{
    static string id;

    // Like Unity's: a hex hash that stays the same on one machine.
    public static string deviceUniqueIdentifier =>
        id ??= Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).ToLowerInvariant();
}
