/*
 * Drives a capture tower between two camps, seen from the main role's side: blue is the main
 * role's camp, red is the other camp and gray is unowned. ChangeTeamSeize takes per-camp seize
 * progress (the list index is the camp) and combines it with team_mem_count and the tower's camp.
 * From these it animates the flag disc's scale with DOTween between zero and twice m_range, and
 * switches the Occupying, Occupied and Success effects. OnUpdate separately looks for entities
 * within m_range and, when they all share one camp, starts a read with the nearest one. OnUpdate
 * does nothing until Init sets m_status away from -1.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class EntityFlagTower : EntityBase {

    /// <summary>
    /// ChangeTeamSeize sets this from the main role's point of view: Blue values mean the main
    /// role's camp and Red values mean the other camp.
    /// </summary>
    public enum SeizeState : int
    {
        None = 0,

        BlueOccupying = 1,  //蓝队正在占领
        BlueOccupied = 2,   //蓝队已经占领
        RedOccupying = 3,   //红队正在占领
        RedOccupied = 4,    //红队已经占领
        Fight = 5,          //混战
    };

    public SeizeState seizeState = SeizeState.None;

    /// <summary>
    /// Seize progress by camp index, rebuilt on every ChangeTeamSeize call.
    /// </summary>
    public Dictionary<int, long> team_seize = new Dictionary<int, long>();
    /// <summary>
    /// Members present per camp; a camp with no entry counts as 0.
    /// </summary>
    public Dictionary<int, int> team_mem_count = new Dictionary<int, int>();
    /// <summary>
    /// Effect objects indexed 0 Occupying, 1 Occupied and 2 Success, filled in OnResLoaded.
    /// </summary>
    private GameObject[] redStates;
    private GameObject[] blueStates;
    private GameObject normalEffect;
    private Sequence seq;
    private const int CONST_EFFECT_ID_MATE = 9995;
    private const int CONST_EFFECT_ID_ENERMY = 9996;
    private const int CONST_EFFECT_POS = 1;

    public EntityFlagTower(int gid) {
		seizeState = SeizeState.None;
		m_gid = gid;
        m_entityType = (int)ENTITY_TYPE.TYPE_FLAGTOWER;
        // A value of -1 keeps CanUpdate false until Init sets it to 0.
        m_status = -1;
        m_isReading = false;
        m_read_begin_servertick = 0;
        // ChangeTeamSeize treats a negative camp as unowned.
        camp = -100;
    }

    static public EntityFlagTower Creator(int gid)
    {
        EntityFlagTower obj = new EntityFlagTower(gid);
        return obj;
    }

    public float m_range;
    private float m_readtime;
    private int m_forceId;

    private int m_status;
    private bool m_isReading;
    private int m_read_begin_servertick;

    private EntityBase m_toucher;
    private EntityBase m_owner;

    List<EntityBase> mates;
    List<EntityBase> enemys;

    /// <summary>
    /// Resets the read state and creates the entity lists; OnUpdate can run only after this.
    /// </summary>
    public void Init(int protoId, int prefabId, float range, float readtime)
    {
		seizeState = SeizeState.None;
        m_protoId = protoId;
        m_prefabId = prefabId;
        m_range = range;
        m_readtime = readtime;
        m_forceId = 0;
        m_status = 0;
        m_isReading = false;
        m_read_begin_servertick = 0;
        m_toucher = null;
        m_owner = null;
        mates = new List<EntityBase>();
        enemys = new List<EntityBase>();
    }

    private Transform flag;
    private Transform flagBg;

    protected override void OnResLoaded()
    {
        base.OnResLoaded();
        if (gameObject != null)
            gameObject.layer = LayerName.iWallLayer;

        if(m_kMyCollider != null)
            m_kMyCollider.isTrigger = true;

        flagBg = transform.Find("bg");
        // The background disc spans the full capture diameter, so range 3 gives scale 6. The flag
        // starts at zero and grows toward that same size as progress rises.
        flagBg.localScale = new Vector3(m_range * 2, m_range * 2, 1);

        flag = transform.Find("flag");
        flag.localScale = new Vector3(0, 0, 1);

        flagBg.GetComponent<Renderer>().material.color = Color.gray;
        flag.GetComponent<Renderer>().material.color = Color.gray;

        // The prefab must contain these child paths, because each Find result is dereferenced
        // straight away.
        normalEffect = transform.Find("Effect/Normal").gameObject;
        normalEffect.SetActive(true);

        var blueX = transform.Find("Effect/Blue");
        blueStates = new GameObject[] {
            blueX.Find("Occupying").gameObject,
            blueX.Find("Occupied").gameObject,
            blueX.Find("Success").gameObject,
        };

        var redX = transform.Find("Effect/Red");
        redStates = new GameObject[] {
            redX.Find("Occupying").gameObject,
            redX.Find("Occupied").gameObject,
            redX.Find("Success").gameObject,
        };
    }

    /// <summary>
    /// Shows one state on the given side and hides every state on the other side. Index 2 (Success)
    /// also keeps index 1 (Occupied) on, so SetTowerState(2, true) shows blue Occupied and Success
    /// together.
    /// </summary>
    void SetTowerState(int index, bool blue)
    {
        var targetStates = blue ? blueStates : redStates;
        for(int i = 0; i < targetStates.Length; i++)
        {
            targetStates[i].SetActiveExt(i == index || (index == 2 && i == 1));
        }
        targetStates = blue ? redStates : blueStates;
        for (int i = 0; i < targetStates.Length; i++)
        {
            targetStates[i].SetActiveExt(false);
        }
    }

    void ResetTowerState()
    {
        for (int i = 0; i < blueStates.Length; i++)
        {
            blueStates[i].SetActiveExt(false);
        }
        for (int i = 0; i < redStates.Length; i++)
        {
            redStates[i].SetActiveExt(false);
        }
    }

    public void ChangeTeamSeize(List<long> seizes) {
		seizeState = SeizeState.None;
        // fadeTime is the decay time when nobody is present. fastFadeTime is the time for an
        // opponent's progress to be pushed back. maxSeize is the seize value of a full flag.
        float fadeTime = DataEntry.flagTowerModel.GetConfig(m_protoId).fadeTime;
        float fastFadeTime = DataEntry.flagTowerModel.GetConfig(m_protoId).fastFadeTime;
        float maxSeize = DataEntry.flagTowerModel.GetConfig(m_protoId).maxSeize;
        // Seize data is stored before the loaded-model check, so lookups see it even before the
        // visuals exist.
        team_seize = new Dictionary<int, long>();
        for (int i = 0; i < seizes.Count; i++){
            team_seize.Add(i, seizes[i]);
        }
        if (transform == null || flag == null || flagBg == null) {
            return;
        }
        
        long CTeamSeize = GetTeamTeamSeize(EntityMainRole.Instance.camp);
        int CTeamMemCount = GetTeamMemCount(EntityMainRole.Instance.camp);
        // Two camps are assumed: the opponent of camp 0 is camp 1, and the opponent of any other
        // camp is camp 0.
        int OTeamCamp = EntityMainRole.Instance.camp == 0 ? 1 : 0;
        long OTeamSeize = GetTeamTeamSeize(OTeamCamp);
        int OTeamMemCount = GetTeamMemCount(EntityMainRole.Instance.camp == 0 ? 1 : 0);
        
        Vector3 towerScale = new Vector3(m_range * 2, m_range * 2, 1);
        Renderer render = flag.GetComponent<Renderer>();
        Renderer bgRender = flagBg.GetComponent<Renderer>();
        // Killing the previous sequence first keeps two animations from driving the flag at once.
        if (seq != null)seq.Kill();

        // For an unowned tower, the case depends on which sides have members inside.
        if (camp < 0) {
			bgRender.material.color = Color.gray;
            normalEffect.SetActiveExt(true);
            if (miniMapItem) {
                miniMapItem.SetColor(Color.gray);
            }
            flag.DOKill();
            //没有人
            if(CTeamMemCount == 0 && OTeamMemCount == 0)
            {
                //桥自身拿桥
                if (CTeamSeize > 0)
                {
                    SetTowerState(0, true);
                    if (miniMapItem)
                    {
                        miniMapItem.SetColor(Color.blue);
                    }
                    render.material.color = Color.blue;
                    // Decay time scales with leftover progress. Seize 50 of maxSeize 100 with
                    // fadeTime 4 shrinks to zero in 2 seconds, after which the flag turns gray and
                    // the effects reset. Own progress is checked first, so it wins when both sides
                    // have some.
                    float time_1 = (float)CTeamSeize / maxSeize * fadeTime;
                    seq = DOTween.Sequence();
                    render.material.color = Color.blue;
                    seq.Append(flag.DOScale(new Vector3(0, 0, 1), time_1).OnComplete(() =>
                    {
                        render.material.color = Color.gray;
                        ResetTowerState();
                    })).OnKill(()=>
                    {
                        //do nothing
                    });
                    seq.Play();
                }
                //桥变色
                else if (OTeamSeize > 0)
                {
                    render.material.color = Color.red;
                    SetTowerState(0, false);
                    if (miniMapItem)
                    {
                        miniMapItem.SetColor(Color.red);
                    }
                    float time_1 = (float)OTeamSeize / maxSeize * fadeTime;
                    seq = DOTween.Sequence();
                    seq.Append(flag.DOScale(new Vector3(0, 0, 1), time_1));
                    seq.AppendCallback(() => {
                        render.material.color = Color.gray;
                        ResetTowerState();
                    });
                    seq.Play();
                }
                //桥自然消失
                else
                {
                    // With no progress on either side, the flag is cleared at once.
                    flag.DOKill();
                    flag.localScale = Vector3.zero;
                    ResetTowerState();
                }
            }
            //僵持
            else if (CTeamMemCount != 0 && OTeamMemCount != 0)
            {
                // With both sides present, the flag stops at its current scale.
                seizeState = SeizeState.Fight;
                flag.DOKill();
            }
            //我方夺旗
            else if (CTeamMemCount != 0 && OTeamMemCount == 0)
            {
                seizeState = SeizeState.BlueOccupying;
                flag.DOKill();
                SetTowerState(0, true);
                if (miniMapItem)
                {
                    miniMapItem.SetColor(Color.blue);
                }
                // Growth covers only the missing part: own seize 40 of 100 with m_readtime 10
                // takes 6 seconds. Any enemy progress is first shrunk away in red over its
                // fastFadeTime share, then the flag turns blue and grows.
                float time_1 = (float)(maxSeize - CTeamSeize) / maxSeize * m_readtime;
                float time_2 = (float)OTeamSeize / maxSeize * fastFadeTime;
                seq = DOTween.Sequence();
                if (OTeamSeize > 0)
                {
                    render.material.color = Color.red;
                    seq.Append(flag.DOScale(new Vector3(0, 0, 1), time_2));
                    seq.AppendCallback(()=> {
                        render.material.color = Color.blue;
                    });
                }
                else
                {
                    render.material.color = Color.blue;
                }
                seq.Append(flag.DOScale(towerScale, time_1));
                seq.Play();
            }
            //敌方夺旗
            else if (CTeamMemCount == 0 && OTeamMemCount != 0)
            {
                flag.DOKill();
                seizeState = SeizeState.RedOccupying;
                SetTowerState(0, false);
                if (miniMapItem)
                {
                    miniMapItem.SetColor(Color.red);
                }
                // Mirrors the case above with the camps swapped.
                float time_1 = (float)(maxSeize - OTeamSeize) / maxSeize * m_readtime;
                float time_2 = (float)CTeamSeize / maxSeize * fastFadeTime;
                seq = DOTween.Sequence();
                if (CTeamSeize > 0)
                {
                    render.material.color = Color.blue;
                    seq.Append(flag.DOScale(new Vector3(0, 0, 1), time_2));
                    seq.AppendCallback(()=> {
                        render.material.color = Color.red;
                    });
                }
                else
                {
                    render.material.color = Color.red;
                }
                seq.Append(flag.DOScale(towerScale, time_1));
                seq.Play();
            }
        }
        //我方已占领
        else if(camp == EntityMainRole.Instance.camp)
        {
			// For a tower owned by the main role's camp, the flag shows red while the enemy has
			// progress.
			seizeState = SeizeState.BlueOccupied;
			bgRender.material.color = Color.blue;
			render.material.color = OTeamSeize > 0 ? Color.red : Color.blue;
            
            SetTowerState(2, true);
            if (miniMapItem)
            {
                miniMapItem.SetColor(Color.blue);
            }
            flag.DOKill();
            if (CTeamMemCount <= 0 && OTeamMemCount > 0)
            {
                // With only enemies inside, the flag jumps to their progress and grows to full.
                // For example, enemy seize 25 of 100 with range 3 starts at scale 1.5 of 6.
                // Reaching full also turns the background red.
                float time = (float)(maxSeize-OTeamSeize) / maxSeize * m_readtime;
                Vector3 targetSeizeScale = new Vector3((float)OTeamSeize / maxSeize * m_range * 2, (float)OTeamSeize / maxSeize * m_range * 2, 1);
                flag.localScale = targetSeizeScale;
                seq = DOTween.Sequence();
                render.material.color = Color.red;
                seq.Append(flag.DOScale(towerScale, time));
                seq.AppendCallback(() =>
                {
					bgRender.material.color = Color.red;
                    render.material.color = Color.red;
                });
            }
            else if (OTeamMemCount <= 0 && OTeamSeize > 0)
            {
                // With no enemies inside but enemy progress left over, that progress shrinks away
                // over its fastFadeTime share and the flag returns to blue.
                float time_2 = (float)OTeamSeize / maxSeize * fastFadeTime;
                seq = DOTween.Sequence();
                seq.Append(flag.DOScale(new Vector3(0, 0, 1), time_2));
                seq.AppendCallback(() =>
                {
                    render.material.color = Color.blue;
                });
            }
        }
        //敌方已占领
        else
        {
			// For a tower owned by the other camp, the branches below mirror the ones above with
			// the camps swapped.
			seizeState = SeizeState.RedOccupied;
			bgRender.material.color = Color.red;
			render.material.color = CTeamSeize > 0 ? Color.blue:Color.red;
            flag.DOKill();
            SetTowerState(2, false);
            if (miniMapItem)
            {
                miniMapItem.SetColor(Color.red);
            }
            if (CTeamMemCount > 0 && OTeamMemCount <= 0)
            {
                render.material.color = CTeamSeize > 0 ? Color.blue : Color.red;
                Vector3 targetSeizeScale = new Vector3((float)CTeamSeize / maxSeize * m_range * 2, (float)CTeamSeize / maxSeize * m_range * 2, 1);
                flag.localScale = targetSeizeScale;
                float time = (float)(maxSeize - CTeamSeize) / maxSeize * m_readtime;
                seq = DOTween.Sequence();
                render.material.color = Color.blue;
                seq.Append(flag.DOScale(towerScale, time));
                seq.AppendCallback(() =>
                {
					bgRender.material.color = Color.blue;
                    render.material.color = Color.blue;
                });
            }
            else if (CTeamMemCount <= 0 && CTeamSeize > 0)
            {
                float time_2 = (float)CTeamSeize / maxSeize * fastFadeTime;
                seq = DOTween.Sequence();
                seq.Append(flag.DOScale(new Vector3(0, 0, 1), time_2));
                seq.AppendCallback(() =>
                {
                    render.material.color = Color.red;
                });
            }
        }
    }

    int GetTeamMemCount(int camp) {
        int count = 0;
        // TryGetValue leaves 0 for a camp with no entry.
        team_mem_count.TryGetValue(camp, out count);

        return count;
    }

    long GetTeamTeamSeize(int camp) {
        long seize = 0;
        team_seize.TryGetValue(camp, out seize);
        return seize;
    }

    public override void Release(bool bCache = true)
    {
        base.Release(bCache);

        m_prefabId = 0;
        m_range = 0;
        m_readtime = 0;
        m_forceId = 0;
        // Returning m_status to -1 stops OnUpdate until Init runs again.
        m_status = -1;
        m_isReading = false;
        m_read_begin_servertick = 0;
        m_toucher = null;
        m_owner = null;

        mates = null;
        enemys = null;

    }

    bool CanUpdate()
    {
        if (m_status == -1) return false;
        if (IsUnAvailable()) return false;
        if (Scene == null) return false;
        // In exact-sync scenes, only the client whose main role IsJudge runs tower detection.
        if (Scene.ExactSync)
            if (!EntityMainRole.Instance.IsJudge) return false;
        return true;
    }

    bool CheckOneForce(List<EntityBase> list, out EntityBase target)
    {
        // Returns false as soon as any entity's camp differs from the first one. Otherwise it
        // returns true with the nearest entity on the XZ plane, with ties going to the later
        // entity. An empty list returns true with a null target.
        int forceId = 0;
        float distance = 9999f;
        EntityBase closest = null;
        for (int i = 0; i < list.Count; i++)
        {
            EntityBase entity = list[i];
            if (i == 0) forceId = entity.camp;
            if (forceId != entity.camp)
            {
                target = null;
                return false;
            }
            float d = UtilsExtends.DistanceOnXZ(position, entity.position);
            if (d <= distance)
            {
                distance = d;
                closest = entity;
            }
        }
        target = closest;
        return true;
    }

    void UpdateBuff()
    {
        // Both effects are removed first, so only the one matching m_forceId against the main
        // role's camp remains.
        Singleton<BuffEffectMgr>.Instance.RemoveEffect(this, CONST_EFFECT_ID_MATE);
        Singleton<BuffEffectMgr>.Instance.RemoveEffect(this, CONST_EFFECT_ID_ENERMY);
        if (m_forceId == EntityMainRole.Instance.camp)
        {
            Singleton<BuffEffectMgr>.Instance.AddEffectWithEffectId(this, CONST_EFFECT_ID_MATE, CONST_EFFECT_POS);
        }
        else
        {
            Singleton<BuffEffectMgr>.Instance.AddEffectWithEffectId(this, CONST_EFFECT_ID_ENERMY, CONST_EFFECT_POS);
        }
    }

    public void Try_Read_Break(bool isSync = false)
    {
    }

    public void Try_Read_Begin(EntityBase toucher, bool isSync = false, int begin_servertick = 0)
    {
        if (toucher == null) return;
        // A toucher from the camp already reading, or from the owner's camp, does not restart the
        // read. Repeated OnUpdate calls from the same side therefore keep the original start tick.
        if (m_toucher != null && m_toucher.camp == toucher.camp) return;
        if (m_owner != null && m_owner.camp == toucher.camp) return;
        Try_Read_Break();
        int nowtick = TimeManager.Instance.ServerTick;

        m_isReading = true;
        m_read_begin_servertick = nowtick;
        m_toucher = toucher;

        ActionBegin_Const(CONST_EFFECT_POS);

        if (m_toucher == EntityMainRole.Instance)
        {
            // Only the main role sees the progress bar, which lasts m_readtime.
            CommonProgressBar.ShowProgressBar("占领中......", m_readtime, PROGRESS_TYPE.INCREASE);
        }
    }

    public override void OnUpdate(float dt)
    {
        if (CanUpdate() == false) return;
        // A null list or a mix of camps inside m_range stops here. Otherwise the nearest entity of
        // the single camp is passed to Try_Read_Begin.
        List<EntityBase> list = GetObjsInView(m_range, false);
        if (list == null) { Try_Read_Break(); return; }
        EntityBase target = null;
        if (CheckOneForce(list, out target) == false) { Try_Read_Break(); return; }
        Try_Read_Begin(target);
    }

    public override bool CanFindOut()
    {
        return false;
    }
}
