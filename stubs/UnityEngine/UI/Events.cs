// Stand-in for Unity's UnityEngine.Events (UnityEvent, UnityEvent<T0>, UnityAction): runtime listeners kept in a list and invoked in order.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events;

public delegate void UnityAction();
public delegate void UnityAction<T0>(T0 arg0);

public abstract class UnityEventBase
{
    private readonly List<Delegate> m_Listeners = new List<Delegate>();

    internal void AddCall(Delegate call) { if (call != null) m_Listeners.Add(call); }
    internal void RemoveCall(Delegate call) { if (call != null) m_Listeners.RemoveAll(d => d.Equals(call)); }
    // Invoke runs over a snapshot, so listeners added or removed during a call take effect next time.
    internal Delegate[] Snapshot() => m_Listeners.ToArray();

    public void RemoveAllListeners() => m_Listeners.Clear();
}

public class UnityEvent : UnityEventBase
{
    public void AddListener(UnityAction call) => AddCall(call);
    public void RemoveListener(UnityAction call) => RemoveCall(call);
    public void Invoke() { foreach (var d in Snapshot()) ((UnityAction)d)(); }
}

public class UnityEvent<T0> : UnityEventBase
{
    public void AddListener(UnityAction<T0> call) => AddCall(call);
    public void RemoveListener(UnityAction<T0> call) => RemoveCall(call);
    public void Invoke(T0 arg0) { foreach (var d in Snapshot()) ((UnityAction<T0>)d)(arg0); }
}
