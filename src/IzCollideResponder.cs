/*
 * Stores an attacker object, its collider and a hit-judge callback for a collider component, and
 * gives empty virtual trigger and collision hooks for subclasses to fill. Clear drops all three
 * stored references.
 */
using UnityEngine;

/// <summary>
// 碰撞响应器
// </summary>
public class IzCollideResponder : IzCollider
{
	public delegate bool HIT_JUDGE(GameObject kGO1, GameObject kGO2);

	protected HIT_JUDGE m_fnHitJudge;
	protected GameObject m_kAttackerGO;
	protected Collider m_kAttackerCollider;

	/// <summary>
	/// Accepts every pair, so it can serve as the hit judge when no filtering is wanted.
	/// </summary>
	public static bool DefaultHitJudge(GameObject kGO1, GameObject kGO2)
	{
		return true;
	}

	public void SetAttackerGameObject(GameObject kGO)
	{
		m_kAttackerGO = kGO;
		// The collider is looked up once here and cached, so kGO must be non-null.
		m_kAttackerCollider = m_kAttackerGO.GetComponent<Collider>();
	}

	public void SetHitJudger(HIT_JUDGE fnHitJudger)
	{
		m_fnHitJudge = fnHitJudger;
	}

	protected virtual void Clear()
	{
		m_fnHitJudge = null;
		m_kAttackerCollider = null;
		m_kAttackerGO = null;
	}

	public virtual void OnTriggerEnter(Collider kOther)
	{
	}

	public virtual void OnTriggerExit(Collider kOther)
	{
	}

	public virtual void OnTriggerStay(Collider kOther)
	{
	}

	public virtual void OnCollisionEnter(Collision kCol)
	{
	}

	public void OnControllerColliderHit(ControllerColliderHit hit)
	{
	}
}
