/*
 * Moves one entity each frame in one of three modes held in m_movemode: 0 standing, 1 steering by
 * a direction through a CharacterController, 2 following a path through the NavMeshAgent. Local
 * input enters through MoveTo, DirTo and MoveStop, while server updates enter through SyncMoveTo,
 * SyncDirTo and SyncMoveStop, which only record a start point, target or direction and a begin
 * time. MovingUpdate, called per frame with its delta, first turns that recorded sync state into
 * MoveTo or DirTo via TrySyncMoving, then advances the current mode and sets foot direction and
 * run animation. The TrySyncOut methods report to the server depending on scene type, entity type
 * and a send throttle. Init must run before anything else.
 */
using UnityEngine;
using UnityEngine.AI;
using SprotoType;

//移动模块
public class ModMove
{
	EntityBase  m_owner = null;

	/// <summary>
	/// Move event mode in which events (skills, knocks) move the entity, not its own input.
	/// </summary>
	public const int MOVE_MODE_BY_EVENT = 1;
	int m_movemode = 0;				//当前移动类型(1方向（体感）2自动寻路)
	public Vector3 m_director_dir;			//方向移动的朝向 (体感)
	Vector3 m_nav_targetpos;		//寻路目标位置
	/// <summary>
	/// MovingUpdate rebuilds the path whenever this differs from m_nav_targetpos; MoveTo zeroes it
	/// to force that rebuild.
	/// </summary>
	Vector3 m_nav_targetingpos;		//正在寻路去往的目标

	//服务器下发移动(正在的位置 -> 下发的目标位置)
	Vector3 m_sync_frompos;
	Vector3 m_sync_topos;
	Vector3 m_sync_dir;
	/// <summary>
	/// 0 means no pending server movement, and TrySyncMoving then returns at once.
	/// </summary>
	int m_sync_begintime;
	/// <summary>
	/// Seconds already elapsed since the begin time when SyncMoveTo was received; when nonzero,
	/// MovingUpdate computes a catch-up speed from it.
	/// </summary>
	float m_sync_dt;
	float m_sync_extraspeed = 0.0f;	//临时增加的速度

	NavMeshPath m_tmpPath;							//临时寻路路径
	NavMeshAgent m_nav;
	Vector3 m_nav_last_position = Vector3.zero;

	/// <summary>
	/// Lower-body group (EVENT_ID_DOWN / 100) last seen by UpRunState; a change restarts the run
	/// action with the true flag.
	/// </summary>
	int tmpLayDownPar;
	bool lastStateIsShoot;
	/// <summary>
	/// 1 stops movement when entered, 3 suppresses UpRunState; see SetMoveEventMode.
	/// </summary>
	int m_move_event_mode;
	Vector3 m_sync_city_lastpos;
	Vector3 m_city_my_lastpos;

	/// <summary>
	/// The owner is stored before GetNavMeshAgent because that reads the agent from the owner;
	/// Reset then zeroes all movement state.
	/// </summary>
	public void Init(EntityBase owner)
	{
		m_owner = owner;
		m_tmpPath = new NavMeshPath();
		m_nav = GetNavMeshAgent();

		Reset();
	}

	public void MoveTo(Vector3 targetPos)
	{
		if (IsUnavailible())
			return;

		// Targets within 0.15 on XZ of the owner are ignored, and so are targets within 0.15 of
		// the current path goal while already path-following, so a re-sent target such as one 0.1
		// away does not rebuild the path.
		if (UtilsExtends.DistanceOnXZ(targetPos, m_owner.position) <= 0.15f)
			return;

		if (m_movemode == 2 && UtilsExtends.DistanceOnXZ(targetPos, m_nav_targetingpos) <= 0.15f)
			return;
		m_movemode = 2;

		m_nav_targetpos  = targetPos;
		m_nav_targetingpos = Vector3.zero;
	}

