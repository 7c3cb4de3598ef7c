/*
 * Reuses the SkillEventEffect fields and binary layout unchanged as a warning event.
 */
namespace Engine
{
    public class SkillEventWarn : SkillEventEffect
    {
    }
}
