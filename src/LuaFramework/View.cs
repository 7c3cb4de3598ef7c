/// <summary>
/// Base of the framework's views; OnMessage is the hook a view answers messages with.
/// </summary>
public class View : Base
{
    public virtual void OnMessage(IMessage message)
    {
    }
}
