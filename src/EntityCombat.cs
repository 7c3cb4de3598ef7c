/*
 * Adds combat behaviour on top of EntityBase. Monsters turn toward the target they attack, turning
 * happens on the XZ plane only, updates stop while the entity is unavailable, and fire points are
 * looked up by skill id.
 */
using UnityEngine;


public class EntityCombat:EntityBase
{
	public EntityCombat () {

	}
	
	public override void Release(bool bCache = true)
	{
		base.Release(bCache);
	}

	public override void Attack(object objTarget)
	{
		base.Attack(objTarget);
		EntityBase target = objTarget as EntityBase;
		if (target != null && entityType == (int)ENTITY_TYPE.TYPE_MONSTER) {
			FaceTo(target.position);	
		}
	}

	//转向到 目标位置
	public override void FaceTo(Vector3 vec3TargetPos)
	{
		Vector3 dir = vec3TargetPos - position;
		dir.y = 0;
		dir.Normalize ();

		// A target at the same XZ spot gives a zero vector, so the current facing is kept. The
		// auto-aim direction is cleared either way.
		if(dir!=Vector3.zero)
			m_kMyTransform.forward = dir;


		m_autoAimDirection = Vector3.zero;
	}

	public override void OnUpdate (float dt)
	{
		if (IsUnAvailable ()) {
			return;		
		}
		base.OnUpdate (dt);
	}


	public override Transform GetSkillFireTrans(int id)
	{
		// Id 3 looks for FirePoint_3, first under the weapon and then in the props proxy. The
		// result is null when neither has it.
		string fireName = string.Format("FirePoint_{0}", id);
		
		Transform trans = null;
		
		if (null != m_kWeaponTrans)
		{
			trans = m_kWeaponTrans.Find(fireName);
			if (null != trans)
			{
				return trans;
			}
		}
		
		if (null != m_kPropsProxy)
		{
			trans = m_kPropsProxy.Get<Transform>(fireName);
			if (null != trans)
			{
				return trans;
			}
		}
		//final
		return trans;
	}
}
