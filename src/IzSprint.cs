/*
 * Moves an attacker object along a straight dash made of an accelerating phase, which covers a set
 * distance in a set time, and an optional braking phase. Trigger contacts reported by an
 * IzOnCollideListener on the attacker become hit callbacks. Sprint validates the parameters,
 * computes the acceleration, attaches the listener and registers with IzSprintManager. OnUpdate
 * advances the motion each tick. Release ends the dash when the total distance is reached, speed
 * runs out or a "Wall" is touched; it removes the listener and queues the sprint for reclaiming.
 * The attacker object and collider must be set before Sprint.
 */
using UnityEngine;
using System.Collections.Generic;

public class IzSprint : IzCollideResponder
{
	public delegate void ON_HIT(IzSprint kSprint, GameObject kGO, Vector3 vec3HitDir, Vector3 vec3SprintDir);
	public delegate void ON_UPDATE(IzSprint kSprint);
	public delegate void ON_END(IzSprint kSprint);
	public enum STATE
	{
		ACTIVE = 1,
		DEACTIVE = 0,
	}

	private Vector3 m_vec3SprintDir;
	private float m_fADistance;
	private float m_fDDistance;
	private float m_fATime;
	private float m_fDTime;
	private float m_fCurrSpeed;
	private float m_fCurrAcceleration;
	private float m_fTotalDistance;

	private STATE m_eState;
	/// <summary>
	/// Objects already hit in the current dash, so each gets the hit callback at most once until
	/// Release clears the list.
	/// </summary>
	private List<GameObject> m_listHitGO;
	private IzOnCollideListener m_kListener;
	private ON_HIT m_fnHit;
	private ON_END m_fnEnd;
	/// <summary>
	/// Links for the manager's doubly linked list of active sprints.
	/// </summary>
	public IzSprint m_kPre;
	public IzSprint m_kNext;

	public IzSprint()
	{
		m_listHitGO = new List<GameObject>();
	}

	public void Release()
	{
		if (m_eState != STATE.ACTIVE)
			return;
		m_eState = STATE.DEACTIVE;
		m_listHitGO.Clear();
		m_kListener.SetHitResponder(null);
		// The listener component is looked up again on the attacker and removed entirely, not just
		// detached.
		m_kListener = m_kAttackerGO.GetComponent<IzOnCollideListener>();
		if (m_kListener != null)
		{
			UtilsExtends.Destroy<IzOnCollideListener>(m_kAttackerGO);
			m_kListener = null;
		}
		m_kAttackerGO = null;
		m_fnHit = null;
		m_fnEnd = null;
		m_fnHitJudge = null;
		IzSprintManager.ms_kSig.Deactive(this);
	}

	public void Sprint(float fInitSpeed, float fADistance, float fATime, float fDDistance = 0f, float fDTime = 0f)
	{
		if (m_eState != STATE.DEACTIVE)
			return;
		if (m_kAttackerGO == null || m_kAttackerCollider == null)
		{
			Logger.LogError("IzSprint.SetAttackerGameObject() 未调用或者AttackerGO没有Collider");
			return;
		}
		// The acceleration distance must exceed what the initial speed alone covers in fATime,
		// which keeps the computed acceleration positive.
		if (fInitSpeed < 0f || fADistance <= 0f || fATime <= 0f || fADistance <= fInitSpeed * fATime)
		{
			Logger.LogError("IzSprint.Sprint() 参数设置出错");
			return;
		}
		m_eState = STATE.ACTIVE;
		m_fADistance = fADistance;
		m_fATime = fATime;
		m_fDDistance = fDDistance;
		m_fDTime = fDTime;
		m_fCurrSpeed = fInitSpeed;
		// Derived from s = v0·t + a·t²/2: with v0 = 2, fADistance 10 and fATime 2, a = 2 × (10 −
		// 4) / 4 = 3.
		m_fCurrAcceleration = 2f * (fADistance - fInitSpeed * fATime) / (fATime * fATime);
		m_fTotalDistance = 0f;
		// The direction is fixed when the dash starts; turning the attacker mid-dash does not
		// change it.
		m_vec3SprintDir = m_kAttackerGO.transform.forward.normalized;
		m_kListener = m_kAttackerGO.GetComponent<IzOnCollideListener>();
		if (m_kListener == null)
		{
			m_kListener = m_kAttackerGO.AddComponent<IzOnCollideListener>();
		}
		m_kListener.SetHitResponder(this);
		IzSprintManager.ms_kSig.Active(this);
	}
	
