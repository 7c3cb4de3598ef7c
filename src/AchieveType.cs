/// <summary>
/// Holds one announcement: id is one of the AchieveType codes, and bg and sound are stored exactly
/// as passed in.
/// </summary>
public class AhieveTipClass
{
    public int id;
    public int bg;
    public string sound;

    public AhieveTipClass(int _id, int _bg, string _sound)
    {
        id = _id;
        bg = _bg;
        sound = _sound;
    }
}

/// <summary>
/// Names of the killer and the killed player for a kill broadcast. They are stored as given and not
/// checked for null or empty.
/// </summary>
public class BroadcastKillClass
{
    public string killer;
    public string beKiller;

    public BroadcastKillClass(string _killer,string _beKiller)
    {
        killer = _killer;
        beKiller = _beKiller;
    }
}

/// <summary>
/// Codes fall in ranges: 1-9 kill streaks, 16-19 multi-kills, 20-21 multiplayer results. 10-15 are
/// unassigned, so a new code must not reuse an existing value.
/// </summary>
public class AchieveType
{
    #region 连杀
    // <summary>
    // 第一滴血
    // </summary>
    public const int FirstBlood = 1;
    // <summary>
    // 大杀特杀
    // </summary>
    public const int BigKill = 2;
    // <summary>
    // 规则游戏
    // </summary>
    public const int RuleGame = 3;
    // <summary>
    // 多项杀戮
    // </summary>
    public const int KillMore = 4;
    // <summary>
    // 势不可挡
    // </summary>
    public const int NoOneStop = 5;
    // <summary>
    // 杀人机器
    // </summary>
    public const int KillMachine = 6;
    // <summary>
    // 起死回生
    // </summary>
    public const int DeathRoll = 7;
    // <summary>
    // 强大元神
    // </summary>
    public const int DeamonCome = 8;
    // <summary>
    // 不可思议
    // </summary>
    public const int HolyShit = 9;
    #endregion
    #region 多杀
    // <summary>
    // 双杀
    // </summary>
    public const int DoubleKill = 16;
    // <summary>
    // 三杀
    // </summary>
    public const int TripleKill = 17;
    // <summary>
    // 四杀
    // </summary>
    public const int CrazyKilling = 18;
    // <summary>
    // 弹射
    // </summary>
    public const int Ballistic = 19;
    #endregion
    #region 多人模式
    // <summary>
    // 抢攻成功
    // </summary>
    public const int PreemptSuccess = 20;
    // <summary>
    // 防守成功
    // </summary>
    public const int DefensiveSuccess = 21;
    #endregion
}