	/// <summary>
	/// A zero direction still enters mode 1; MovingUpdate then turns it into MoveStop plus
	/// HandleMoveEnd(false).
	/// </summary>
	public void DirTo(Vector3 dir)
	{
		if (IsUnavailible())
			return;

		m_nav_targetpos = Vector3.zero;
		m_nav_targetingpos = Vector3.zero;
		m_movemode = 1;
		m_director_dir = dir;

		//客户端自己的摇杆移动: 东西南北
		//同步给服务器, 服务器再广播出去
		TrySyncOut_DirTo(m_owner.position, dir, m_owner.transform.localEulerAngles);
	}

	public void MoveStop()
	{
		if (IsUnavailible())
			return;

		// Clear drops the mode to 0 before the zero direction is sent, and zero directions bypass
		// the send throttle.
		Clear();

		TrySyncOut_DirTo(m_owner.position, Vector3.zero, m_owner.transform.localEulerAngles);
	}

    public void Clear()//收尾   然后同站立
    {
		Reset();
		if (m_owner != null)
		{
			if (m_owner.m_kAnimator != null)
			{
				// Integer division rounds the lower-body event id down to tens, e.g. 201037 gives
				// 201030, and that action is ended together with 108000.
				int eventId = (m_owner.m_kAnimator.GetInteger("EVENT_ID_DOWN") / 10) * 10;
                m_owner.ActionEnd(eventId);
                m_owner.ActionEnd(108000);

			}
			StopNav();
		}
	}

	/// <summary>
	/// Only records the move; TrySyncMoving acts on it during the next MovingUpdate. Zeroing
	/// m_nav_last_position restarts its stuck check.
	/// </summary>
	public void SyncMoveTo(Vector3 fromPos, Vector3 toPos, int begintime)
	{
		m_nav_last_position = Vector3.zero;

		m_sync_frompos = fromPos;
		m_sync_topos = toPos;
		m_sync_dir = Vector3.zero;
		m_sync_begintime = begintime;
		m_sync_dt = TimeManager.Instance.GetDiffTime(m_sync_begintime);
	}

	public void SyncDirTo(Vector3 fromPos, Vector3 newDir, int begintime)
	{
		m_nav_last_position = Vector3.zero;

		if (newDir != Vector3.zero)
		{
			m_sync_frompos = fromPos;
			m_sync_topos = Vector3.zero;
			m_sync_dir = newDir.normalized;
			m_sync_begintime = begintime;
		}
		else
		{
			// A zero direction from the server is handled as a stop at fromPos.
			SyncMoveStop(fromPos, begintime);
		}
	}

	/// <summary>
	/// DirTo with zero goes through the local path and stops locally; m_sync_topos = pos with a
	/// nonzero begin time then lets TrySyncMoving keep path-moving to pos until the owner stops
	/// changing position.
	/// </summary>
	public void SyncMoveStop(Vector3 pos, int begintime)
	{
		m_sync_frompos = pos;
		m_sync_topos = pos;
		m_sync_dir = Vector3.zero;
		m_sync_begintime = begintime;

		DirTo(m_sync_dir);
	}


