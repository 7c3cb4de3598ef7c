/*
 * Reads the flag tower table once with ParseConfig into a dictionary by int id; m_dicFlagTower
 * stays null until then, so GetConfig must follow it.
 */
using System.Collections.Generic;

/// <summary>
/// Flag tower table, keyed by tower index.
/// </summary>
public class FlagTowerModel : BaseModel
{
    public const string MOD_NAME = "旗塔配置";

    private Dictionary<int, FlagTowerVo> m_dicFlagTower;

    public void ParseConfig(string tableName, string errorTips)
    {
        m_dicFlagTower = JSONReader.ReadConfigs<int, FlagTowerVo>(tableName, errorTips);
    }

    public FlagTowerVo GetConfig(int id)
    {
        return m_dicFlagTower.GetValue(id);
    }
}
