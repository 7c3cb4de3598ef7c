using System;

/// <summary>
/// collect_conf_n row: a pick-up in the scene.
/// </summary>
[Serializable]
public class CollectVo : IConfig<int>
{
    public int protoid;
    public int prefabid;
    public string name;
    /// <summary>
    /// A CollectGetEvent value; getParam holds its arguments (e.g. weapon id and seconds for CGE_WEAPON).
    /// </summary>
    public int getEvent;
    public int[] getParam;
    public string soundID;
    public float crashScale;
    public float scale;

    public int GetKey()
    {
        return protoid;
    }
}
