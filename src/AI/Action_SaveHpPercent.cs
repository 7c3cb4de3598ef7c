/*
 * Tells the entity's AIMemory to save its health percentage, then always reports false.
 */
namespace AI
{
    public class Action_SaveHpPercent : BTNode<EntityBase>
    {
        public override void Init(object[] list)
        {
        }
        public override bool Run(EntityBase obj)
        {
            AIMemory aIMemory = obj.GetAIMemory();
            aIMemory.SaveHpPercent();
            return false;
        }
    }
}
