/*
 * Sets up a burn buff: SetParams copies four positional arguments into float fields, and BT
 * returns a sequence that runs the repeating trigger action only after the Init event check
 * passes.
 */
using UnityEngine;
namespace Buff
{
    /// <summary>
    /// 灼烧状态
    /// </summary>
    public class Buff_ContinueDamage_Fire : BuffBase
    {
        //[玩家的血量,持续时间,每帧百分比掉血,最终掉血值]
        public float m_who;
        public float m_Time;
        public float m_finalPercentVal;
        public float m_finalDamage;
        public Buff_ContinueDamage_Fire() { }
        public override void SetParams(params object[] list)
        {
            // Entries are read by index, so fewer than four throws.
            m_who = System.Convert.ToSingle(list[0]);
            m_Time = System.Convert.ToSingle(list[1]);
            m_finalPercentVal = System.Convert.ToSingle(list[2]);
            m_finalDamage = System.Convert.ToSingle(list[3]);
        }
        protected override BTNode<BuffEventContext> BT()
        {
            return Sequence(
                Leaf<Condition_IsEvent>(BuffEvent.Init),//初始化
                Leaf<Action_TriggerCount>()//持续触发器
            );

        }
    }
}
