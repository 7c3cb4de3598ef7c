namespace Engine
{
    /// <summary>
    /// A pooled object a skill leaves in the scene (AOE, Bullet, SkillEffect). It is taken from
    /// SkillObjCtrl&lt;T&gt;, updated by it every frame while active, and gives itself back in Deactive.
    /// </summary>
    public abstract class SkillObj<T> where T : SkillObj<T>, new()
    {
        protected SKILL_OBJ_STATE _state = SKILL_OBJ_STATE.DEACTIVE;

        public virtual void Update(float elapsedTime)
        {
        }

        public abstract void Deactive();
    }
}
