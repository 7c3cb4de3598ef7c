/*
 * Holds one entity's AI state between frames: current target, chosen skill, per-attacker damage
 * totals keyed by gid, units in view, and flee and attack positions. UpdateView fills the view
 * lists. ChooseTarget picks curTrg from them by distance, Hp or accumulated damage, and
 * Remember_Attacked feeds threadDic and mostDamageTarget. ThinkAboutSkillAndTarget picks a skill
 * for the target. Assigning curTrg can copy the target into idle nearby mates' memories, and
 * CheckTarget removes a target that turns unavailable, invisible or wrong-camp from every slot.
 * Reset allocates fresh collections instead of clearing them.
 */
using System.Collections.Generic;
using UnityEngine;

public class AIMemory
{
    public enum AIStep
    {
        None,//没有
        FleeToRecover,  //逃跑去回血
        FleeToBase,     //逃跑去篝火
        MoveToPos,      //移动到记忆中的某个点
        FleeToPos,      //逃跑到记忆中的某个点
        OccupyBlueFlagTower,    //攻占蓝方水晶
        OccupyFlagTower,    //攻占水晶
        PerishTogether,    //同归于尽
        Attack = 1,    //AI_Sweep_Monster's step 1: attack
        Back = 2,      //AI_Sweep_Monster's step 2: go back

    }
    /// <summary>
    /// Writing m_curTrg directly bypasses the buff-effect and target-sharing logic in the curTrg
    /// setter.
    /// </summary>
    public EntityBase m_curTrg = null;
    /// <summary>
    /// These four skill fields are set together by SetCurSkill or SetToDefaultSkill. curSkillRange
    /// also serves as the fallback radius when UpdateView, UpdateViewJoy or GetClosestCollect
    /// receive a radius of 0.
    /// </summary>
    public int curSkillId = 0;      //智能选择技能Id
    public int curSkillLv = 0;      //智能选择技能等级;
    public float curSkillSpeed;     //智能选择技能速度;
    public float curSkillRange = 0; //智能选择技能范围;
    public EntityBase owner = null;

    public float lastHitedTime = 0;     //上一次被打中的事件
    public Vector3 lastHitFromPos;      //上一次被打中老子的位置

    public float fleeEndTime;           //逃跑状态的结束时间
    public Vector3 fleeToPos;           //逃跑状态要去的位置

    public bool canSeeTarget = true;        //是否能看见当前目标
    private AIStep m_aiStep = AIStep.None;  //当前AI帧的状态
    public Vector3 veryPos = Vector3.zero;
    public Vector3 jjcFleePos = Vector3.zero;
    public bool jjcFleeFinished = false;
    public int jjcFleeType = 0;
    public bool jjcHasFlee = false;
    public bool jjcWillFlee = false;
    public float jjcFleeEndTime = 0;
    public bool jjcForceAttack = false;
    public AIStep aiStep
    {
        get
        {
            return m_aiStep;
        }
        set
        {
            m_aiStep = value;
        }
    }

    /// <summary>
    /// 仇恨表
    /// </summary>
    public Dictionary<int, int> threadDic;

    /// <summary>
    /// 视野中己方单位
    /// </summary>
    public List<EntityBase> viewListMates;
    /// <summary>
    /// 视野中敌方单位
    /// </summary>
    public List<EntityBase> viewListEnemys;


    /// <summary>
    /// 可用技能表
    /// </summary>
    public Dictionary<int, int> availableSkillDic;

    /// <summary>
    /// 技能释放时间表
    /// </summary>
    public Dictionary<int, float> skillTimeDic;

    /// <summary>
    /// UpdateView replaces this on each call with the entity manager's list of Collect entities,
    /// unfiltered by view angle or radius; GetClosestCollect applies the radius later.
    /// </summary>
    public List<EntityBase> viewListCollects = new List<EntityBase>();
    /// <summary>
    /// 是否要宣告对自己施放的技能
    /// </summary>
    public bool needShare = true;
    /// <summary>
    /// 最近 对象
    /// </summary>
    public EntityBase closestTarget;
    /// <summary>
    /// 仇恨最大对象
    /// </summary>
    public EntityBase mostDamageTarget;
    /// <summary>
    /// 周围己方单位
    /// </summary>
    public List<EntityBase> aroundMates;
    /// <summary>
    /// 周围敌方单位
    /// </summary>
    public List<EntityBase> aroundEnemys;

    /// <summary>
    /// 平砍技能
    /// </summary>
    public int defaultSkillId = 0;

    /// <summary>
    /// 上次交战时间
    /// </summary>
    public float lastEngageTime = 0;

    /// <summary>
    /// 上次记忆的战斗中的HP百分比
    /// </summary>
    public float lastHpPercent = 0;
    /// <summary>
    /// Throttles SaveHpPercent to at most one sample every 3 seconds.
    /// </summary>
    private float lastSaveHpPercenTime = 0;
    EntityBase m_lastAttacker = null;
    public Vector3 lastAttackPosition = new Vector3(0f, 0f, 0f);
    public float lastAttackTime = 0f;

