using UnityEngine;

/// <summary>
/// Rich text for the log.
/// </summary>
public static class HtmlUtil
{
    /// <summary>
    /// "hi" in yellow gives "&lt;color=#ffeb04&gt;hi&lt;/color&gt;".
    /// </summary>
    public static string StringDebugColor(string text, Color color)
    {
        return "<color=#" + ToHex(color.r) + ToHex(color.g) + ToHex(color.b) + ">" + text + "</color>";
    }

    private static string ToHex(float channel)
    {
        return Mathf.RoundToInt(Mathf.Clamp01(channel) * 255f).ToString("x2");
    }
}
