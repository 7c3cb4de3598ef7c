/// <summary>
/// A message handed to View.OnMessage.
/// </summary>
public interface IMessage
{
}
