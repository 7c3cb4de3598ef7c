namespace Buff
{
    /// <summary>
    /// A visual a buff puts on its owner (NormalEffect, ShaderEffect, SpecialEffect).
    /// </summary>
    public interface IBuffEffect
    {
        void Clear();
    }
}
