// Stand-in for Unity's Renderer family and MeshFilter (UnityEngine): kept materials and settings, nothing is drawn.
using System;

namespace UnityEngine;

public class Renderer : Component
{
    Material[] slots = new Material[0];

    public bool enabled { get; set; } = true;
    public bool castShadows { get; set; } = true;
    public bool receiveShadows { get; set; } = true;
    public int sortingOrder { get; set; }

    public Material sharedMaterial
    {
        get => slots.Length > 0 ? slots[0] : null;
        set { if (slots.Length == 0) slots = new Material[1]; slots[0] = value; }
    }

    public Material[] sharedMaterials
    {
        get => (Material[])slots.Clone();
        set => slots = value == null ? new Material[0] : (Material[])value.Clone();
    }

    // As in Unity: the first read makes a copy of the shared material for this renderer and keeps it.
    public Material material
    {
        get
        {
            if (slots.Length == 0) slots = new Material[] { new Material(Shader.Find("Standard")) { instanceOf = this } };
            return Own(0);
        }
        set => sharedMaterial = value;
    }

    public Material[] materials
    {
        get
        {
            for (int i = 0; i < slots.Length; i++) Own(i);
            return (Material[])slots.Clone();
        }
        set => sharedMaterials = value;
    }

    Material Own(int i)
    {
        var m = slots[i];
        if (m != null && !ReferenceEquals(m.instanceOf, this))
        {
            m = new Material(m) { instanceOf = this };
            m.name = slots[i].name + " (Instance)";
            slots[i] = m;
        }
        return m;
    }
}

public class MeshRenderer : Renderer { }

public class ParticleRenderer : Renderer { }

public enum SkinQuality { Auto = 0, Bone1 = 1, Bones2 = 2, Bones4 = 4 }

public class SkinnedMeshRenderer : Renderer
{
    public Mesh sharedMesh { get; set; }
    public Transform[] bones { get; set; } = new Transform[0];
    public bool updateWhenOffscreen { get; set; }
    public SkinQuality quality { get; set; }
    public Bounds localBounds { get; set; }

    // No skinning: the snapshot is a copy of the shared mesh as it is.
    public void BakeMesh(Mesh mesh)
    {
        if (mesh == null) throw new ArgumentNullException(nameof(mesh));
        mesh.CopyFrom(sharedMesh);
    }
}

public class LineRenderer : Renderer
{
    Vector3[] positions = new Vector3[2];

    public bool useWorldSpace { get; set; } = true;

    public void SetPosition(int index, Vector3 position)
    {
        if (index < 0 || index >= positions.Length) throw new ArgumentOutOfRangeException(nameof(index));
        positions[index] = position;
    }
}

public sealed class MeshFilter : Component
{
    Mesh m;
    /// <summary>
    /// The getter hands back the stored mesh itself, or a new empty one when none is set, unlike
    /// Unity, which gives this filter its own copy of the shared mesh on first access.
    /// </summary>
    public Mesh mesh { get => m ??= new Mesh(); set => m = value; }
    public Mesh sharedMesh { get => m; set => m = value; }
}
