using UnityEngine;

/// <summary>
/// Short coloured tips, shown in TipManager's tip panel: red for refusals and errors, green for
/// success, yellow for notices.
/// </summary>
public class QuickTips
{
    public static void ShowRedQuickTips(string msg)
    {
        ShowTips(msg, Color.red);
    }

    public static void ShowGreenQuickTips(string msg)
    {
        ShowTips(msg, Color.green);
    }

    public static void ShowYellowQuickTips(string msg)
    {
        ShowTips(msg, Color.yellow);
    }

    private static void ShowTips(string msg, Color color)
    {
        TipManager.GetInstance().showTips(HtmlUtil.StringDebugColor(msg, color));
    }
}
