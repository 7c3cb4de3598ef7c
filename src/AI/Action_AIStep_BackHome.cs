/*
 * Sends an entity back to its birth position and ends the step once it has arrived.
 */
using UnityEngine;
namespace AI
{
    public class Action_AIStep_BackHome : BTNode<EntityBase>
    {
        public float delayTime;
        private float m_NextTime;
        public override void Init(object[] list)
        {
            this.delayTime = (float)list[0];
            this.m_NextTime = 0f;
        }
        public override bool Run(EntityBase obj)
        {
            AIMemory aIMemory = obj.GetAIMemory();
            // For a local AI whose real final attribute 6 is at least 30 and which lacks buff 17,
            // a run-start request goes out on every Run call, not just the first.
            if (obj.isLocalAi && obj.GetRealFinalAttr(6) >= 30f && !global::Buff.BuffMgr.Instance.HasBuff(obj, 17))
            {
                ProtoRequest.ReqPlayerRunStart(obj.gid);
            }
            float num = UtilsExtends.DistanceOnXZ(obj.position, obj.BornPos);
            // Arrival means within 0.3 units on the XZ plane. The step resets to None only when
            // HpRate is at least 0.9. Below that, the entity stops at home and keeps its current
            // step, so this leaf keeps running on later ticks.
            if (num <= 0.3f)
            {
                if (obj.HpRate >= 0.9f)
                {
                    aIMemory.aiStep = AIMemory.AIStep.None;
                }
                obj.MoveStop(true);
                return true;
            }
            obj.MoveTo(obj.BornPos);
            return true;
        }
    }
}
