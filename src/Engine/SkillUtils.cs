using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// Binary helpers of the skill timelines. An event's type tag is its index in EventTypes, so
    /// the order below is part of the skillcfg format.
    /// </summary>
    public static class SkillUtils
    {
        private static readonly Type[] EventTypes =
        {
            null, typeof(SkillEventAction), typeof(SkillEventAOE), typeof(SkillEventAudio), typeof(SkillEventBlink),
            typeof(SkillEventCamera), typeof(SkillEventDamage), typeof(SkillEventEffect), typeof(SkillEventRoleFx),
            typeof(SkillEventSummon), typeof(SkillEventTurn), typeof(SkillEventWorldFx), typeof(SkillEventWarn),
            typeof(SkillEventBullet),
        };

        public static int GetEventType(BaseSkillEvent e)
        {
            return Array.IndexOf(EventTypes, e.GetType());
        }

        /// <summary>
        /// Reads a type tag, makes that event and appends it to the parent's children, or to the
        /// skill's top-level events when parent is null. The caller then reads its body.
        /// </summary>
        public static BaseSkillEvent InstSkillEvent(BinaryReader br, SkillInfo info, BaseSkillEvent parent, int depth, int index)
        {
            int type = br.ReadInt32();
            BaseSkillEvent e = (BaseSkillEvent)Activator.CreateInstance(EventTypes[type], true);
            e.skillInfo = info;
            e.depth = depth;
            ((parent != null) ? parent.childrenEvents : info.eventList).Add(e);
            return e;
        }

        public static void WriteVector3(Vector3 v, BinaryWriter bw)
        {
            bw.Write(v.x);
            bw.Write(v.y);
            bw.Write(v.z);
        }

        public static void ReadVector3(ref Vector3 v, BinaryReader br)
        {
            v.x = br.ReadSingle();
            v.y = br.ReadSingle();
            v.z = br.ReadSingle();
        }

        public static void WriteVector2(Vector2 v, BinaryWriter bw)
        {
            bw.Write(v.x);
            bw.Write(v.y);
        }

        public static void ReadVector2(ref Vector2 v, BinaryReader br)
        {
            v.x = br.ReadSingle();
            v.y = br.ReadSingle();
        }

        public static void WriteColor(Color c, BinaryWriter bw)
        {
            bw.Write(c.r);
            bw.Write(c.g);
            bw.Write(c.b);
            bw.Write(c.a);
        }

        public static void ReadColor(ref Color c, BinaryReader br)
        {
            c.r = br.ReadSingle();
            c.g = br.ReadSingle();
            c.b = br.ReadSingle();
            c.a = br.ReadSingle();
        }

        /// <summary>
        /// Count, then id, rate and time of each buff.
        /// </summary>
        public static void WriteBuffList(List<SkillBuffData> list, BinaryWriter bw)
        {
            bw.Write(list.Count);
            for (int i = 0; i < list.Count; ++i)
            {
                bw.Write(list[i].id);
                bw.Write(list[i].rate);
                bw.Write(list[i].time);
            }
        }

        public static void ReadBuffList(ref List<SkillBuffData> list, BinaryReader br)
        {
            list = new List<SkillBuffData>();
            int count = br.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                SkillBuffData data = new SkillBuffData();
                data.id = br.ReadInt32();
                data.rate = br.ReadSingle();
                data.time = br.ReadSingle();
                list.Add(data);
            }
        }
    }
}