    /// <summary>
    /// 上次打自己的人
    /// </summary>
    public EntityBase lastAttacker
    {
        get
        {
            // The getter clears a stored attacker once it becomes unavailable, so callers get null
            // instead of a dead unit.
            if (m_lastAttacker == null || m_lastAttacker.IsUnAvailable())
            {
                m_lastAttacker = null;
            }
            return m_lastAttacker;
        }
        set
        {
            m_lastAttacker = value;
        }
    }

    EntityBase m_master = null;
    public EntityBase master
    {
        get
        {
            // Uses the same self-clearing rule as lastAttacker: an unavailable master reads as
            // null, which GetCurTarget depends on before it queries the master's memory.
            if (m_master == null || m_master.IsUnAvailable())
            {
                m_master = null;
            }
            return m_master;
        }
        set
        {
            m_master = value;
        }
    }



    /// <summary>
    /// Scratch lists filled through GetObjsInView's out parameters. ShareTarget and GetCurTarget
    /// overwrite them on every call, so their contents hold only within that call; tmpMates and
    /// tmpEnemys are used the same way.
    /// </summary>
    List<EntityBase> shareTargetMates;
    List<EntityBase> shareTargetEnemys;
    /// <summary>
    /// 临时列表
    /// </summary>
    List<EntityBase> tmpMates;
    /// <summary>
    /// 临时列表
    /// </summary>
    List<EntityBase> tmpEnemys;
    public AIMemory(EntityBase owner)
    {
        this.owner = owner;
        // Reset zeroes curSkillRange before SetToDefaultSkill runs. With no default skill, the
        // range therefore ends at 2.
        Reset();
        SetToDefaultSkill();
    }
    public void Reset()
    {
        // New collections are allocated rather than cleared, so lists handed out earlier keep
        // their old contents. curTrg, lastAttacker and master are assigned through their setters;
        // on an owner with entityType 41, this can hide the old target's buff effect.
        m_aiStep = AIStep.None;
        this.curTrg = null;
        curSkillId = 0;
        curSkillLv = 0;
        curSkillSpeed = 0;
        curSkillRange = 0;
        this.threadDic = new Dictionary<int, int>(); //仇恨列表
        this.viewListMates = new List<EntityBase>();
        this.viewListEnemys = new List<EntityBase>();
        viewListCollects = new List<EntityBase>();
        availableSkillDic = new Dictionary<int, int>();
        skillTimeDic = new Dictionary<int, float>();
        lastHitedTime = 0;
        lastHitFromPos = Vector3.zero;
        fleeEndTime = 0;
        lastEngageTime = 0;
        lastSaveHpPercenTime = 0;
        canSeeTarget = true;
        aiStep = AIStep.None;
        aroundMates = new List<EntityBase>();
        aroundEnemys = new List<EntityBase>();
        lastAttacker = null;
        master = null;
        jjcFleeFinished = false;
        jjcFleeType = 0;
        jjcHasFlee = false;
        jjcWillFlee = false;
        jjcFleeEndTime = 0;
        jjcForceAttack = false;
        lastAttackPosition = Vector3.zero;
        lastAttackTime = 0;
    }
    /// <summary>
    /// 当前打击对象
    /// </summary>
    public EntityBase curTrg
    {
        get
        {
            return m_curTrg;
        }
        set
        {
            // For an owner with entityType 41, a change of target hides the buff status effect on
            // the old target and shows it on the new one, in each case only when that target's
            // showBuffStatusEffect is false.
            bool isChg = m_curTrg != value;
            var oldTarget = m_curTrg;

            if (owner.entityType == 41 && m_curTrg != null && isChg 
                && !m_curTrg.showBuffStatusEffect)
            {
                m_curTrg.HideBuffStatusEffect(null, true);
            }

            m_curTrg = value;

            if (owner.entityType == 41 
                && m_curTrg != null 
                && isChg 
                && !m_curTrg.showBuffStatusEffect)
            {
                m_curTrg.ShowBuffStatusEffect("monster");
            }

            // A non-null target is broadcast to mates within 5 units only when
            // CheckTarget(oldTarget, 2) returns null. That happens when there was no old target or
            // the old one is a mate, unavailable or invisible, and that check also strips the old
            // target from every slot.
            if (needShare && value != null)
            {
                //如果对象改变了,宣告下自己的面前的对象
                if (CheckTarget(oldTarget, 2) == null)
                    ShareTarget(value, 5f);
            }
        }
    }

