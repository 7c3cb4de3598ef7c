/*
 * Only for locally run AI, sends ReqPlayerRunStart with the entity's gid when final attribute 6 is
 * at least 30 and buff 17 is absent. The request is repeated on every tick while these conditions
 * hold. The task returns Success whether or not anything was sent.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Buff;

namespace BehaviorDesigner.Runtime.Tasks.Actions
{
    [TaskCategory("Robot")]
    [TaskIcon("Assets/Behavior Designer Movement/Editor/Icons/{SkinColor}MoveTowardsIcon.png")]
    public class Rush : EntityAction
    {
        public override TaskStatus OnUpdate()
        {
            if (entity.isLocalAi)
            {
                if (entity.GetRealFinalAttr(6) >= 30)
                {
                    if (!Buff.BuffMgr.Instance.HasBuff(entity, 17))
                    {
                        //玩家开始疯跑
                        ProtoRequest.ReqPlayerRunStart(entity.gid);
                    }
                }
            }

            return TaskStatus.Success;
        }
    }
}
