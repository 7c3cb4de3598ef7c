namespace Buff
{
    public static class aBuff
    {
        /// <summary>
        /// Buff ids the robots' skills take off; BT_REALZ is Skill.BufferType.HIT.
        /// </summary>
        public enum BuffType
        {
            BT_REALZ = Skill.BufferType.HIT,
        }
    }
}
