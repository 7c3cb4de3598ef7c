/*
 * Base for a battle UI panel that wraps one named child object and tracks whether it is active.
 * Show must run first to locate the object. SetActive then toggles it and calls the overridable
 * listener hooks only when the state really changes.
 */
using UnityEngine;

public class BattleBaseUI
{
    protected bool m_isActive;
    protected GameObject m_gameObj;

    public virtual void Show(GameObject parentGameObj, string UIName)
    {
        // UIName is resolved with Transform.Find under parentGameObj, and a name that is not found
        // makes the .gameObject access throw.
        m_gameObj = parentGameObj.transform.Find(UIName).gameObject;
    }

    public virtual void Destroy()
    {
        GameObjectExt.Destroy(m_gameObj);
    }

    public bool IsActive()
    {
        return m_isActive;
    }

    public virtual void SetActive(bool isActive = true)
    {
        // Before Show has found an object, this returns early and m_isActive is left unchanged, so
        // no hook runs.
        if (m_gameObj == null)
        {
            return;
        }
        m_gameObj.SetActiveZExt(isActive);
        // AddListeners runs only on an off-to-on change and RemoveListeners only on on-to-off, so
        // repeated calls with the same value never add listeners twice.
        if (m_isActive != isActive && isActive)
        {
            AddListeners();
        }
        else if (m_isActive != isActive && !isActive)
        {
            RemoveListeners();
        }
        if (isActive)
        {
            SetGray(false);
        }
        m_isActive = isActive;
    }

    public virtual void AddListeners()
    {

    }

    public virtual void RemoveListeners()
    {
       
    }

    public virtual void Update()
    { 
 
    }

    public virtual void SetGray(bool isGray = false)
    {
        
    }
}
