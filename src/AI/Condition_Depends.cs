/*
 * Condition node that yields the boolean fixed at Init, passed through Result.
 */
using UnityEngine;

namespace AI
{
	public class Condition_Depends : BTNode<EntityBase>
	{
		public bool m_result;
		
		public override void Init(params object[] list)
		{
			this.m_result = (bool)list[0];
		}
		
		public override bool Run(EntityBase obj)
		{
			bool result = this.m_result;
			return Result(result);
		}
	}
}
