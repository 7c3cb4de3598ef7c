/*
 * Defines an AI-driven player entity. Creator wraps the constructor, which stores the id, sets the
 * entity type and registers the object with the buff manager. InitAI flags the entity as
 * AI-controlled, pushes a 5V5 AI and resets its skills. The default attack is taken from the
 * weapon and skill tables.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 火柴人实体
/// </summary>
public class EntityRobotPlayer5V5 : EntityPlayer
{
    private int m_RelifeTimeOutId;
    private List<Proto_skillInfo> m_skillList;

    private int m_DeadCount;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="gid">实体对象唯一标识</param>
    public EntityRobotPlayer5V5(int gid)
    {
        m_gid = gid;
        m_entityType = 32;
        // Registration happens in the constructor, so every instance Creator returns is already
        // loaded into the buff manager.
        Buff.BuffMgr.Instance.LoadObj(this);
    }

    /// <summary>
    /// 实体生成器
    /// </summary>
    /// <returns>生成的实体</returns>
    public static EntityBase Creator(int gid)
    {
        EntityBase me = new EntityRobotPlayer5V5(gid);

        return me;
    }

    public override void UpdateDataModel(Proto_p_human_obj_view_info info)
    {
        base.UpdateDataModel(info);
    }

    public void SetSkillInfoList(List<Proto_skillInfo> info)
    {
        m_skillList = info;
    }
    
    public  void OnDataInitiated()
    {
    }

    /// <summary>
    /// A robot fires its weapon's normal shot (the weapon table's skill of its proto) as its default attack.
    /// </summary>
    public override void GetDefaultSkillInfo(out int skillId, out int skillLv, out float range)
    {
        // The base values are the fallback. They are replaced only when both the weapon config for
        // ProtoId and the skill config at the base skill level are found, and skillLv itself is
        // never changed.
        base.GetDefaultSkillInfo(out skillId, out skillLv, out range);
        WeaponVo weapon = DataEntry.weaponModel.GetWeaponConfig(ProtoId);
        SkillVo skill = weapon == null ? null : DataEntry.skillModel.GetSkillConfig(weapon.skillId, skillLv);
        if (skill != null)
        {
            skillId = weapon.skillId;
            range = skill.range;
        }
    }

    protected override void InitAI()
    {
        m_IsInAIStatus = true;
        PushAI(AIMgr.Instance.CreateAI_5V5());

        ResetAISkill();
    }

    /// <summary>
    /// The base implementation is not called, so the killer, delay and release arguments have no
    /// effect for this entity.
    /// </summary>
    public override void OnDieEnd(EntityBase killer = null, bool isDelay = true, uint delayTime = 200, bool isRelease = true)
    {

    }

}
