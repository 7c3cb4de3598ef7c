/// <summary>
/// A listener with one argument, e.g. a handler of a lobby message (ProtocolMediator, BaseController).
/// </summary>
public delegate void EventCallback<T>(T arg);
