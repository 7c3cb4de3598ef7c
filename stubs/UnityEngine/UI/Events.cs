// Stand-in for Unity's UnityEngine.Events (UnityEvent, UnityEvent<T0>, UnityAction): the persistent listeners a prefab holds, then the runtime ones, invoked in order.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events;

public delegate void UnityAction();
public delegate void UnityAction<T0>(T0 arg0);

public abstract class UnityEventBase
{
    private readonly List<Delegate> m_Listeners = new List<Delegate>();
    private readonly List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

    internal void AddCall(Delegate call) { if (call != null) m_Listeners.Add(call); }
    internal void RemoveCall(Delegate call) { if (call != null) m_Listeners.RemoveAll(d => d.Equals(call)); }
    // Invoke runs over a snapshot, so listeners added or removed during a call take effect next time.
    internal Delegate[] Snapshot() => m_Listeners.ToArray();

    // Persistent listeners stay: only the runtime ones go.
    public void RemoveAllListeners() => m_Listeners.Clear();

    internal void AddPersistentCall(Object target, MethodInfo method, object[] argument) =>
        m_PersistentCalls.Add(new PersistentCall { target = target, method = method, argument = argument });

    // The persistent calls run first, each with its set argument, or with the event's own (args) when none is set.
    internal void InvokePersistent(object[] args)
    {
        foreach (var call in m_PersistentCalls.ToArray())
        {
            if (call.target == null) continue;   // a destroyed target is skipped
            object[] a = call.method.GetParameters().Length == 0 ? null : call.argument ?? args;
            call.method.Invoke(call.target, BindingFlags.DoNotWrapExceptions, null, a, null);
        }
    }

    // Instantiate's copy: the persistent calls with their targets and arguments mapped into the copy (remap), no runtime listeners.
    internal UnityEventBase CopyPersistent(Func<object, object> remap)
    {
        var copy = (UnityEventBase)Activator.CreateInstance(GetType(), true);
        foreach (var call in m_PersistentCalls)
            copy.AddPersistentCall((Object)remap(call.target), call.method, call.argument == null ? null : new[] { remap(call.argument[0]) });
        return copy;
    }

    private sealed class PersistentCall
    {
        public Object target;
        public MethodInfo method;
        public object[] argument;
    }
}

public class UnityEvent : UnityEventBase
{
    public void AddListener(UnityAction call) => AddCall(call);
    public void RemoveListener(UnityAction call) => RemoveCall(call);
    public void Invoke() { InvokePersistent(null); foreach (var d in Snapshot()) ((UnityAction)d)(); }
}

public class UnityEvent<T0> : UnityEventBase
{
    public void AddListener(UnityAction<T0> call) => AddCall(call);
    public void RemoveListener(UnityAction<T0> call) => RemoveCall(call);
    public void Invoke(T0 arg0) { InvokePersistent(new object[] { arg0 }); foreach (var d in Snapshot()) ((UnityAction<T0>)d)(arg0); }
}
