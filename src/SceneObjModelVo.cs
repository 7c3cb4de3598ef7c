/*
 * Holds one scene's grid dimensions and its flat list of scene objects, which GetObject reads by
 * index.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SceneObjModelVo{
	
    public int SceneId;

    //横向格子数量
    public int Cols;
    //纵向格子数量
    public int Rows;
    //单元格大小
    public float CellSize;
    //场景对象数组，大小为 Cols * Rows
    public List<SceneObjVo> objs = new List<SceneObjVo>();
    public SceneObjVo GetObject(int index)
    {
        // Out-of-range indexes such as -1 or objs.Count return null rather than throwing.
        if (objs != null && index >= 0 && index < objs.Count)
        {
            return objs[index];
        }
        return null;
    }
    
}
