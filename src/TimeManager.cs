/*
 * Keeps the client's estimate of server time in two forms. One is a millisecond tick that wraps at
 * 2,000,000,000, made from a measured offset to the local real-time clock. The other is a second
 * count, anchored by heartbeats or SetServerSec and advanced by elapsed real time. The constructor
 * registers the tick-check and heartbeat listeners, so they start updating this state once
 * Instance is first read. Helpers turn server seconds into local hours of day and week, and
 * compare ticks across the wrap.
 */
using System.Collections.Generic;
using UnityEngine;
using Engine;
using LuaFramework;

/** 
 * 时间管理类
 */

public class TimeManager
{

    int m_DeltaTick;

    int m_AdjuestServerSec;
    float m_AdjustTime;

    int m_TimeZone = 8;  // 东八区

    /// <summary>
    /// Filled with CHECK_COUNT zeros in the constructor, since a List made with only a capacity has
    /// Count 0 and indexing it by m_CurIndex would throw.
    /// </summary>
    private List<int> m_DeltaTickArray = new List<int>(CHECK_COUNT);
    public bool m_IsChecking = false;
    public int m_CurIndex = 0;

    const int CHECK_COUNT = 9;

    public static TimeManager Instance
    {
        get
        {
            if (instance == null)
                instance = new TimeManager();
            return instance;
        }
    }

    public static TimeManager GetInstance()
    {
        return Instance;
    }

    public TimeManager()
    {
        this.AddListener();
        
        for(int i = 0; i < CHECK_COUNT ; ++i)
        {
            m_DeltaTickArray.Add(0);
        }
    }

    public void Initialize()
    {
        
    }

    private void LifeCycleCallBack(string msg)
    {
    }

    public int ServerTick
    {
        get
        {
            // Example: 1,200 ms since startup plus an offset of 49,400 gives 50,600. Values at or
            // above 2,000,000,000 are wrapped back by that amount.
            int tick =  (int)(Time.realtimeSinceStartup * 1000) + m_DeltaTick;
            if (tick >= 2000000000)
            {
                return tick - 2000000000;
            }
            else
            {
                return tick;
            }
            
        }
    }

    public int ServerSec
    {
        // Before any heartbeat or SetServerSec, both fields are 0 and this is just whole seconds
        // since startup.
        get { return m_AdjuestServerSec + (int)(Time.realtimeSinceStartup - m_AdjustTime); }
    }

    public double ServerTimestamp
    {
        get{
            // Each read calls into Lua and unboxes the first result, which must be a double.
            object[] param = LuaHelper.GetLuaManager().CallFunction("Time.getServerTime");
            return (double)param[0];
        }
    }

    static TimeManager instance;



    public string GetDayName()
    {
        // Uses the device clock and current culture, not server time.
        return System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(System.DateTime.Now.DayOfWeek);
    }



    /// <summary>
    /// 取得当前时间
    /// </summary>
    public float HourOfDay()
    {
        return HourOfDay(ServerSec);
    }

    public float HourOfDay(int unixtime)
    {
        // Example: unixtime 0 gives (0 + 28800) % 86400 / 3600 = 8.0.
        float time = (unixtime + m_TimeZone * 3600) % 86400 / 3600f;
        return time;
    }


    public float HourOfWeek()
    {
        return HourOfWeek(ServerSec);
    }

    /// <summary>
    /// Example: unixtime 0 gives (259200 + 28800) % 604800 / 3600 = 80 hours, which is Thursday
    /// 08:00 counted from Monday 00:00.
    /// </summary>
    public float HourOfWeek(int unixtime)
    {
        // 1970-01-01 是周四，加上3天的偏差，对齐到周一
        float time = ((unixtime + 24 * 3600 * 3) + m_TimeZone * 3600) % 604800 / 3600f;
        return time;
    }

   

    public int GetDiffTick(int lTick, int rTick)
    {
        // A gap beyond half the wrap range is taken as crossing the wrap. For example, lTick 100
        // and rTick 1,999,999,900 give -1,999,999,800, which is corrected to 200.
        int tickLeft = lTick - rTick;
        if (tickLeft > 1000000000)
        {
            return tickLeft - 2000000000;
        }
        if (tickLeft < -1000000000)
        {
            return tickLeft + 2000000000;
        }
        return tickLeft;
    }

    int m_SecOfDay;


