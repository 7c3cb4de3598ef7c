/*
 * Refreshes an entity's perception each tick by passing the configured angle, radius, type and
 * rate to AIMemory.UpdateView. When m_bPick is set, it then asks the memory to choose a target.
 */
using UnityEngine;

namespace AI
{
	public class Action_UpdateView : BTNode<EntityBase>
	{
		public int m_angle = 0;
		public float m_radius = 0;
		public int m_type = 0;
		//为当前角色选择一个目标出来
		public bool m_bPick;
		public int m_picktype;
		public float m_rate = 0;
		

		public override void Init(object[] list)
		{
			this.m_angle = (int)list[0];
			this.m_radius = (float)list[1];
			this.m_type = (int)list[2];
			this.m_bPick = (bool)list[3];
			this.m_picktype = (int)list[4];
			this.m_rate = (float)list[5];
		}
		
		public override bool Run(EntityBase obj)
		{
			AIMemory aiMem = obj.GetAIMemory();
			// Fails only when the entity has no AI memory; otherwise it returns true.
			if(aiMem == null)
            {
				return false;
			}
			aiMem.UpdateView(this.m_angle, this.m_radius, this.m_type, m_rate);
			if(this.m_bPick)
            {
				//需要拾取
				aiMem.ChooseTarget(2, 1, this.m_picktype, true);
			}
			return true;
		}
	}
}
