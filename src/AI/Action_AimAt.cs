/*
 * Turns the entity toward its current AIMemory target when that target exists and is available; it
 * always reports success, even with no target.
 */
namespace AI
{
    public class Action_AimAt : BTNode<EntityBase>
    {
        public int m_forcast;
        public override void Init(object[] list)
        {
            this.m_forcast = (int)list[0];
        }
        public override bool Run(EntityBase obj)
        {
            AIMemory aIMemory = obj.GetAIMemory();
            EntityBase curTarget = aIMemory.GetCurTarget(0f);
            if (curTarget != null && !curTarget.IsUnAvailable())
            {
                // With m_forcast 1 the entity itself goes to AIAimAt. Any other value passes only
                // the target's current position.
                if (this.m_forcast != 1)
                {
                    obj.AIAimAt(curTarget.position, null);
                }
                else
                {
                    obj.AIAimAt(curTarget, null);
                }
            }
            return true;
        }
    }
}
