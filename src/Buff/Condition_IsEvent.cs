namespace Buff
{
    /// <summary>
    /// Succeeds when the buff is run for the given event (Init(BuffEvent)).
    /// </summary>
    public class Condition_IsEvent : BTNode<BuffEventContext>
    {
        public BuffEvent m_event;

        public override void Init(params object[] list)
        {
            m_event = (BuffEvent)list[0];
        }

        public override bool Run(BuffEventContext context)
        {
            return Result(context.buffEvent == m_event);
        }
    }
}
