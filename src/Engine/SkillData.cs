/*
 * Declares an empty internal class in the Engine namespace, with no members.
 */
namespace Engine
{
    internal class SkillData
    {
    }

   
}
