using System;

/// <summary>
/// mine_cong_n row: a mine laid by a skill.
/// </summary>
[Serializable]
public class MinesVo
{
    public float range;
    /// <summary>
    /// Seconds the mine lasts; it fires times times over that life.
    /// </summary>
    public float life;
    public int times;
    public int prefabId;
    public int effectId;
    public int type;
    public int buff;
}
