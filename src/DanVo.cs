using System;

/// <summary>
/// newsan_conf row: one rank tier (段位) and the cups each of its stars needs.
/// </summary>
[Serializable]
public class DanVo : IConfig<int>
{
    public int id;
    /// <summary>
    /// Tier name.
    /// </summary>
    public string san;
    public int starNum;
    /// <summary>
    /// Reward for reaching the tier.
    /// </summary>
    public int sanAward;
    /// <summary>
    /// score[s] is the cup count that reaches star s of this tier, for s from 0 to starNum.
    /// </summary>
    public int[] score;

    public int GetKey()
    {
        return id;
    }
}
