/*
 * Repeating timer that calls a callback each time accumulated late-update time reaches an
 * interval, and calls an optional end callback when stopped. BeginTimerForCsharp subscribes
 * OnUpdate to GlobalTimer.lateUpdate and StopTimer unsubscribes it, so each Begin pairs with one
 * Stop; a second Begin without a Stop subscribes OnUpdate twice.
 */
using UnityEngine;

public class CSharpTimer
{
    private float m_timeIndex;
    private float m_interval; //间隔
    private CALL_BACK m_timeCallBackForCsharp;
    private CALL_BACK m_timerEndCallBackForCsharp;

    public delegate void CALL_BACK();

    public CSharpTimer()
    {

    }

    public void BeginTimerForCsharp(float interval, CALL_BACK timerCallBack = null, CALL_BACK timerEndCallBack = null)
    {
        m_timeCallBackForCsharp = timerCallBack;
        m_timerEndCallBackForCsharp = timerEndCallBack;
        m_timeIndex = 0.0f;

        // An interval within ±0.00001 becomes 1 second. Any interval up to one frame's deltaTime,
        // negatives included, becomes that deltaTime, so the callback fires about once per frame.
        if (interval >= -0.00001f && interval <= 0.00001f)
        {
            m_interval = 1; //interval为0 表示1秒执行一次，转化为m_interval
        }
        else
        {
            m_interval = interval;
            if (m_interval <= Time.deltaTime) //判断是否小于deltaTime
            {
                m_interval = Time.deltaTime;  //如果间隔时间小于一帧的执行时间 这时间间隔设置为 一帧的执行时间 表示每帧都执行
            }
        }

        SingletonMonoBehaviour<GlobalTimer>.Instance.lateUpdate += OnUpdate;
    }

    public void StopTimer()
    {
        SingletonMonoBehaviour<GlobalTimer>.Instance.lateUpdate -= OnUpdate; //注销函数
        m_timeIndex = 0.0f;
        m_interval = 0.0f;

        if (m_timerEndCallBackForCsharp != null)
        {
            m_timerEndCallBackForCsharp(); //回调函数
        }
    }

    private void OnUpdate(float dt)
    {
        //累积时间
        m_timeIndex += dt;
        if (m_timeIndex >= m_interval)
        {
            if (m_timeCallBackForCsharp != null)
            {
                m_timeCallBackForCsharp();
            }

            // Resets to zero instead of subtracting, so overshoot is lost: with interval 1 and a
            // tick at 1.02, the next call comes at least 1 second later rather than 0.98.
            m_timeIndex = 0;
        }
    }

    /// <summary>
    /// Unsubscribes OnLuaUpdate, not OnUpdate, and calls no end callback.
    /// </summary>
    public void StopLuaTimer()
    {
        SingletonMonoBehaviour<GlobalTimer>.Instance.lateUpdate -= OnLuaUpdate; //注销函数
        m_timeIndex = 0.0f;
        m_interval = 0.0f;
    }

    public void OnLuaUpdate(float dt)
    {

    }
}
