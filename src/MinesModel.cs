using System.Collections.Generic;

/// <summary>
/// Mine table, keyed by mine id.
/// </summary>
public class MinesModel : BaseModel
{
    private Dictionary<int, MinesVo> m_dicMines;

    public void ParseConfig(string tableName, string errorTips)
    {
        m_dicMines = JSONReader.ReadConfigs<int, MinesVo>(tableName, errorTips);
    }

    public MinesVo GetConfig(int id)
    {
        return m_dicMines.GetValue(id);
    }
}
