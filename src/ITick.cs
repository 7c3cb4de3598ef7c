/// <summary>
/// An object ticked once a frame by TickManager while it is registered.
/// </summary>
public interface ITick
{
    void OnTick(float dt);
}
