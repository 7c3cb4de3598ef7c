/*
 * Buff leaf that changes one attribute of the entity from Who(m_who), with Who(1) as the source.
 * Run picks by id: 7 starts an action, 2 and 26 apply a flat or percent change (2 also records the
 * source in attack memory and lets the target die), and other ids add a fixed part and a percent
 * part. On_Quit reverses both parts, multiplied by the number of Runs, but only for ids that
 * NeedClear accepts.
 */
using Engine;

namespace Buff
{
    /// <summary>
    /// 增加属性效果
    /// </summary>
    public class Action_UpdateAttribute : BTNode<BuffEventContext>
    {
        public int m_attributeId;
        public int m_who;
        public float m_fixedVal;
        public float m_percentVal;
        public int m_percentType;
        /// <summary>
        /// Runs completed since the last clear; On_Quit multiplies the stored amounts by it.
        /// </summary>
        int m_count;
        public Action_UpdateAttribute()
        {
        }
        public override void Init(params object[] list)
        {
            // Init expects five boxed values in order: attribute id (int), who (int), fixed and
            // percent amounts (float), and percent type (int).
            m_attributeId = (int)list[0];
            m_who = (int)list[1];
            m_fixedVal = (float)list[2];
            m_percentVal = (float)list[3];
            m_percentType = (int)list[4];
            m_count = 0;
        }
        public override bool Run(BuffEventContext context)
        {
            EntityBase entity = context.Who(1);
            EntityBase target = context.Who(m_who);
            switch (m_attributeId)
            {
                case 7:
                    target.ActionBegin_Const(9, true);
                    break;
                case 2:
                    {
                        float value = 0;
                        if (m_percentType == 2)
                        {
                            // Percent type 2 scales attribute 1 of the target, so 1000 × 0.1 gives
                            // 100; other types use the fixed value.
                            value = target.GetRealFinalAttr(1) * m_percentVal;
                        }
                        else
                        {
                            value = m_fixedVal;
                        }
                        target.UpdateAttr(m_attributeId, value);
                        // The amount is truncated to int for the attack memory.
                        target.Remember_Attacked(entity, (int)value);
                        target.TryDie(context.Who(1));
                    }
                    break;
                case 26:
                    if (m_percentType == 2)
                    {
                        target.UpdateAttr(m_attributeId, target.GetRealFinalAttr(25) * m_percentVal);
                    }
                    else
                    {
                        target.UpdateAttr(m_attributeId, m_fixedVal);
                    }
                    break;
                default:
                    target.UpdateAttr(m_attributeId, m_fixedVal);
                    // The percent part goes to the attribute id offset by AttrEle.D.
                    target.UpdateAttr(m_attributeId + AttrEle.D, m_percentVal);
                    break;
            }
            m_count++;
            return true;
        }

        public override void On_Quit(BuffEventContext context)
        {
            if (NeedClear(m_attributeId))
            {
                EntityBase target = context.Who(m_who);
                if (m_attributeId == 7)
                {
                    target.ActionBegin_Const(3, true);
                }
                // For example, three Runs with a fixed value of 5 subtract 15 in one call.
                target.UpdateAttr(m_attributeId, -1 * m_count * m_fixedVal);
                target.UpdateAttr(m_attributeId + AttrEle.D, -1 * m_count * m_percentVal);
                m_count = 0;
            }
        }

        /// <summary>
        /// True for ids 1, 7, 10, 13 and 14; changes made for other ids, including 2 and 26, stay
        /// after quit.
        /// </summary>
        private bool NeedClear(int attrId)
        {
            switch (attrId)
            {
                case 1:
                    return true;
                case 10:
                    return true;
                case 13:
                    return true;
                case 14:
                    return true;
                case 7:
                    return true;
                default:
                    return false;
            }
        }


    }

}
