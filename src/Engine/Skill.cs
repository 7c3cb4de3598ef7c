using UnityEngine;

namespace Engine
{
    /// <summary>
    /// One skill an entity has used: its level and cooldown, which runs from the use for cd seconds.
    /// </summary>
    public class Skill
    {
        public int id;
        public int lv;
        public float cd;
        private float m_fCDEndTime;

        public Skill(int id)
        {
            this.id = id;
        }

        public void StartCD(int lv, float cd)
        {
            this.lv = lv;
            this.cd = cd;
            m_fCDEndTime = Time.time + cd;
        }

        public void ResetCD()
        {
            m_fCDEndTime = 0;
        }

        public bool IsCDCoolDown()
        {
            return Time.time >= m_fCDEndTime;
        }
    }
}
