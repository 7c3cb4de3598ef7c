// Stand-in for Unity's Mesh and CombineInstance (UnityEngine): vertex data kept in arrays, no GPU upload.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public struct CombineInstance
{
    public Mesh mesh { get; set; }
    public int subMeshIndex { get; set; }
}

public sealed class Mesh : Object
{
    Vector3[] v = new Vector3[0], n = new Vector3[0];
    Vector4[] t = new Vector4[0];
    Vector2[] u = new Vector2[0], u2 = new Vector2[0];
    Color[] c = new Color[0];
    Color32[] c32 = new Color32[0];
    BoneWeight[] bw = new BoneWeight[0];
    Matrix4x4[] bp = new Matrix4x4[0];
    List<int[]> subs = new List<int[]> { new int[0] };

    public Mesh() { name = ""; }

    static T[] Copy<T>(T[] a) => a == null ? new T[0] : (T[])a.Clone();

    public Vector3[] vertices { get => Copy(v); set => v = Copy(value); }
    public Vector3[] normals { get => Copy(n); set => n = Copy(value); }
    public Vector4[] tangents { get => Copy(t); set => t = Copy(value); }
    public Vector2[] uv { get => Copy(u); set => u = Copy(value); }
    public Vector2[] uv2 { get => Copy(u2); set => u2 = Copy(value); }
    public Color[] colors { get => Copy(c); set => c = Copy(value); }
    public Color32[] colors32 { get => Copy(c32); set => c32 = Copy(value); }
    public BoneWeight[] boneWeights { get => Copy(bw); set => bw = Copy(value); }
    public Matrix4x4[] bindposes { get => Copy(bp); set => bp = Copy(value); }
    public int vertexCount => v.Length;
    public int subMeshCount => subs.Count;

    // All submeshes' indices in one array; setting it makes one submesh.
    public int[] triangles
    {
        get { var all = new List<int>(); foreach (var s in subs) all.AddRange(s); return all.ToArray(); }
        set => subs = new List<int[]> { Copy(value) };
    }

    public int[] GetTriangles(int submesh)
    {
        if (submesh < 0 || submesh >= subs.Count) throw new IndexOutOfRangeException("submesh " + submesh);
        return Copy(subs[submesh]);
    }

    public void Clear()
    {
        v = new Vector3[0]; n = new Vector3[0]; t = new Vector4[0]; u = new Vector2[0]; u2 = new Vector2[0];
        c = new Color[0]; c32 = new Color32[0]; bw = new BoneWeight[0]; subs = new List<int[]> { new int[0] };
    }

    /// <summary>
    /// Empty in this stub, which keeps no bounds at all, while Unity recomputes the mesh's bounds
    /// from its vertices.
    /// </summary>
    public void RecalculateBounds() { }

    internal void CopyFrom(Mesh m)
    {
        if (m == null) { Clear(); return; }
        v = Copy(m.v); n = Copy(m.n); t = Copy(m.t); u = Copy(m.u); u2 = Copy(m.u2); c = Copy(m.c); c32 = Copy(m.c32);
        bw = Copy(m.bw); bp = Copy(m.bp); subs = m.subs.ConvertAll(Copy);
    }

    // Appends the chosen submesh of each instance (its vertex channels whole); no transform is applied.
    public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
    {
        var vs = new List<Vector3>(); var ns = new List<Vector3>(); var ts = new List<Vector4>(); var us = new List<Vector2>();
        var u2s = new List<Vector2>(); var cs = new List<Color>(); var c32s = new List<Color32>(); var bws = new List<BoneWeight>();
        var newSubs = new List<int[]>(); var merged = new List<int>();
        foreach (var ci in combine)
        {
            var m = ci.mesh;
            if (m == null) continue;
            int start = vs.Count;
            vs.AddRange(m.v); ns.AddRange(m.n); ts.AddRange(m.t); us.AddRange(m.u); u2s.AddRange(m.u2);
            cs.AddRange(m.c); c32s.AddRange(m.c32); bws.AddRange(m.bw);
            var idx = m.GetTriangles(ci.subMeshIndex);
            for (int i = 0; i < idx.Length; i++) idx[i] += start;
            if (mergeSubMeshes) merged.AddRange(idx); else newSubs.Add(idx);
        }
        v = vs.ToArray(); n = ns.ToArray(); t = ts.ToArray(); u = us.ToArray(); u2 = u2s.ToArray();
        c = cs.ToArray(); c32 = c32s.ToArray(); bw = bws.ToArray();
        subs = mergeSubMeshes ? new List<int[]> { merged.ToArray() } : (newSubs.Count > 0 ? newSubs : new List<int[]> { new int[0] });
    }
}
