using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// 武器模块Model层
/// </summary>
public class WeaponModel : BaseModel
{
    private Dictionary<int, WeaponVo> m_dicWeapon;

    public WeaponModel()
    {
    }

    /// <summary>
    /// 解析武器配置表
    /// </summary>
    /// <param name="tableName"></param>
    /// <param name="errorTips"></param>
    public void ParseWeaponConfig(string tableName, string errorTips)
    {
        // Must run before any lookup, because m_dicWeapon starts out null.
        m_dicWeapon = TextReader.ReadConfigs<int, WeaponVo>(tableName, errorTips);
    }

    /// <summary>
    /// 根据武器ID获取对应武器配置
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public WeaponVo GetWeaponConfig(int id)
    {
        WeaponVo config = m_dicWeapon.GetValue(id);
        if (config == null)
        {
            // A missing id is logged, and null is returned to the caller.
            Logger.LogError(string.Format("[id={0}]This weaponVo does not exist!!", id));
        }
        return config;
    }

    /// <summary>
    /// 获取武器的扩散技能id
    /// </summary>
    /// <param name="weaponId">武器ID</param>
    /// <param name="type">扩散ID</param>
    /// <returns></returns>
    public int GetWeaponSpreadSkill(int weaponId, int type)
    {
        // spreadSkills is parsed once into SpreadSkillsDict, with keys starting at 1. Example:
        // "3001,3002" gives {1:3001, 2:3002}, so type 2 returns 3002.
        WeaponVo config = GetWeaponConfig(weaponId);
        if (config != null)
        {
            // The cache lives on the shared config row. A non-empty dictionary means it has been
            // parsed, and later calls skip parsing.
            if (config.SpreadSkillsDict.Count > 0)
            {
                return config.SpreadSkillsDict.GetValue(type);
            }

            string[] strArray = (config.spreadSkills ?? string.Empty).Split(new char[] { ',' });
            if(strArray != null && strArray.Length > 0)
            {
                for(int i=0;i<strArray.Length;i++)
                {
                    // An empty or non-numeric piece is stored as 0, so later pieces keep their
                    // positions.
                    int skillId;
                    int.TryParse(strArray[i], out skillId);
                    config.SpreadSkillsDict.Add(i + 1, skillId);
                }
                return config.SpreadSkillsDict.GetValue(type);
            }
        }
        // Returns 0 when the weapon has no config row.
        return 0;
    }
}

/// <summary>
/// 武器数据结构
/// </summary>
[Serializable]
public class WeaponVo: IConfig<int>
{
    /// <summary>
    ///武器ID
    /// </summary>
    public int    id;
    /// <summary>
    /// 武器类型
    /// </summary>
    public int    weaponType;
    /// <summary>
    /// 武器部位
    /// </summary>
    public int epos;
    /// <summary>
    /// 武器模型标识符
    /// </summary>
    public int    prefabId;
    /// <summary>
    /// 武器攻击技能ID
    /// </summary>
    public int    skillId;
    /// <summary>
    /// 扩散技能ID,
    /// </summary>
    public string spreadSkills;

    /// <summary>
    /// 枪械过热上限
    /// </summary>
    public float maxiumHeat;
    /// <summary>
    /// 单枪头自然冷却降温速率 s/t
    /// </summary>
    public float coolDownSpd;
    /// <summary>
    /// 单枪头发射升温速率 +t/s
    /// </summary>
    public float heatUpSpd;
    /// <summary>
    /// 当枪械过热→禁止发射→正常发射  湮灭形态持续时间 s
    /// </summary>
    public float maxHeatEffect;
    /// <summary>
    /// 发射物最大亮度t
    /// </summary>
    public float maxBrightness;
    /// <summary>
    /// 冷却开始判定间隔 s
    /// </summary>
    public float coolDownGap;
    /// <summary>
    /// 射速
    /// </summary>
    public string shootrate;
    /// <summary>
    /// 射程
    /// </summary>
    public string range;
    /// <summary>
    /// 射击偏移
    /// </summary>
    public string fixrate;
    /// <summary>
    /// 图标
    /// </summary>
    public int iconId;

    /// <summary>
    /// 缓存武器对应的扩散技能字典数据
    /// </summary>
    public Dictionary<int, int> SpreadSkillsDict = new Dictionary<int, int>();
    #region IConfig成员
    public int GetKey()
    {
        return id;
    }
    #endregion
}

/// <summary>
/// 武器技能
/// </summary>
[Serializable]
public class WeaponSkillVo : IConfig<int>
{
    /// <summary>
    ///武器类型
    /// </summary>
    public int    weaponType;
    /// <summary>
    /// 技能1ID
    /// </summary>
    public int    skillid1;
    /// <summary>
    /// 技能2ID
    /// </summary>
    public int    skillid2;
    /// <summary>
    /// 技能3ID
    /// </summary>
    public int    skillid3;
    #region IConfig成员
    /// <summary>
    /// Keyed by weaponType, so there is one row per weapon type.
    /// </summary>
    public int GetKey()
    {
        return weaponType;
    }
    #endregion
}