	/// <summary>
	/// Sync state is converted first so the mode handled below reflects the latest server data.
	/// MoveStop inside the mode 2 branch sets the mode to 0, so the mode 1 branch is not entered in
	/// the same tick.
	/// </summary>
	public void MovingUpdate(float dt)
	{
        if (IsUnavailible())
			return;

        if (!m_owner.CanMove())//能否移动(站立 为true)
			return;

		TrySyncMoving();

		// city同步(暂时不做位置同步用单独接口)
		TrySyncOut_CityPos();

		m_owner.AIMoving(dt);

		if (m_movemode == 0)//站立 更新方向
		{
			m_owner.SetFootDir(Vector3.zero);
			return;
		}

		if (m_movemode == 2)//寻路模式
		{
			if (!m_nav.enabled)
				m_nav.enabled = true;

			m_nav.speed = m_owner.Speed;

			// On a new target the path is rebuilt; NavToPos returns the path end, which may differ
			// from the request, and storing it in both fields keeps this comparison equal on later
			// ticks.
			if (m_nav_targetingpos != m_nav_targetpos)//目标位置改变时刷新路径缓存
			{
				m_nav_targetpos = NavToPos(m_nav_targetpos);//获得路径终点
				m_nav_targetingpos = m_nav_targetpos;


				if (m_nav_targetpos == Vector3.zero)
				{
					///寻路不到说明当前暂时不可达(和寻路障碍有关),清除寻路目标继续站立原处
					MoveStop();		//停止移动
				}
				else if(m_owner.isLocalAi)//当时循迹方向为非zero时同步路径节点方向
				{
					TrySyncOut_DirTo(m_owner.position, (m_nav.steeringTarget - m_owner.position).normalized, m_owner.transform.localEulerAngles);
				}
			}
			///到达终点时停止移动
			else if (m_nav.remainingDistance <= 0)
			{
				MoveStop();
				m_owner.HandleMoveEnd(true);
			}
			else if (m_sync_begintime != 0 && m_sync_dt != 0)
			{
				//计算接下来时间内需要追赶的额外速度
				float h = m_owner.Speed * m_owner.Speed * m_sync_dt;
				float f = (m_nav.remainingDistance - m_sync_dt * m_owner.Speed);
				if (f != 0)
				{
					m_sync_extraspeed = h / f;
				}
			}

			// Local AI resends the direction to its steering point every tick until within stopping
			// distance. The throttle in TrySyncOut_DirTo limits what actually goes out.
			if (m_nav.remainingDistance >= m_nav.stoppingDistance && m_owner.isLocalAi)
			{
				TrySyncOut_DirTo(m_owner.position, (m_nav.steeringTarget - m_owner.position).normalized, m_owner.transform.localEulerAngles);
			}

			//设置脚朝向
			Vector3 dir = m_nav_targetpos - m_owner.position;
			m_owner.SetFootDir(dir);
			UpRunState();
		}
		else
		{
			StopNav();
		}

		if (m_movemode == 1)//体感方向
		{
			if (m_nav.enabled)
				m_nav.enabled = false;

			if (m_director_dir != Vector3.zero)
			{
				CharacterController characterController = GetCharacterController();
				if (characterController != null)
				{
					// The main role moves straight from input. Other entities extrapolate from the
					// sync start point along the direction for the time since the begin time, then
					// take one Speed*dt step toward that point.
					if (m_owner == EntityMainRole.Instance)
					{
						characterController.Move(m_director_dir.normalized * m_owner.Speed * dt);
					}
					else
					{
						Vector3 curpos = m_owner.position;

						//不带碰撞的理论下次位置//计算位置
						float t = TimeManager.Instance.GetDiffTime(m_sync_begintime);
						Vector3 allocpos = m_sync_frompos + m_director_dir.normalized * m_owner.Speed * t;
						Vector3 delta = allocpos - m_owner.position;

						/// 判断安全位置， 在navmesh走，不考虑长度
						NavMeshHit hit;
						// NavMesh.Raycast returns true when the line to the predicted point meets
						// a navmesh edge; the step then aims at the hit point instead, with y
						// zeroed so it stays horizontal.
						if (NavMesh.Raycast(m_owner.position, allocpos, out hit, m_nav.areaMask))
						{
							Vector3 d = hit.position - curpos;
							d.y = 0;
							CollisionFlags flags = characterController.Move(d.normalized * m_owner.Speed * dt);
						}
						else
						{
							CollisionFlags flags = characterController.Move(delta.normalized * m_owner.Speed * dt);
						}
					}
				}
			
				m_owner.SetFootDir(m_director_dir);	//设置角色朝向 体感
				UpRunState();
			}
			else
			{
				///IDLE状态
				MoveStop();
				m_owner.HandleMoveEnd(false);
			}
		}
	}

