/*
 * Drives a two-camp 3v3 PVP scene: it keeps per-camp score records, builds the entity grid from
 * Wall and Grass objects under the scene's SceneEntityIniter, and applies score messages from the
 * server. InitObjectInScene creates both camp records before the base setup and the grid build, so
 * the network handlers registered in AddListener can find them, and destory clears them. Both
 * score handlers use the list index as the camp key, overwrite points, then dispatch an event so
 * listeners can re-read the values.
 */
using Engine;
using Sproto;
using SprotoType;
using System.Collections.Generic;
using UnityEngine;


public class PVP3v3TeamType
{
    /// <summary>
    /// Camp keys for _dictTeams; the server score lists are indexed by these values, so entry 0
    /// maps to BLUE and entry 1 to RED.
    /// </summary>
    public static readonly int RED = 1;
    public static readonly int BLUE = 0;
}

public class PVP3v3TeamData
{
    /// <summary>
    /// 阵营
    /// </summary>
    public int camp;
    public int kills;
    public int dies;
    public int points;
}

public class ScenePVP3V3 : SceneServerCtrl
{
    /// <summary>
    /// Keyed by camp value; filled in InitObjectInScene and emptied in destory.
    /// </summary>
    public Dictionary<int, PVP3v3TeamData> _dictTeams;// 队伍数据
    public static float CellSize = 2;
    public static int Cols = 16;
    public static int Rows = 16;
    public ScenePVP3V3()
        : base()
    {
        _dictTeams = new Dictionary<int, PVP3v3TeamData>();
    }
    void InitPVP3v3Teams(int camp)
    {
        var data = new PVP3v3TeamData();
        data.camp = camp;
        data.kills = 0;
        data.dies = 0;
        data.points = 0;
        // Dictionary.Add throws on a key that is already present, so adding a camp a second time
        // without the clear in destory fails.
        _dictTeams.Add(camp, data);
    }

    protected override void InitObjectInScene()
    {
        InitPVP3v3Teams((int)PVP3v3TeamType.RED);
        InitPVP3v3Teams((int)PVP3v3TeamType.BLUE);
        base.InitObjectInScene();
        InitGridGo();
    }

    private GameObject m_Gate;
    public virtual void InitGridGo()
    {
        // The grid is reset first; if the scene has no SceneEntityIniter, the grid stays empty and
        // m_Gate is not looked up.
        EntityFovManager.Instance.Clear();

        SceneEntityIniter entityIniter = GameObject.FindObjectOfType<SceneEntityIniter>();
        if (null != entityIniter)
        {
            EntityFovManager.Cols = entityIniter.Cols;
            EntityFovManager.Rows = entityIniter.Rows;
            EntityFovManager.CellSize = entityIniter.CellSize;

            // Both the static sizes on EntityFovManager and the EntityManager grid take their
            // dimensions from the same initer, so the two always match.
            EntityManager.Instance.InitGridGo(entityIniter.Cols, entityIniter.Rows);
            InitSceneGrid(entityIniter.transform);
            m_Gate = GameObject.Find("Gate");
        }
    }
    /// <summary>
    /// Walks the hierarchy depth-first. A node whose name starts with Wall or Grass registers each
    /// direct child at its world position and is not descended further, and any other node recurses
    /// into its children. For Root/Map/Wall01/Brick, Brick is registered but a child of Brick is
    /// not.
    /// </summary>
    void InitSceneGrid(Transform parent)
    {
        if (parent.name.StartsWith("Wall"))
        {
            foreach (Transform trans in parent)
            {
                EntityManager.Instance.SetGridGo(trans.gameObject, trans.position);
            }
        }
        else if (parent.name.StartsWith("Grass"))
        {
            foreach (Transform trans in parent)
            {
                EntityManager.Instance.SetGridGo(trans.gameObject, trans.position);
            }
        }
        else
        {
            foreach (Transform childTrans in parent)
            {
                InitSceneGrid(childTrans);
            }
        }
    }

    protected override void AddListener()
    {
        base.AddListener();
        NetReceiver.AddHandler<Protocol.sc_bounty_data>(S2C_Scene_Object_Update_BountyData_Sproto);
        NetReceiver.AddHandler<Protocol.sc_sync_team_res>(sc_sync_team_res);
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_START_BATTLE, onStartBattle);
    }
    protected override void RemoveListener()
    {
        base.RemoveListener();
        NetReceiver.RemoveHandler<Protocol.sc_sync_team_res>();
        NetReceiver.RemoveHandler<Protocol.sc_bounty_data>();
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_START_BATTLE, onStartBattle);
    }

    void onStartBattle()
    {
        // Guards scenes that have no Gate object or no SceneEntityIniter.
        if (null != m_Gate)
        {
            m_Gate.SetActive(false);
        }
    }

    protected SprotoTypeBase S2C_Scene_Object_Update_BountyData_Sproto(SprotoTypeBase _arg1)
    {
        var _rsp = _arg1 as SprotoType.sc_bounty_data.request;

        // Index i is used as the camp key, so scores[0] goes to BLUE (0) and scores[1] goes to RED
        // (1).
        for (int i = 0; i < _rsp.scores.Count; ++i)
        {
            var teamData = GetTeamData(i);
            var sourse = _rsp.scores[i];
            int value = (int)sourse;
            teamData.points = value;
        }

        // Dispatched only after every point value is written, so listeners see the full set.
        GameDispatcher.Dispatch(CSharpGameEvent.C2C_TEAM_POINITS_INIT);

        for (int i = 0; i < _rsp.stars.Count; ++i)
        {
            var star = _rsp.stars[i];
            // Stars are matched to entities by user index; entries with no matching EntityPlayer
            // are skipped.
            var entity = EntityManager.Instance.GetEntity((int)star.userindex);
            if (null != entity && entity is EntityPlayer)
            {
                (entity as EntityPlayer).InitCurrentPoint((int)star.star);
            }
        }

        return null;
    }

    SprotoTypeBase sc_sync_team_res(SprotoTypeBase _arg1)
    {
        var _rsp = _arg1 as SprotoType.sc_sync_team_res.request;

        for (int i = 0; i < _rsp.res.Count; ++i)
        {
            var teamData = GetTeamData(i);
            var sourse = _rsp.res[i];
            int value = (int)sourse;
            teamData.points = value;
        }

        // Same write as the bounty data handler, but this signals a change instead of an initial
        // set.
        GameDispatcher.Dispatch(CSharpGameEvent.C2C_TEAM_POINITS_CHANGE);

        return null;
    }

    private int _frame = 0;

    public override void OnTick(float dt)
    {
        base.OnTick(dt);
        if (m_isFinal)
        {
            return;
        }

        // Counts ticks only while m_isFinal is false.
        _frame++;
    }
    public override void destory()
    {
        // Clearing before the base teardown lets a later InitObjectInScene add both camps again
        // without a duplicate-key failure.
        _dictTeams.Clear();
        base.destory();
    }






    #region API



    public PVP3v3TeamData GetTeamData(int camp)
    {
       return _dictTeams.GetValue(camp);
    }


    #endregion

}
