using System.Collections.Generic;

namespace Trigger
{
    /// <summary>
    /// What can happen in a scene that a trigger waits for.
    /// </summary>
    public enum TriggerEvent
    {
        GroupDead = 1,
        Timer,
        Counter,
        StoryTouched,
        ObjDead,
        ObjAdd
    }

    /// <summary>
    /// One scene event handed to the triggers: its kind and named values ("group", "order", "pos",
    /// "counter_id", "counter_num", "storyId", "trigger"). A context may be reused; a value stays
    /// until it is set again.
    /// </summary>
    public class TriggerEventContext
    {
        public TriggerEvent triggerEvent;

        private Dictionary<string, object> m_dicParam = new Dictionary<string, object>();

        public void SetParam(string key, object value)
        {
            m_dicParam[key] = value;
        }

        public object GetParam(string key)
        {
            object value;
            m_dicParam.TryGetValue(key, out value);
            return value;
        }
    }
}
