/*
 * Moves the entity toward the veryPos stored in its AIMemory, the point that leaves such as
 * Action_MoveToPos write there.
 */
using UnityEngine;
namespace AI
{
    public class Action_BackVeryPos : BTNode<EntityBase>
    {
        public override void Init(object[] list)
        {
        }
        public override bool Run(EntityBase obj)
        {
            AIMemory aIMemory = obj.GetAIMemory();
            obj.MoveTo(aIMemory.veryPos);
            return true;
        }
    }
}