	//立刻更新当前移动状态
	public void UpRunState()
	{
        // While moving and not in event mode 3: an upper-body id below 150000 counts as not
        // shooting and plays run action 201000 with const action 8; the first tick after shooting
        // instead plays const actions 1 and 8, and a lower-body group change restarts 201000 with
        // true. At 150000 or above only const action 1 plays and shooting is remembered.
        if (m_owner.m_kAnimator == null)
        {
            return;
        }
        if (m_movemode != 0 && m_move_event_mode != 3)
        {
            if (m_owner.m_kAnimator.GetInteger("EVENT_ID_UP") < 150000)
            {
                if (lastStateIsShoot)
                {
                    m_owner.ActionBegin_Const(1, false);
                    m_owner.ActionBegin_Const(8, false);
                }
                else if (m_owner.m_kAnimator.GetInteger("EVENT_ID_DOWN") / 100 != tmpLayDownPar)
                {
                    tmpLayDownPar = m_owner.m_kAnimator.GetInteger("EVENT_ID_DOWN") / 100;
                    m_owner.ActionBegin(201000, true);
                    m_owner.ActionBegin_Const(8, false);
                }
                else
                {
                    m_owner.ActionBegin(201000, false);
                    m_owner.ActionBegin_Const(8, false);
                }
                lastStateIsShoot = false;
            }
            else
            {
                m_owner.ActionBegin_Const(1, false);
                lastStateIsShoot = true;
            }
        }
	}

    public Vector3 GetDirectorDir()
    {
        return m_director_dir;
    }

	///获取预测t后的坐标
	public Vector3 GetForcastPos(float t)
	{
		if (m_movemode == 1)
		{
			Vector3 p = m_director_dir.normalized * m_owner.Speed * t + m_owner.position;
			return p;
		}
		else if (m_movemode == 2)
		{
			Vector3 p = (m_nav_targetpos - m_owner.position).normalized * m_owner.Speed * t + m_owner.position;
			return p;
		}
		else
		{
			if (m_owner == null)
			{
				return Vector3.zero;
			}
			return m_owner.position;
		}
	}

	/// <summary>
	/// Entering 1 stops movement first and entering 3 ends const action 1. When the main role
	/// leaves 1, DirTo resumes the current joystick vector.
	/// </summary>
	public void SetMoveEventMode(int mode)
	{
		if (mode == 1)
		{
			MoveStop();
		}

		if (mode == 3)
		{
			m_owner.ActionEnd_Const(1);
		}

		int oldModel = m_move_event_mode;
		m_move_event_mode = mode;

		if (oldModel == 1 && mode != 1 && m_owner.entityType == (int)EntityType.EntityType_MainRole)
		{
			DirTo(MoveController.Instance.m_moveVec);
		}
	}

	public int GetMoveEventMode()
	{
		return m_move_event_mode;
	}

	public void SetExtraSpeed(float spd)
	{
		m_sync_extraspeed = spd;
	}

	public bool IsMoving()
	{
		return m_movemode != 0;
	}

#region 私有方法

	const float CONST_CITY_DIRTO_SYNC_INTERVAL = 2.0f;	// city同步最大间隔时间
	float m_last_dirto_sync_time;

	/// <summary>
	/// Moves the owner onto the navmesh if it is off and refetches the agent. Returns the path end
	/// on success and Vector3.zero when there is no agent, the agent is inactive or the target is
	/// rejected, which is the failure value MovingUpdate checks. The path comes from m_tmpPath,
	/// filled by IsDestinationLegal.
	/// </summary>
	Vector3 NavToPos(Vector3 targetpos)
	{
		if (!m_owner.IsOnNavmesh())
		{
			m_owner.InitNavPos();
			m_nav = GetNavMeshAgent();
        }
		if (m_nav == null)
			return Vector3.zero;

		if (!m_nav.updatePosition)
			m_nav.updatePosition = true;

		if (m_nav.isActiveAndEnabled)
		{
			if(IsDestinationLegal(targetpos))
			{
                m_nav.SetPath(m_tmpPath);
                //原地不动
                if (m_nav.remainingDistance == 0)
                {
                    m_owner.HandleMoveTrap();
                }
                return m_nav.pathEndPosition;
            }
            else
            {
                return Vector3.zero;
            }
             
		}
		return Vector3.zero;
	}


