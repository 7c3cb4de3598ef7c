/*
 * Stores a damage event's type, two hit-point floats and a list of buff data, and round-trips them
 * through a binary record.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace Engine
{
    public class SkillEventDamage : BaseSkillEvent
    {        
        public SKILL_DAMAGE_TYPE damageTpye;
        public float hpValue = 0.0f;
        public float hpFix = 0.0f;
        
        public List<SkillBuffData> buffs = new List<SkillBuffData>();

        protected override void SerializeType(BinaryWriter bw)
        {
            bw.Write((int)damageTpye);
            bw.Write(hpValue);
            bw.Write(hpFix);
            // The buff list goes last, so whatever SkillUtils writes for it ends the record, and
            // DeserializeType reads it after the floats.
            SkillUtils.WriteBuffList(buffs, bw);
        }
        protected override void DeserializeType(BinaryReader br)
        {
            damageTpye = (SKILL_DAMAGE_TYPE)br.ReadInt32();
            hpValue = br.ReadSingle();
            hpFix = br.ReadSingle();
            SkillUtils.ReadBuffList(ref buffs, br);
        }     
    }
}