	public void SetHitCallback(ON_HIT fnHit, object kArg = null)
	{
		m_fnHit = fnHit;
	}
	
	public void SetEndCallback(ON_END fnEnd, object kArg = null)
	{
		m_fnEnd = fnEnd;
	}

	public void OnUpdate(float fIntervalTime)
	{
		if (m_eState != STATE.ACTIVE)
			return;

		bool bRelease = false;
		// The end test runs before moving, so the tick that reaches the total distance still moves
		// and release happens on the next update. With no braking phase, fDDistance is 0 and the
		// dash ends after fADistance.
		if (m_fTotalDistance >= m_fADistance + m_fDDistance || m_fCurrSpeed <= 0f)
		{
			bRelease = true;
		}
		
		// Operate
		if (bRelease)
		{
			if (m_fnEnd != null)
				m_fnEnd(this);
			Release();
		}
		else
		{
			// Braking starts once the accelerating distance is covered, and only when both braking
			// values are positive. The a > 0 check makes the switch happen once. With fDDistance 4
			// and fDTime 2, a = −2 × 4 / 4 = −2.
			if (m_fTotalDistance >= m_fADistance && m_fCurrAcceleration > 0f && m_fDDistance > 0f && m_fDTime > 0f)
			{
				m_fCurrAcceleration = -2f * m_fDDistance / (m_fDTime * m_fDTime);
			}

			// Each tick moves by s = v·dt + a·dt²/2 and only then updates the speed, so within a
			// phase the distance follows the constant-acceleration curve for any tick size.
			float fMoveDis = m_fCurrSpeed * fIntervalTime + m_fCurrAcceleration * fIntervalTime * fIntervalTime / 2f;
			Vector3 vec3MoveStep = m_vec3SprintDir * fMoveDis;
			// A CharacterController moves with collision handling; other colliders are translated
			// directly in world space.
			if (m_kAttackerCollider is CharacterController)
			{
				(m_kAttackerCollider as CharacterController).Move(vec3MoveStep);
			}
			else
			{
				m_kAttackerGO.transform.Translate(vec3MoveStep, Space.World);
			}
			m_fCurrSpeed += m_fCurrAcceleration * fIntervalTime;
			m_fTotalDistance += fMoveDis;
		}
	}

	public override void OnTriggerEnter(Collider kOther)
	{
		if (m_eState != STATE.ACTIVE)
			return;

		GameObject kHitObj = kOther.gameObject;
		
		if (kHitObj.CompareTag("Wall"))
		{
			if (m_fnEnd != null)
				m_fnEnd(this);
			Release();
			return;
		}
		
		if (m_fnHitJudge(m_kAttackerGO, kHitObj) == false)
			return;
		
		if (m_listHitGO.Contains(kHitObj))
			return;
		m_listHitGO.Add(kHitObj);

		// Push direction is the vector from the point on the target's bounds closest to the
		// attacker's center to the target's center, flattened to the horizontal plane.
		Vector3 vec3ClosestLineOnBounds = kOther.bounds.center - kOther.ClosestPointOnBounds(m_kAttackerCollider.bounds.center);
		Vector3 vec3HitDir = new Vector3(vec3ClosestLineOnBounds.x, 0f, vec3ClosestLineOnBounds.z).normalized;
		float fOppOrAdj = Vector3.Dot(vec3HitDir, m_vec3SprintDir);
		// A direction pointing back against the sprint is mirrored about the plane perpendicular
		// to the sprint direction, which turns its backward component forward.
		if (fOppOrAdj < Mathf.Epsilon)
		{
			vec3HitDir = Vector3.Reflect(vec3HitDir, m_vec3SprintDir).normalized;
		}
		if (m_fnHit != null)
		{
			m_fnHit(this, kHitObj, vec3HitDir, m_vec3SprintDir);
		}
	}
}
