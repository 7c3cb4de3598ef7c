/*
 * Loads the title table from JSON and finds a title by its ID field.
 */
using UnityEngine;
using System.Collections.Generic;

public class TitleModel : BaseModel {
    private Dictionary<int, TitleVo> m_DicTitle;

    public TitleModel()
    {
        m_DicTitle = new Dictionary<int, TitleVo>();
    }

    public void ParseConfig(string tableName, string errorTips)
    {
        m_DicTitle = JSONReader.ReadConfigs<int, TitleVo>(tableName, errorTips);
    }

    public TitleVo GetTitleByTitleID(int titleID)
    {
        TitleVo titleVo = null;
        // Every entry is scanned without stopping, so if several titles share an ID the last one
        // enumerated wins; null when none match, and the using block disposes the enumerator.
        using (Dictionary<int, TitleVo>.Enumerator iter=m_DicTitle.GetEnumerator())
        {
            while (iter.MoveNext())
            {
                if (iter.Current.Value.ID == titleID)
                {
                    titleVo = iter.Current.Value;
                }
            }
        }
        return titleVo;
    }
}

/// <summary>
/// Title称号配置表
/// </summary>
public class TitleVo
{
    /// <summary>
    /// 称号表ID
    /// </summary>
    public int ID;
    /// <summary>
    /// 称号的名称
    /// </summary>
    public int name;
    /// <summary>
    /// 称号的描述
    /// </summary>
    public int des;
    /// <summary>
    /// 荣誉称号ID
    /// </summary>
    public int type;
    /// <summary>
    /// 称号ICON
    /// </summary>
    public string icon;
    /// <summary>
    /// 优先级
    /// </summary>
    public int priority;
}
