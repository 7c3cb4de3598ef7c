// Stand-in for Unity's Transform (UnityEngine): hierarchy and local/world transforms, no rendering.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component, IEnumerable
{
    internal Transform parentT;
    internal readonly List<Transform> children = new();
    internal Vector3 lp;
    internal Quaternion lr = Quaternion.identity;
    internal Vector3 ls = Vector3.one;

    public Transform parent { get => parentT; set => SetParent(value, true); }

    // local position storage is virtual so RectTransform can derive it from anchoredPosition
    internal virtual Vector3 GetLocalPos() => lp;
    internal virtual void SetLocalPos(Vector3 v) => lp = v;
    internal virtual void CopyLocalFrom(Transform s) { SetLocalPos(s.GetLocalPos()); lr = s.lr; ls = s.ls; }

    public Vector3 localPosition { get => GetLocalPos(); set => SetLocalPos(value); }
    public Quaternion localRotation { get => lr; set => lr = value; }
    public Vector3 localScale { get => ls; set => ls = value; }
    public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }

    public Vector3 position
    {
        get => parentT == null ? GetLocalPos() : parentT.PointToWorld(GetLocalPos());
        set => SetLocalPos(parentT == null ? value : parentT.PointToLocal(value));
    }
    public Quaternion rotation
    {
        get => parentT == null ? lr : QMul(parentT.rotation, lr);
        set => lr = parentT == null ? value : QMul(Conj(parentT.rotation), value);
    }
    public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
    /// <summary>
    /// Scales are multiplied per axis, ignoring rotation, so under a rotated parent with
    /// non-uniform scale this differs from Unity, which derives lossyScale from the world matrix.
    /// </summary>
    public Vector3 lossyScale => parentT == null ? ls : Mul(parentT.lossyScale, ls);

    public Vector3 forward { get => Rot(rotation, new Vector3(0, 0, 1)); set => rotation = Quaternion.LookRotation(value); }
    public Vector3 right => Rot(rotation, new Vector3(1, 0, 0));
    public Vector3 up => Rot(rotation, new Vector3(0, 1, 0));

    /// <summary>A point in this transform's local space, in world space.</summary>
    Vector3 PointToWorld(Vector3 p)
    {
        var v = GetLocalPos() + Rot(lr, Mul(ls, p));
        return parentT == null ? v : parentT.PointToWorld(v);
    }
    Vector3 PointToLocal(Vector3 w)
    {
        var v = (parentT == null ? w : parentT.PointToLocal(w)) - GetLocalPos();
        v = Rot(Conj(lr), v);
        return new Vector3(Div(v.x, ls.x), Div(v.y, ls.y), Div(v.z, ls.z));
    }

    public void LookAt(Transform target) => LookAt(target.position);
    public void LookAt(Vector3 worldPosition)
    {
        var d = worldPosition - position;
        if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d);
    }
    public void Rotate(Vector3 eulers) => lr = QMul(lr, Quaternion.Euler(eulers));
    public void Rotate(Vector3 axis, float angle) => lr = QMul(lr, Quaternion.AngleAxis(angle, axis));
    public void Translate(Vector3 translation) => position = position + Rot(rotation, translation);
    public void Translate(Vector3 translation, Space relativeTo) { if (relativeTo == Space.World) position = position + translation; else Translate(translation); }

    // ---- hierarchy ----
    public Transform root { get { var t = this; while (t.parentT != null) t = t.parentT; return t; } }
    public int childCount => children.Count;
    public bool IsChildOf(Transform parent) { for (var t = this; t != null; t = t.parentT) if (t == parent) return true; return false; }
    /// <summary>
    /// An index out of range throws ArgumentOutOfRangeException from the list here, while Unity
    /// throws its own "Transform child out of bounds" exception.
    /// </summary>
    public Transform GetChild(int index) => children[index];
    public IEnumerator GetEnumerator() { for (int i = 0; i < children.Count; i++) yield return children[i]; }

    public Transform Find(string n)
    {
        var t = this;
        foreach (var part in n.Split('/'))
        {
            if (part.Length == 0) continue;
            Transform next = null;
            foreach (var c in t.children) if (c.name == part) { next = c; break; }
            if (next == null) return null;
            t = next;
        }
        return t;
    }

    public void SetParent(Transform p) => SetParent(p, true);
    public void SetParent(Transform p, bool worldPositionStays)
    {
        if (ReferenceEquals(p, parentT)) return;
        for (var t = p; t != null; t = t.parentT)
            if (ReferenceEquals(t, this)) { Debug.LogError("Cannot parent a Transform to itself or to one of its children."); return; }
        bool wasLive = go.LiveInScene;
        Vector3 wp = default, wsc = default; Quaternion wr = default;
        if (worldPositionStays) { wp = position; wr = rotation; wsc = lossyScale; }
        if (parentT != null) parentT.children.Remove(this); else EngineLoop.roots.Remove(go);
        parentT = p;
        if (p != null) p.children.Add(this); else EngineLoop.roots.Add(go);
        if (worldPositionStays)
        {
            rotation = wr;
            if (p != null) { var ps = p.lossyScale; ls = new Vector3(Div(wsc.x, ps.x), Div(wsc.y, ps.y), Div(wsc.z, ps.z)); }
            else ls = wsc;
            position = wp;
        }
        if (wasLive != go.LiveInScene) go.RefreshSubtree();
    }

    /// <summary>
    /// A root transform always reports index 0 here and SetSiblingIndex leaves it alone, while
    /// Unity orders root objects within their scene.
    /// </summary>
    public int GetSiblingIndex() => parentT == null ? 0 : parentT.children.IndexOf(this);
    public void SetSiblingIndex(int index)
    {
        if (parentT == null) return;
        var l = parentT.children;
        l.Remove(this);
        l.Insert(Math.Clamp(index, 0, l.Count), this);
    }
    public void SetAsFirstSibling() => SetSiblingIndex(0);
    public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

    // ---- small maths kept here so the hierarchy does not depend on optional Math members ----
    static float Div(float a, float b) => b == 0f ? 0f : a / b;
    static Vector3 Mul(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
    static Quaternion Conj(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
    static Quaternion QMul(Quaternion a, Quaternion b) => new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
        a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    static Vector3 Rot(Quaternion q, Vector3 v)
    {
        // v' = v + 2w(u x v) + 2u x (u x v), u = (x, y, z)
        float cx = q.y * v.z - q.z * v.y, cy = q.z * v.x - q.x * v.z, cz = q.x * v.y - q.y * v.x;
        return new Vector3(
            v.x + 2f * (q.w * cx + q.y * cz - q.z * cy),
            v.y + 2f * (q.w * cy + q.z * cx - q.x * cz),
            v.z + 2f * (q.w * cz + q.x * cy - q.y * cx));
    }
}

public enum Space { World = 0, Self = 1 }
