namespace Engine
{
    /// <summary>
    /// One row of a skill's states: from beginTime seconds on, how the skill may be broken, moved,
    /// turned and how the gun is held; triggerCD marks the state whose start begins the cooldown.
    /// </summary>
    public class SkillStateData
    {
        public SKILL_STATE_TYPE stateType;
        public float beginTime;
        public SKILL_BREAK_STATE breakState;
        public SKILL_MOVE_STATE moveState;
        public SKILL_ROTATE_STATE rotateState;
        public SKILL_GUN_HOLD_STATE holdState;
        public bool triggerCD;
    }
}
