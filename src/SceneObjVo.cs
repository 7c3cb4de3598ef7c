using System;
using UnityEngine;
using System.ComponentModel;
using Newtonsoft;
using Engine.Utility;
/// <summary>
/// 
/// 场景物体配置
/// 
/// </summary>
[Serializable]
[DefaultValue(null)]
public class SceneObjVo
{
	[DefaultValue(0)]
	public int otype;

	[DefaultValue(0)]
	public int protoid; //对应的哪个配置
	
	[DefaultValue(null)]
	public Vector3? pos;
	
	[DefaultValue(0)]
	public int force; //阵营
	
	/// <summary>
	/// JsonIgnore fields are skipped by the JSON reader, so they keep their initial values
	/// when read through it.
	/// </summary>
	[Newtonsoft.Json.JsonIgnore]
	public float face; //朝向
	
	[Newtonsoft.Json.JsonIgnore]
	public int group; //策略组

	[Newtonsoft.Json.JsonIgnore]
	public int initadd = 1; //初始化创建

	[Newtonsoft.Json.JsonIgnore]
	public string buffids = string.Empty;

    [Newtonsoft.Json.JsonIgnore]
    public int order;//ID

	[Newtonsoft.Json.JsonIgnore]
	public int intype = 1;  //入侵方的初始化时创建的触发器

	[Newtonsoft.Json.JsonIgnore]
	public int control; //操作类型
	
	private object[] m_buffidList;

    /// <summary>
    /// Parsed once from buffids and cached; a later change to buffids is not picked up.
    /// </summary>
    public object[] GetBuffIdList()
    {
        if (m_buffidList == null)
        {
            this.m_buffidList = BTTool.Instance.StrToList(buffids);
        }
        return m_buffidList;
    }
}
