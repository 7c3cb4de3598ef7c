/*
 * Reads the pick-up table once with ParseConfig into a dictionary by int id; m_dicCollect stays
 * null until then, so GetCollectVo must follow it.
 */
using System.Collections.Generic;

/// <summary>
/// Pick-up table, keyed by protoid.
/// </summary>
public class CollectModel : BaseModel
{
    private Dictionary<int, CollectVo> m_dicCollect;

    public void ParseConfig(string tableName, string errorTips)
    {
        m_dicCollect = JSONReader.ReadConfigs<int, CollectVo>(tableName, errorTips);
    }

    public CollectVo GetCollectVo(int protoId)
    {
        return m_dicCollect.GetValue(protoId);
    }
}
