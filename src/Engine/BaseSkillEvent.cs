using System.IO;
using System.Collections.Generic;

namespace Engine
{
    /// <summary>
    /// One event of a skill timeline in skillcfg. Serialize writes the type tag (SkillUtils), then
    /// time, times, interval, the subclass fields and the child events; the reader takes the tag in
    /// SkillUtils.InstSkillEvent and the rest in Deserialize.
    /// </summary>
    public abstract class BaseSkillEvent
    {
        /// <summary>
        /// Seconds after the skill starts.
        /// </summary>
        public float time = 0.0f;
        public int times = 1;
        public float interval = 0.0f;
        public List<BaseSkillEvent> childrenEvents = new List<BaseSkillEvent>();

        internal SkillInfo skillInfo;
        internal int depth;

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(SkillUtils.GetEventType(this));
            bw.Write(time);
            bw.Write(times);
            bw.Write(interval);
            SerializeType(bw);
            bw.Write(childrenEvents.Count);
            for (int i = 0; i < childrenEvents.Count; ++i)
            {
                childrenEvents[i].Serialize(bw);
            }
        }

        public void Deserialize(BinaryReader br)
        {
            time = br.ReadSingle();
            times = br.ReadInt32();
            interval = br.ReadSingle();
            DeserializeType(br);
            int count = br.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                SkillUtils.InstSkillEvent(br, skillInfo, this, depth + 1, i).Deserialize(br);
            }
        }

        protected virtual void SerializeType(BinaryWriter bw)
        {
        }

        protected virtual void DeserializeType(BinaryReader br)
        {
        }

        public void SearchUsedEffect(ref List<int> list)
        {
            SearchUsedEffectByType(ref list);
            for (int i = 0; i < childrenEvents.Count; ++i)
            {
                childrenEvents[i].SearchUsedEffect(ref list);
            }
        }

        protected virtual void SearchUsedEffectByType(ref List<int> list)
        {
        }

        public void SearchUsedSound(ref List<string> list)
        {
            SearchUsedSoundByType(ref list);
            for (int i = 0; i < childrenEvents.Count; ++i)
            {
                childrenEvents[i].SearchUsedSound(ref list);
            }
        }

        protected virtual void SearchUsedSoundByType(ref List<string> list)
        {
        }
    }
}
