/*
 * Loads the block table through ParseConfig into a dictionary, which GetBlockVo then reads by
 * proto id, so ParseConfig has to run before any lookup.
 */
using System.Collections.Generic;

/// <summary>
/// Block table, keyed by proto id.
/// </summary>
public class BlockModel : BaseModel
{
    private Dictionary<int, BlockVo> m_dicBlock;

    public void ParseConfig(string tableName, string errorTips)
    {
        // Each call replaces the whole table rather than merging into it.
        m_dicBlock = JSONReader.ReadConfigs<int, BlockVo>(tableName, errorTips);
    }

    public BlockVo GetBlockVo(int protoId)
    {
        return m_dicBlock.GetValue(protoId);
    }
}
