/*
 * True when the HP rate has dropped by more than the threshold since lastHpPercent; a drop from
 * 0.8 to 0.5 with threshold 0.2 passes.
 */
using UnityEngine;

namespace AI
{
	public class Condition_HpDangerous : BTNode<EntityBase>
	{
		//生命值突降比例
		private float m_hpPercent;
		
		public override void Init(params object[] list)
		{
			this.m_hpPercent = (float)list[0];
		}
		
		public override bool Run(EntityBase obj)
		{
			AIMemory aiInfo = obj.GetAIMemory();
			bool result = aiInfo.lastHpPercent - obj.HpRate > this.m_hpPercent;
			return Result(result);
		}
	}
}
