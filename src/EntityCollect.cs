/*
 * Manages a collectible pickup. UpdateDataModel reads the config, sets a scale from the
 * COLLECT_TYPE attribute and loads the prefab, with an optional fall-in at EndPos. Pickup is armed
 * in OnUpdate once 0.3 seconds have passed since m_UpdateTime. Arming builds a trigger collider
 * whose listener routes OnTriggerEnter to PickCollect. PickCollect checks who touched it and how
 * far away they are, then clears isPick so only one eat request goes out per arming.
 * PickCollectDroped is a separate distance-only check against the main role and robot entities.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using DG.Tweening;

public class EntityCollect : EntityBase, IzCollider
{

	private const float CHECK_DISTANCE = 2.0f;
	private const string CLICK_ICON = "3_50";
	private const float CHECK_CD = 0.1f;
	private float m_UpdateTime;
	private CollectVo m_ConfigVo;
	private bool m_IsDialogShow = false;
	private bool m_IsRobotShow = false;
	private BoxCollider _collider;
	private IzOnCollideListener _listener;
	private float _size;
	private float _scale;
	public bool isPick;
	public CollectGetEvent getEvent;
	private Vector3 endPos = Vector3.zero;
	private Tween t1;
	private Tween t2;
	private float m_ScaleSize = 1.0f;

	public EntityCollect(int gid)
	{
		m_gid = gid;
		m_entityType = (int)ENTITY_TYPE.TYPE_COLLECT;
		m_ownerID = 0;
		// Starting the timer at construction arms pickup 0.3 seconds later even when no fall
		// callback resets it.
		m_UpdateTime = Time.time;
	}

	static public EntityBase Creator(int gid)
	{
		EntityCollect obj = new EntityCollect(gid);
		return obj;
	}

	public override void OnUpdate(float dt)
	{
		base.OnUpdate(dt);
		
		// This branch runs once. Zeroing m_UpdateTime turns it off until a fall load sets the
		// timer again. For example, if a load finishes at 10.0, the first tick after 10.3 arms
		// pickup.
		if(m_UpdateTime!=0 && Time.time - m_UpdateTime > 0.3f)
		{
			//对方造成的掉落需要0.3后开启碰撞检测
			isPick = true;
			
			InitCollider();
			
			m_UpdateTime = 0;
		}
	}
	
	public void UpdateDataModel(int protoId, bool isFall)
	{
		m_protoId = protoId;
		
		CollectVo vo = DataEntry.collectModel.GetCollectVo(m_protoId);
		// An unknown proto id leaves the entity with no config, prefab or model.
		if (vo == null)
		{
			return;
		}
		
		m_ConfigVo = vo;
		m_prefabId = vo.prefabid;
		m_protoId = vo.protoid;
        int temp = GetRealFinalAttrAsInt(MemberProp.COLLECT_TYPE);
        // Values below 50 give 0.8, values above 100 give 1.1, and 50 through 100 give 1.5. For
        // example, 75 maps to 1.5.
        m_ScaleSize = temp < 50 ? 0.8f : temp > 100 ? 1.1f : 1.5f;
		getEvent = (CollectGetEvent)vo.getEvent;
        CreateDefaultModel();
        if (isFall) {
            // For a falling drop, the load callback restarts the 0.3-second pickup delay, applies
            // the scale and places the model at EndPos on the ground plane at y 0.
            LoadRes((a, b) => {
                m_UpdateTime = Time.time;
                transform.localScale = new Vector3(m_ScaleSize, m_ScaleSize, m_ScaleSize);
                transform.localPosition = new Vector3(endPos.x, 0, endPos.z);
                if (m_kAnimator != null)
                {
                    m_kAnimator.SetInteger("EVENT_ID_DOWN", 1);
                    // Turning the Animator off and on restarts it with EVENT_ID_DOWN already set.
                    m_kAnimator.enabled = false;
                    m_kAnimator.enabled = true;
                }
            }, URLConst.GetEffect(prefabId.ToString()));
        } else {
					LoadRes(null, URLConst.GetEffect(prefabId.ToString()));
        }
        
    }

    private void OnComplete() {

    }

    protected override void OnResLoaded()
	{
        m_kMyGameObject.name = (Group + "#" + Index + "#" + prefabId + "#"
                        + entityType + "#" + gid);

        m_kMyTransform = gameObject.transform;
		// An object on the model layer keeps its layer; any other object moves to the default
		// layer.
		if (gameObject.layer!=LayerName.iModelLayer)
		    gameObject.layer = LayerName.iDefaultLayer;

        CheckAnimator();
        CheckRenndererShader();
        ReleaseDefaultModel();

        //挂载脚本
        m_kPropsProxy = gameObject.GetComponent<PropsProxy>();
		if (m_kPropsProxy == null)
			m_kPropsProxy = gameObject.AddComponent<PropsProxy>();

        int temp = GetRealFinalAttrAsInt(MemberProp.COLLECT_TYPE);
        // Scale is applied here for every load path, including the non-falling one, whose LoadRes
        // has no callback.
        m_ScaleSize = temp < 50 ? 0.8f : temp > 100 ? 1.1f : 1.5f;
        m_kMyTransform.localScale = Vector3.one * m_ScaleSize;

        // Ticked from now on, as the base load does: OnUpdate arms the pickup.
        AddUpdate();
    }

	public Vector3 position
	{
		get { 
						// This returns the birth position, not the live transform;
						// PickCollectDroped measures distances from it.
						return m_bornPos;
		}
	}

	public override bool CanFindOut()
	{
		return false;
	}
	
	public override bool CanBeAttacked()
	{
		return false;
	}
	
	public void InitCollider()
	{
		// An existing BoxCollider is reused as is. In that case _size keeps its previous value (0
		// if never set), and the pick radius is just CHECK_DISTANCE.
		_collider = gameObject.GetComponent<BoxCollider> ();
		_listener = gameObject.GetComponent<IzOnCollideListener> ();
		
		if (_collider == null) {
			_collider = gameObject.AddComponent<BoxCollider> ();
			_size = DataEntry.collectModel.GetCollectVo (ProtoId).crashScale;
			_scale = DataEntry.collectModel.GetCollectVo (ProtoId).scale;
			// A new collider is a unit box raised one unit. The config crashScale only widens the
			// distance check in PickCollect.
			_collider.size = new Vector3 (1f, 1f, 1f);
			_collider.center = new Vector3 (0, 1f, 0);
		}
		
		_collider.enabled = true;
		_collider.isTrigger = true;
		
		if (_listener == null) {
			_listener = gameObject.AddComponent<IzOnCollideListener> ();
		}
		// Registering this entity makes the listener forward trigger events to OnTriggerEnter and
		// on to PickCollect.
		_listener.SetHitResponder (this);
	}
	
	public void OnTriggerEnter(Collider kOther)
	{
		PickCollect (kOther);
		
	}
	
	public void OnTriggerStay(Collider kOther)
	{
		
	}
	
	public void OnTriggerExit(Collider kOther)
	{
		
	}
	
	public void OnCollisionEnter(Collision kCol)
	{
		
	}
	
	public void OnControllerColliderHit(ControllerColliderHit hit)
	{
		
	}
	
	public override void Release(bool bCache = true)
	{
		base.Release(bCache);

		//主动销毁碰撞体
		if(_listener != null)
		{
						// Detaching the responder stops the component still on the object from
						// calling back into a released entity.
						_listener.SetHitResponder (null);
						_listener = null;
		}
		
		_collider = null;
	}

	public Vector3 EndPos {
		get {
			return endPos;
		}
		set {
			endPos = value;
		}
	}
	
	public void PickCollect(Collider collider)
	{
		if (!isPick) {
			return;
		}
		if (IsUnAvailable ()) {
			return;
		}
		EntityBase entity = EntityManager.Instance.GetEntityByGameObject (collider.gameObject);
		if (entity == null) {
			return;
		}
		if (entity.isDead) {
			return;
		}
		// An entity already at full HP does not pick up proto id 104.
		if (m_protoId == 104 && entity.IsFullHp) {
			return;
		}
		// Only avatars, local AI and TYPE_MONSTER_C entities can pick up. They must be within
		// CHECK_DISTANCE plus _size, for example 2 + 0.5 = 2.5 units. Clearing isPick before the
		// request limits it to one request per arming.
		if (entity.entityType == (int)ENTITY_TYPE.TYPE_AVATAR)
        {
            if (!entity.isDead && Vector3.Distance (entity.position, transform.position) < CHECK_DISTANCE + _size) 
			{
				isPick = false;
                ProtoRequest.ReqEatNew(entity.gid, this.m_gid);
			}
		} else if (entity.isLocalAi || entity.entityType == (int)ENTITY_TYPE.TYPE_MONSTER_C) {
			if (!entity.isDead && Vector3.Distance (entity.position, transform.position) < CHECK_DISTANCE + _size){
				isPick = false;
				ProtoRequest.ReqEatNew(entity.gid, this.m_gid);
			}
		}
	}
	
	public void TriggerAction()
	{
		
	}
	
	// 掉落物碰撞检测 , size表示范围
	public void PickCollectDroped(float size)
	{
		Vector3 mainPlayerSize = EntityMainRole.Instance.transform.GetComponent<BoxCollider> ().size;
		// The threshold is half of size plus half the diagonal of the main role's collider in X
		// and Y. For size 2 and a 1 by 1 collider, that is 1 + sqrt(0.25 + 0.25), about 1.71.
		if ( Vector3.Distance (position, EntityMainRole.Instance.position) < size / 2 + Mathf.Sqrt (mainPlayerSize.x * mainPlayerSize.x / 4 + mainPlayerSize.y * mainPlayerSize.y / 4)  
		     && !EntityMainRole.Instance.isDead)
		{
			ProtoRequest.ReqEat(EntityMainRole.Instance.gid, this.m_gid);
			return;
		}
		
		// Robots are tried only when the main role has hitJudge, and the first TYPE_MONSTER_C in
		// range gets the request.
		if (EntityMainRole.Instance.hitJudge )
		{
			List<EntityBase> entityRobots = EntityManager.Instance.GetEntityListByType((int)ENTITY_TYPE.TYPE_MONSTER_C) ;
			for( int i = 0; i< entityRobots.Count ; i+=1)
			{
				EntityBase entityRobot = entityRobots[i];
				Vector3 robotSize = entityRobot.transform.GetComponent<BoxCollider> ().size;
				if (entityRobot != null && !entityRobot.isDead && Vector3.Distance (position, entityRobot.position) < size / 2 + Mathf.Sqrt (robotSize.x * robotSize.x / 4 + robotSize.y * robotSize.y / 4) )
				{
					ProtoRequest.ReqEat(entityRobot.gid, this.m_gid);
					return;
				}
			} 
		}
	}
}
