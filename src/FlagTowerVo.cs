using System;
using UnityEngine;

/// <summary>
/// flagtower_conf row: a tower to seize, where it stands and how long seizing takes.
/// </summary>
[Serializable]
public class FlagTowerVo : IConfig<int>
{
    public int protoid;
    public int prefabid;
    public float range;
    public float readtime;
    public Vector3 pos;
    public float fadeTime;
    public float fastFadeTime;
    public float maxSeize;

    public int GetKey()
    {
        return protoid;
    }
}