	/// <summary>
	/// Returns true without checks when the agent is missing or inactive. Otherwise an infinite
	/// coordinate fails, the target is snapped to the navmesh within 3 units and a path is tried up
	/// to three times; on the third try, with AI memory present, it re-samples within
	/// curSkillRange. Success leaves the path in m_tmpPath; failure sets the raw destination and
	/// logs.
	/// </summary>
	public bool IsDestinationLegal(Vector3 targetpos)
	{
		NavMeshHit hit = new NavMeshHit();
		///判断是否是在navmesh上，其实如果服务器不下发非法目标点，这都没必要判断了
		if (m_nav != null && m_nav.isActiveAndEnabled)
		{
			if (float.IsInfinity(targetpos.x) || float.IsInfinity(targetpos.y) || float.IsInfinity(targetpos.z))
				return false;

            if (NavMesh.SamplePosition(targetpos, out hit, 3, m_owner.navMeshAreaMask))
            {
                int tmp_count = 0;
                while(tmp_count < 3)
                {
                    if(m_nav.enabled && m_nav.CalculatePath(hit.position, m_tmpPath))
                    {
                        return true;
                    }
                    else
                    {
                        if (m_owner.GetAIMemory() != null && tmp_count == 2)
                        {
                            if (NavMesh.SamplePosition(targetpos, out hit, m_owner.GetAIMemory().curSkillRange, m_owner.navMeshAreaMask))
                            {
                                if (m_nav.enabled && m_nav.CalculatePath(hit.position, m_tmpPath))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    tmp_count++;
                }
                m_nav.SetDestination(targetpos);
                Debug.LogError("怪物寻路错误：找不到校正坐标的位置,mapId = " + SceneController.currMapId);
                return false;

            }
			return false;
		}

		return true;
	}

	/// <summary>
	/// Acts only when the agent is enabled and the owner is on the navmesh, and refetches the agent
	/// before stopping it.
	/// </summary>
	void StopNav()
	{
		if (m_nav != null && m_nav.enabled && m_owner.IsOnNavmesh())
		{
			m_nav = GetNavMeshAgent();
			if (m_nav != null)
			{
				m_nav.Stop();
				m_nav.ResetPath();
			}
		}
	}

	///强行重置下移动状态
	public void ResetMoveMode()
	{
		// Re-enters mode 1 with the current direction, even from path-following, and sends that
		// direction out again.
		Vector3 v = m_director_dir;
		m_director_dir = Vector3.zero;
		DirTo(v);
	}


	/// <summary>
	/// Leaves m_nav, tmpLayDownPar and lastStateIsShoot untouched, and makes the owner's GameObject
	/// active.
	/// </summary>
	public void Reset()
	{
		m_movemode = 0;
		m_director_dir = Vector3.zero;
		m_nav_targetpos = Vector3.zero;
		m_nav_targetingpos = Vector3.zero;

		m_sync_begintime = 0;
		m_sync_dir = Vector3.zero;
		m_sync_frompos = Vector3.zero;
		m_sync_topos = Vector3.zero;
		m_sync_extraspeed = 0.0f;
		m_sync_dt = 0;

		m_move_event_mode = 0;

		if (m_owner != null && m_owner.gameObject != null)
		{
			m_owner.gameObject.SetActiveExt(true);
		}
	}


	NavMeshAgent GetNavMeshAgent()
	{
		return m_owner.navMeshAgent;
	}

	CharacterController GetCharacterController()
	{
		return m_owner.GetCharacterController();
	}
	
	/// <summary>
	/// Fetches the agent lazily; true means no owner, no agent, no current scene, released or dead,
	/// and the local entry points and MovingUpdate then do nothing.
	/// </summary>
	bool IsUnavailible()
	{
		if (m_owner == null)
			return true;

		if (m_nav == null)
		{
			m_nav = GetNavMeshAgent();
			if (m_nav == null)
				return true;
		}

		if (SceneController.Instance.CurrentScene == null)
			return true;

		if (m_owner.m_isReleased)
			return true;

		if (m_owner.isDead)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sends only in ExactSync or City scenes, for the main role, or for any non-robot when the
	/// main role IsJudge.
	/// </summary>
	void TrySyncOut_MoveTo(Vector3 fromPos, Vector3 toPos)
	{
		SceneBase scene = SceneController.Instance.CurrentScene;
		if (scene.ExactSync || scene.SceneType == SceneType.City)
		{
			//逻辑上: 都可以广播的，这里就写主角了
			if (m_owner.entityType == (int)EntityType.EntityType_MainRole || (EntityMainRole.Instance.IsJudge && m_owner.entityType != (int)EntityType.EntityType_Robot))
			{
				Proto_C2S_Scene_Ai_move req = new Proto_C2S_Scene_Ai_move();
				req.objId = m_owner.gid;
				req.fromposX = fromPos.x;
				req.fromposY = fromPos.y;
				req.fromposZ = fromPos.z;
				req.toposX = toPos.x;
				req.toposY = toPos.y;
				req.toposZ = toPos.z;
				req.tick = TimeManager.Instance.ServerTick;

				Engine.NetManager.Instance.SendMessage(req);
			}
		}
	}

	public void TrySyncOut_MoveStop(Vector3 pos)
	{
		SceneBase scene = SceneController.Instance.CurrentScene;
		if (scene.ExactSync || scene.SceneType == SceneType.City)
		{
			//逻辑上: 都可以广播的，这里就写主角了
			if (m_owner.entityType == (int)EntityType.EntityType_MainRole || (EntityMainRole.Instance.IsJudge && m_owner.entityType != (int)EntityType.EntityType_Robot))
			{
				// In the city a stop is sent only while path-following.
				if (scene.SceneType == SceneType.City && m_movemode != 2)
					return;


				Proto_C2S_Scene_Ai_move_stop req = new Proto_C2S_Scene_Ai_move_stop();
				req.objId = m_owner.gid;
				req.fromposX = pos.x;
				req.fromposY = pos.y;
				req.fromposZ = pos.z;
				req.tick = TimeManager.Instance.ServerTick;

				Engine.NetManager.Instance.SendMessage(req);
			}
		}
	}

	/// <summary>
	/// Throttle: nonzero directions go out at most once per 0.067 s, zero always passes. lastTime
	/// is updated before the scene checks, so skipped sends also restart the interval.
	/// </summary>
	float lastTime = Time.realtimeSinceStartup;
	void TrySyncOut_DirTo(Vector3 fromPos, Vector3 dir, Vector3 rotation)
	{
		if (!MoveController.Instance.isSendMoveProto)//限制摇杆只在索敌 出生之后才发送移动协议(再次修改)
			return;

		if (dir != Vector3.zero && (Time.realtimeSinceStartup - lastTime < 0.067f))
		{
			return;
		}
		lastTime = Time.realtimeSinceStartup;
		SceneBase scene = SceneController.Instance.CurrentScene;
        if (scene.SceneType == SceneType.City)
        {
            return;
        }
        if (scene.ExactSync)
        {
			//逻辑上: 都可以广播的，这里就写主角了
			if (m_owner.entityType == (int)EntityType.EntityType_MainRole || (EntityMainRole.Instance.IsJudge && m_owner.entityType != (int)EntityType.EntityType_Robot) || m_owner.isLocalAi)
			{
				var req = new cs_player_move.request();
				req.userindex = m_owner.gid;
				// Fixed point times 1000, truncated toward zero: x 0.7071 becomes 707; rotation
				// uses the Y euler angle.
				req.moveDircX = (long)(dir.x * 1000f);
				req.moveDircZ = (long)(dir.z * 1000f);
				req.rotation = (long)(rotation.y * 1000f);
				_pos.x = (long)(fromPos.x * 1000f);
				_pos.y = (long)(fromPos.y * 1000f);
				_pos.z = (long)(fromPos.z * 1000f);
				req.pos = _pos;
				req.tick = TimeManager.Instance.ServerTick;
				NetSender.Send<Protocol.cs_player_move>(req);
				lastTime = Time.realtimeSinceStartup;
			}
		}
	}

	/// <summary>
	/// One Position object is reused for every request.
	/// </summary>
	SprotoType.Position _pos = new SprotoType.Position();



	/// <summary>
	/// Main role in the city only: reports position once it has moved at least 3 on XZ since the
	/// last report, with zero direction.
	/// </summary>
	void TrySyncOut_CityPos()
	{
		SceneBase scene = SceneController.Instance.CurrentScene;
		if (scene.SceneType != SceneType.City)
			return;

		if (m_owner.entityType != (int)EntityType.EntityType_MainRole)
			return;

		float curDist = UtilsExtends.DistanceOnXZ(m_sync_city_lastpos, m_owner.position);
		if (curDist >= 3)
		{
			m_sync_city_lastpos = m_owner.position;

			Proto_C2S_Scene_Player_move req = new Proto_C2S_Scene_Player_move();
			req.mapId = scene.Id();
			req.moveDircX = 0;
			req.moveDircZ = 0;
			req.posX = m_owner.position.x;
			req.posY = m_owner.position.y;
			req.posZ = m_owner.position.z;
			req.tick = TimeManager.Instance.ServerTick;

			Engine.NetManager.Instance.SendMessage(req);
		}
	}

	/// <summary>
	/// Direction sync: p is where the server says the owner should be now; diff is the XZ distance
	/// to p, positive when p lies ahead along the direction. Extra speed is diff / 0.35, so diff 2
	/// gives about 5.71; more than 1.25 ahead path-moves to p, otherwise the owner just steers
	/// along the direction.
	/// </summary>
	void TrySyncMoving()
	{
		if (m_sync_begintime == 0)
			return;

		if (m_sync_dir != Vector3.zero)
		{
			float dt = TimeManager.Instance.GetDiffTime(m_sync_begintime);

			//计算接下来时间内
			Vector3 p = m_sync_frompos + m_sync_dir * m_owner.Speed * dt;

			//差值
			float diff = Vector3.Angle(p - m_owner.position, m_sync_dir) < 90 ? 1 : -1;
			diff *= UtilsExtends.DistanceOnXZ(m_owner.position, p);


			float curDist = 0.35f;
			m_sync_extraspeed = diff / curDist;


			if (diff > 1.25f + 0f)
			{
				MoveTo(p);
			}
			else
			{
				DirTo(m_sync_dir);
			}
		}
		else if (m_sync_topos != Vector3.zero)
		{
			float dist = UtilsExtends.DistanceOnXZ(m_owner.position, m_sync_topos);
			// If the owner has not moved since the previous tick it is treated as arrived and the
			// sync state is cleared; otherwise it keeps path-moving to the target.
			if (m_owner.position != m_nav_last_position)
			{
				m_nav_last_position = m_owner.position;
			}
			else
			{
				dist = 0;
			}

			///应该到达终点了
			if (dist == 0)
			{
				m_sync_topos = Vector3.zero;
				m_sync_begintime = 0;
			}
			else
			{
				MoveTo(m_sync_topos);
			}
		}
		else
		{
			m_sync_begintime = 0;
			//不应该走到这里，发生的话返回战斗的时候注意重置移动状态
		}
	}

	Vector3 m_last_dirto_sync_dir = Vector3.zero;
	/// <summary>
	/// True for the first zero direction after a reported nonzero one, or for a nonzero direction
	/// at most once every 2 s of Time.time; the stored direction changes only when it returns true.
	/// </summary>
	bool CityDirSyncTimer(Vector3 dir)
	{
		if (dir == Vector3.zero)
		{
			if (m_last_dirto_sync_dir != Vector3.zero)
			{
				m_last_dirto_sync_dir = Vector3.zero;
				return true;
			}
			else
			{
				return false;
			}
		}
		float currTime = Time.time;//当前时间
		if (currTime - m_last_dirto_sync_time >= CONST_CITY_DIRTO_SYNC_INTERVAL)
		{
			m_last_dirto_sync_time = currTime;
			m_last_dirto_sync_dir = dir;
			return true;
		}
		return false;
	}
#endregion


}
