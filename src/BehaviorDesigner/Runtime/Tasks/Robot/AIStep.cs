/*
 * Behavior tree action that copies its configured step into the shared AI memory and always
 * reports success.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Robot
{
	[TaskCategory("Robot")]
	public class AIStep : EntityAction
	{
		public AIMemory.AIStep m_aiStep;
		
		public override TaskStatus OnUpdate ()
		{
			mem.aiStep = m_aiStep;
			
			return TaskStatus.Success;
		}
	}
}
