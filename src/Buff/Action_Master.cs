/*
 * Buff leaf that puts the entity from Who(2) under the entity from Who(1): Run moves it into the
 * master's camp, links its AI memory to the master and drops both sides' targets, and On_Quit
 * restores the saved camp and unlinks it.
 */
using Engine;
using Engine.Utility;

namespace Buff
{
    public class Action_Master : BTNode<BuffEventContext>
    {
        int m_oldcamp;
        public Action_Master()
        {
        }
        public override void Init(params object[] list)
        {
            
        }
        public override bool Run(BuffEventContext context)
        {
            EntityBase master = context.Who(1);
            EntityBase mattee = context.Who(2);
            // Saved so On_Quit can put the camp back.
            m_oldcamp = mattee.camp;
            mattee.camp = master.camp;

            AIMemory aiMemory = mattee.GetAIMemory();
            aiMemory.master = master;
            aiMemory.ClearTarget();

            master.GetAIMemory().ClearTarget();
            return true;
        }

        public override void On_Quit(BuffEventContext context)
        {
            EntityBase entity = context.Who(2);
            entity.camp = m_oldcamp;
            AIMemory aiMemory = entity.GetAIMemory();
            aiMemory.master = null;
            aiMemory.ClearTarget();
        }

    }

}