    public void ClearTarget()
    {
        // curTrg goes through the setter with null, so nothing is shared. The hate table and view
        // lists are replaced, while availableSkillDic and viewListCollects are kept.
        closestTarget = null;
        curTrg = null;
        mostDamageTarget = null;
        threadDic = new Dictionary<int, int>();;
        viewListMates = new List<EntityBase>();;
        viewListEnemys = new List<EntityBase>();;
    }
    /// <summary>
    /// 分享自己的目标禹周围单位
    /// </summary>
    /// <param name="radius">宣告半径</param>
    public void ShareTarget(EntityBase target, float radius)
    {
        // Scans all around within radius. Only mates whose GetCurTarget returns null take the
        // target. needShare is cleared around the assignment so the mate's setter does not
        // broadcast again, which would otherwise cascade from mate to mate; it is set back to true
        // afterwards whatever its earlier value was.
        owner.GetObjsInView(360, radius, out shareTargetMates, out shareTargetEnemys);
        for (int i = 0; i < shareTargetMates.Count; i++)
        {
            EntityBase mate = shareTargetMates[i];
            var memory = mate.GetAIMemory();
            if (memory != null)
            {
                EntityBase matesTarget = memory.GetCurTarget();
                if (matesTarget == null)
                {
                    //标记不需要share
                    memory.needShare = false;
                    //只有队友没有目标的时候，才 撸
                    memory.curTrg = target;
                    //标记需要share
                    memory.needShare = true;

                }
            }
        }
    }
    /// <summary>
    /// 放弃当前目标
    /// </summary>
    public void GiveUpCurTaregt()
    {
        if (curTrg != null)
        {
            GiveUpTarget(curTrg);
        }
    }
    /// <summary>
    /// 放弃某个目标
    /// </summary>
    /// <param name="target"></param>
    public void GiveUpTarget(EntityBase target)
    {
        // Removes the target from every slot: curTrg, its threadDic entry by gid,
        // mostDamageTarget, closestTarget and both view lists. target must be non-null, because
        // its gid is read.
        if (curTrg == target)
        {
            curTrg = null;
        }
        if (threadDic.ContainsKey(target.gid))
        {
            threadDic.Remove(target.gid);
        }
        if (mostDamageTarget == target)
        {
            mostDamageTarget = null;
        }
        if (closestTarget == target)
        {
            closestTarget = null;
        }
        viewListMates.Remove(target);
        viewListEnemys.Remove(target);
    }
    /// <summary>
    /// 获取当前目标,如果已经不可见或者不活在的时候,放弃
    /// </summary>
    /// <param name="fitDis">&gt; 0：打 取半径内最多单位的目标 &lt;= 0：打 自己眼里的目标</param>
    public EntityBase GetCurTarget(float fitDis = 0)
    {
        //如果有主人,优先打主人的目标
        if (master != null)
        {
            // A master's target takes precedence whenever the master's own memory returns one, and
            // fitDis is not passed on to it. Otherwise curTrg is validated for any camp, and a
            // failing target is dropped everywhere before null is returned.
            var trg = master.GetAIMemory().GetCurTarget();
            if (trg != null)
            {
                return trg;
            }
        }
        if (curTrg == null)
        {
            return null;
        }
        var temp = CheckTarget(curTrg, 0);
        if (temp == null)
        {
            return null;
        }
        //如果 需要吧范围最多的单位拿出来
        if (fitDis != 0)
        {
            // For any non-zero fitDis, including a negative one, each mate of the target within
            // fitDis is scanned. A mate that has strictly more mates of its own within fitDis
            // replaces the pick. Example: the target has 2 mates nearby, A has 3 and B has 3, so A
            // is returned. curTrg itself is unchanged, and aroundMates and aroundEnemys now hold
            // the target's surroundings.
            var trg = curTrg;
            curTrg.GetObjsInView(360, fitDis, out aroundMates, out aroundEnemys);
            int mt = aroundMates.Count;
            for (int i = 0; i < aroundMates.Count; i++)
            {
                EntityBase around = aroundMates[i];
                around.GetObjsInView(360, fitDis, out tmpMates, out tmpEnemys);
                if (tmpMates.Count > mt)
                {
                    trg = around;
                    mt = tmpMates.Count;
                }
            }


            return trg;
        }

        return curTrg;
    }




    public void SetToDefaultSkill()
    {
        int skillId;
        int skillLv;
        float range;
        owner.GetDefaultSkillInfo(out skillId, out skillLv, out range);
        // A skill id of 0 means the owner has no default skill. The current skill then stays, and
        // only a zero range is raised to 2, so a zero-radius UpdateView with rate 1.5 still scans
        // 3 units.
        if (skillId != 0)
        {
            curSkillId = skillId;
            curSkillLv = skillLv;
            curSkillRange = range;
            defaultSkillId = skillId;
        }
        else
        {
            if(curSkillRange == 0.0f)
                curSkillRange = 2f;
        }
    }

