using System.Collections.Generic;

/// <summary>
/// Calls OnTick on every registered ITick once a frame, in the order they were added. A tick
/// added or removed during a frame takes effect from the next one.
/// </summary>
public class TickManager : Singleton<TickManager>
{
    private List<ITick> m_kTicks = new List<ITick>();
    private List<ITick> m_kRunning = new List<ITick>();

    public static TickManager instance
    {
        get { return Instance; }
    }

    public void AddTick(ITick tick)
    {
        if (tick != null && !m_kTicks.Contains(tick))
        {
            m_kTicks.Add(tick);
        }
    }

    public void RemoveTick(ITick tick)
    {
        m_kTicks.Remove(tick);
    }

    public void Tick(float dt)
    {
        m_kRunning.Clear();
        m_kRunning.AddRange(m_kTicks);
        for (int i = 0; i < m_kRunning.Count; i++)
        {
            // A tick removed by an earlier one in this frame is skipped.
            if (m_kTicks.Contains(m_kRunning[i]))
            {
                m_kRunning[i].OnTick(dt);
            }
        }
    }
}
