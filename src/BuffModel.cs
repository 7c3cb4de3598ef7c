/*
 * Reads the buff table once with ParseConfig into a dictionary by int id; m_dicBuff stays null
 * until then, so GetConfig must come after it.
 */
using System.Collections.Generic;

/// <summary>
/// Buff table, keyed by buffid.
/// </summary>
public class BuffModel : BaseModel
{
    private Dictionary<int, BuffVo> m_dicBuff;

    public void ParseConfig(string tableName, string errorTips)
    {
        m_dicBuff = JSONReader.ReadConfigs<int, BuffVo>(tableName, errorTips);
    }

    public BuffVo GetConfig(int buffId)
    {
        return m_dicBuff.GetValue(buffId);
    }
}
