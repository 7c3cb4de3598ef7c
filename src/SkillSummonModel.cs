using System.Collections.Generic;

/// <summary>
/// Summon table, keyed by protoId.
/// </summary>
public class SkillSummonModel : BaseModel
{
    private Dictionary<int, SkillSummonVo> m_ssDic;

    public SkillSummonModel()
    {

    }

    public void ParseConfig(string tableName, string errorTips)
    {
        m_ssDic = JSONReader.ReadConfigs<int, SkillSummonVo>(tableName, errorTips);
    }

    /// <summary>
    /// The indexer throws KeyNotFoundException for an unknown protoId. ParseConfig must have run
    /// first, because m_ssDic starts out null.
    /// </summary>
    public SkillSummonVo GetSkillSummonVo(int protoId)
    {
        return m_ssDic[protoId];
    }
}
/// <summary>
/// 技能召唤物的数据
/// </summary>
[System.Serializable]
public class SkillSummonVo : IConfig<int>
{
    /// <summary>
    /// 角色ID
    /// </summary>
    public int    protoId;
    /// <summary>
    /// 角色资源ID
    /// </summary>
    public int    prefabId;
    /// <summary>
    /// NPC类型
    /// </summary>
    public int    type;
    /// <summary>
    /// 技能所属角色配置ID字段,技能ID是一样的，所以我们需要知道该召唤物属于那个武器生成的（副武器or主武器）
    /// </summary>
    public int    skillbelong;
    /// <summary>
    /// 召唤武器ID
    /// </summary>
    public int    weapon;
    /// <summary>
    /// 召唤NPC出场特效
    /// </summary>
    public int    effect;
    public int GetKey()
    {
        return protoId;
    }
}
