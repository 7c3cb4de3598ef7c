using UnityEngine;

/// <summary>
/// The battle guide arrow's settings, set from Lua through UtilsForLua.SetArrow: where the guide
/// circle is (circleVect), its kind (circleType), and flag, cleared when they change.
/// </summary>
public static class ArrowScript
{
    public static bool flag;
    public static bool circleType;
    public static Vector3 circleVect;
}
