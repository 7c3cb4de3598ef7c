/// <summary>
/// Skill ids are role proto * 100 + these numbers.
/// </summary>
public enum SkillConst
{
    ATTACK = 1,
    SKILL3 = 3,
    CIRCULATE_ATTACK = 4,
}

/// <summary>
/// SkillVo.target: the side a skill picks its target from (AIMemory.ChooseTarget who).
/// </summary>
public enum SkillTargetDef
{
    SKILL_TARGET_NONE = 0,
}

/// <summary>
/// AIMemory.ChooseTarget who: 1 mates, 2 enemies.
/// </summary>
public enum SearchTargetType
{
    SearchTargetTypeAttack = 2,
}

/// <summary>
/// AIMemory.ChooseTarget from.
/// </summary>
public enum FindRule
{
    eRule1 = 1,
}
