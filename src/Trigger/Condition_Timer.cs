using System;

namespace Trigger
{
    /// <summary>
    /// Fires after a time: Init(seconds, times, seconds already passed). Each firing starts the
    /// count again until it has fired the given number of times.
    /// </summary>
    public class Condition_Timer : TriggerNode
    {
        private float m_fTime;
        private int m_iTimes;
        private float m_fPassed;

        public override void Init(params object[] list)
        {
            base.Init(list);
            m_fTime = GetFloat(0);
            m_iTimes = list.Length > 1 ? GetInt(1) : 1;
            m_fPassed = GetFloat(2);
        }

        public override bool Check(TriggerEventContext context)
        {
            return false;
        }

        public override bool OnUpdate(float dt)
        {
            if (m_iTimes <= 0)
            {
                return false;
            }
            m_fPassed += dt;
            if (m_fPassed < m_fTime)
            {
                return false;
            }
            m_fPassed = 0f;
            m_iTimes--;
            return true;
        }

        public override bool IsOver
        {
            get { return m_iTimes <= 0; }
        }

        private float GetFloat(int index)
        {
            return index < m_params.Length ? Convert.ToSingle(m_params[index]) : 0f;
        }
    }
}
