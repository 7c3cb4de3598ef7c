using System;

namespace Trigger
{
    /// <summary>
    /// The condition half of a trigger: m_id is the TriggerEvent it waits for, and its parameters
    /// pick the event: the group (GroupDead), the object order (ObjDead, ObjAdd), the story id
    /// (StoryTouched), or the counter id and the count to reach (Counter). No parameter matches
    /// every event of its kind.
    /// </summary>
    public class TriggerNode
    {
        public int m_id;
        protected object[] m_params = new object[0];

        public virtual void Init(params object[] list)
        {
            m_params = list ?? new object[0];
        }

        public virtual bool Check(TriggerEventContext context)
        {
            if (m_params.Length == 0)
            {
                return true;
            }
            switch ((TriggerEvent)m_id)
            {
                case TriggerEvent.GroupDead:
                    return IsParam(0, context.GetParam("group"));
                case TriggerEvent.ObjDead:
                case TriggerEvent.ObjAdd:
                    return IsParam(0, context.GetParam("order"));
                case TriggerEvent.StoryTouched:
                    return IsParam(0, context.GetParam("storyId"));
                case TriggerEvent.Counter:
                    return IsParam(0, context.GetParam("counter_id"))
                        && (m_params.Length < 2 || Convert.ToSingle(context.GetParam("counter_num")) >= Convert.ToSingle(m_params[1]));
                default:
                    return true;
            }
        }

        /// <summary>
        /// Timed conditions count here and answer true when they fire; others never fire by time.
        /// </summary>
        public virtual bool OnUpdate(float dt)
        {
            return false;
        }

        /// <summary>
        /// Whether the condition is spent once it has fired.
        /// </summary>
        public virtual bool IsOver
        {
            get { return true; }
        }

        protected int GetInt(int index)
        {
            return index < m_params.Length ? Convert.ToInt32(m_params[index]) : 0;
        }

        private bool IsParam(int index, object value)
        {
            return value != null && Convert.ToSingle(value) == Convert.ToSingle(m_params[index]);
        }
    }
}
