namespace Buff
{
    /// <summary>
    /// What BuffEffectMgr hands to the effect loader: the entity, the buff row and its effect group.
    /// </summary>
    internal struct BuffEffectInfoWrapper
    {
        public EntityBase attachTarget;
        public BuffVo buffVo;
        public BuffEffects effectGroup;
    }
}
