using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's global frame pump and timers. update, lateUpdate and onGUI run their handlers each
/// frame; AddTimer calls back every delay milliseconds until ClearTimer is given its id.
/// </summary>
public class GlobalTimer : SingletonMonoBehaviour<GlobalTimer>
{
    public delegate void UpdateCallBack(float dt);

    public UpdateCallBack update;
    public UpdateCallBack lateUpdate;
    public UpdateCallBack onGUI;

    private class Timer
    {
        public float interval;
        public float next;
        public Action callBack;
    }

    private int m_iTimerId = 0;
    private Dictionary<int, Timer> m_kTimers = new Dictionary<int, Timer>();

    /// <summary>
    /// Returns the timer's id, never 0, so 0 can stand for "no timer".
    /// </summary>
    public int AddTimer(long delay, Action callBack)
    {
        m_iTimerId++;
        Timer timer = new Timer();
        timer.interval = delay / 1000f;
        timer.next = Time.time + timer.interval;
        timer.callBack = callBack;
        m_kTimers[m_iTimerId] = timer;
        return m_iTimerId;
    }

    public void ClearTimer(int id)
    {
        m_kTimers.Remove(id);
    }

    void Update()
    {
        if (update != null)
        {
            update(Time.deltaTime);
        }
        List<int> ids = new List<int>(m_kTimers.Keys);
        foreach (int id in ids)
        {
            Timer timer;
            // A callback may clear this or another timer.
            if (m_kTimers.TryGetValue(id, out timer) && Time.time >= timer.next)
            {
                timer.next += timer.interval;
                if (timer.callBack != null)
                {
                    timer.callBack();
                }
            }
        }
    }

    void LateUpdate()
    {
        if (lateUpdate != null)
        {
            lateUpdate(Time.deltaTime);
        }
    }

    void OnGUI()
    {
        if (onGUI != null)
        {
            onGUI(Time.deltaTime);
        }
    }
}
