using System.Collections.Generic;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// Runs every skill in progress once a frame and drops it when its timeline is over. Progresses
    /// are not reused, since their zones and bullets may still report hits to them afterwards.
    /// </summary>
    public class SkillProgressCtrl : Singleton<SkillProgressCtrl>
    {
        private List<SkillProgress> m_kActive = new List<SkillProgress>();
        private List<SkillProgress> m_kRunning = new List<SkillProgress>();

        public static SkillProgressCtrl instance
        {
            get { return Instance; }
        }

        public void Add(SkillProgress progress)
        {
            if (progress.isActive)
                m_kActive.Add(progress);
        }

        public void Update()
        {
            m_kRunning.Clear();
            m_kRunning.AddRange(m_kActive);
            for (int i = 0; i < m_kRunning.Count; ++i)
            {
                m_kRunning[i].Update(Time.deltaTime);
            }
            m_kActive.RemoveAll(p => !p.isActive);
        }

        public void ReclaimAll()
        {
            m_kRunning.Clear();
            m_kRunning.AddRange(m_kActive);
            m_kActive.Clear();
            for (int i = 0; i < m_kRunning.Count; ++i)
            {
                m_kRunning[i].Break();
            }
        }
    }
}
