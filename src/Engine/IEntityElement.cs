namespace Engine
{
    /// <summary>
    /// A part an entity owns and drives (attributes, avatar, model): set up for its master, ticked,
    /// reset for reuse, and released (kept for the pool when cache is true).
    /// </summary>
    public interface IEntityElement
    {
        void Initialize(EntityBase master);

        void Update(float deltaTime);

        void Reset();

        void Release(bool cache = true);
    }
}
