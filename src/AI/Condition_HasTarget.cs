/*
 * True when the entity's AIMemory has a current target in slot 0, passed through Result.
 */
using UnityEngine;

namespace AI
{
	public class Condition_HasTarget : BTNode<EntityBase>
	{
		public override void Init(params object[] list)
		{
		}
		
		public override bool Run(EntityBase obj)
		{
			AIMemory info = obj.GetAIMemory();
			EntityBase target = info.GetCurTarget(0);
			bool result = null != target;
			return Result(result);
		}
	}
}
