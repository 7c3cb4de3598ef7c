/// <summary>
/// Runs every child each tick; succeeds only when all of them succeed.
/// </summary>
public class Parallel<T> : BTNode<T>
{
    public override void Init(params object[] list)
    {
        SetChildren(list);
    }

    public override bool Run(T obj)
    {
        bool result = true;
        for (int i = 0; i < m_children.Length; i++)
        {
            result &= m_children[i].Run(obj);
        }
        return result;
    }
}
