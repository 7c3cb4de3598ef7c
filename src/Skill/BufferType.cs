namespace Skill
{
    /// <summary>
    /// Buff ids of skill hits. HIT (buff_conf_n) is put on by a heal and taken off when the entity
    /// uses a skill or loses hp.
    /// </summary>
    public static class BufferType
    {
        public const int HIT = 1006;
    }
}
