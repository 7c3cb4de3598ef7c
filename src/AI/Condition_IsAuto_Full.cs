/*
 * True only for the main role while its auto-fight state is AUTO_FULL, passed through Result.
 */
using UnityEngine;

namespace AI
{
	public class Condition_IsAuto_Full : BTNode<EntityBase>
	{
		public override void Init(params object[] list)
		{
		}
		
		public override bool Run(EntityBase obj)
		{
			bool result = obj.AutoFight == RoleConst.AUTO_FIGHT_STATE.AUTO_FULL && obj == EntityMainRole.Instance;
			return Result(result);
		}
	}
}
