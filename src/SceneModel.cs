/*
 * Keeps the scene configuration tables and the live battle state the client receives from the
 * server. Parse methods fill the scene, award, level ratio and collect-point tables; lookups such
 * as GetSceneVo and the Is*Scene helpers read them, so the matching parse must run first. The
 * constructor registers server handlers that write fields such as SceneId, ReliveCounted, the rank
 * lists and the judge flags on EntityMainRole, then raise game events or hand data to Lua
 * "Network" functions. The get* methods read those fields back, and the getMyRank methods also
 * cache the local role's entry and its 1-based position.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Engine;
using static Protocol;
using LuaFramework;

public class SceneModel : BaseModel
{
	/// <summary>
	/// Scene configs by protoid, null until ParseConfig runs; every lookup that reads it throws a
	/// NullReferenceException before then.
	/// </summary>
	private Dictionary<int, SceneVo> m_sceneDic;

    private Dictionary<int, SceneAwardVo> m_SceneAward;// 场景的奖励

    private Dictionary<int, LvradioVo> m_SceneLv;// 场景经验倍率

    public int ReliveCounted;  // 死亡次数

	public int SceneId;//副本id 

	public int SceneID; //地图id

    public int BeforeSceneId; // 上一个藏宝图id

    public int AfterSceneId; // 下一个藏宝图id

	/// <summary>
	/// Plot scenes (stype 11) gathered by ParseConfig, capped at 50 and never cleared, so a second
	/// parse only adds entries until the cap is reached.
	/// </summary>
	public List<SceneVo> m_sceneList;

    /// <summary>
    /// Starts as an empty dictionary rather than null, so GetRecovers has a map to read before
    /// ParseRecoversConfig replaces it with the scene_collect table.
    /// </summary>
    private Dictionary<int, List<Vector3>> m_sceneRecovers = new Dictionary<int, List<Vector3>>();

	public bool updateFlag;

	public bool isSingleCopy = true;  // 副本类型：单人模式

    /// <summary>
    /// Replaced, not refilled, on each rank change, so a list taken earlier from getRankList1 keeps
    /// the older standings.
    /// </summary>
    public List<Proto_p_rank_info> m_RankList1;     //玩家界面排行榜

    public List<Proto_p_rank_info> m_RankList2;     //排行榜结果数据

    public List<SprotoType.PBest_info> m_BestList;  // 排行榜结束的最佳表现数据

	public List<SprotoType.sc_rank_list.request.Rank> m_MeleeRankList;     //近战模式下的实时排名

    public Proto_p_rank_info m_MyRank1;                  

    private Proto_p_rank_info m_MyRank2;                //我的排名

    /// <summary>
    /// 1-based position written by both getMyRank1 and getObserverRank; it keeps its last value
    /// when a search finds nothing.
    /// </summary>
    private int m_MyRankIndex1;

    private int m_MyRankIndex2;                         //我的排名序列号

    private List<Proto_p_rank_info> m_Result;           //结果

	private List<Proto_p_self_rank_info> m_ResultMine;  //自己的结果

	public int m_curentPoint;                           //当前积分
    
	//---------------------------------------------------------
	public int TargetRoleId = -3;     //目标对象；

    public int MapTypeWinRes;//赢了的评价 

    public List<SprotoType.PObject> m_PlayerHead;//存储要显示的玩家

    /// <summary>
    /// Listeners are registered before the lists are created; every list field set here starts
    /// empty, while m_MeleeRankList and m_BestList stay null until a server message fills them.
    /// </summary>
    public SceneModel(){
        InitSocketListener();
        this.m_sceneList = new List<SceneVo>();
        m_RankList1 = new List<Proto_p_rank_info>();
        m_RankList2 = new List<Proto_p_rank_info>();
        m_Result = new List<Proto_p_rank_info>();
        m_ResultMine = new List<Proto_p_self_rank_info>();
        m_PlayerHead = new List<SprotoType.PObject>();
	}

	/// <summary>
	/// Each scene's children and prescene strings are split on '|' into childrenList and
	/// presceneList; plot scenes are collected in dictionary enumeration order until m_sceneList
	/// holds 50.
	/// </summary>
	public void ParseConfig(string tableName, string errorTips) {
		this.m_sceneDic = JSONReader.ReadConfigs<int, SceneVo>(tableName, errorTips);
		foreach (KeyValuePair<int, SceneVo> kv in m_sceneDic) 
		{
			// children "101|102" gives [101, 102]; a null string gives an empty list, so both
			// lists are non-null for every parsed scene.
			ParseStr(kv.Value.children , out kv.Value.childrenList);
			ParseStr (kv.Value.prescene, out kv.Value.presceneList);
            if (kv.Value.stype == SceneConst.PLOT_TYPE)
            {
                if (this.m_sceneList.Count < 50)
                {
                    this.m_sceneList.Add(kv.Value);
                }                
            }
        }
	}

    public void ParseRecoversConfig(string errorTips)
    {
        // The table name is fixed here, and the whole map is replaced rather than merged.
        this.m_sceneRecovers = JSONReader.ReadConfigs<int, List<Vector3>>("scene_collect", errorTips);
    }

    public List<Vector3> GetRecovers(int sceneId)
    {
        return m_sceneRecovers.GetValue(sceneId);
    }

    public void ParseLvRatioConfig(string tableName, string errorTips)
    {
        this.m_SceneLv = TextReader.ReadConfigs<int, LvradioVo>(tableName, errorTips);
    }

    public void ParseAwardConfig(string tableName, string errorTips)
    {
        this.m_SceneAward = TextReader.ReadConfigs<int, SceneAwardVo>(tableName, errorTips);
    }

	/// <summary>
	/// Each '|'-separated piece goes through int.Parse, which throws FormatException on any
	/// non-numeric piece; null input is the only case handled without parsing.
	/// </summary>
	private void ParseStr(string Str, out List<int> strList) {
		strList = new List<int> ();
		if (Str == null) 
		{
			return;
		}
		string[] array = Str.Split ('|');
		for (int i = 0; i<array.Length; i++) {
			strList.Add(int.Parse(array [i]));
		}
	}

	/// <summary>
	/// Input "1,5|2,8" gives {1:5, 2:8}. Unlike the list overload, null input is not checked, and a
	/// repeated key makes Dictionary.Add throw ArgumentException.
	/// </summary>
	private void ParseStr(string Str, out Dictionary<int, int> dic) {
		dic = new Dictionary<int, int> ();
		string[] array = Str.Split ('|');
		for (int i = 0; i<array.Length; i++) {
			string[] array1 = array [i].Split (',');
			dic.Add (int.Parse(array1[0]), int.Parse(array1[1]));
		}
	}
	
	/// <summary>
	/// Two sproto handlers and five ProtocolMediator listeners are registered from the constructor,
	/// so each SceneModel instance adds its own set.
	/// </summary>
	private void InitSocketListener(){
		NetReceiver.AddHandler<sc_game_result>(S2C_Game_Result_Sproto);
		NetReceiver.AddHandler<sc_rank_list>(S2C_Game_RankList_Sproto);
		ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Scene_Dungeon_info, On_S2C_Scene_Dungeon_info);
		ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Scene_Judger_change, On_S2C_Scene_Judger_change);
		ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Scene_One_life_kill_num, OnOneLifeKillNum);
		ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Scene_Observe, OnSceneObserve);
		ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Scene_Enter_scene, OnEnterScene);
	}

	/// <summary>
	/// The lobby puts the role into a scene (a GM scene, a watched or followed battle, back from
	/// watching): the role's scene data, then the scene entered as a failed reconnect enters it.
	/// </summary>
	private void OnEnterScene(ProtoBase protocalData)
	{
		DataEntry.roleModel.EnterSceneInfo(protocalData as Proto_S2C_Scene_Enter_scene);
		NetCore.EnterRoleScene();
	}

	private void OnL2CCopyResult(System.Object obj) {
	}

    /**服务器发过来副本的ID，复活次数，模式
     * SceneSID => SceneId	int		
        relive	 => ReliveCounted  int  
        isSingle => SingleMode int
    */
	private void On_S2C_Scene_Dungeon_info(ProtoBase proto) {
        Proto_S2C_Scene_Dungeon_info objinfo = proto as Proto_S2C_Scene_Dungeon_info;

		SceneId = objinfo.sceneProto;

		this.ReliveCounted = objinfo.relive;
		// Only the value 1 means single mode; 0 or any other value clears isSingleCopy.
		this.isSingleCopy = objinfo.isSingle == 1;
	}

    private void On_S2C_Scene_Judger_change(ProtoBase proto)
    {
        Proto_S2C_Scene_Judger_change objinfo = proto as Proto_S2C_Scene_Judger_change;
		// hitJudge is true only when the judge's role id equals the local role's RoleId; judgeId
		// is stored either way, and the log is written at error level.
		EntityMainRole.Instance.hitJudge = objinfo.roleId == DataEntry.roleModel.RoleId;
		EntityMainRole.Instance.judgeId = objinfo.roleId;
		Debug.LogErrorFormat ("On_S2C_Scene_Judger_change >>> judgeId {0}, hitJudge = {1}", objinfo.roleId, EntityMainRole.Instance.hitJudge);
	}
	
	/// <summary>
	/// Returns null for an unknown id; the Is*SceneById helpers and IsHavePreSceneId turn that null
	/// into false or null.
	/// </summary>
	public SceneVo GetSceneVo(int sceneProtoId) {
		if(m_sceneDic.ContainsKey(sceneProtoId))
		{
			return m_sceneDic[sceneProtoId];
		}
		return null;		
	}

    /// <summary>
    /// m_SceneAward and m_SceneLv stay null until ParseAwardConfig and ParseLvRatioConfig run.
    /// </summary>
    public SceneAwardVo GetSceneAward(int sceneId)
    {
        return m_SceneAward.GetValue<int, SceneAwardVo>(sceneId);
    }

    public LvradioVo GetSceneLvradioVo(int level)
    {
        return m_SceneLv.GetValue(level);
    }


    /// <summary>
    /// Returns the SceneVo's own list object, so changes made by a caller alter the loaded config.
    /// </summary>
    public List<int> GetChildrenList(int sceneId)
    {
        if (this.m_sceneDic.ContainsKey(sceneId))
        {
            return m_sceneDic[sceneId].childrenList;
        }
        return null;
    }

    /// <summary>
    /// Type ranges used by the helpers below: stype &lt;= 10 is a city, &gt; 10 a battle, 11 to 50
    /// PVE and &gt; 50 PVP. For example FIGHT_TYPE 20 is battle and PVE, TYPE_REDBLUE 52 is battle
    /// and PVP, and an unknown scene id is none of them.
    /// </summary>
    public bool IsBattleSceneById(int sceneId)
    {
		SceneVo vo = GetSceneVo(sceneId);
		if (vo != null)
		{
            return IsBattleSceneByType(vo.stype);
		}
        return false;
    }
    public bool IsBattleSceneByType(int sceneType)
    {
        return (sceneType > 10);
    }

    public bool IsCitySceneById(int sceneId)
    {
		SceneVo vo = GetSceneVo(sceneId);
		if (vo != null)
		{
            return IsCitySceneByType(vo.stype);
		}
        return false;
    }

    public bool IsCitySceneByType(int sceneType)
    {
        return sceneType <= 10;
    }
    public bool IsPVESceneById(int sceneId)
    {
		SceneVo vo = GetSceneVo(sceneId);
		if (vo != null)
		{
            return IsPVESceneByType(vo.stype);
		}
        return false;
    }

    public bool IsPVESceneByType(int sceneType)
    {
        return ((sceneType > 10) && (sceneType <= 50));
    }

    public bool IsPVPSceneById(int sceneId)
    {
        SceneVo vo = GetSceneVo(sceneId);
        if (vo != null)
        {
            return IsPVPSceneByType(vo.stype);
        }
        return false;
    }
    public bool IsPVPSceneByType(int sceneType)
    {
        return sceneType > 50;
    }

    /// <summary>
    /// Builds a fresh list each call in dictionary enumeration order; the SceneVo objects
    /// themselves are shared, not copied.
    /// </summary>
    public List<SceneVo> SceneDicToSceneList()
    {
        List<SceneVo> sceneList = new List<SceneVo>();
        foreach (KeyValuePair<int, SceneVo> kv in this.m_sceneDic)
        {
            sceneList.Add(kv.Value);
        }
        return sceneList;
    }
	
	/// <summary>
	/// Returns the scene itself, not a bool, when its first prerequisite id is non-zero; prescene
	/// "0", no prescene at all, or an unknown id gives null.
	/// </summary>
	public SceneVo IsHavePreSceneId(int sceneId){
		SceneVo vo = GetSceneVo(sceneId);
		if (vo != null && vo.presceneList.Count > 0 && vo.presceneList[0] != 0) {
            return vo;
        }
		return null;
	}

	/// <summary>
	/// Reads m_RankList1 after it already holds the new standings; with an old point of 120 and a
	/// new one of 150 it shows +30. Nothing is shown if the main role's gid is not in the list.
	/// </summary>
	private void updateMyScore(int oldScore)
    {
        int num2 = 0;
        List<Proto_p_rank_info> list = this.getRankList1();
        for (int i = 0; i <= (list.Count - 1); i++)
        {
            if (list[i].gid == EntityMainRole.Instance.gid)
            {
                num2 = list[i].point;
                EntityMainRole.Instance.ShowAddScore(num2 - oldScore);
                break;
            }
        }
    }

    /**
     * 通知更新排行榜
     * */
    private void On_S2C_Scene_rank_change(ProtoBase protocalData)
    {
        Proto_S2C_Scene_Ffa_rank_list proto = protocalData as Proto_S2C_Scene_Ffa_rank_list;
        List<Proto_p_rank_info> newRankList = new List<Proto_p_rank_info>();
        newRankList = proto.rankList;
        // Sorted in place: higher point first, then the earlier lastUpdateTime. Entries A(50,
        // t10), B(50, t5), C(80) end up C, B, A. This reorders the message's own rankList.
        newRankList.Sort((Proto_p_rank_info info1, Proto_p_rank_info info2)
                =>
        {
            if(info1.point != info2.point)
            {
                return info2.point.CompareTo(info1.point);
            }
            return info1.lastUpdateTime.CompareTo(info2.lastUpdateTime);
        });
        // The old point must be read from the previous list before m_RankList1 is replaced; a role
        // missing from it counts as 0, so its whole score shows as gained.
        int oldPoint = 0;
        for (int i = 0; i <= this.m_RankList1.Count - 1; i++)
        {
            if (this.m_RankList1[i].gid == EntityMainRole.Instance.gid)
            {
                oldPoint = this.m_RankList1[i].point;
                break;
            }
        }

		m_RankList1 = newRankList;
		updateMyScore(oldPoint);
        GameDispatcher.Dispatch(CSharpGameEvent.C2C_RANK_CHANGED);

    }

    /// <summary>
    /// Clears the current list object in place, so holders of that reference see it empty too.
    /// </summary>
    public void ClearRankData()
    {
        m_RankList1.Clear();
    }

    public void ClearPlayerHeadData()
    {
        m_PlayerHead.Clear();
    }


    /// <summary>
    /// 获得玩家界面排名结果
    /// </summary>
    /// <returns>返回数据</returns>
    public List<Proto_p_rank_info> getRankList1()
    {
        return this.m_RankList1;
    }

    /// <summary>
    /// 获得最后结果排行榜
    /// </summary>
    /// <returns></returns>
    public List<Proto_p_rank_info> getRankList2()
    {
        return this.m_RankList2;
    }

    //获得观察者的排名数据；
    public Proto_p_rank_info getObserverRank(int observerID)
    {
        // Matches by roleId, not gid, and writes the same index field as getMyRank1; returns null
        // when the observer is absent.
        Proto_p_rank_info temp = null;
        int index = 0;
        for (int i = 0; i < this.m_RankList1.Count; i++)
        {
            if (this.m_RankList1[i].roleId == observerID)
            {
                temp = this.m_RankList1[i];
                this.m_MyRankIndex1 = (i + 1);
                break;
            }
        }
        return temp;
    }
    /// <summary>
    /// 获得客户端排名结果
    /// </summary>
    /// <returns></returns>
    public Proto_p_rank_info getMyRank1()
    {
        // A role missing from the list returns the previously cached m_MyRank1 (null before any
        // match) with the index unchanged.
        for (int i = 0; i < this.m_RankList1.Count; i++)
        {
            if (this.m_RankList1[i].roleId == EntityMainRole.Instance.RoleId)
            {
                this.m_MyRank1 = this.m_RankList1[i];
                this.m_MyRankIndex1 = (i + 1);
                break;
            }
        }
        return this.m_MyRank1;
    }
    /// <summary>
    /// 获得最后结果中自己的排名数据
    /// </summary>
    /// <returns></returns>
    public Proto_p_rank_info getMyRank2()
    {
        // Same search as getMyRank1 but over the final list set by OnFightResult; the third entry
        // gives index 3.
        for (int i = 0; i < this.m_RankList2.Count; i++)
        {
            if (this.m_RankList2[i].roleId == EntityMainRole.Instance.RoleId)
            {
                this.m_MyRank2 = this.m_RankList2[i];
                this.m_MyRankIndex2 = (i + 1);//序列号是显示的
                break;
            }
        }

        return this.m_MyRank2;
    }

    public int getMyRankIndex1()
    {
        return this.m_MyRankIndex1;
    }

    public int getMyRankIndex2()
    {
        return this.m_MyRankIndex2;
    }

	/// <summary>
	/// 获取近战排行榜
	/// </summary>
	/// <returns>The melee rank list.</returns>
	public List<SprotoType.sc_rank_list.request.Rank> getMeleeRankList()
	{
		// Null until the first sc_rank_list message arrives.
		return m_MeleeRankList;
	}

    /// <summary>
    /// 近战模式下进入战斗时删除上场比赛的数据
    /// </summary>
	public void ClearMeleeRankData(){
		// Clears the list received from the server in place rather than dropping the reference.
		if (this.m_MeleeRankList != null && this.m_MeleeRankList.Count > 0) {
			this.m_MeleeRankList.Clear();
		}
	}

    private Sproto.SprotoTypeBase S2C_Game_RankList_Sproto(Sproto.SprotoTypeBase _1)
    {
		SprotoType.sc_rank_list.request proto = _1 as SprotoType.sc_rank_list.request;

		// Stores the server's list as it arrives, with no sorting, then raises the same
		// C2C_RANK_CHANGED event as the FFA rank change; the handler returns null.
		this.m_MeleeRankList = proto.ranklist;
		GameDispatcher.Dispatch (CSharpGameEvent.C2C_RANK_CHANGED);



		return null;
    }

	/// <summary>
	/// 获取自己的近战模式排名数据
	/// </summary>
	/// <returns></returns>
	public SprotoType.sc_rank_list.request.Rank getMyRank()
	{
		SprotoType.sc_rank_list.request.Rank temp = null;
		// Matching is by userindex against AppConst.USERINDEX, not role id; this throws if no rank
		// list has arrived yet and returns null when the local user is absent.
		for (int i = 0; i < m_MeleeRankList.Count; i++)
		{
			if ((int)m_MeleeRankList[i].userindex == AppConst.USERINDEX)
			{
				temp = m_MeleeRankList[i];
				break;
			}
		}
		return temp;
	}

    private Sproto.SprotoTypeBase S2C_Game_Result_Sproto(Sproto.SprotoTypeBase _1)
    {
		// The countdown is stopped and movement input detached before the result is processed.
		CountManager.GetInstance().showEnd ();

		Singleton<MoveController>.Instance.RemoveDeleDirTo ();

		SprotoType.sc_game_result.request proto = _1 as SprotoType.sc_game_result.request;

		int upgradeMore = 30000;

		if (upgradeMore <= 0) {
			upgradeMore = 0;
		}

		// Every long field is narrowed to int for the Lua call; SetResultData goes first, then
		// SetInitExtraAward, then one SetExtraAward per extra item, so Lua gets the base result
		// before any item.
		Util.CallMethod ("Network", "SetResultData", 
		                 (int)proto.add_exp,
		                 (int)proto.add_gold,
		                 (int)proto.newexp,
		                 (int)proto.newlv,
		                 (int)proto.maxexp,
		                 (int)proto.win,
		                 upgradeMore,
		                 (int)proto.mvp,
		                 (int)proto.extra_count); //添加额外次数

		Util.CallMethod ("Network", "SetInitExtraAward"); //先添加一个空对象


		// extra_award may be null and is skipped then; achieve and ranklist in the melee branch,
		// and best_list otherwise, are read without a null check.
		if (proto.extra_award != null) {
			for (int i = 0; i < proto.extra_award.Count; i++) {
				SprotoType.sc_game_result.request.Extra result = proto.extra_award[i];
				
				Util.CallMethod ("Network", "SetExtraAward",
				                 (int)result.itemid,
				                 (int)result.count);
			}
		} 

		// The room mode string picks the branch: melee sends achievements and every player's kill
		// count, score and rank; any other mode sends the best-performance entries.
		if (AppConst.ROOMMODE == "melee") {//近战模式

			//成就
            List<long> achievements = proto.achieve;
            for (int i = 0; i < achievements.Count; i++)
            {
                int result = (int)achievements[i];
                Util.CallMethod("Network", "SetMeleeAchieveData", result);
                
            }


			List<SprotoType.sc_game_result.request.Rank> rankList = proto.ranklist;
			//排名
			for (int i = 0; i < rankList.Count; i++) {
				SprotoType.sc_game_result.request.Rank result = rankList[i];
				
				Util.CallMethod ("Network", "SetMeleeResultData",
				                 (int)result.userindex, 
				                 (int)result.killcount, 
				                 (int)result.score, 
				                 (int)result.rank);
			}
		} else {

            m_BestList = proto.best_list;

			//抛出最佳表现
            for (int i = 0; i < m_BestList.Count; i++)
            {
                SprotoType.PBest_info result = m_BestList[i];

                Util.CallMethod("Network", "SetBestInfo",
                                 (int)result.index, 
                                 result.best,
                                 (int)result.best_value);
            }

            // Clearing after forwarding leaves m_BestList empty, and since it is the message's own
            // list, that list is emptied too.
            m_BestList.Clear();
		}
		
		//清除战斗UI状态
		Singleton<BattlePanelView>.Instance.ClearTipQueue ();
		// Battle UI state is reset only after all result data has gone to Lua.
		Singleton<BattlePanelView>.Instance.CloseSkillIcon ();
		
		Singleton<BattlePanelView>.Instance.ClearBattleCount ();
		Singleton<CameraManager.CameraMgr>.Instance.SetHpEffect (false, 1f);

        AppConst.ROOMEXIST = true;

        //清空战斗中的玩家数据
        ClearPlayerHeadData();
    
        return null;
    }
    /// <summary>
    /// 接受的返回数据
    /// </summary>
    /// <param name="protocalData">服务器返回的数据</param>
    private void OnFightResult(ProtoBase protocalData)
    {
		CountManager.GetInstance ().showEnd ();

        Proto_S2C_Scene_Ffa_rank_result proto = protocalData as Proto_S2C_Scene_Ffa_rank_result;
        // Stores the final standings that getMyRank2 searches, then raises C2C_RANK_RESULT.
        this.m_RankList2 = proto.rankList;
        Debug.Log("列表长度" + proto.rankList.Count);
        Debug.Log("列表长度" + m_RankList2.Count);
        GameDispatcher.Dispatch(CSharpGameEvent.C2C_RANK_RESULT);
    }
    /// <summary>
    /// 我的战绩
    /// </summary>
    /// <param name="protocalData">服务器返回的数据</param>
    private void OnFightResultMine(ProtoBase protocalData)
    {
        Proto_S2C_Scene_Ffa_rank_mine proto = protocalData as Proto_S2C_Scene_Ffa_rank_mine;
        // Replaces the own-results list read by getResultMine.
        this.m_ResultMine = proto.rankList;
        GameDispatcher.Dispatch(CSharpGameEvent.C2C_RANK_RESULTMINE);
    }

    /// <summary>
    /// 获取自己的战绩
    /// </summary>
    /// <returns></returns>
    public List<Proto_p_self_rank_info> getResultMine()
    {
        return this.m_ResultMine;
    }

	/// <summary>
	/// 终结消息
	/// </summary>
	/// <param name="protocalData">Protocal data.</param>
	private void OnShutDown(ProtoBase protocalData)
	{
		Proto_S2C_Scene_Shut_down proto =  protocalData as Proto_S2C_Scene_Shut_down;
		
		// The streak text only tests whether oneLifeKillNum is above 0; the pushed message always
		// uses the fixed text set next.
		string msg = GetOneLifeKillMsg(proto.oneLifeKillNum);	
		
		if(msg != string.Empty)
		{
			msg = "终结了";
			KillMsg killMsg = new KillMsg();
			killMsg.killerId1 = proto.atkGid;
			killMsg.killerId2 = proto.defGid;
			killMsg.teamType = 0;
			killMsg.msg = msg;
			
			Singleton<BattlePanelView>.GetInstance().PushKillMsg(killMsg);
		}
	}

    /// <summary>
    /// 一次击杀人数对应的消息
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public string GetOneTimeKillMsg(int num)
    {
        string msg = string.Empty;

        // Zero or negative gives an empty string; 2 to 6 have their own text, and any other
        // positive count, 1 included, takes the default text.
        if (num <= 0)
        {
            return msg;
        }
        switch (num)
        {
            case 2:
                msg = "双击";
                break;
            case 3:
                msg = "三连击";
                break;
            case 4:
                msg = "四连击";
                break;
            case 5:
                msg = "五连击";
                break;
            case 6:
                msg = "六连击";
                break;
            default:
                msg = "无限连击";
                break;
        }

        return msg;
    }

	/// <summary>
	/// 一条命连续击杀人数对应的消息
	/// </summary>
	/// <param name="num"></param>
	/// <returns></returns>
	public string GetOneLifeKillMsg(int num)
	{
		string msg = string.Empty;
		
		// Zero or negative gives an empty string; 1 and 2 share one text, 3 to 7 each have their
		// own, and 8 or more take the default.
		if(num <= 0)
		{
			return msg;
		}
		switch(num)
        {
			case 1:
				msg = "击败了";
				break;
			case 2:
				msg = "击败了";
				break;
			case 3:
				msg = "大肆破坏";
				break;
			case 4:
				msg = "主宰比赛";
				break;
			case 5:
				msg = "无人可挡";
				break;
			case 6:
				msg = "像神一样";
				break;
			case 7:
				msg = "征服宇宙";
				break;
			default:
				msg = "超神";
				break;
		}
		
		return msg;
	}

	/// <summary>
	/// 观察者模式的回复模式；
	/// </summary>
	/// <param name="protocalData"></param>
	private void OnSceneObserve(ProtoBase protocalData)
	{
		Proto_S2C_Scene_Observe proto = protocalData as Proto_S2C_Scene_Observe;
		// Result 0 shows a green tip from message 1043; 1, 2 and 3 show red tips from 1044 to
		// 1046; any other result shows nothing.
		switch (proto.result)
        {
			case 0:
				string SuccessObserver = StringFilterUtil.GetMsgByMessageID(1043);
				QuickTips.ShowGreenQuickTips(SuccessObserver);
				break;
			case 1:
				string NoPlayer = StringFilterUtil.GetMsgByMessageID(1044);
				QuickTips.ShowRedQuickTips(NoPlayer);
				break;
			case 2:
				string PlayerObserver = StringFilterUtil.GetMsgByMessageID(1045);
				QuickTips.ShowRedQuickTips(PlayerObserver);
				break;
			case 3:
				string ErrorObserver = StringFilterUtil.GetMsgByMessageID(1046);
				QuickTips.ShowRedQuickTips(ErrorObserver);
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// 连击数据
	/// </summary>
	/// <param name="protocalData"></param>
	private void OnOneLifeKillNum(ProtoBase protocalData)
	{
		Proto_S2C_Scene_One_life_kill_num proto = protocalData as Proto_S2C_Scene_One_life_kill_num;
		int num = proto.oneLifeKillNum;
		// Unlike OnShutDown, the message is pushed even when the count is 0 or less and the text
		// is empty.
		string msg = GetOneLifeKillMsg(num);
		
		KillMsg killMsg = new KillMsg();
		killMsg.killerId1 = proto.atkGid;
		killMsg.killerId2 = proto.defGid;
		killMsg.teamType = 0;
		killMsg.msg = msg;
		
		Singleton<BattlePanelView>.GetInstance().PushKillMsg(killMsg);
	}

	//一次杀死的人数
	private void OnOneTimeKillNum(ProtoBase protocalData)
	{
		Proto_S2C_Scene_One_time_kill_num proto = protocalData as Proto_S2C_Scene_One_time_kill_num;
		
		int num = proto.oneTimeKillNum;
		// Pushed whatever the count; a count of 0 or less gives an empty text.
		string msg = GetOneTimeKillMsg(num);
		
		KillMsg killMsg = new KillMsg();
		killMsg.killerId1 = proto.atkGid;
		killMsg.killerId2 = proto.defGid;
		killMsg.teamType = 0;
		killMsg.msg = msg;
		
		Singleton<BattlePanelView>.GetInstance().PushKillMsg(killMsg);
	}
}
