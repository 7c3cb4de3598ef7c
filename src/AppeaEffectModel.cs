using System.Collections.Generic;

/// <summary>
/// Appearance effects keyed by object type (objeffect_conf), and effect play times keyed by effectId (effect_conf).
/// </summary>
public class AppeaEffectModel : BaseModel
{
    private Dictionary<int, AppearEffectVo> m_dicObjEffect;
    private Dictionary<int, EffectVo> m_dicEffect;

    public void ParseConfig(string tableName, string errorTips)
    {
        m_dicObjEffect = JSONReader.ReadConfigs<int, AppearEffectVo>(tableName, errorTips);
    }

    public void ParseConfigEffectID(string tableName, string errorTips)
    {
        m_dicEffect = JSONReader.ReadConfigs<int, EffectVo>(tableName, errorTips);
    }

    public AppearEffectVo GetObjEffectVo(int type)
    {
        return m_dicObjEffect.GetValue(type);
    }
}
