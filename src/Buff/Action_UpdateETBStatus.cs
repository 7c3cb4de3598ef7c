/*
 * Buff leaf that sets an ETB status id, with any extra parameters, on an entity when run and
 * removes that id on quit.
 */
using Engine;

namespace Buff
{
    public class Action_UpdateETBStatus : BTNode<BuffEventContext>
    {
        public int m_ETBStatus;
        public int m_who;
        public object[] m_restParams;
        public Action_UpdateETBStatus()
        {
        }
        public override void Init(params object[] list)
        {
            m_ETBStatus = (int)list[0];
            m_who = (int)list[1];
            // Items after the first two are copied in order, so a four-item list gives an array of
            // list[2] and list[3]; with two or fewer items the array is left unset and passed as
            // is.
            if (list.Length > 2)
            {

                m_restParams = new object[list.Length - 2];
                for (int i = 2; i != list.Length; ++i)
                {
                    m_restParams[i - 2] = list[i];
                }
            }
        }

        public override bool Run(BuffEventContext context)
        {
            EntityBase entity = context.Who(m_who);

            entity.SetETBStatus(m_ETBStatus, m_restParams);

            return true;
        }

        public override void On_Quit(BuffEventContext context)
        {
            EntityBase entity = context.Who(m_who);

            entity.RemoveETBStatus(m_ETBStatus);
        }
    }
}
