/*
 * Settles one skill hit from an attacker on a defender, keeping the whole calculation in the
 * singleton's fields. Enter copies its arguments into those fields and, for a defender of another
 * camp, rolls dodge; on a hit it computes base HP damage, fires the Hit and Hited buff events,
 * scales the base to final damage, applies it to the defender and then the vampire and counter
 * effects to the attacker. It then plays the death or rolls the skill's buffs, and Reset returns
 * the fields to their defaults. Because every step shares these fields and Reset wipes them at the
 * end, a second Enter started before the first returns would share and then lose its state.
 */
using UnityEngine;
using System.Collections.Generic;
using Engine;
using UGUIHud;

/// <summary>
/// 技能结算
/// </summary>
public class SkillSettle : Singleton<SkillSettle>
{
    public SkillSettle()
    {
        listBuff = new List<Engine.SkillBuffData>();
    }

    public EntityBase kAttacker;
    public EntityBase kDefender;
    public float[] attackerAttrs;
    public int camp;

    /// <summary>
    /// The getter clamps at zero, so a buffDamFactor set to -0.2 reads as 0 and CalculateFinal then
    /// yields zero damage instead of a reversed sign.
    /// </summary>
    public float buffDamFactor
    {
        get { return Mathf.Max(0.0f, m_buffDamFactor); }
        set { m_buffDamFactor = value; }
    }
    private float m_buffDamFactor = 1.0f;

    //基础伤害值
    public float fBaseHp;

    public float fBaseArmor;

    //最终结算值
    public float fFinalHp;

    public float fFinalArmor;

    public Engine.SKILL_DAMAGE_TYPE fSkillDamageType;
    public float fSkillHpValue;   //技能伤害系数
    public float fSkillHpFixed;
    public float fSkillArmorFixed;
    public float fSkillArmorFactor;
    public float fSkillArmorPercent;

    //生命值
    public bool bVampireHp;
    public bool bCounterHp;
    public float fBaseHpFactor;
    public float fBaseHpFix;
    public float fBaseHpCriticalFactor;
    public float fBaseHpVampireFactor;
    public float fBaseHpVampireFix;
    public float fFinalHpVampireFactor;
    public float fBaseHpCounterFactor;
    public float fBaseHpCounterFix;
    public float fFinalHpCounterFactor;

    //buff加成伤害系数
    public float fFinalHpFactor = 1.0f;
    public float fHpSkillFactor = 1.0f;
    public float fHpOtherFactor = 1.0f;

    //护甲
    public bool bVampireArmor;
    public bool bCounterArmor;
    public float fBaseArmorFactor;
    public float fBaseArmorFix;
    public float fBaseArmorCriticalFactor;
    public float fBaseArmorVampireFactor;
    public float fBaseArmorVampireFix;
    public float fFinalArmorVampireFactor;
    public float fBaseArmorCounterFactor;
    public float fBaseArmorCounterFix;
    public float fFinalArmorCounterFactor;

    //最终加成设置
    public float fFinalArmorFactor = 1.0f;
    public float fArmorSkillFactor = 1.0f;
    public float fArmorOtherFactor = 1.0f;

    public List<Engine.SkillBuffData> listBuff;

    private UnityEngine.Vector3 vec3SrcPos;
    private UnityEngine.Vector3 vec3HitPos;
    private UnityEngine.Vector3 vec3HitDir;

    private int type;

