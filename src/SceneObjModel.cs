/*
 * Loads per-scene object configs, keyed by scene proto id, from a JSON table and hands out lists
 * of them. Both list getters return a new list, empty rather than null when the scene or its objs
 * are missing.
 */
using UnityEngine;
using System.Collections.Generic;
using Engine;

public class SceneObjModel : BaseModel {
	private Dictionary<int, SceneObjModelVo> m_sceneOjbDic;
	
	public SceneObjModel() {
	}
	
	public void ParseConfig(string tableName, string errorTips) {
		// The error text is built from the table name.
		this.m_sceneOjbDic = JSONReader.ReadFile<Dictionary<int, SceneObjModelVo>> (tableName, tableName + " 表不存在或出错了!!");
	}
	
	public SceneObjModelVo GetSceneObjDic(int sceneProtoId) {
		return m_sceneOjbDic.GetValue (sceneProtoId);
	}
	
	public List<SceneObjVo> GetCurrSceneObjList(int sceneId, int type){
		List<SceneObjVo> sceneObjList = new List<SceneObjVo>();
		SceneObjModelVo sceneObjVo = GetSceneObjDic(sceneId);
		
		if(sceneObjVo != null && sceneObjVo.objs != null)
		{
			sceneObjList.AddRange(sceneObjVo.objs);
		}
		
		return sceneObjList;
	}

    public List<SceneObjVo> GetCfgsByGroupId(int sceneId, int groupId)
    {
        List<SceneObjVo> list = new List<SceneObjVo>();
        SceneObjModelVo vo = GetSceneObjDic(sceneId);
        if (vo == null || vo.objs == null)
        {
            return list;
        }
        foreach (SceneObjVo temp in vo.objs)
        {
            // Null entries are skipped and only a group equal to groupId is kept.
            if (temp != null && temp.group == groupId)
            {
                list.Add(temp);
            }
        }
        return list;
    }
}
