using System.Collections.Generic;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// Pool and frame update of one kind of skill object. Objects taken with Get are updated once a
    /// frame until they call Reclaim; objects taken during an update are first updated next frame.
    /// </summary>
    public class SkillObjCtrl<T> : Singleton<SkillObjCtrl<T>> where T : SkillObj<T>, new()
    {
        private List<T> m_kActive = new List<T>();
        private List<T> m_kRunning = new List<T>();
        private Stack<T> m_kCache = new Stack<T>();

        public static SkillObjCtrl<T> instance
        {
            get { return Instance; }
        }

        public T Get()
        {
            T obj = (m_kCache.Count > 0) ? m_kCache.Pop() : new T();
            m_kActive.Add(obj);
            return obj;
        }

        public void Update()
        {
            m_kRunning.Clear();
            m_kRunning.AddRange(m_kActive);
            for (int i = 0; i < m_kRunning.Count; ++i)
            {
                m_kRunning[i].Update(Time.deltaTime);
            }
        }

        public void Reclaim(T obj)
        {
            if (m_kActive.Remove(obj))
            {
                m_kCache.Push(obj);
            }
        }

        public void ReclaimAll()
        {
            m_kRunning.Clear();
            m_kRunning.AddRange(m_kActive);
            for (int i = 0; i < m_kRunning.Count; ++i)
            {
                m_kRunning[i].Deactive();
            }
            m_kActive.Clear();
        }
    }
}
