/*
 * Behaviour-tree action that logs its configured integer on every tick and always returns true.
 */
using UnityEngine;

namespace AI
{
	public class Action_Test : BTNode<EntityBase>
	{
		public int m_test = 0;
		
		public override void Init(object[] list)
		{
			this.m_test = (int)list[0];
		}
		
		public override bool Run(EntityBase obj)
		{
			Logger.Log("SSSSSS = " + m_test.ToString());
			return true;
		}
	}
}
