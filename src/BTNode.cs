/// <summary>
/// A node of the code-built behaviour trees (AI.AIBase over EntityBase, Buff.BuffBase over BuffEventContext).
/// Leaves override Init (their arguments), Run (one tick: true = success) and On_Enter/On_Quit; the bare node
/// succeeds and does nothing. Not() makes Result invert the leaf's answer (AIBase.Leaf_Not).
/// </summary>
public class BTNode<T>
{
    protected BTNode<T>[] m_children = new BTNode<T>[0];
    private bool m_bNot = false;

    public virtual void Init(params object[] list)
    {
    }

    public virtual bool Run(T obj)
    {
        return true;
    }

    public virtual void On_Enter(T obj)
    {
        for (int i = 0; i < m_children.Length; i++)
        {
            m_children[i].On_Enter(obj);
        }
    }

    public virtual void On_Quit(T obj)
    {
        for (int i = 0; i < m_children.Length; i++)
        {
            m_children[i].On_Quit(obj);
        }
    }

    public void Not()
    {
        m_bNot = true;
    }

    protected bool Result(bool result)
    {
        return result != m_bNot;
    }

    /// <summary>
    /// Composites take their children as Init's list.
    /// </summary>
    protected void SetChildren(object[] list)
    {
        m_children = new BTNode<T>[list.Length];
        for (int i = 0; i < list.Length; i++)
        {
            m_children[i] = (BTNode<T>)list[i];
        }
    }
}
