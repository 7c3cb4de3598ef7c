/// <summary>
/// Damage dealt in the current fight by mines and to enemies; players reset both when they spawn.
/// </summary>
public class BattleTypeModel : BaseModel
{
    public int MineDamage;
    public int EnemyDamage;

    /// <summary>
    /// Nothing in the client reads battle_conf.
    /// </summary>
    public void ParseConfig(string tableName, string errorTips)
    {
    }
}
