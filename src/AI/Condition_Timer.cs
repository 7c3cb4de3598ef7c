using UnityEngine;

namespace AI
{
    /// <summary>
    /// Gates the nodes after it: succeeds once per interval (the first run at once) and fails in between.
    /// Init(interval, random): with random each wait is rolled between 0 and the interval.
    /// </summary>
    public class Condition_Timer : BTNode<EntityBase>
    {
        public float m_interval;
        public bool m_bRandom;
        private float m_nextTime;

        public override void Init(params object[] list)
        {
            this.m_interval = (float)list[0];
            this.m_bRandom = (bool)list[1];
        }

        public override bool Run(EntityBase obj)
        {
            float now = Time.time;
            if (now < this.m_nextTime)
            {
                return Result(false);
            }
            this.m_nextTime = now + (this.m_bRandom ? Random.Range(0f, this.m_interval) : this.m_interval);
            return Result(true);
        }
    }
}
