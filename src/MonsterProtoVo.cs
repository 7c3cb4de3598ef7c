using System;

/// <summary>
/// A monster's look and death effects: the proto columns of its monster_conf rows.
/// </summary>
[Serializable]
public class MonsterProtoVo : IConfig<int>
{
    public int protoid;
    public int prefabid;
    /// <summary>
    /// Alternatives separated by '|', one picked at random.
    /// </summary>
    public string name;
    public float scale;
    public int boss;
    public int effectDie;
    public int soundDie;

    public bool IsBoss()
    {
        return boss == 1;
    }

    public int GetKey()
    {
        return protoid;
    }
}
