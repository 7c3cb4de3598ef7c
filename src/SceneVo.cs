using System;
using UnityEngine;
/// <summary>
/// 
/// 副本数据
/// 
///</summary>
using System.Collections.Generic;

/// <summary>
/// Keyed by protoid; SceneModel.ParseConfig fills childrenList and presceneList from children and
/// prescene after loading.
/// </summary>
[Serializable]
public class SceneVo : IConfig<int>
{

	/// <summary>
	/// 副本key
	/// </summary>
	public int protoid;

	/// <summary>
	/// 副本名
	/// </summary>
	public string name;

	/// <summary>
	/// 副本场景资源
	/// </summary>
	public int prefabid;

	/// <summary>
	/// 副本类型
	/// </summary>
	public int stype;

	/// <summary>
	/// 是否能暂停的战斗指示
	/// </summary>
	public int can_pause;

	/// <summary>
	/// 城门出生点x轴
	/// </summary>
	public float bornx;
	
	/// <summary>
	/// 城门出生点z轴
	/// </summary>
	public float bornz;

	/// <summary>
	/// 关联的task
	/// </summary>
	public int taskid;

	/// <summary>
	/// 前置副本ID
	/// </summary>
	public string prescene;

	/// <summary>
	/// 通关对应的星级
	/// </summary>
	public int star;

	/// <summary>
	/// 复活间隔
	/// </summary>
	public int tmlimit;

	/// <summary>
	/// 复活类型 
	/// </summary>
	public int relive_type;

	/// <summary>
	/// 复活次数 
	/// </summary>
	public int relive_num;

	/// <summary>
	/// 复活X坐标
	/// </summary>
	public int relivex;

	/// <summary>
	/// 复活Z坐标
	/// </summary>
	public int relivez;

	
	/// <summary>
	/// 副本给的积分 
	/// </summary>
	public int sdscore;

	/// <summary>
	/// 活力
	/// </summary>
	public int vigour;

	/// <summary>
	/// 章节ID 
	/// </summary>
	public int chapterId;

    /************以下版本1.0新加***************/
	public int person_num;  // 战场人数，需要读表

    public string soundId;//背景音乐

    public int introIcon;//地图简介图标，需要读表

    public string introDesc;//地图简介

    public int hard;//地图难度，需要读表

    /// <summary>
    /// Split on '|' into childrenList by SceneModel.ParseConfig, so each piece must parse as an
    /// integer.
    /// </summary>
    public string children;//子副本ID，需要读表

	//通关奖励
	public string passAward;
	
	public int can_mulitTeam;  // 是否能够队共闯副本，需要读表

	public int enterlv; // 进入等级限制

	//传送点名字
	public string sceneid;

    public float countDownTime;//地图倒计时

    public float resurTime;//复活倒计时，需要读表

    public float resurMaxTime;//最大复活倒计时，需要读表

    public int resurRatio;//复活折算，需要读表

	public string CameraConf; //摄像机配置

	/// <summary>
	/// Not filled from CameraConf in this class.
	/// </summary>
	public string[] CameraConfs;

	//加载资源
	public List<string> preload;

	/// <summary>
	/// 是否使用门
	/// </summary>
	public int doorId;

	/// <summary>
	/// 是否组队标识
	/// </summary>
	public int isCanTeam;

	/// <summary>
	/// 挑战次数
	/// </summary>
	public int challenge_times;

	//挑战次数类型
	public int challenge_type;

	public int buy_type;  // 增加副本通关次数限制条件，当玩家次数用光后增加次数，免费：1标记。花钱：2，花体力3


	/// <summary>
	/// 子副本列表
	/// </summary>
	public List<int> childrenList;
	
	/// <summary>
	/// 前置副本列表
	/// </summary>
	public List<int> presceneList;

	/// <summary>
	/// 波数（怪物杀完算一次通关）
	/// </summary>
	public int wave;

	/// <summary>
	/// 开始战斗页面转换时间
	/// </summary>
	public float maskTime;

	/// <summary>
	/// 副本简介
	/// </summary>
	public string introduct;

    //玩家复活出生点;
    public List<Vector3> born;

	public SceneVo()
	{
        // Six '|'-separated camera values, used unless a loaded row sets its own.
        this.CameraConf = "7.5|55|180|0|2|0";
        this.preload = new List<string>();
        // Two default spawn points that mirror each other through the origin on the x and z axes.
        List<Vector3> listPos = new List<Vector3>();
        listPos.Add(new Vector3(-18.8f, 0f, -18.8f));
        listPos.Add(new Vector3(18.8f, 0f, 18.8f));
        this.born = listPos;
    }

	public int GetKey()
	{
		return protoid;
	}
}
