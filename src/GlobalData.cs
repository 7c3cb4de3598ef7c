/*
 * Static fields shared by the whole program: eight boolean flags, the isDead and isIdle flags, and
 * the integer RotateType. Each starts as false or zero and keeps any value assigned until it is
 * reassigned.
 */
using UnityEngine;

public class GlobalData {
    public static bool isWeekDay = false;       // 是否是周末
    public static bool isMovieScoreGe8 = false; // 电影评分是否大于8
    public static bool isBadmintonOK = false;   // 羽毛球馆是否可以去
    public static bool isMoodGood = false;      // 心情是否很好
    public static bool isXingbabaOK = false;    // 星爸爸约我吃饭
    public static bool isPacificOK = false;     // 太平洋约我吃饭
    public static bool isSPROK = false;         // superRichMan约我去他购物
    public static bool isTeaRoomOK = false;     // 茶馆是否可以去
    public static int RotateType = 0;

    public static bool isDead = false;
    public static bool isIdle = false;
}