    public void SetCurSkill(int skillId, int skillLv)
    {
        // An id and level with no config leave the current skill untouched. Otherwise the range
        // comes from the skill config and the speed from the skills model.
        SkillVo info = DataEntry.skillModel.GetSkillConfig(skillId, skillLv);
        if (info != null)
        {
            curSkillId = skillId;
            curSkillLv = skillLv;
            curSkillRange = info.range;
            curSkillSpeed = DataEntry.skillsModel.GetSkillSpeed(skillId, skillLv);
        }
    }
    /// <summary>
    /// 思考用什么技能打什么对象
    /// </summary>
    /// <param name="trg"></param>
    /// <param name="bSkillInRange">是否需要技能范围内</param>
    public void ThinkAboutSkillAndTarget(EntityBase trg = null, bool bSkillInRange = true)
    {
        // With no valid target, the method returns without changing the skill.
        var finalTrg = GetCurTarget();
        if (finalTrg == null)
        {
            return;
        }
        var dis = owner.GetShootingDisToTarget(finalTrg);
        var it = availableSkillDic.GetEnumerator();
        int curId = -1, curLv = -1;
        // minTime starts at now, so only skills last used before now qualify, and the one used
        // longest ago wins; a skill missing from skillTimeDic counts as time 0. Example: at time
        // 20, skill A last used at 12 and skill B absent, both ready and in range, B wins in
        // either enumeration order.
        var minTime = Time.time;
        var now = minTime;
        while (it.MoveNext())
        {
            var cur = it.Current;
            var vo = DataEntry.skillModel.GetSkillConfig(cur.Key, cur.Value);
            float skillRange = vo.range;

            float time = 0;
            skillTimeDic.TryGetValue(cur.Key, out time);
            if (time < minTime && owner.SkillCDCoolDown(cur.Key))
            {
                // When bSkillInRange is set, a skill passes if its range is 0 or at least the
                // shooting distance, so a range of 0 is never filtered out here.
                if (!bSkillInRange || skillRange == 0 || skillRange >= dis)
                {
                    curId = cur.Key;
                    curLv = cur.Value;
                    minTime = time;
                }
            }
        }
        // If no skill qualified, the default skill is restored.
        if (curId != -1)
        {
            SetCurSkill(curId, curLv);
        }
        else
        {
            SetToDefaultSkill();
        }
    }

    /// <summary>
    /// 检查目标是否合法
    /// who: 0:all; 1:mates; 2:enemys
    /// </summary>
    /// <param name="target">目标</param>
    /// <param name="who">类型</param>
    public EntityBase CheckTarget(EntityBase target, int who)
    {
        // who 1 keeps only same-camp targets and who 2 only other-camp ones; any other value skips
        // the camp test. A failing target is removed from every slot through GiveUpTarget before
        // null is returned, so the call has side effects even when its result is ignored.
        if (target != null)
        {
            if (who == 1 && target.camp != owner.camp)
            {
                GiveUpTarget(target);
                return null;
            }
            if (who == 2 && target.camp == owner.camp)
            {
                GiveUpTarget(target);
                return null;
            }
            if (target.IsUnAvailable() || !target.IsCanVisible())
            {
                GiveUpTarget(target);
                return null;
            }
            return target;
        }
        return null;
    }

    public EntityBase GetClosestCollect(float radius, float rate = 1.0f)
    {
        if (radius == 0)
        {
            // A radius of 0 falls back to curSkillRange times rate; for example, range 3 and rate
            // 1.5 give 4.5.
            radius = curSkillRange * rate;
        }
        float mostDis = 999;
        Vector3 myPos = owner.position;
        EntityBase closest = null;
        for (int i = 0; i < viewListCollects.Count; i++)
        {
            EntityBase around = viewListCollects[i];
            float dis = Vector3.Distance(myPos, around.position);
            // Units 999 or more away never qualify, and entities with ProtoId 104 are skipped.
            // Nothing is picked unless the owner is at full Hp, and the position must pass the
            // move module's legality check.
            if (dis < mostDis && dis <= radius && around.ProtoId != 104 && owner.IsFullHp)
            {
                ModMove mMove = owner.modMove;
                if (mMove.IsDestinationLegal(around.position))
                {
                    closest = around;
                    mostDis = dis;
                }
            }
        }
        return closest;
    }


    /// <summary>
    /// Returns the nearest unit with a legal destination, ignoring any at 999 or farther. With a
    /// priority list, a unit is put into buckets only when it becomes the new nearest: its
    /// entityType bucket, plus MonsterBoss for boss monsters or Player for EntityPlayer instances.
    /// The first priority type with a bucket returns that bucket's last entry. Example: [monster at
    /// 8, player at 5, monster at 3] with priority [Player, Monster] returns the player.
    /// </summary>
    private EntityBase PickClosestTarget(List<EntityBase> list, int[] m_priorList = null)
    {

        float mostDis = 999;
        Vector3 myPos = owner.position;
        EntityBase closest = null;

        Dictionary<int, List<EntityBase>> priorDic = (m_priorList != null) ? new Dictionary<int, List<EntityBase>>() : null;

        for (int i = 0; i < list.Count; i++)
        {
            EntityBase around = list[i];
            float dis = Vector3.Distance(myPos, around.position);
            if (dis < mostDis)
            {
                ModMove mMove = owner.modMove;
                if (mMove.IsDestinationLegal(around.position))
                {
                    closest = around;
                    mostDis = dis;
                    if (m_priorList != null)
                    {
                        var list01 = priorDic.GetValue(around.entityType);
                        if (list01 == null)
                        {
                            list01 = new List<EntityBase>();
                            priorDic.Add(around.entityType, list01);
                        }

                        if (around.entityType == EntityType.Monster)
                        {
                            EntityMonster monTarget = around as EntityMonster;
                            if (monTarget.isBoss)
                            {
                                var list02 = priorDic.GetValue(EntityType.MonsterBoss);
                                if (list02 == null)
                                {
                                    list02 = new List<EntityBase>();
                                    priorDic.Add(EntityType.MonsterBoss, list02);
                                }
                                list02.Add(around);
                            }
                        }
                        else if (around is EntityPlayer)
                        {
                            var list02 = priorDic.GetValue(EntityType.Player);
                            if (list02 == null)
                            {
                                list02 = new List<EntityBase>();
                                priorDic.Add(EntityType.Player, list02);
                            }
                            list02.Add(around);
                        }

                        list01.Add(around);
                    }
                }
            }
        }
        if (m_priorList != null)
        {
            for (int i = 0; i < m_priorList.Length; i++)
            {
                var list01 = priorDic.GetValue(m_priorList[i]);
                if (list01 != null && list01.Count > 0)
                {
                    return list01[list01.Count - 1];
                }
            }
        }
        return closest;
    }




