namespace Buff
{
    /// <summary>
    /// Ghost trail settings: a ghost every Freq seconds, each living AliveTime seconds.
    /// </summary>
    public struct GhostEffectParam
    {
        public float Freq;
        public float AliveTime;
        public float Radius;
        public EntityBase TargetEntity;
    }
}
