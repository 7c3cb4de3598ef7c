/*
 * Buff leaf configured with a story id and an entity index; Run looks up the entity from Who(2)
 * and the entity at that index, then returns true, and On_Quit has no work.
 */
using Engine;
using Engine.Utility;

namespace Buff
{
    public class Action_TouchStory_DisReport : BTNode<BuffEventContext>
    {

        public int m_storyId;
        public int m_targetIndex;

        public Action_TouchStory_DisReport()
        {
        }
        public override void Init(params object[] list)
        {
            // list[0] and list[1] must both be boxed ints.
            m_storyId = (int)list[0];
            m_targetIndex = (int)list[1];
        }
        public override bool Run(BuffEventContext context)
        {

            EntityBase entity = context.Who(2);
            EntityBase targetEntity = EntityManager.Instance.GetEntityByIndex(m_targetIndex);
            if (targetEntity != null)
            {
            }

            return true;
        }

        public override void On_Quit(BuffEventContext context)
        {

        }
    }
}
