/*
 * Specializes the generic SkillObjCtrl base for SkillEffect objects and adds nothing else.
 */
using UnityEngine;

namespace Engine
{
    public class SkillEffectCtrl : SkillObjCtrl<SkillEffect>
    {
        public SkillEffectCtrl() : base() { }
    }
}
