/*
 * Walks the entity to the recover point nearest to it, provided a collectable entity sits on that
 * point; otherwise it switches the step to FleeToBase. The chosen point is cached in the node
 * between Run calls and cleared whenever the step changes.
 */
using System.Collections.Generic;
using UnityEngine;
namespace AI
{
    public class Action_AIStep_FleeToRecover : BTNode<EntityBase>
    {
        /// <summary>
        /// Null means no destination has been picked yet. Each exit path sets it back to null, so
        /// the next entry into this step searches again.
        /// </summary>
        private Vector3? m_targetPos;
        public override void Init(object[] list)
        {
        }
        public override void On_Enter(EntityBase obj)
        {
            base.On_Enter(obj);
        }
        public override bool Run(EntityBase obj)
        {
            AIMemory aIMemory = obj.GetAIMemory();
            // The nearest collect is taken from GetClosestCollect(1000f, 1f). It must lie within 1
            // unit on XZ of the chosen recover point. Otherwise the entity stops and the step
            // becomes FleeToBase in the same call.
            if (this.m_targetPos == null)
            {
                List<Vector3> recovers = DataEntry.sceneModel.GetRecovers(SceneController.Instance.CurrentScene.Id());
                this.m_targetPos = new Vector3?(UtilsExtends.GetClosestPos(obj.position, ref recovers));
                EntityBase closestCollect = aIMemory.GetClosestCollect(1000f, 1f);
                if (closestCollect == null || UtilsExtends.DistanceOnXZ(closestCollect.position, this.m_targetPos.Value) > 1f)
                {
                    aIMemory.aiStep = AIMemory.AIStep.FleeToBase;
                    this.m_targetPos = null;
                    obj.MoveStop(true);
                    return true;
                }
            }
            // veryPos is refreshed on every run so that other leaves reading the memory see the
            // flee target. Arrival is within 0.5 units, after which the step becomes None.
            aIMemory.veryPos = this.m_targetPos.Value;
            float num = UtilsExtends.DistanceOnXZ(obj.position, this.m_targetPos.Value);
            if (num <= 0.5f)
            {
                aIMemory.aiStep = AIMemory.AIStep.None;
                this.m_targetPos = null;
                obj.MoveStop(true);
                return true;
            }
            obj.MoveTo(this.m_targetPos.Value);
            return true;
        }
    }
}
