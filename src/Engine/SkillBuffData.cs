namespace Engine
{
    /// <summary>
    /// A buff a skill may put on: id, chance (1 or more always) and seconds (0 keeps the buff's own).
    /// </summary>
    public class SkillBuffData
    {
        public int id;
        public float rate;
        public float time;
    }
}
