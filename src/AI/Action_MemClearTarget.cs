/*
 * Clears the current target held in the entity's AIMemory. It fails only when the entity has no
 * memory.
 */
namespace AI
{
    public class Action_MemClearTarget : BTNode<EntityBase>
    {
        public override void Init(object[] list)
        {
        }
        public override bool Run(EntityBase obj)
        {
            AIMemory aIMemory = obj.GetAIMemory();
            if (aIMemory == null)
            {
                return false;
            }
            aIMemory.ClearTarget();
            return true;
        }
    }
}
