/*
 * True when the entity is at least m_dis from AIMemory.veryPos; a zero m_dis or a zero veryPos
 * counts as unset and yields false.
 */
using UnityEngine;

namespace AI
{
	public class Condition_FarawayFromVeryPos : BTNode<EntityBase>
	{
		public float m_dis = 0;
		
		public override void Init(params object[] list)
		{
			this.m_dis = (float)list[0];
		}
		
		public override bool Run(EntityBase obj)
		{
			AIMemory aiInfo = obj.GetAIMemory();
			bool result = false;
			if(m_dis == 0 || aiInfo.veryPos == Vector3.zero)
            {
				result = false;
            }
			else
            {
				result = Vector3.Distance(obj.position, aiInfo.veryPos) >= this.m_dis;
			}
			return Result(result);
		}
	}
}
