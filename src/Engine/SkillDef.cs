namespace Engine
{
    // Codes of skillcfg (skill events, written as int) and skill_conf (states, damage); the values are part of both formats.

    public enum SKILL_OBJ_STATE { ACTIVE = 1, DEACTIVE = 2 }

    /// <summary>
    /// States rows 1 to 3 are the phases of a cast; from END on the skill no longer holds its caster.
    /// </summary>
    public enum SKILL_STATE_TYPE { END = 4 }

    /// <summary>
    /// NONE: the running skill cannot be broken by another skill in this state.
    /// </summary>
    public enum SKILL_BREAK_STATE { NONE = 0 }

    public enum SKILL_MOVE_STATE { }

    /// <summary>
    /// Any state other than FREE keeps the caster from turning.
    /// </summary>
    public enum SKILL_ROTATE_STATE { FREE = 0 }

    public enum SKILL_GUN_HOLD_STATE { }

    /// <summary>
    /// 1: attack against defence; other types take a share of the defender's max hp.
    /// </summary>
    public enum SKILL_DAMAGE_TYPE { DAMAGE_TYPE_BASIC = 1 }

    public enum SKILL_HIT_TYPE { 全部 = 0, 敌方 = 1, 友方 = 2 }

    public enum SKILL_AOE_TYPE { 圆形 = 1, 扇形 = 2, 矩形 = 3, 射线 = 4 }

    public enum SKILL_AOE_POS_TYPE { FirePoint = 0, 自己中心 = 1, 自己位置 = 2, 终点位置 = 3, 命中位置 = 4 }

    public enum SKILL_SUMMON_TYPE { 炸弹 = 0, 陷阱 = 1 }

    public enum SKILL_SUMMON_POS_TYPE { 自己位置 = 0 }

    public enum SKILL_BLINK_TYPE { 瞬移 = 0, 平移 = 1 }

    public enum SKILL_BLINK_POS_TYPE { 自己前方 = 0 }

    public enum SKILL_TURN_TYPE { 角速度转向 = 0 }

    public enum SKILL_ACTION_DIR_TYPE { 默认 = 0 }

    public enum SKILL_SOUND_TYPE { 普通 = 0 }

    public enum SKILL_SOUND_PLAY_TYPE { }

    public enum SKILL_CAMERA_TYPE { 焦点偏移 = 0 }

    public enum SKILL_WORLD_TYPE { 场景闪烁IN = 0 }

    public enum SKILL_EFFECT_POS_TYPE { FirePoint = 0 }
}
