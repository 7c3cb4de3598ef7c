/*
 * Base model with an init flag, a name, and an overridable, empty teardown hook.
 */
using UnityEngine;

public class BaseModel
{
    public bool isInitData = false;
    public string name;

    public BaseModel()
    {

    }

    public virtual void Destruct()
    {
        
    }
}
