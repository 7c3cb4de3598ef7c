/*
 * Describes one area-of-effect skill event: its shape, which side it hits, how its position is
 * anchored and moved, its size and its hit effect ids. These fields are stored in a fixed binary
 * order that reading must follow field for field.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// 0：无
    /// 1：圆形
    /// 2：扇形
    /// 3：矩形
    /// </summary>
    public class SkillEventAOE : BaseSkillEvent
    {
        /// <summary>
        /// These defaults hold for a new event until DeserializeType overwrites them.
        /// </summary>
        public SKILL_AOE_TYPE aoeType = SKILL_AOE_TYPE.圆形;
        public SKILL_HIT_TYPE hitType = SKILL_HIT_TYPE.敌方;
        public SKILL_AOE_POS_TYPE posType = SKILL_AOE_POS_TYPE.FirePoint;
        public int firePoint = 0;
        public bool useRoleDir = false;
        public bool canBreak = true;
        public bool canMove = true;
        public Vector3 posOffset = Vector3.zero;

        public float aoeLength = 0.0f;
        public float aoeWidth = 0.0f;
        public float aoeHeight = 0.0f;
        public int effectHitMachine = 0;
        public int effectHitFlesh = 0;

        /// <summary>
        /// Each effect id is added only when positive and not yet listed, so 0 means no effect and
        /// the list gets no duplicates.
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
        }
        /// <summary>
        /// DeserializeType reads the same fields in exactly this order, with aoeType after
        /// posOffset, so a change here must be mirrored there or every later field is misread.
        /// </summary>
        protected override void SerializeType(BinaryWriter bw)
        {
            bw.Write((int)hitType);
            bw.Write((int)posType);
            bw.Write(firePoint);
            bw.Write(useRoleDir);
            bw.Write(canBreak);
            bw.Write(canMove);
            SkillUtils.WriteVector3(posOffset, bw);

            bw.Write((int)aoeType);
            bw.Write(aoeLength);
            bw.Write(aoeWidth);
            bw.Write(aoeHeight);
            bw.Write(effectHitMachine);
            bw.Write(effectHitFlesh);
        }
        /// <summary>
        /// Enum fields are cast from int32 values without a range check, so an unknown value
        /// becomes an undefined enum member.
        /// </summary>
        protected override void DeserializeType(BinaryReader br)
        {
            hitType = (SKILL_HIT_TYPE)br.ReadInt32();
            posType = (SKILL_AOE_POS_TYPE)br.ReadInt32();
            firePoint = br.ReadInt32();
            useRoleDir = br.ReadBoolean();
            canBreak = br.ReadBoolean();
            canMove = br.ReadBoolean();
            SkillUtils.ReadVector3(ref posOffset, br);

            aoeType = (SKILL_AOE_TYPE)br.ReadInt32();
            aoeLength = br.ReadSingle();
            aoeWidth = br.ReadSingle();
            aoeHeight = br.ReadSingle();
            effectHitMachine = br.ReadInt32();
            effectHitFlesh = br.ReadInt32();
        }
    }
}
