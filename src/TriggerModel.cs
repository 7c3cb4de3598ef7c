/*
 * Two-level trigger lookup, scene id then order, built from DataManager's TriggerVo list;
 * ParseConfig must run before either GetConfig, and misses return null with a red log.
 */
using UnityEngine;
using System.Collections.Generic;
using Engine;

public class TriggerModel : BaseModel {
	private Dictionary<int, Dictionary<int, TriggerVo>> m_voDic;
	
	public TriggerModel() {
	}
	
	public void ParseConfig(string tableName, string errorTips) {		
		List<TriggerVo> voList = Singleton<DataManager>.Instance.GetConfigVoList<TriggerVo> ();
		m_voDic = GameTools.List2Dictionary<int, int, TriggerVo>(voList, "sceneid", "order");
	}
	
	public Dictionary<int, TriggerVo> GetConfig(int key) {
		Dictionary<int, TriggerVo> vo = null;
		// A missing key 1 returns null without a log.
		if (!m_voDic.TryGetValue (key, out vo) && key != 1)
        {
			Logger.Log ("触发器配置: 场景不存在:" + key, Color.red);
		}
		return vo;
	}
	
	public TriggerVo GetConfig(int key1, int key2) {
		TriggerVo vo = null;
		// A missing scene is logged once here and not again for the order.
		Dictionary<int, TriggerVo> subDic = GetConfig (key1);
		if (subDic != null) {
			if (!subDic.TryGetValue (key2, out vo))
            {
				Logger.Log ("触发器配置:触发器不存在:" + key1 + "," + key2, Color.red);
			}
		}
		return vo;
	}
}
