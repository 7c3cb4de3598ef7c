// Stand-in for Unity's Terrain, TerrainData and SplatPrototype (UnityEngine): kept data, no terrain is drawn.
namespace UnityEngine;

public sealed class SplatPrototype
{
    public Texture2D texture { get; set; }
    public Texture2D normalMap { get; set; }
    public Vector2 tileSize { get; set; } = new Vector2(15f, 15f);
    public Vector2 tileOffset { get; set; }
}

public sealed class TerrainData : Object
{
    SplatPrototype[] splats = new SplatPrototype[0];
    public SplatPrototype[] splatPrototypes
    {
        get => (SplatPrototype[])splats.Clone();
        set => splats = value == null ? new SplatPrototype[0] : (SplatPrototype[])value.Clone();
    }
}

public sealed class Terrain : Behaviour
{
    /// <summary>
    /// A new Terrain starts with an empty TerrainData here; Unity's starts null.
    /// </summary>
    public TerrainData terrainData { get; set; } = new TerrainData();
}
