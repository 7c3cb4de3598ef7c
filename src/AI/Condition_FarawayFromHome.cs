/*
 * True when the 3D distance from the entity to its birth position is at least m_dis, passed
 * through Result.
 */
using UnityEngine;

namespace AI
{
	public class Condition_FarawayFromHome : BTNode<EntityBase>
	{
		public float m_dis = 0;
		
		public override void Init(params object[] list)
		{
			this.m_dis = (float)list[0];
		}
		
		public override bool Run(EntityBase obj)
		{
			bool result = Vector3.Distance(obj.position, obj.BornPos) >= this.m_dis;
			return Result(result);
		}
	}
}
