/*
 * Periodic gate that succeeds on one update, then fails until the next scheduled time. That time
 * is a fixed wait or a random wait between m_RandomWaitMin and m_RandomWaitMax.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Robot
{
    [TaskCategory("Robot")]
    public class Timer : EntityConditional
    {
        public float m_WaitTime;
        public bool m_IsRandomWait;
        public float m_RandomWaitMin;
        public float m_RandomWaitMax;
        /// <summary>
        /// An absolute Time.time value, not a duration.
        /// </summary>
        private float m_NextTime;
        public override void OnAwake()
        {
            // Without random wait, the first update succeeds at once because Time.time is never
            // below 0. With random wait, the first time is an offset from game start, so a late
            // awake may also fire at once.
            m_NextTime = m_IsRandomWait ? Random.Range(m_RandomWaitMin, m_RandomWaitMax) : 0;
        }

        public override void OnStart()
        {
        }

        public override TaskStatus OnUpdate()
        {
            float currTime = Time.time;
            // On success the next time is counted from now. With a wait of 2 and success at 5.0,
            // updates before 7.0 fail.
            bool flag = currTime >= m_NextTime;
            if (flag)
            {
                if (m_IsRandomWait)
                {
                    m_NextTime = currTime + Random.Range(m_RandomWaitMin, m_RandomWaitMax);
                }
                else
                {
                    m_NextTime = currTime + m_WaitTime;
                }
                return TaskStatus.Success;
            }
            else
            {
                return TaskStatus.Failure;
            }
        }
    }
}
