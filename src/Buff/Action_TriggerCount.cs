/*
 * Buff leaf that adds one to the owning buff's triggerCount on every Run and always succeeds;
 * quitting leaves the count as is.
 */
namespace Buff
{
    public class Action_TriggerCount : BTNode<BuffEventContext>
    {
        public Action_TriggerCount()
        {
        }
        public override void Init(params object[] list)
        {
        }
        public override bool Run(BuffEventContext context)
        {
            context.buff.triggerCount++;
            return true;
        }
        public override void On_Quit(BuffEventContext context)
        {
        }
    }
}