    /// <summary>
    /// m_priorList 优先级列表
    /// </summary>
    /// <param name="who">0:all; 1:mates; 2:enemys</param>
    /// <param name="type">0:最近敌人; 1:最近队友; 2:角色; 3:小兵; 4:怪; 5:建筑; 6:宠物; 101:专家; 102:螃蟹</param>
    public EntityBase PickTargetByType(int who, int type)
    {
        // Returns the first unit in list order whose entityType equals type, or null. who 0
        // searches enemies before mates. The local m_curTrg shadows the field, so memory is not
        // changed.
        List<EntityBase> list = viewListEnemys;
        if (who == 1)
        {
            list = viewListMates;
        }
        else if (who == 0)
        {
            list = new List<EntityBase>(viewListEnemys);
            list.AddRange(viewListMates);
        }

        EntityBase m_curTrg = list.Find((target) =>
        {
            return target.entityType == type;
        });
        return m_curTrg;
    }

    public EntityBase PickHpMinTarget(List<EntityBase> list, int[] m_priorList = null)
    {

        EntityBase closest = null;
        Dictionary<int, List<EntityBase>> priorDic = (m_priorList != null) ? new Dictionary<int, List<EntityBase>>() : null;
        // An empty list returns null. Only a strictly lower Hp replaces the pick, so ties keep the
        // earlier unit. list[0] is always bucketed as the starting pick. Priority handling
        // matches PickClosestTarget.
        if (list.Count >= 1)
        {
            closest = list[0];
        }
        for (int i = 0; i < list.Count; i++)
        {
            EntityBase around = list[i];
            // Example: Hp values [50, 30, 30, 40] with no priority list return the first unit with
            // 30.
            if (i == 0 || closest.Hp > around.Hp)
            {
                closest = around;
                if (m_priorList != null)
                {
                    var list01 = priorDic.GetValue(around.entityType);
                    if (list01 == null)
                    {
                        list01 = new List<EntityBase>();
                        priorDic.Add(around.entityType, list01);
                    }

                    if (around.entityType == EntityType.Monster)
                    {
                        EntityMonster monTarget = around as EntityMonster;
                        if (monTarget.isBoss)
                        {
                            var list02 = priorDic.GetValue(EntityType.MonsterBoss);
                            if (list02 == null)
                            {
                                list02 = new List<EntityBase>();
                                priorDic.Add(EntityType.MonsterBoss, list02);
                            }
                            list02.Add(around);
                        }
                    }
                    else if (around is EntityPlayer)
                    {
                        var list02 = priorDic.GetValue(EntityType.Player);
                        if (list02 == null)
                        {
                            list02 = new List<EntityBase>();
                            priorDic.Add(EntityType.Player, list02);
                        }
                        list02.Add(around);
                    }

                    list01.Add(around);
                }
            }
        }
        if (m_priorList != null)
        {
            for (int i = 0; i < m_priorList.Length; i++)
            {
                var list01 = priorDic.GetValue(m_priorList[i]);
                if (list01 != null && list01.Count > 0)
                {
                    return list01[list01.Count - 1];
                }
            }
        }
        return closest;
    }

