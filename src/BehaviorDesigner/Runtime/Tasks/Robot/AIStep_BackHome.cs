/*
 * Behavior tree action that walks the entity back to its spawn position, measuring distance on the
 * XZ plane. On each tick it either moves toward the spawn point or, once within the arrival
 * distance, ends the step or stops in place. It reports success on every tick.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Robot
{
	[TaskCategory("Robot")]
	public class AIStep_BackHome : EntityAction
	{
		[Tooltip("The agent has arrived when the magnitude is less than this value")]
		public SharedFloat arriveDistance = 0.3f;
		/// <summary>
		/// Health fraction at or above which reaching home clears the AI step; below it the entity
		/// stops and waits at home.
		/// </summary>
		public float HpRate=0.9f;
		public bool isSpeedUp;
		[Tooltip("加速逃跑概率")]
		public float speedUpRate=0.1f;
	
		public override void OnStart ()
		{
			base.OnStart ();
			
			// Rolled on each start, so with speedUpRate 0.1 roughly one start in ten sets the
			// flag.
			isSpeedUp = UnityEngine.Random.Range (0f, 1f) <= speedUpRate;
			
		}
		
		public override TaskStatus OnUpdate ()
		{
			float dist=entity.position.DistanceOnXZ(entity.BornPos);
			if (dist <= arriveDistance.Value) {
				if(entity.HpRate>=HpRate)
				{
					mem.aiStep = AIMemory.AIStep.None;
					return TaskStatus.Success;
				}
				
				entity.MoveStop (true);
				return TaskStatus.Success;
			}
		
			entity.MoveTo (entity.BornPos);
		
			return TaskStatus.Success;
		}
		
		
	}
}
