using System.Collections.Generic;

/// <summary>
/// Runs a call on the next tick instead of now, e.g. to finish a download callback outside the
/// loader's own call stack.
/// </summary>
public class DelayUpdate : ITick
{
    public delegate void DELAY_CALL(params object[] list);

    private List<KeyValuePair<DELAY_CALL, object[]>> m_kCalls = new List<KeyValuePair<DELAY_CALL, object[]>>();

    public void CallLater(DELAY_CALL func, params object[] list)
    {
        if (m_kCalls.Count == 0)
        {
            Singleton<TickManager>.Instance.AddTick(this);
        }
        m_kCalls.Add(new KeyValuePair<DELAY_CALL, object[]>(func, list));
    }

    public void OnTick(float dt)
    {
        List<KeyValuePair<DELAY_CALL, object[]>> calls = m_kCalls;
        m_kCalls = new List<KeyValuePair<DELAY_CALL, object[]>>();
        Singleton<TickManager>.Instance.RemoveTick(this);
        foreach (var call in calls)
        {
            call.Key(call.Value);
        }
    }
}
