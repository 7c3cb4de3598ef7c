using UnityEngine;
public enum LIFE_CYCLE
{
    AWAKE,
    LOADED
}
public class GameConfig
{
    #region 游戏默认参数


    public static readonly string GAME_NAME = "LifeAfter";

    //是否平台SDK版本
    public static bool isPlatformSDK = false;
    //平台标志：ysdk etc
    public static string platformId = "";
    //平台SDK Name：ysdk croc etc
    public static string platformName = "";   
    // application life cycle flag
    // AWAKE means finish LuaProf and Luaview
    public static LIFE_CYCLE appState;
    public static string programVersion;

    public static string deviceUniqueIdentifier;


    // 惩罚时间1小时等于3600
    public static int punish = 3600;
    // 时间误差,允许客户端时间和服务器时间误差的最大值,单位：秒
    public static int WAIT_TIME = 600;

    //是否在客户端计算旧版本文件校验信息
    public const int UseNewBundle = 0;
    /// <summary>
    /// The Lua binding registers these as literals 0 and 1, so change both places together.
    /// </summary>
    public const int BundleWithoutDirectory = 1;

    public static bool NetLog = false;

    public static string NetLogFilter = "";
    #endregion
}
