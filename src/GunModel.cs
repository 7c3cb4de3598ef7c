using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Gun table, keyed by id.
/// </summary>
public class GunModel : BaseModel
{
    private Dictionary<int, GunVo> m_ssDic;

    public GunModel()
    {

    }

    public void ParseConfig(string tableName, string errorTips)
    {
        // Must run before GetGunVo is called. SkillRoleModel.GetDefaultSkillId falls back to
        // DEFAULT_WEAPON_ID when no GunVo is returned.
        m_ssDic = TextReader.ReadConfigs<int, GunVo>(tableName, errorTips);
    }

    /// <summary>
    /// 根据Id 获得对应数据
    /// </summary>
    public GunVo GetGunVo(int key)
    {
        return m_ssDic.GetValue(key);
    }
}

/// <summary>
/// 枪表的数据层
/// </summary>
[Serializable]
public class GunVo : IConfig<int>
{
    /// <summary>
    /// 枪ID
    /// </summary>
    public int    id;
    /// <summary>
    /// 枪名称
    /// </summary>
    public string name;
    /// <summary>
    /// 技能ID
    /// </summary>
    public int    skillId;
    /// <summary>
    /// ICON图标
    /// </summary>
    public int    iconId;
    /// <summary>
    /// 预览图标
    /// </summary>
    public int    previewId;
    /// <summary>
    /// 资源ID
    /// </summary>
    public int    prefabId;
    /// <summary>
    /// 最大射程
    /// </summary>
    public float  range;
    /// <summary>
    /// 子弹飞行速度
    /// </summary>
    public float  speed;
    /// <summary>
    /// 每弹伤害比例
    /// </summary>
    public float  power;
    /// <summary>
    /// 攻击角度
    /// </summary>
    public float  angle;
    /// <summary>
    /// 武器描述
    /// </summary>
    public string desc;

    #region IConfig成员
    public int GetKey()
    {
        return id;
    }
    #endregion

}
