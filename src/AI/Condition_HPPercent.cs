/*
 * True when the entity's HP rate lies within the configured range, with both ends inclusive, so a
 * range of 0.3 to 0.6 includes exactly 0.6.
 */
using UnityEngine;

namespace AI
{
	public class Condition_HPPercent : BTNode<EntityBase>
	{
		public float m_rateMin;
		public float m_rateMax;
		
		public override void Init(params object[] list)
		{
			this.m_rateMin= (float)list[0];
			this.m_rateMax= (float)list[1];
		}
		
		public override bool Run(EntityBase obj)
		{
			bool result = obj.HpRate >= this.m_rateMin && obj.HpRate <= this.m_rateMax;
			return Result(result);
		}
	}
}
