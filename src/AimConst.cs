/*
 * Static, mutable aim settings: angle and distance values for normal, skill and auto-skill aiming,
 * plus two global flags.
 */
using UnityEngine;

public class AimConst 
{
    public static int ANGLE = 1;
    public static float DISTANCE = 1f;
    public static int SKILL_ANGLE = 90;
    public static float SKILL_DISTANCE = 16f;
    public static int AUTO_SKILL_ANGLE = 90;

    public static bool isAutoShootHelper;
    public static bool isNowCtrMode = false;
}