    /// <summary>
    /// Called at the end of every Enter that gets past the dead check; listBuff is cleared rather
    /// than replaced, so the list built in the constructor is reused for each hit.
    /// </summary>
    private void Reset()
    {
        kAttacker = null;
        kDefender = null;

        attackerAttrs = null;
        camp = 0;

        fBaseHp = 0;
        fFinalHp = 0;
        fBaseArmor = 0;
        fFinalArmor = 0;

        fSkillHpFixed = 0;
        fSkillHpValue = 0;
        fSkillArmorFixed = 0;
        fSkillArmorFactor = 0;
        fSkillArmorPercent = 0;

        buffDamFactor = 1.0f;
        listBuff.Clear();

        //生命值
        bVampireHp = false;
        bCounterHp = false;
        fBaseHpFactor = 0;
        fBaseHpFix = 0;
        fFinalHpFactor = 1.0f;
        fHpSkillFactor = 1.0f;
        fHpOtherFactor = 1.0f;

        fBaseHpCriticalFactor = 0;
        fBaseHpVampireFactor = 0;
        fBaseHpVampireFix = 0;
        fFinalHpVampireFactor = 0;
        fBaseHpCounterFactor = 0;
        fBaseHpCounterFix = 0;
        fFinalHpCounterFactor = 0;

        //护甲
        bVampireArmor = false;
        bCounterArmor = false;
        fBaseArmorFactor = 0;
        fBaseArmorFix = 0;
        fFinalArmorFactor = 1.0f;
        fArmorSkillFactor = 1.0f;
        fArmorOtherFactor = 1.0f;
        
        fBaseArmorCriticalFactor = 0;     
        fBaseArmorVampireFactor = 0;
        fBaseArmorVampireFix = 0;
        fFinalArmorVampireFactor = 0;
        fBaseArmorCounterFactor = 0;
        fBaseArmorCounterFix = 0;
        fFinalArmorCounterFactor = 0;
    }

    public void Enter(EntityBase kAttacker, EntityBase kDefender, int camp, float[] attackerAttrs,
        Engine.SKILL_DAMAGE_TYPE damageType, float fHpValue, float fHpFix, List<Engine.SkillBuffData> listBuff,
        UnityEngine.Vector3 vec3SrcPos, UnityEngine.Vector3 vec3HitPos, UnityEngine.Vector3 vec3HitDir, SkillProgress.ON_CRIT onCrit)
    {
        // A dead defender returns before any field is written, so no damage, death handling, buffs
        // or Reset happen.
        if(kDefender.isDead)
        {
            return;
        }

        this.kAttacker = kAttacker;
        this.kDefender = kDefender;
        this.camp = camp;

        this.attackerAttrs = attackerAttrs;
        if (listBuff != null)
        {
            // The entries are copied into the reused list; the caller's list is not kept, and
            // Reset clears this one after the hit.
            this.listBuff.AddRange(listBuff);
        }
        this.fSkillDamageType = damageType;

        this.fSkillHpValue = fHpValue;
        this.fSkillHpFixed = fHpFix;

        this.vec3SrcPos = vec3SrcPos;
        this.vec3HitPos = vec3HitPos;
        this.vec3HitDir = vec3HitDir;
        
        //结算生命值
        this.fBaseHpFix += fHpFix;
        if (damageType == Engine.SKILL_DAMAGE_TYPE.DAMAGE_TYPE_BASIC)
        {
            this.fHpSkillFactor = fHpValue;
        }

        //结算护甲
        this.fBaseArmorFix = this.fBaseArmorFix;
        this.fArmorSkillFactor = 0.0f;

        // type collects HUD flags for this hit, DODGE here and CRITIC from CalculateBase, and is
        // passed to the defender's Damage call.
        type = 0;     

        // A defender of the same camp gets no dodge roll and no damage, yet the death check and
        // AddBuff below still run, so such a hit can only apply buffs.
        if (kDefender.camp != camp)
        {
            float dodge = kDefender.GetRealFinalAttr(AttrType.ATTR_AD);
            bool bIsDodge = false;
            // The defender's ATTR_AD acts as a dodge chance: 1 or more always dodges without a
            // roll, while 0.25 dodges when the random draw is below 0.25.
            if (dodge >= 1.0f || Random.Range(0.0f, 1.0f) < dodge)
            {
                bIsDodge = true;
            }

            if (bIsDodge)
            {
                this.type |= (int)HUD_TYPE.DODGE;

                // A dodge shows a zero HUD entry; buffs can still be applied afterwards if the
                // defender is alive.
                kDefender.ChangeHpHud(0, (int)HUD_TYPE.DODGE);
            }
            else
            {
                kDefender.ShowHitSound();
                kDefender.ShowHitEffect();

                // The order matters: CalculateFinal scales the fBaseHp set by CalculateBase after
                // the buff events have run, and SettleDefender caps fFinalArmor to the defender's
                // armor before SettleAttacker reads it for armor vampire and counter.
                CalculateBase(onCrit);
                CalculateBuff();
                CalculateFinal();

                SettleDefender();
                SettleAttacker();
            }
        }

        // Checked after every path, including dodge and same-camp hits; a defender at zero HP dies
        // and receives no skill buffs.
        if (kDefender.isHpZero)
        {
            kDefender.AniDie(kAttacker);
            if (kAttacker != null)
            {
                // With its target dead, the attacker's AI memory chooses a new attack target.
                kAttacker.GetAIMemory().ChooseTarget((int)SearchTargetType.SearchTargetTypeAttack, (int)FindRule.eRule1, 0, false, null);
            }
        }
        else
        {
            AddBuff();
        }

        Reset();
    }