    public EntityBase PickHpMaxTarget(List<EntityBase> list, int[] m_priorList = null)
    {

        EntityBase closest = null;
        Dictionary<int, List<EntityBase>> priorDic = (m_priorList != null) ? new Dictionary<int, List<EntityBase>>() : null;
        // Works like PickHpMinTarget in reverse: only a strictly higher Hp replaces the pick, and
        // the priority buckets hold only units that were the running maximum. Example: Hp values
        // [40, 70, 70, 20] return the first 70.
        if (list.Count >= 1)
        {
            closest = list[0];
        }
        for (int i = 0; i < list.Count; i++)
        {
            EntityBase around = list[i];
            if (i == 0 || closest.Hp < around.Hp)
            {
                closest = around;
                if (m_priorList != null)
                {
                    var list01 = priorDic.GetValue(around.entityType);
                    if (list01 == null)
                    {
                        list01 = new List<EntityBase>();
                        priorDic.Add(around.entityType, list01);
                    }

                    if (around.entityType == EntityType.Monster)
                    {
                        EntityMonster monTarget = around as EntityMonster;
                        if (monTarget.isBoss)
                        {
                            var list02 = priorDic.GetValue(EntityType.MonsterBoss);
                            if (list02 == null)
                            {
                                list02 = new List<EntityBase>();
                                priorDic.Add(EntityType.MonsterBoss, list02);
                            }
                            list02.Add(around);
                        }
                    }
                    else if (around is EntityPlayer)
                    {
                        var list02 = priorDic.GetValue(EntityType.Player);
                        if (list02 == null)
                        {
                            list02 = new List<EntityBase>();
                            priorDic.Add(EntityType.Player, list02);
                        }
                        list02.Add(around);
                    }

                    list01.Add(around);
                }
            }
        }
        if (m_priorList != null)
        {
            for (int i = 0; i < m_priorList.Length; i++)
            {
                var list01 = priorDic.GetValue(m_priorList[i]);
                if (list01 != null && list01.Count > 0)
                {
                    return list01[list01.Count - 1];
                }
            }
        }
        return closest;
    }


    private EntityBase PickRandomTarget(List<EntityBase> list)
    {
        return list.GetEnumerator().Current;
    }
    /// <summary>
    /// who: 0:all; 1:mates; 2:enemys
    /// from: 0:环境; 1:记忆; 2:行走路线 3:仇恨最大的单位
    /// type: 0:获取我最近的目标;
    /// 1:自己的附近角色最多的目标; 
    /// 2.角色; 3.小兵; 4.怪; 5水晶; 6宠物; 101.专家; 102.螃蟹
    /// </summary>
    /// <param name="who"></param>
    /// <param name="from"></param>
    /// <param name="type"></param>
    /// <param name="update"></param>
    public EntityBase ChooseTarget(int who = 2, int from = 1, int type = 0, bool update = false, int[] m_priorList = null)
    {
        // Unless update is set, a valid curTrg is kept. CheckTarget clears curTrg when the check
        // fails, and the null test below depends on that.
        if (curTrg != null && !update)
        {
            CheckTarget(curTrg, who);
            if (curTrg != null) //如果不合法,再去找一个
            {
                return curTrg;
            }
        }
        List<EntityBase> list = viewListEnemys;
        if (who == 1)
        {
            list = viewListMates;
        }
        else if (who == 0)
        {
            list = new List<EntityBase>(viewListEnemys);
            list.AddRange(viewListMates);
        }
        // The pick starts from the current curTrg. type 1 takes the nearest unit, type 5 the
        // highest Hp and type 6 the lowest Hp. Only the type 1 result is passed through
        // CheckTarget, and other type values leave the starting value.
        EntityBase m_curTrg = curTrg;
        if (type == 1)
        {
            closestTarget = PickClosestTarget(list, m_priorList);
            if (CheckTarget(closestTarget, who) != null)
            {
                m_curTrg = closestTarget;
            }
            else
            {
                m_curTrg = null;
            }
        }
        if (type == 5)
        {
            EntityBase temp = PickHpMaxTarget(list, m_priorList);
            if (temp != null)
            {
                m_curTrg = temp;
            }
            else
            {
                m_curTrg = null;
            }
        }
        if (type == 6)
        {
            EntityBase temp = PickHpMinTarget(list, m_priorList);
            if (temp != null)
            {
                m_curTrg = temp;
            }
            else
            {
                m_curTrg = null;
            }
        }
        // For types 0 and 3, or when nothing was picked, a valid mostDamageTarget overrides the
        // pick; otherwise the pick from above stands.
        if (type == 0 || type == 3 || m_curTrg == null)
        {
            if (CheckTarget(mostDamageTarget, who) != null)
            {
                m_curTrg = mostDamageTarget;
            }
        }
        // Assigning through the setter may broadcast the new target to nearby mates.
        curTrg = m_curTrg;
        return m_curTrg;
    }

