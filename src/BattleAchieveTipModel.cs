/*
 * Loads achievement-tip config rows keyed by id and returns one row for each id lookup.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleAchieveTipModel : BaseModel
{
    private Dictionary<int, BattleAchieveTipVo> m_DicBattleAchieveTip;
    public BattleAchieveTipModel()
    {
        m_DicBattleAchieveTip = new Dictionary<int, BattleAchieveTipVo>();
    }
    public void ParseConfig(string tableName, string errorTips)
	{
        // Replaces the empty dictionary from the constructor, so every lookup misses until this
        // runs.
        m_DicBattleAchieveTip = JSONReader.ReadConfigs<int, BattleAchieveTipVo>(tableName, errorTips);
	}
    public BattleAchieveTipVo GetValeForID(int id)
    {
        // A missing id logs an error and returns null instead of throwing, so callers must check
        // for null.
        if (m_DicBattleAchieveTip.ContainsKey(id))
        {
            return m_DicBattleAchieveTip[id];
        }
        Debug.LogError("m_DicBattleAchieveTip中没有此key的值"+id);
        return null;
    }
}
