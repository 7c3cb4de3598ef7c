/*
 * Sets up a sight buff: SetParams reads target, duration, angle and range by position, and BT
 * hands them with the constant 60 to the status-update action on Init.
 */
using UnityEngine;
namespace Buff
{
    /// <summary>
    /// 视野状态
    /// </summary>
    public class Buff_ETBStatus_SIGHT : BuffBase
    {
        /// <summary>
        /// 玩家身上要添加的视野状态
        /// </summary>
        public int m_who;
        /// <summary>
        /// 视野持续时间
        /// </summary>
        public float timeLength;
        /// <summary>
        /// 探测角度
        /// </summary>
        public int angle;
        /// <summary>
        /// 探测范围
        /// </summary>
        public float range;
        public Buff_ETBStatus_SIGHT() { }
        public override void SetParams(params object[] list)
        {
            // Convert.ToInt32 rounds fractional values to the nearest integer instead of
            // truncating them.
            m_who = System.Convert.ToInt32(list[0]);
            timeLength = System.Convert.ToSingle(list[1]);
            angle = System.Convert.ToInt32(list[2]);
            range = System.Convert.ToSingle(list[3]);
        }
        protected override BTNode<BuffEventContext> BT()
        {
            // Field values are copied into the leaf when the tree is built, so SetParams must run
            // before BT.
            return Sequence(
                Leaf<Condition_IsEvent>(BuffEvent.Init),//初始化
                Leaf<Action_UpdateETBStatus>(60, m_who, timeLength, angle, range)
            );
        }
    }
}
