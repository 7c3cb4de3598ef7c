/// <summary>
/// A config row that knows its own key; TextReader keys its tables by it.
/// </summary>
public interface IConfig<K>
{
    K GetKey();
}
