/*
 * ParseConfig reads the same table twice. The first pass builds a two-level map from protoid to lv
 * to MonsterVo. The second pass keeps one MonsterProtoVo per key. GetMonsterVo needs both the
 * proto id and the level to match, while GetMonsterProtoVo needs only the id.
 */
using System.Collections.Generic;
using Engine;

/// <summary>
/// Monster table: one row per monster and level; the proto columns of a monster's first row give its MonsterProtoVo.
/// </summary>
public class MonsterModel : BaseModel
{
    private Dictionary<int, Dictionary<int, MonsterVo>> m_dicMonster;
    private Dictionary<int, MonsterProtoVo> m_dicProto;

    public void ParseConfig(string tableName, string errorTips)
    {
        // Rows are grouped by their protoid column, then by their lv column.
        m_dicMonster = GameTools.List2Dictionary<int, int, MonsterVo>(JSONReader.ReadConfigs<MonsterVo>(tableName, errorTips), "protoid", "lv");
        m_dicProto = new Dictionary<int, MonsterProtoVo>();
        foreach (MonsterProtoVo vo in JSONReader.ReadConfigs<MonsterProtoVo>(tableName, errorTips))
        {
            // Later rows with a key already present are skipped. For example, with rows for the
            // same monster at lv 1 and lv 2, only the one read first is kept.
            if (!m_dicProto.ContainsKey(vo.GetKey()))
            {
                m_dicProto.Add(vo.GetKey(), vo);
            }
        }
    }

    public MonsterVo GetMonsterVo(int protoId, int lv)
    {
        Dictionary<int, MonsterVo> dic = m_dicMonster.GetValue(protoId);
        // Null when the proto id is unknown, before any level is checked.
        return dic == null ? null : dic.GetValue(lv);
    }

    public MonsterProtoVo GetMonsterProtoVo(int protoId)
    {
        return m_dicProto.GetValue(protoId);
    }
}
