/*
 * Describes a blink move with its type, direction, timing, range and three optional effect ids,
 * and writes or reads them as one binary record. It also adds those effect ids to a list shared
 * across events.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace Engine
{
    public class SkillEventBlink : BaseSkillEvent
    {
        public SKILL_BLINK_TYPE blinkType = SKILL_BLINK_TYPE.平移;
        public SKILL_BLINK_POS_TYPE dirType = SKILL_BLINK_POS_TYPE.自己前方;
        public float duration = 1.0f;
        public float range = 2.0f;
        public float pow = 0.0f;
        public bool isBlinkDir = false;
        public bool isCollision = false;
        /// <summary>
        /// Effect ids of 0 or less count as unset and are never reported by SearchUsedEffectByType.
        /// </summary>
        public int effectEnd = 0;
        public int effectHitMachine = 0;
        public int effectHitFlesh = 0;
        public float offset = 0.0f;

        /// <summary>
        /// Adds each positive id not yet in the list, in the order flesh, machine, end; for
        /// example, effectEnd 5, effectHitMachine 5 and effectHitFlesh 0 add a single 5.
        /// </summary>
        protected override void SearchUsedEffectByType(ref System.Collections.Generic.List<int> list)
        {
            if (effectHitFlesh > 0 && (!list.Contains(effectHitFlesh)))
            {
                list.Add(effectHitFlesh);
            }

            if (effectHitMachine > 0 && (!list.Contains(effectHitMachine)))
            {
                list.Add(effectHitMachine);
            }

            if (effectEnd > 0 && (!list.Contains(effectEnd)))
            {
                list.Add(effectEnd);
            }
        }
        /// <summary>
        /// Writes the effect ids as end, machine, flesh, which is the reverse of the search order;
        /// DeserializeType must keep this same order.
        /// </summary>
        protected override void SerializeType(BinaryWriter bw)
        {
            bw.Write((int)blinkType);
            bw.Write((int)dirType);
            bw.Write(duration);
            bw.Write(range);
            bw.Write(pow);
            bw.Write(isBlinkDir);
            bw.Write(isCollision);
            bw.Write(effectEnd);
            bw.Write(effectHitMachine);
            bw.Write(effectHitFlesh);
            bw.Write(offset);
        }
        protected override void DeserializeType(BinaryReader br)
        {
            blinkType = (SKILL_BLINK_TYPE)br.ReadInt32();
            dirType = (SKILL_BLINK_POS_TYPE)br.ReadInt32();
            duration = br.ReadSingle();
            range = br.ReadSingle();
            pow = br.ReadSingle();
            isBlinkDir = br.ReadBoolean();
            isCollision = br.ReadBoolean();
            effectEnd = br.ReadInt32();
            effectHitMachine = br.ReadInt32();
            effectHitFlesh = br.ReadInt32();
            offset = br.ReadSingle();
        }
    }
}