    /// <summary>
    /// 更新视野列表
    /// </summary>
    /// <param name="angle">视野角度</param>
    /// <param name="radius">视野半径</param>
    /// <param name="type">0:角色，小兵，怪，小宠物; 1:角色; 2:小兵，怪，小宠物</param>
    /// <param name="rate"></param>
    public void UpdateView(int angle, float radius, int type = 0, float rate = 1)
    {
        // closestTarget is cleared on every call. type 0 refreshes both view lists, 1 only
        // viewListMates and 2 only viewListEnemys; the other list keeps its previous contents, and
        // any other type refreshes neither.
        closestTarget = null;
        //如果视野半径为0,优先看技能
        if (radius == 0)
        {
            radius = curSkillRange * rate;
        }

        List<EntityBase> mMates = null;
        List<EntityBase> mEys = null;
        if (type == 0)
        {
            this.owner.GetObjsInView(angle, radius, out this.viewListMates, out this.viewListEnemys);
        }
        else if (type == 1)
        {
            this.owner.GetObjsInView(angle, radius, out this.viewListMates, out mEys);
        }
        else if (type == 2)
        {
            this.owner.GetObjsInView(angle, radius, out mMates, out this.viewListEnemys);
        }

        viewListCollects = EntityManager.Instance.GetEntityListByType(EntityType.Collect);
    }
    /// <summary>
    /// 摇杆检测视野
    /// </summary>
    /// <param name="dir"></param>
    /// <param name="angle"></param>
    /// <param name="radius"></param>
    /// <param name="rate"></param>
    public void UpdateViewJoy(Vector3 dir, int angle, float radius, float rate = 1)
    {
        closestTarget = null;
        //如果视野半径为0,优先看技能
        if (radius == 0)
        {
            radius = curSkillRange * rate;
        }

        List<EntityBase> mMates = null;
        // Only viewListEnemys is refreshed, from a cone along dir. The mates found are discarded,
        // and viewListMates and viewListCollects keep their contents.
        this.owner.GetObjsInJoy(dir, angle, radius, out mMates, out this.viewListEnemys);
    }


    /// <summary>
    /// 记住被攻击的信息
    /// </summary>
    /// <param name="attacker">攻击者</param>
    /// <param name="damage">伤害量</param>
    public void Remember_Attacked(EntityBase attacker, int damage)
    {
        // Null attackers, self-hits and unavailable attackers are ignored entirely, including for
        // the hit time and hit position.
        if (attacker == null || attacker == owner || attacker.IsUnAvailable())
        {
            return;
        }
        float now = Time.time;
        lastHitedTime = now;
        lastHitFromPos = attacker.position;
        lastAttacker = attacker;
        lastEngageTime = now;
        // Damage accumulates per attacker gid; for example, hits of 30 and 45 leave a total of 75.
        if (threadDic.ContainsKey(attacker.gid))
        {
            threadDic[attacker.gid] += damage;
        }
        else
        {
            threadDic[attacker.gid] = damage;
        }
        // mostDamageTarget is replaced when the current one fails the enemy check, which also
        // removes it from every slot, or when this attacker's total now exceeds the current one's
        // total. A tie keeps the current target. Example: the current one at 80 and the attacker
        // at 75 gives no change; a further hit of 10 brings the attacker to 85 and it takes over.
        if (CheckTarget(mostDamageTarget, 2) == null)
        {
            mostDamageTarget = attacker;
        }
        else
        {
            int thread = 0;
            threadDic.TryGetValue(mostDamageTarget.gid, out thread);
            if (threadDic[attacker.gid] > thread)
            {
                mostDamageTarget = attacker;
            }
        }
        if (curTrg == null)
        {
            // Only with no current target is the hate table consulted. A full rescan then sets
            // mostDamageTarget, and the setter may broadcast it.
            PickMostDamageTarget();
            curTrg = mostDamageTarget;
        }
    }

    /// <summary>
    /// 找出对自己伤害最大的目标
    /// </summary>
    public void PickMostDamageTarget()
    {
        // The first entry in dictionary order becomes the starting pick without any checks. A
        // later entry replaces it only with a strictly larger total, an entity that still resolves
        // by gid, and a destination the move module accepts. Example: {7: 50, 9: 90} gives entity
        // 9, or entity 7 if 9 is unreachable.
        int mThread = 0, resultKey = 0;
        EntityBase tempEnemy = null;
        EntityBase result = null;
        var it = threadDic.GetEnumerator();
        while (it.MoveNext())
        {
            var cur = it.Current;
            if (resultKey == 0)
            {
                resultKey = cur.Key;
                mThread = cur.Value;
                result = EntityManager.Instance.GetEntity(cur.Key);
            }
            else if (cur.Value > mThread)
            {
                tempEnemy = EntityManager.Instance.GetEntity(cur.Key);
                if (tempEnemy != null)
                {
                    ModMove mMove = owner.modMove;
                    if (mMove.IsDestinationLegal(tempEnemy.position))
                    {
                        resultKey = cur.Key;
                        mThread = cur.Value;
                        result = tempEnemy;
                    }
                }
            }
        }
        // Only a positive starting gid counts as a result. The result can still be null when the
        // first gid no longer resolves to an entity.
        if (resultKey > 0)
        {
            mostDamageTarget = result;
        }
        else
        {
            mostDamageTarget = null;
        }
    }
    /// <summary>
    /// 增加一个可用技能
    /// </summary>
    /// <param name="id">技能id</param>
    /// <param name="lv">技能等级</param>
    public void AddAvailibleSkill(int id, int lv)
    {
        // An existing id has its level overwritten instead of causing an exception, so the
        // dictionary keeps one level per skill id.
        if (availableSkillDic != null)
        {
            if (availableSkillDic.ContainsKey(id))
            {
                availableSkillDic[id] = lv;
            }
            else
            {
                availableSkillDic.Add(id, lv);
            }
        }
    }
    /// <summary>
    /// 清除所有可用技能
    /// </summary>
    public void ClearAvailibleSkill()
    {
        // Clears in place, unlike Reset, so holders of these dictionaries see them empty; recorded
        // skill use times are dropped along with the skills.
        availableSkillDic.Clear();
        skillTimeDic.Clear();
    }

