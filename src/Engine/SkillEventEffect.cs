/*
 * Describes a visual effect to spawn: where to place it, its id, flags for role direction,
 * breaking, moving and looping, a play time, an offset and a scale. The settings are written and
 * read as one binary record, and the id is added to a list shared across events.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace Engine
{
    public class SkillEventEffect : BaseSkillEvent
    {
        public SKILL_EFFECT_POS_TYPE posType = SKILL_EFFECT_POS_TYPE.FirePoint;
        public int firePoint = 0;
        public bool useRoleDir = false;
        public bool canBreak = true;
        public bool canMove = true;
        public int effectId = 0;
        public Vector3 scale = Vector3.one;
        public Vector3 posOffset = Vector3.zero;
        public bool isLoop = false;
        public float playTime = 0.0f;

        /// <summary>
        /// Adds effectId only when it is positive and absent, so ten events using effect 7 still
        /// leave one 7 in the list.
        /// </summary>
        protected override void SearchUsedEffectByType(ref System.Collections.Generic.List<int> list)
        {
            if (effectId > 0 && (!list.Contains(effectId)))
            {
                list.Add(effectId);
            }
        }
        /// <summary>
        /// The write order differs from the declaration order: effectId follows firePoint, and
        /// scale comes after posOffset; DeserializeType must mirror this.
        /// </summary>
        protected override void SerializeType(BinaryWriter bw)
        {
            bw.Write((int)posType);
            bw.Write(firePoint);
            bw.Write(effectId);
            bw.Write(useRoleDir);
            bw.Write(canBreak);
            bw.Write(canMove);
            bw.Write(isLoop);
            bw.Write(playTime);           
            SkillUtils.WriteVector3(posOffset, bw);
            SkillUtils.WriteVector3(scale, bw);
        }
        protected override void DeserializeType(BinaryReader br)
        {
            posType = (SKILL_EFFECT_POS_TYPE)br.ReadInt32();
            firePoint = br.ReadInt32();
            effectId = br.ReadInt32();
            useRoleDir = br.ReadBoolean();
            canBreak = br.ReadBoolean();
            canMove = br.ReadBoolean();
            isLoop = br.ReadBoolean();
            playTime = br.ReadSingle();
            SkillUtils.ReadVector3(ref posOffset, br);
            SkillUtils.ReadVector3(ref scale, br);
        }
    }
}
