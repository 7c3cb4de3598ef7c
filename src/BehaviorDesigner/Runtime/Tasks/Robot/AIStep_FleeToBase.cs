/*
 * Behavior tree action that moves the entity to a safe position obtained from the AI memory and
 * writes that position to memory's veryPos on every tick. On arrival it ends the step and forgets
 * the target once health reaches HpRate. Otherwise it stops and holds there, and every tick
 * reports success.
 */
using UnityEngine;
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks.Robot
{
	[TaskCategory("Robot")]
	public class AIStep_FleeToBase : EntityAction
	{
		[Tooltip("The agent has arrived when the magnitude is less than this value")]
		public SharedFloat arriveDistance = 0.3f;
		public float HpRate=0.8f;
		
		public float safeDistance = 15f;
		/// <summary>
		/// Null means no target has been chosen yet; it is cleared only when the flee ends.
		/// </summary>
		Vector3? m_targetPos;
		
		public override TaskStatus OnUpdate ()
		{
			// The safe spot is picked once per flee and reused on later ticks, so the target never jumps.
			if(m_targetPos==null)
			{
				m_targetPos=mem.GetSafePos(safeDistance);
			}
			
			mem.veryPos=m_targetPos.Value;
			float dist=entity.position.DistanceOnXZ(m_targetPos.Value);
			if (dist <= arriveDistance.Value) {
				if(entity.HpRate>=HpRate)
				{
					mem.aiStep = AIMemory.AIStep.None;
					// Cleared so that the next flee asks memory for a new safe spot.
					m_targetPos = null;
					return TaskStatus.Success;
				}
				
				entity.MoveStop (true);
				return TaskStatus.Success;
			}
		
			entity.MoveTo (m_targetPos.Value);
		
			return TaskStatus.Success;
		}
		
		
	}
}
