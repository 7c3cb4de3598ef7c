using UnityEngine;

namespace Engine
{
    /// <summary>
    /// 震动角色
    /// </summary>
    public class SkillEventRoleFx : BaseSkillEvent
    {
    }
}
