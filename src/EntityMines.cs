/*
 * A mine or trap entity placed by a caster that fires on a fixed interval and releases itself
 * after its configured number of ticks. Init must run after construction: it reads the MinesVo
 * config, takes the caster's camp, builds the default model and starts loading the prefab.
 * OnUpdate compares Unity time against the Init time plus whole intervals, and each passing check
 * gathers nearby entities of another camp through UpdateEnemys.
 */
using System.Collections.Generic;
using System.Diagnostics;

using Debug = UnityEngine.Debug;
/// <summary>
/// Mines type erntity
/// 地雷，陷阱，法阵
/// </summary>
public class EntityMines : EntityBase {	

    private List<EntityBase> enemys;
    private EntityBase m_caster; 
    private float m_range;
    private float m_life;
    private int m_times; 
    private int m_type;
    private int m_id;
    private int m_buff;
    private int m_effectId;    
    /// <summary>
    /// Time of Init; zero means the mine has not started or was released, which makes OnUpdate do
    /// nothing.
    /// </summary>
    private float tmplife = 0; 
    /// <summary>
    /// Length of one tick interval: with life 6 and times 3 it is 2, while times 0 makes it the
    /// whole life and avoids dividing by zero.
    /// </summary>
    private float lifePerTime;
    /// <summary>
    /// Which interval OnUpdate waits for next, starting at 1 in Init.
    /// </summary>
    private int tmpTime = 1;

    public EntityMines(int gid) 
	{   
		m_gid = gid;
		m_entityType = 57;
        camp = Camp.ANONYMOUS;

    }
    
    private EntityBase caster
    {
        get { return m_caster; }
        set { m_caster = value; }
    }

    public static EntityMines Creator(int gid) 
    {
        return new EntityMines(gid);
    }

    public void Init(int mineID,int casterId)
    {
        tmplife = UnityEngine.Time.time;
        tmpTime = 1;
        m_id = mineID;
        caster =  EntityManager.Instance.GetEntity(casterId);
        m_camp = caster.camp;
        enemys = new List<EntityBase>();
        MinesVo mvo = DataEntry.minesModel.GetConfig(mineID);
        
        m_range = mvo.range;
     
        m_life = mvo.life;
        m_prefabId = mvo.prefabId;
        m_effectId = mvo.effectId;      
        m_range = mvo.range;
        m_times = mvo.times;
        m_type = mvo.type;
        m_buff = mvo.buff;
        if (m_times == 0)
        {
            lifePerTime = m_life;
        }
        else
        {
            lifePerTime = m_life / m_times; 
        }

        CreateDefaultModel();
        LoadRes(null, URLConst.GetModel(m_prefabId.ToString()));
        Debug.Log("@@@@@@@@@@@@@@@@EntityMines--Init");
        
    }

    public virtual void CreateDefaultModel(UnityEngine.Transform parent = null)
    {
        m_kDefaultGO = DefaultModelPools.GetGameObject();
        if (m_kDefaultGO == null)
        {
            m_kDefaultGO = new UnityEngine.GameObject();
        }
        m_kDefaultGO.name = "Default Model#" + entityType + "|" + gid;
        m_kMyGameObject = m_kDefaultGO;
        m_kMyTransform = m_kDefaultGO.transform;
        m_kMyCollider = m_kDefaultGO.GetComponent<UnityEngine.Collider>();
        if (m_kMyCollider == null)
        {
            m_kMyCollider = m_kDefaultGO.AddComponent<UnityEngine.BoxCollider>();
        }
        // A trigger collider, so other bodies pass through the mine's placeholder.
        m_kMyCollider.isTrigger = true;
        m_kMyTransform.position = BornPos;
        SetFace(new UnityEngine.Vector3(0, 0, 1));
        EntityManager.Instance.SetEntityGameObject(m_kDefaultGO, this);
        if (parent != null)
        {
            this.parent = parent;
        }
    }

    protected override void OnResLoaded()
    {
        base.OnResLoaded();
    }

    public override void Release(bool bCache = true)
    {
        tmplife = 0;
        enemys = null;
        base.Release(bCache);
    }
    private void UpdateEnemys()
    {
        // Only the mine whose caster is the main role gathers targets; on others the tick still
        // counts but finds nothing.
        if (caster.gid != EntityMainRole.Instance.gid)
        {
            return;
        }

        enemys.Clear();  
            List<EntityBase> l = GetObjsInView(m_range, false);
        for (int i = 0; i < l.Count; i++)
        {
            if (l[i].camp != camp)
            {
                enemys.Add(l[i]);
            }
        }
        SettleForTimes();
    }
    private void SettleForTimes()
    {
    }

    public override void OnUpdate(float dt)
    {
        
        base.OnUpdate(dt);

        if (tmplife == 0)
        {
            return;
        }
        // With start time 10 and interval 2, the check passes after 12 and then after 14; tmpTime
        // becomes 2 then 3, and with times 3 the second pass releases the mine.
        if (UnityEngine.Time.time > tmplife + lifePerTime * tmpTime)
        {
            tmpTime++;
            UpdateEnemys();
            if (tmpTime >= m_times) {
                Release();
            
            }
        }
    }

}