    /// <summary>
    /// Needs an attacker as caster; each SkillBuffData is rolled and applied to the defender with
    /// its own rate and time.
    /// </summary>
    private void AddBuff()
    {
        if (kAttacker == null)
        {
            return;
        }

        for (int i = 0; i < listBuff.Count; i++)
        {
            SkillBuffData data = listBuff[i];
            AddBuff(kAttacker, kDefender, data.id, data.rate, data.time, vec3HitPos, vec3HitDir);
        }
    }

    /// <summary>
    /// rate is a chance: 1 or more always applies, otherwise a random draw below rate does. The
    /// buff type then decides the position data the buff is created with: the hit direction stored
    /// by Enter, flattened, for push-back types, the stored source position for MOVE_SPEED, adder's
    /// current position for STONE, and none for other types.
    /// </summary>
    public void AddBuff(EntityBase caster, EntityBase adder, int id, float rate, float time, Vector3 pod, Vector3 dir)
    {
        Buff.BuffBase buff = null;
        UnityEngine.Vector3 srcPos = vec3SrcPos;
        UnityEngine.Vector3 hitDir = vec3HitDir;
        UnityEngine.Vector3 hitPos = vec3HitPos;

        if (rate >= 1.0f || Random.Range(0.0f, 1.0f) < rate)
        {
            BuffType type = Buff.BuffMgr.Instance.GetBuffType(id);
            switch (type)
            {
                case BuffType.CHANGE_PUSH_BACK_TIME:
                    // Dropping y keeps the push horizontal; a direction that is then zero, such as
                    // a hit straight down, is replaced by a random one around the defender so the
                    // push still has a direction.
                    hitDir.y = 0;
                    if (hitDir == Vector3.zero)
                    {
                        hitDir = UtilsExtends.RandomPos(kDefender.position, 1.0f);
                    }
                    hitDir.Normalize();
                    buff = Buff.BuffMgr.Instance.CreateBuff(id, caster, UtilsExtends.Vec3ToStr(hitDir), hitDir.x, hitDir.y, hitDir.z);
                    break;
                case BuffType.CHANGE_PUSH_BACK_DISTANCE:
                    hitDir.y = 0;
                    if (hitDir == Vector3.zero)
                    {
                        hitDir = UtilsExtends.RandomPos(kDefender.position, 1.0f);
                    }
                    hitDir.Normalize();
                    buff = Buff.BuffMgr.Instance.CreateBuff(id, caster, UtilsExtends.Vec3ToStr(hitDir), hitDir.x, hitDir.y, hitDir.z);
                    break;
                // Unlike the two cases above, a zero direction is not replaced here and stays zero
                // after Normalize.
                case BuffType.CHANGE_PUSH_BACK_SPEED:
                    hitDir.y = 0;
                    hitDir.Normalize();
                    buff = Buff.BuffMgr.Instance.CreateBuff(id, caster, UtilsExtends.Vec3ToStr(hitDir), hitDir.x, hitDir.y, hitDir.z);
                    break;
                case BuffType.MOVE_SPEED:
                    hitDir.Normalize();
                    buff = Buff.BuffMgr.Instance.CreateBuff(id, caster, UtilsExtends.Vec3ToStr(srcPos), srcPos.x, srcPos.y, srcPos.z);
                    break;
                case BuffType.STONE:
                    {
                        Vector3 enemyPos = adder.position;
                        buff = Buff.BuffMgr.Instance.CreateBuff(id, caster, UtilsExtends.Vec3ToStr(enemyPos), enemyPos.x, enemyPos.y, enemyPos.z);
                    }
                    break;
                default:
                    buff = Buff.BuffMgr.Instance.CreateBuff(id, caster, string.Empty);
                    break;
            }

            if (buff != null)
            {
                // time is relative: at Time.time 12.0 a time of 3 sets the life end to 15.0. A
                // time of zero or less skips SetLifeTime.
                if (time > 0.0f)
                {
                    buff.SetLifeTime((float)(time + Time.time));
                }

                Buff.BuffMgr.Instance.AddBuff(adder, buff);
            }
        }
    }