    /// <summary>
    /// 获取时间到当前的时间相差秒数
    /// </summary>
    public int GetGapTimeSec(int targetTime, int isTomorrow = 0)
    {
        // Example: target hour 5 at local 10:00 (36000 s) has passed, so the result is 86400 -
        // 36000 + 18000 = 68400. A nonzero isTomorrow pushes targetSec to 86400 or more, so the
        // first branch applies.
        int targetSec = targetTime * 60 * 60 + (isTomorrow == 0 ? 0 : 24 * 3600);
        m_SecOfDay = (ServerSec + m_TimeZone * 3600) % 86400;
        if (targetSec - m_SecOfDay > 0)
            return targetSec - m_SecOfDay;

        return 24 * 3600 - m_SecOfDay + targetSec;
    }

    public float GetDiffTime(int tick)
    {
        int sec = GetDiffTick(ServerTick, tick);
        return sec / 1000f;
    }

    public void DoServerTickCheck(int lastServerTick = 0)
    {
        var proto = new Proto_C2S_Scene_Tick_check();
        proto.csend = (int)(Time.realtimeSinceStartup * 1000);
        proto.ssend = lastServerTick;
        NetManager.Instance.SendMessage(proto);
    }

    public void DoSeverTickCheckNew(int lastServerTick = 0)
    {
        
        var tickCheck = new SprotoType.cs_tick_check.request();
        tickCheck.client_sec = (long)(Time.realtimeSinceStartup * 1000);
        tickCheck.server_sec = lastServerTick;
        NetSender.Send<Protocol.cs_tick_check>(tickCheck, (Sproto.SprotoTypeBase cb) => {
            
            var data = cb as SprotoType.cs_tick_check.response;
            int tick = (int)(Time.realtimeSinceStartup * 1000);
            // Offset = server time minus client send time minus half the round trip. For example,
            // sent at 1,000, server 50,500 and received at 1,200 give 50,500 - 1,000 - 100 =
            // 49,400.
            m_DeltaTickArray[m_CurIndex] = (int)data.server_sec - (int)data.client_sec - (tick - (int)data.client_sec) / 2;
            
                m_DeltaTick = (int)data.server_sec - (int)data.client_sec - (tick - (int)data.client_sec) / 2;

            Debug.LogError(string.Format("********发送 -> 接受时间:{0},   {1},   DeltaTick {2}, ServerTick {3}", tick - data.client_sec, data.server_sec, m_DeltaTick,  ServerTick));

        });
    }

    private void AddListener()
    {
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Scene_Tick_check, On_S2C_Scene_Tick_check);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Scene_Tick_check_cmd, On_S2C_Scene_Tick_check_cmd);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Login_Heart, On_S2C_Login_Heart);
    }

    private void On_S2C_Scene_Tick_check(ProtoBase proto)
    {
        var data = proto as Proto_S2C_Scene_Tick_check;
        int tick = (int)(Time.realtimeSinceStartup * 1000);
        // Uses the same offset formula as the Sproto path; the newest sample also replaces
        // m_DeltaTick directly.
        m_DeltaTickArray[m_CurIndex] = data.ssend - data.csend - (tick - data.csend) / 2;

        m_DeltaTick = data.ssend - data.csend - (tick - data.csend) / 2;
    }

    private void On_S2C_Scene_Tick_check_cmd(ProtoBase proto)
    {
        DoServerTickCheck();
    }

    public int GetServerTime()
    {
        return m_AdjuestServerSec;
    }

    public void On_S2C_Login_Heart(ProtoBase proto)
    {
        Proto_S2C_Login_Heart msg = proto as Proto_S2C_Login_Heart;
        m_AdjustTime = Time.realtimeSinceStartup;
        m_AdjuestServerSec = msg.serverTime;
        Debug.Log("======================================================" + m_AdjuestServerSec);
    }

    public void SetServerSec(int sec)
    {
        m_AdjustTime = Time.realtimeSinceStartup;
        m_AdjuestServerSec = sec;
    }

    private void CalcDeltaTick()
    {
        // Sorting the nine samples and averaging indices 2 to 6 drops the two lowest and two
        // highest values. The sort reorders the list in place.
        m_DeltaTickArray.Sort();

        long sumTick = 0;

        for (int i = 2; i < 7; ++i)
        {
            sumTick += m_DeltaTickArray[i];
        }
        m_DeltaTick = (int)(sumTick / 5);

        m_IsChecking = false;
    }
}
