/*
 * Moves the entity toward its current AIMemory target whenever one exists, and always succeeds.
 */
namespace AI
{
    public class Action_Pursuit : BTNode<EntityBase>
    {
        public override void Init(object[] list)
        {
        }
        public override bool Run(EntityBase obj)
        {
            AIMemory aIMemory = obj.GetAIMemory();
            EntityBase curTarget = aIMemory.GetCurTarget(0f);
            if (curTarget != null)
            {
                obj.MoveTo(curTarget.position);
            }
            return true;
        }
    }
}
