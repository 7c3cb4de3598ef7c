/*
 * Names the shader parameter presets; members take the values 0 upward in the order declared, so
 * inserting one renumbers all that follow.
 */
namespace Buff
{
    /// <summary>
    /// Presets of ShaderParams.
    /// </summary>
    public enum SHADER_PARAM_TYPE
    {
        RED_SPEC_RIM,
        ON_HIT_SPEC_RIM,
        COMMON_ALERT_BLINK,
        COMMON_SEMI_TRANSPARENT,
        COMMON_TOTAL_TRANSPARENT,
        COMMON_TSEMI_TRANSPARENT,
        DISSOLVE_APPEAR,
        COLOR_GRADATION,
        SHOW_PLAYER_MALE,
        SHOW_PLAYER_FEMALE,
        SHOW_PLAYER_WEAPON,
    }
}
