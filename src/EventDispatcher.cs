/// <summary>
/// Base of the objects that raise the game's events (entities, the lobby socket); the events
/// themselves go through Engine.GameDispatcher.
/// </summary>
public class EventDispatcher
{
}
