/// <summary>
/// Runs its children in order until one fails; succeeds when all succeed.
/// </summary>
public class Sequence<T> : BTNode<T>
{
    public override void Init(params object[] list)
    {
        SetChildren(list);
    }

    public override bool Run(T obj)
    {
        for (int i = 0; i < m_children.Length; i++)
        {
            if (!m_children[i].Run(obj))
            {
                return false;
            }
        }
        return true;
    }
}