    private void SettleAttacker()
    {
        // Each of the four effects below is base * base factor + fix + final * final factor,
        // rounded away from zero (2.1 becomes 3, -2.1 becomes -3), and is applied only when its
        // flag is set and an attacker exists; vampire values go to Damage as they are.
        float fTmpHp = fBaseHp * fBaseHpVampireFactor + fBaseHpVampireFix + fFinalHp * fFinalHpVampireFactor;
        int vampirehp = 0;
        if (fTmpHp > 0.0f)
        {
            vampirehp = Mathf.CeilToInt(fTmpHp);
        }
        else
        {
            vampirehp = Mathf.FloorToInt(fTmpHp);
        }

        if (bVampireHp && kAttacker != null)
        {
            kAttacker.Damage(AttrType.ATTR_HP, vampirehp);
        }

        float fCounterTmpHp = fBaseHp * fBaseHpCounterFactor + fBaseHpCounterFix + fFinalHp * fFinalHpCounterFactor;
        int counterHp = 0;
        if (fCounterTmpHp > 0.0f)
        {
            counterHp = Mathf.CeilToInt(fCounterTmpHp);
        }
        else
        {
            counterHp = Mathf.FloorToInt(fCounterTmpHp);
        }

        if (bCounterHp && kAttacker != null)
        {
            // Counter values are negated, so a positive counter lowers the attacker's HP, with the
            // defender given as its source.
            kAttacker.Damage(AttrType.ATTR_HP, -counterHp, 0, kDefender);
        }

        float v = fBaseArmor * fBaseArmorVampireFactor + fBaseArmorVampireFix + fFinalArmor * fFinalArmorVampireFactor;
        // attackerAttrs is the array passed to Enter, not a fresh read from the attacker, so its
        // buffer armor bounds both armor results.
        float attackerBufferArmor = attackerAttrs[(int)AttrType.ATTR_BUFF_ARMOR];
        int vampireFix = 0;
        if (v > 0.0f)
        {
            vampireFix = Mathf.CeilToInt(v);
        }
        else
        {
            // A negative armor vampire is limited to the attacker's buffer armor: -50 with 30
            // armor becomes -30.
            v = Mathf.Max(-attackerBufferArmor, v);
            vampireFix = Mathf.FloorToInt(v);
        }

        if (bVampireArmor && kAttacker != null)
        {
            kAttacker.Damage(AttrType.ATTR_BUFF_ARMOR, vampireFix);
        }

        float fCounterTmpFix = fBaseArmor * fBaseArmorCounterFactor + fBaseArmorCounterFix +
            fFinalArmor * fFinalArmorCounterFactor;
        attackerBufferArmor = attackerAttrs[(int)AttrType.ATTR_BUFF_ARMOR];
        int counterFix = 0;
        if (fCounterTmpFix > 0.0f)
        {
            // A positive armor counter is capped the same way, so 50 with 30 armor becomes 30
            // before negation removes it.
            fCounterTmpFix = Mathf.Min(attackerBufferArmor, fCounterTmpFix);
            counterFix = Mathf.CeilToInt(fCounterTmpFix);
        }
        else
        {
            counterFix = Mathf.FloorToInt(fCounterTmpFix);
        }

        if (bCounterArmor && kAttacker != null)
        {
            kAttacker.Damage(AttrType.ATTR_BUFF_ARMOR, -counterFix);
        }
    }

    private void SettleDefender()
    {
        // Final HP damage is rounded away from zero and sent negated, so 12.2 takes 13 HP and -3.5
        // adds 4.
        int hp = 0;
        if (fFinalHp > 0.0f)
        {
            hp = Mathf.CeilToInt(fFinalHp);
        }
        else
        {
            hp = Mathf.FloorToInt(fFinalHp);
        }

        // No Damage call, and so no HUD entry, is made when both base and final HP are zero; the
        // call passes type so the HUD can show a crit.
        if (fBaseHp != 0.0f || fFinalHp != 0.0f)
        {
            kDefender.Damage(AttrType.ATTR_HP, -hp, type, kAttacker);
        }
        
        float defenderBufferArmor = kDefender.GetRealFinalAttr(AttrType.ATTR_BUFF_ARMOR);
        int fix = 0;
        if (fFinalArmor > 0.0f)
        {
            // The cap is stored back into fFinalArmor, so SettleAttacker, which runs next, bases
            // armor vampire and counter on armor the defender actually had.
            fFinalArmor = Mathf.Min(defenderBufferArmor, fFinalArmor);
            fix = Mathf.CeilToInt(fFinalArmor);
        }
        else
        {
            fix = Mathf.FloorToInt(fFinalArmor);
        }

        if (fBaseArmor != 0.0f || fFinalArmor != 0.0f)
        {
            kDefender.Damage(AttrType.ATTR_BUFF_ARMOR, -fix);
        }
    }

