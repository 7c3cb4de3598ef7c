using System;

/// <summary>
/// objeffect_conf row: how an object appears (EntityBornEffect): effect, action and dissolve timings in seconds.
/// </summary>
[Serializable]
public class AppearEffectVo
{
    public float effectDelay;
    public int actionId;
    public float actionDelay;
    public float dissolveTime;
}
