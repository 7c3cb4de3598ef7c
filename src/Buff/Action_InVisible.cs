/*
 * Buff leaf that raises an entity's invisible count by one on each Run and, on quit, takes back
 * exactly as many as it added.
 */
namespace Buff
{
    /// <summary>
    /// 让casterHandle隐身
    /// </summary>
    public class Action_InVisible : BTNode<BuffEventContext>
    {
        public int m_who;
        /// <summary>
        /// 处理后隐身技能后出现眩晕可能导致invisibleCount永远不回复
        /// </summary>
        int m_count;
        public Action_InVisible()
        {
        }
        public override void Init(params object[] list)
        {
            // list[0] picks which context entity is affected and must be a boxed int, or the cast
            // throws.
            m_who = (int)list[0];
        }
        public override bool Run(BuffEventContext context)
        {
            EntityBase entity = context.Who(m_who);
            if (entity != null)
            {
                entity.AddInvisibleCount(1);

                // Only successful adds are counted, so On_Quit undoes them all; three Runs add 3
                // and quit subtracts 3.
                m_count++;
            }
            return true;
        }

        public override void On_Quit(BuffEventContext context)
        {
            EntityBase entity = context.Who(m_who);
            if (entity != null)
            {
                entity.AddInvisibleCount(-1 * m_count);
            }
            m_count = 0;
        }
    }
}