    /// <summary>
    /// 保存HP百分比，用途：用来在走向回家状态时可以判断是否已经加血加到满血
    /// </summary>
    public void SaveHpPercent()
    {
        float time = Time.time;
        // Example: calls at 10.0, 11.5 and 13.2 record at 10.0 and 13.2, and skip 11.5 because
        // only 1.5 seconds have passed.
        if (time - lastSaveHpPercenTime > 3f)
        {
            lastSaveHpPercenTime = time;
            lastHpPercent = owner.HpRate;
        }
    }

    public void SetLastAttackPos(Vector3 pos)
    {
        // Stamps the position with Time.time so that GetLastAttckPos can expire it.
        lastAttackTime = Time.time;
        lastAttackPosition = pos;
        Debug.LogError("lastAttackTime = " + lastAttackTime.ToString());
    }
    /// <summary>
    /// AI记忆中广播了释放技能的来源位置
    /// </summary>
    /// <returns>目标位置</returns>
    public Vector3 GetLastAttckPos()
    {
        float time = Time.time;
        // A recorded position lasts 1 second after SetLastAttackPos. After that, or if none was
        // set, Vector3.zero is returned as the no-position value.
        if (time - lastAttackTime > 1f)
        {
            return Vector3.zero;
        }
        return lastAttackPosition;
    }

    /// <summary>
    /// 获取第几个可用技能
    /// </summary>
    /// <param name="index"></param>
    public bool GetSkillByIndex(int index, out int skillId, out int skillLv, bool includeShootingSkill = true)
    {
        // index counts entries in dictionary enumeration order; when includeShootingSkill is
        // false, the default skill is skipped without using up an index. Example: [default 100,
        // 201, 202] with index 1 gives 202 when the default is excluded and 201 when it is
        // included. An out-of-range index returns false with both outputs set to 0.
        int mIndex = 0;
        var it = availableSkillDic.GetEnumerator();
        while (it.MoveNext())
        {
            var cur = it.Current;
            if (!includeShootingSkill && defaultSkillId == cur.Key)
            {
                continue;
            }
            else if (mIndex++ == index)
            {
                skillId = cur.Key;
                skillLv = cur.Value;
                return true;
            }
        }
        skillId = 0;
        skillLv = 0;
        return false;
    }
    /// <summary>
    /// 张望找到逃生位置
    /// </summary>
    public Vector3 GetSafePos(float keepDist)
    {
        // Falls back to the owner's spawn position when no enemy is in view or no grass cell lies
        // in the scanned area.
        Vector3 result = owner.BornPos;
        float maxDistance = float.MinValue;
        int col = -1, row = -1;
        owner.GetColAndRow(ref col, ref row);
        // The scan window spans the larger distance from the owner's cell to either grid edge,
        // rounded up to even, and is centred on the owner and clipped to the grid. Example: 10
        // columns with the owner in column 3 give max(3, 7) = 7, rounded up to 8, so offsets -4 to
        // 3 cover columns -1 to 6, and -1 is skipped.
        int cols = Mathf.Max(col, EntityManager.Instance.grasses.GetLength(0) - col);
        int rows = Mathf.Max(row, EntityManager.Instance.grasses.GetLength(1) - row);
        if (cols % 2 != 0)
        {
            cols++;
        }
        if (rows % 2 != 0)
        {
            rows++;
        }
        for (int i = -cols / 2; i < cols / 2; i++)
        {
            if (i + col < 0 || i + col >= EntityManager.Instance.grasses.GetLength(0))
            {
                continue;
            }
            for (int j = -rows / 2; j < rows / 2; j++)
            {
                if (j + row < 0 || j + row >= EntityManager.Instance.grasses.GetLength(1))
                {
                    continue;
                }
                EntityGrass gs = EntityManager.Instance.GetGrass(i + col, j + row);
                // Cells without grass are skipped, so any returned point other than the spawn
                // fallback is a grass position.
                if (gs == null)
                {
                    continue;
                }
                float cellDist = float.MaxValue;
                for (int k = 0; k < viewListEnemys.Count; k++)
                {
                    EntityBase enemy = viewListEnemys[k];
                    // A cell's score is its squared XZ distance to the nearest enemy.
                    float dist = UtilsExtends.DistanceOnXZSquare(gs.position, enemy.position);
                    if (dist < cellDist)
                    {
                        cellDist = dist;
                    }
                }
                // The chosen cell is the one whose nearest enemy is farthest away. Ties keep the
                // earlier cell in column-then-row order.
                if (viewListEnemys.Count > 0 && maxDistance < cellDist)
                {
                    maxDistance = cellDist;
                    result = gs.position;
                }
            }
        }
        return result;
    }
}
