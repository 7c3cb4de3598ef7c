// Stand-in only (not Unity API): the frame loop that drives the life cycle, coroutines, Invoke timers and deferred Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class EngineLoop
{
    internal static readonly List<GameObject> roots = new();
    internal static readonly List<Coroutine> coroutines = new();
    internal static readonly List<InvokeEntry> invokes = new();
    static readonly List<(Object obj, float due)> pendingDestroy = new();
    internal static int suppressLifecycle;
    static int frame;

    internal sealed class InvokeEntry { public MonoBehaviour owner; public string method; public float due; }

    /// <summary>The scene's root objects (asset hierarchies excluded).</summary>
    public static IEnumerable<GameObject> RootObjects => roots.Where(g => !g.destroyed && !g.assetFlag).ToArray();

    /// <summary>Active scene objects, depth first from the roots, in creation/sibling order.</summary>
    internal static IEnumerable<GameObject> ActiveSceneObjects()
    {
        var stack = new Stack<Transform>();
        for (int i = roots.Count - 1; i >= 0; i--)
            if (!roots[i].assetFlag && roots[i].activeFlag && !roots[i].destroyed) stack.Push(roots[i].tr);
        while (stack.Count > 0)
        {
            var t = stack.Pop();
            yield return t.go;
            for (int i = t.children.Count - 1; i >= 0; i--)
                if (t.children[i].go.activeFlag && !t.children[i].go.assetFlag) stack.Push(t.children[i]);
        }
    }

    /// <summary>One frame: time, Start, Update (+EngineUpdate), trigger contacts, Invoke, coroutines, LateUpdate, OnGUI, end of frame, Destroy.</summary>
    public static void RunFrame()
    {
        int fps = Application.targetFrameRate;
        // Time advances by a fixed step of 1/targetFrameRate seconds each frame, or 1/30 when the
        // rate is zero or negative, whereas Unity measures the real time between frames.
        Time.Advance(1f / (fps <= 0 ? 30 : fps));
        frame++;
        var comps = new List<Component>();
        foreach (var go in ActiveSceneObjects().ToArray()) comps.AddRange(go.components);

        foreach (var c in comps)
            if (c is MonoBehaviour mb && !mb.started && mb.enabledState && Live(mb))
            {
                mb.started = true;
                mb.Send(MonoBehaviour.Msg.Start);
            }
        // No FixedUpdate is sent anywhere in this loop, unlike Unity, which calls it on its fixed
        // physics step.
        foreach (var c in comps)
        {
            if (!Live(c)) continue;
            if (c is MonoBehaviour mb) { if (mb.started && mb.enabledState) mb.Send(MonoBehaviour.Msg.Update); }
            else if (c.EngineEnabled)
            {
                try { c.EngineUpdate(Time.deltaTime); }
                catch (Exception ex) { Debug.LogException(ex); }
            }
        }
        // Trigger contacts come from overlapping bounds here, checked between Update and
        // LateUpdate with no Rigidbody needed and only OnTriggerEnter sent; Unity finds them in
        // its physics step, needs a Rigidbody on one side and also sends OnTriggerStay and
        // OnTriggerExit.
        Triggers(comps);
        RunInvokes();
        foreach (var co in coroutines.ToArray())
        {
            if (co.done || co.wait is WaitForEndOfFrame || co.stepFrame == frame) continue;
            bool ready = co.wait switch
            {
                WaitForSeconds => Time.time >= co.resumeAt,
                Coroutine other => other.done,
                CustomYieldInstruction cy => !cy.keepWaiting,
                _ => true,
            };
            if (ready) Step(co);
        }
        foreach (var c in comps)
            if (c is MonoBehaviour mb && mb.started && mb.enabledState && Live(mb)) mb.Send(MonoBehaviour.Msg.LateUpdate);
        // OnGUI for the frame's input event, if one is pending, then for the repaint (Event.current), as Unity sends each.
        for (bool input = Event.Pending; ; input = false)
        {
            foreach (var c in comps)
                if (c is MonoBehaviour mb && mb.started && mb.enabledState && Live(mb)) mb.Send(MonoBehaviour.Msg.OnGUI);
            if (!input) break;
            Event.Consume();
        }
        foreach (var co in coroutines.ToArray())
            if (!co.done && co.wait is WaitForEndOfFrame) Step(co);
        coroutines.RemoveAll(co => co.done);
        for (int guard = 0; guard < 100; guard++)
        {
            var due = pendingDestroy.Where(p => p.due <= Time.time).ToList();
            if (due.Count == 0) break;
            pendingDestroy.RemoveAll(p => p.due <= Time.time);
            foreach (var p in due) DestroyNow(p.obj);
        }
        Input.EndFrame();
    }

    static HashSet<(Collider, Collider)> contacts = new();

    /// <summary>Trigger contacts: when the boxes of two enabled colliders, one a trigger, start to overlap, OnTriggerEnter(the other) goes to the behaviours of both objects.</summary>
    static void Triggers(List<Component> comps)
    {
        var cols = comps.OfType<Collider>().Where(c => c.enabled && Live(c)).ToArray();
        var now = new HashSet<(Collider, Collider)>();
        for (int i = 0; i < cols.Length; i++)
            for (int j = i + 1; j < cols.Length; j++)
                if ((cols[i].isTrigger || cols[j].isTrigger) && cols[i].go != cols[j].go && cols[i].bounds.Intersects(cols[j].bounds)) now.Add((cols[i], cols[j]));
        foreach (var (a, b) in now.Where(p => !contacts.Contains(p)).ToArray())
        {
            TriggerEnter(a, b);
            TriggerEnter(b, a);
        }
        contacts = now;
    }

    static void TriggerEnter(Collider self, Collider other)
    {
        foreach (var mb in self.go.components.OfType<MonoBehaviour>().Where(m => m.enabledState && Live(m)).ToArray())
            if (mb.GetType().GetMethod("OnTriggerEnter", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(Collider) }, null) is MethodInfo mi)
            {
                try { mi.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, new object[] { other }, null); }
                catch (Exception ex) { Debug.LogException(ex); }
            }
    }

    static bool Live(Component c) => !c.destroyed && c.go != null && !c.go.destroyed && c.go.activeInHierarchy;

    static void RunInvokes()
    {
        foreach (var e in invokes.Where(e => e.due <= Time.time).OrderBy(e => e.due).ToArray())
        {
            if (!invokes.Remove(e) || !Object.Alive(e.owner)) continue;
            var mi = MonoBehaviour.FindMethod(e.owner.GetType(), e.method);
            if (mi == null) Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
            else e.owner.Call(mi);
        }
    }

    /// <summary>Runs a coroutine until its next yield; nested IEnumerators run inside it.</summary>
    internal static void Step(Coroutine c)
    {
        c.wait = null;
        c.stepFrame = frame;
        while (!c.done)
        {
            if (c.stack.Count == 0) { c.done = true; return; }
            var e = c.stack.Peek();
            bool moved;
            try { moved = e.MoveNext(); }
            catch (Exception ex) { Debug.LogException(ex); c.done = true; return; }
            if (c.done) return;
            if (!moved) { c.stack.Pop(); continue; }
            var y = e.Current;
            if (y is IEnumerator ie && y is not CustomYieldInstruction) { c.stack.Push(ie); continue; }
            c.wait = y;
            if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
            return;
        }
    }

    internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> match)
    {
        foreach (var c in coroutines)
            if (ReferenceEquals(c.owner, owner) && !c.done && (match == null || match(c))) c.done = true;
    }

    internal static void ScheduleDestroy(Object obj, float due)
    {
        if (!pendingDestroy.Any(p => ReferenceEquals(p.obj, obj) && p.due <= due)) pendingDestroy.Add((obj, due));
    }

    /// <summary>Removes an object now: OnDisable then OnDestroy on the behaviours it holds, then it reads as null.</summary>
    internal static void DestroyNow(Object obj)
    {
        if (!Object.Alive(obj)) return;
        if (obj is GameObject go)
        {
            var all = new List<GameObject>();
            Gather(go.tr, all);
            var comps = all.SelectMany(g => g.components).ToArray();
            foreach (var c in comps) if (c is MonoBehaviour mb) { mb.removing = true; mb.RefreshState(); }
            foreach (var c in comps) Finish(c);
            var t = go.tr;
            if (t.parentT != null) t.parentT.children.Remove(t); else roots.Remove(go);
            foreach (var g in all) g.destroyed = true;
        }
        else if (obj is Transform) Debug.LogError("Destroying the transform component is not allowed.");
        else if (obj is Component comp)
        {
            if (comp is MonoBehaviour mb) { mb.removing = true; mb.RefreshState(); }
            Finish(comp);
            comp.go?.components.Remove(comp);
        }
        else obj.destroyed = true;
    }

    static void Gather(Transform t, List<GameObject> all)
    {
        all.Add(t.go);
        foreach (var ch in t.children) Gather(ch, all);
    }

    static void Finish(Component c)
    {
        if (c.destroyed) return;
        if (c is MonoBehaviour mb)
        {
            StopCoroutines(mb, null);
            invokes.RemoveAll(e => ReferenceEquals(e.owner, mb));
            if (mb.awoken) mb.Send(MonoBehaviour.Msg.OnDestroy);
        }
        try { c.EngineOnDestroy(); }
        catch (Exception ex) { Debug.LogException(ex); }
        c.destroyed = true;
    }

    /// <summary>Destroys every scene object immediately and resets Time (between test runs).</summary>
    public static void Reset()
    {
        foreach (var g in roots.Where(g => !g.assetFlag).ToArray()) DestroyNow(g);
        pendingDestroy.Clear();
        coroutines.Clear();
        invokes.Clear();
        contacts.Clear();
        suppressLifecycle = 0;
        Time.Reset();
    }
}
