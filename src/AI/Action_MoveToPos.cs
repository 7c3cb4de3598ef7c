/*
 * Walks the entity to a fixed point set at Init, stopping within 0.3 units on the XZ plane.
 */
using UnityEngine;
namespace AI
{
    public class Action_MoveToPos : BTNode<EntityBase>
    {
        private Vector3 m_targetPos;
        public override void Init(object[] list)
        {
            this.m_targetPos = (Vector3)list[0];
        }
        public override bool Run(EntityBase obj)
        {
            AIMemory aIMemory = obj.GetAIMemory();
            // veryPos is written on every run, so leaves such as Action_BackVeryPos head back to
            // this point later.
            aIMemory.veryPos = this.m_targetPos;
            float num = UtilsExtends.DistanceOnXZ(obj.position, this.m_targetPos);
            if (num <= 0.3f)
            {
                obj.MoveStop(true);
                return true;
            }
            obj.MoveTo(this.m_targetPos);
            return true;
        }
    }
}
