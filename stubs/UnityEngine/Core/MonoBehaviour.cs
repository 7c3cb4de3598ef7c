// Stand-in for Unity's MonoBehaviour (UnityEngine): messages found by name, life cycle state, coroutines, Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
    internal enum Msg { Awake, OnEnable, Start, Update, LateUpdate, OnGUI, OnDisable, OnDestroy, Count }
    static readonly Dictionary<Type, MethodInfo[]> msgCache = new();
    const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    internal bool awoken, started, enabledState, removing;
    MethodInfo[] msgs;

    internal bool Has(Msg m) => (msgs ??= Messages(GetType()))[(int)m] != null;

    static MethodInfo[] Messages(Type type)
    {
        if (msgCache.TryGetValue(type, out var r)) return r;
        r = new MethodInfo[(int)Msg.Count];
        for (int i = 0; i < r.Length; i++) r[i] = FindMethod(type, ((Msg)i).ToString());
        return msgCache[type] = r;
    }

    internal static MethodInfo FindMethod(Type type, string name)
    {
        for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (var m in t.GetMethods(AnyInstance))
                if (m.Name == name && m.GetParameters().Length == 0 && !m.ContainsGenericParameters) return m;
        return null;
    }

    /// <summary>Calls a message; an exception is logged (as Unity does) and the caller goes on.</summary>
    internal void Send(Msg m)
    {
        if (!Has(m)) return;
        var r = Call(msgs[(int)m]);
        // Any message that returns an IEnumerator is started as a coroutine here, Awake and Update
        // included, while Unity runs only some messages, such as Start, as coroutines and reports
        // an error for Update.
        if (r is IEnumerator e) StartCoroutine(e);
    }

    internal object Call(MethodInfo mi)
    {
        try { return mi.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null); }
        catch (Exception ex) { Debug.LogException(ex); return null; }
    }

    internal override void RefreshState()
    {
        if (destroyed || go == null || EngineLoop.suppressLifecycle > 0 || go.IsAsset) return;
        if (!removing && !awoken && go.activeInHierarchy)
        {
            awoken = true;
            Send(Msg.Awake);
            if (destroyed) return;
        }
        bool active = go.activeInHierarchy;
        bool want = !removing && awoken && enabledFlag && active;
        if (want && !enabledState) { enabledState = true; Send(Msg.OnEnable); }
        else if (!want && enabledState) { enabledState = false; Send(Msg.OnDisable); }
        if (!active || removing) EngineLoop.StopCoroutines(this, null);
    }

    // ---- coroutines ----
    public Coroutine StartCoroutine(IEnumerator routine) => StartCoroutine(routine, null);
    public Coroutine StartCoroutine(string methodName)
    {
        var mi = FindMethod(GetType(), methodName);
        if (mi == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
        return Call(mi) is IEnumerator e ? StartCoroutine(e, methodName) : null;
    }
    Coroutine StartCoroutine(IEnumerator routine, string methodName)
    {
        if (routine == null) throw new NullReferenceException("routine is null");
        if (destroyed || go == null || !go.activeInHierarchy || go.IsAsset)
        {
            Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
            return null;
        }
        var c = new Coroutine { owner = this, methodName = methodName };
        c.stack.Push(routine);
        EngineLoop.coroutines.Add(c);
        EngineLoop.Step(c);
        return c;
    }
    public void StopCoroutine(string methodName) => EngineLoop.StopCoroutines(this, c => c.methodName == methodName);
    public void StopAllCoroutines() => EngineLoop.StopCoroutines(this, null);

    // ---- Invoke ----
    public void Invoke(string methodName, float time) =>
        EngineLoop.invokes.Add(new EngineLoop.InvokeEntry { owner = this, method = methodName, due = Time.time + time });
    public void CancelInvoke() => EngineLoop.invokes.RemoveAll(e => ReferenceEquals(e.owner, this));
    public void CancelInvoke(string methodName) => EngineLoop.invokes.RemoveAll(e => ReferenceEquals(e.owner, this) && e.method == methodName);
}
