namespace Engine
{
    /// <summary>
    /// Damage of one hit key of a skill level: type, factor and fixed amount (SkillSettle.Enter).
    /// </summary>
    public class SkillDamageData
    {
        public SKILL_DAMAGE_TYPE damageType;
        public float value;
        public float fix;
    }
}
