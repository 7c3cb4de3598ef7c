/*
 * Turns attribute values into combat numbers using factors read from DataEntry.roleModel when the
 * single instance is constructed, so that model must be loaded before the instance is first used.
 * GetBtScoreValue weights fourteen attributes into an integer score. GetBaseDamValue has two
 * overloads, one working from attack against defense and one from a max-HP value; SkillSettle
 * picks between them by skill damage type and may then pass the result to GetPvpDamValue.
 * GetBossHpDamValue and GetBossArmorDamValue split damage between HP and armor with one shared
 * armor factor.
 */
using UnityEngine;
using Engine;

namespace Engine
{
    /// <summary>
    /// 伤害结算
    /// </summary>
    public class DamSettle : Singleton<DamSettle>
    {
        // 属性系数
        public readonly float f_maxhp;
        public readonly float f_att;
        public readonly float f_def;

        public readonly float f_crit;
        public readonly float f_critdam;

        public readonly float f_hit;
        public readonly float f_block;

        public readonly float f_daminc;
        public readonly float f_damdec;
        public readonly float f_pojia;
        public readonly float f_pojiadam;
        public readonly float f_adddam;
        public readonly float f_pvp;
        public readonly float f_antipvp;
          
        public readonly float f_hapvp;
        public readonly float f_haantipvp;

        // 伤害系数
        public readonly float f_damagefactor1; 
        /// <summary>
        /// f_damagefactor1 scales the attack-based GetBaseDamValue result, while f_damagefactor2
        /// and f_damagefactor3 weight attack and defense in its denominator; f_damagearmordecfactor
        /// is the share the boss methods take away from HP and put onto armor.
        /// </summary>
        public readonly float f_damagefactor2;
        public readonly float f_damagefactor3;
        public readonly float f_damagearmordecfactor;

        /// <summary>
        /// Factors are read once at construction, so later changes to roleModel are not seen.
        /// f_hapvp and f_haantipvp are fixed at 1, so PvP damage is the base damage plus pvp and antipvp.
        /// </summary>
        public DamSettle()
        {
            f_maxhp = DataEntry.roleModel.GetAttrFactor(AttrType.ATTR_A);
            f_att = DataEntry.roleModel.GetAttrFactor(AttrType.ATTR_C);
            f_def = DataEntry.roleModel.GetAttrFactor(AttrType.ATTR_E);
            f_crit = DataEntry.roleModel.GetAttrFactor(AttrType.ATTR_G);
            f_critdam = DataEntry.roleModel.GetAttrFactor(AttrType.ATTR_I);
            f_hit = DataEntry.roleModel.GetAttrFactor(AttrType.ATTR_AB);

            f_block = DataEntry.roleModel.GetAttrFactor(AttrType.ATTR_AD);

            f_daminc = DataEntry.roleModel.GetAttrFactor(AttrType.ATTR_Y);
            f_damdec = DataEntry.roleModel.GetAttrFactor(AttrType.ATTR_W);
            f_pojia = DataEntry.roleModel.GetAttrFactor(AttrType.ATTR_P);
            f_pojiadam = DataEntry.roleModel.GetAttrFactor(AttrType.ATTR_AC);
            f_adddam = DataEntry.roleModel.GetAttrFactor(AttrType.ATTR_V);
            f_pvp = DataEntry.roleModel.GetAttrFactor(AttrType.ATTR_U);
            f_antipvp = DataEntry.roleModel.GetAttrFactor(AttrType.ATTR_X);
            f_hapvp = 1.0f;
            f_haantipvp = 1.0f;

            f_damagefactor1 = DataEntry.roleModel.GetAttrFactor(AttrType.ATTR_DAMAGE_FACTOR1);
            f_damagefactor2 = DataEntry.roleModel.GetAttrFactor(AttrType.ATTR_DAMAGE_FACTOR2);
            f_damagefactor3 = DataEntry.roleModel.GetAttrFactor(AttrType.ATTR_DAMAGE_FACTOR3);
            f_damagearmordecfactor = DataEntry.roleModel.GetAttrFactor(AttrType.ATTR_DAMAGE_ARMOR_FACTOR);
        }

        /// <summary>
        /// Each argument is multiplied by its factor and the sum is floored, so a sum of 1234.7
        /// gives 1234 and -0.5 gives -1.
        /// </summary>
        public int GetBtScoreValue(float maxhp, float att, float def, float crit, float critdam, float hit, float block,
            float daminc, float damdec, float pojia, float pojiadam, float adddam, float pvp, float antipvp)
        {
            return Mathf.FloorToInt(f_maxhp * maxhp + f_att * att + f_def * def +
                f_crit * crit + f_critdam * critdam + f_hit * hit + f_block * block +
                f_daminc * daminc + f_damdec * damdec + f_pojia * pojia + f_pojiadam * pojiadam + f_adddam * adddam +
                f_pvp * pvp + f_antipvp * antipvp);
        }

        /// <summary>
        /// 给目标造成的伤害, damAadd=攻击方增伤 damIncFactor=攻击方增伤附加 damDecFactor=防御方减伤附加 critFactor=暴击伤害附加 skillFactor=技能伤害附加 skillFactorFixed=技能数值
        /// </summary>
        /// <returns></returns>
        public float GetBaseDamValue(float att, float def, float damAadd, float damIncFactor, float damDecFactor, float critFactor, 
            float skillHpFactor, float skillHpFixed)
        {
            // Worked example with all three factors at 1, att 100 and def 100: 100*100/(100+100) =
            // 50; with damIncFactor 0.2, damDecFactor 0.1 and damAadd 5 the next line gives
            // 50*1.1+5 = 60. If the denominator is zero the float division gives infinity, or NaN
            // when att is also zero.
            float value = f_damagefactor1 * (att * att / (f_damagefactor2 * att + f_damagefactor3 * def));
            value = value * (1.0f + damIncFactor - damDecFactor) + damAadd;
            // critFactor is added to 1, so 0 leaves the value unchanged; SkillSettle passes 0 on a
            // normal hit and ATTR_I plus 1 on a crit, so ATTR_I 0.5 turns 60 into 150, and
            // skillHpFactor 1.2 with skillHpFixed 10 then gives 190.
            value = value * (1.0f + critFactor);
            
            value = skillHpFactor * value + skillHpFixed;
            
            return value;
        }

        /// <summary>
        /// Damage as a share of a max-HP value plus a fixed amount, with no defense or crit
        /// involved: 10000 * 0.05 + 200 = 700.
        /// </summary>
        public float GetBaseDamValue(float maxHp, float skillHpPercent, float skillHpFixed)
        {
            float value = maxHp * skillHpPercent + skillHpFixed;
            return value;
        }

        public float GetBossHpDamValue(float baseDam)
        {
            // With f_damagearmordecfactor 0.3, a base of 1000 leaves 700 for HP, and
            // GetBossArmorDamValue given hp 1000 returns 300 plus pojiaDam, so the two parts add
            // back to the base before pojiaDam.
            float damage = baseDam * (1.0f - f_damagearmordecfactor);
            return damage;
        }

        public float GetBossArmorDamValue(float hp, float pojiaDam)
        {
            float armorDamage = hp * f_damagearmordecfactor + pojiaDam;
            return armorDamage;
        }

        public float GetPvpDamValue(float baseDam, float pvp, float antipvp)
        {
            // The pvp and antipvp values are added after the ratio, so base 190 with pvp 20 and
            // antipvp 5 gives 215.
            float value = baseDam * f_hapvp / f_haantipvp + pvp + antipvp;
            return value;
        }
    }
}
