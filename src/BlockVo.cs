using System;

/// <summary>
/// block_conf row; EntityBlock takes its prefab from its camp, so no column is read yet.
/// </summary>
[Serializable]
public class BlockVo
{
}
