/*
 * Loads action-frame config rows into an int-keyed dictionary and turns an action ID into a frame
 * value by matching each row's index field, not the dictionary key.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActionFrameModel : BaseModel
{
    private Dictionary<int, ActionFrameVo> m_DicActionFrame;
    public ActionFrameModel()
    {
        m_DicActionFrame = new Dictionary<int, ActionFrameVo>();
    }
    public void ParseConfig(string tableName, string errorTips)
	{
        m_DicActionFrame = JSONReader.ReadConfigs<int, ActionFrameVo>(tableName, errorTips);
        Debug.Log("m_DicBattleGuideTip" + m_DicActionFrame.Count);
        foreach (int key in m_DicActionFrame.Keys)
        {
            Debug.Log("id" + key + ":" + m_DicActionFrame[key].index);
        }
	}
    public int GetFrameByActionID(int actionID)
    {
        int frame = 0;
        // Scans every row with no early exit, so if two rows share this index the later one in
        // enumeration order wins; no match returns 0.
        foreach (var key in m_DicActionFrame)
        {
            if (key.Value.index == actionID)
            {
                frame = key.Value.frame;
            }
        }
        return frame;
    }
}
