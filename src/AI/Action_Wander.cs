/*
 * Every interval seconds, asks the entity to wander within radius; a radius of 0 or less turns
 * this off. Each tick it also writes m_targetPos to AIMemory.veryPos. GetWanderPos snaps a random
 * point within radius onto the navmesh.
 */
using UnityEngine;
using UnityEngine.AI;

namespace AI
{
	public class Action_Wander : BTNode<EntityBase>
	{
		private Vector3 m_targetPos;
		private float nextTime = 0;
		private float interval = 1;
		private float radius = 3f;
		
		public override void Init(object[] list)
		{
			this.radius = (float)list[0];
			this.interval = (float)list[1];
		}
		
		public override bool Run(EntityBase obj)
		{
			float time = Time.time;
			AIMemory aiInfo = obj.GetAIMemory();
			aiInfo.veryPos = m_targetPos;
			if(this.radius > 0 && time >= this.nextTime)
            {
				this.nextTime = time + this.interval;
				obj.Wander(this.radius);
			}
			return true;
		}
		
		private Vector3 GetWanderPos(EntityBase obj)
		{
			Vector3 tempPos = UtilsExtends.RandomPos(obj.position, radius);
			Vector3 wanderPos;
			UtilsExtends.IsPosAvailable(tempPos, out wanderPos, obj.navMeshAreaMask);
			return wanderPos;
		}
	}
}