    private void CalculateBuff()
    {
        if (kAttacker == null)
        {
            return;
        }

        // The attacker's buffs receive Hit with the defender as trigger, then the defender's buffs
        // receive Hited with the attacker; without an attacker neither event fires.
        Buff.BuffEventContext context = new Buff.BuffEventContext();
        context.trigger = kDefender;
        Buff.BuffMgr.Instance.HandleBuffEvent(kAttacker, Buff.BuffEvent.Hit, context);

        Buff.BuffEventContext context2 = new Buff.BuffEventContext();
        context2.trigger = kAttacker;
        Buff.BuffMgr.Instance.HandleBuffEvent(kDefender, Buff.BuffEvent.Hited, context2);
    }

    private void CalculateBase(SkillProgress.ON_CRIT onCrit)
    {
        if (fSkillDamageType == Engine.SKILL_DAMAGE_TYPE.DAMAGE_TYPE_BASIC)
        {
            // Crit uses the attacker's ATTR_G as a chance, where 1 or more always crits; a1 stays
            // 0 on a normal hit.
            float critFactor = attackerAttrs[(int)AttrType.ATTR_G];
            float a1 = 0;
            if (critFactor >= 1.0f || Random.Range(0.0f, 1.0f) < critFactor)
            {
                if (onCrit != null)
                {
                    onCrit(kDefender);
                }
                // Adding 1 makes GetBaseDamValue multiply by 2 plus ATTR_I, so ATTR_I 0.5 gives
                // 2.5 times damage.
                a1 = attackerAttrs[(int)AttrType.ATTR_I] + 1.0f;
                type |= (int)HUD_TYPE.CRITIC;
            }

            // Attacker values come from the attackerAttrs array, while the defender's ATTR_E and
            // ATTR_W are read live from the defender.
            fBaseHp = DamSettle.Instance.GetBaseDamValue(attackerAttrs[(int)AttrType.ATTR_C],
                kDefender.GetRealFinalAttr(AttrType.ATTR_E), attackerAttrs[(int)AttrType.ATTR_V],
                attackerAttrs[(int)AttrType.ATTR_Y], kDefender.GetRealFinalAttr(AttrType.ATTR_W), a1, fSkillHpValue, fSkillHpFixed);

            // In a PvP scene GetPvpDamValue adds the attacker's ATTR_U and the defender's ATTR_X
            // to the base.
            if (DataEntry.sceneModel.IsPVPSceneById(SceneController.Instance.CurrentScene.Id()))
            {
                fBaseHp = DamSettle.Instance.GetPvpDamValue(fBaseHp, attackerAttrs[(int)AttrType.ATTR_U], kDefender.GetRealFinalAttr(AttrType.ATTR_X));
            }
        }
        else
        {
            // Other damage types ignore attack, defense, crit and PvP: the base is the defender's
            // ATTR_A times fSkillHpValue plus fSkillHpFixed, so 10000 at 0.05 plus 200 is 700.
            fBaseHp = DamSettle.Instance.GetBaseDamValue(kDefender.GetRealFinalAttr(AttrType.ATTR_A), fSkillHpValue, fSkillHpFixed);
        }
    }

    private void CalculateFinal()
    {
        if (fSkillDamageType == Engine.SKILL_DAMAGE_TYPE.DAMAGE_TYPE_BASIC)
        {
            // Only BASIC damage uses buffDamFactor, so a base of 190 with factor 1.5 gives 285;
            // other types pass the base through unchanged.
            fFinalHp = fBaseHp * buffDamFactor;
        }
        else
        {
            fFinalHp = fBaseHp;
        }
    }
}
