/*
 * Loads battle guide tip rows keyed by id and logs each description. It then serves tips by id or
 * reports how many are loaded.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleGuideTipModel : BaseModel
{
    private Dictionary<int, BattleGuideTipVo> m_DicBattleGuideTip;
    public BattleGuideTipModel()
    {
        m_DicBattleGuideTip = new Dictionary<int, BattleGuideTipVo>();
    }
    public void ParseConfig(string tableName, string errorTips)
	{
        m_DicBattleGuideTip = JSONReader.ReadConfigs<int, BattleGuideTipVo>(tableName, errorTips);
        Debug.Log("m_DicBattleGuideTip" + m_DicBattleGuideTip.Count);
        foreach (int key in m_DicBattleGuideTip.Keys)
        {
            Debug.Log("id"+key+":" + m_DicBattleGuideTip[key].desc);
        }
	}
    /// <summary>
    /// Returns 0 before ParseConfig, since the constructor starts with an empty dictionary.
    /// </summary>
    public int GetTipsNum()
    {
        return m_DicBattleGuideTip.Count;
    }
    /// <summary>
    /// 根据ID返回TIP数据
    /// </summary>
    public BattleGuideTipVo GetTipForID(int id)
    {
        // A missing id logs an error and yields null instead of throwing, so callers must check
        // for null.
        if (m_DicBattleGuideTip.ContainsKey(id))
        {
            return m_DicBattleGuideTip[id];
        }
        Debug.LogError("战斗指引提示中没有此ID的消息！");
        return null;
    }
}
