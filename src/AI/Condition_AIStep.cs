/*
 * Condition node that passes whether the entity's current AIMemory step equals the configured step
 * through Result.
 */
using UnityEngine;

namespace AI
{
    public class Condition_AIStep : BTNode<EntityBase>
	{
		public AIMemory.AIStep m_aiStep;
		
		public override void Init(params object[] list)
		{
			this.m_aiStep = (AIMemory.AIStep)list[0];
		}
		
		public override bool Run(EntityBase obj)
		{
			AIMemory info = obj.GetAIMemory();
			bool result = info.aiStep == this.m_aiStep;
			
			return Result(result);
		}
	}
}
