/*
 * Plain data holders for a 5v5 tower mode: team constants, team totals with flag towers keyed by
 * int, member scores and read state, and carrier-tower progress for each camp. There is no
 * behaviour. flagTowerData and carriers start empty.
 */
using System.Collections.Generic;

public class Tower5v5TeamType
{
    public static readonly int RED = 1;
    public static readonly int BLUE = 0;
}

public class Tower5v5TeamData
{
    public int camp;
    public int kills;
    public int dies;
    /// <summary>
    /// members, guardTowers and baseTowers start null and must be assigned before use.
    /// </summary>
    public List<int> members;
    public List<int> guardTowers;
    public List<int> baseTowers;
    public int res;

    public Dictionary<int, FlagTowerData> flagTowerData = new Dictionary<int, FlagTowerData>();
}

public class FlagTowerData
{
    public int area_id;
    public int seize;
    public int playerCount;
}

public class Tower5v5MemberData
{
    public int camp;
    public int gid;
    public int roleId;
    public int type;
    public string roleName;
    public int roleLv;

    public int btscore;
    public int killNum;
    public int dieNum;
    public int assistNum;

    //玩家的读条
    public bool isRead;
    public int readTower;
    public int beginReadTime;
    public int lastReadTime;
}

public class Tower5v5CarrierTowerData
{
    public int id;
    public int protoId;
    public int occupyCamp;

    public int initProgress;
    public int redProgress;
    public int blueProgress;
    public bool reading;

    public List<int> carriers = new List<int>();
    public string[] carrierRedParams;
    public string[] carrierBlueParams;
    public string[] carrierGrayParams;
}
