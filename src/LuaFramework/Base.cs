using LuaFramework;
using UnityEngine;

/// <summary>
/// Base of the framework's behaviours: gives them the shared managers.
/// </summary>
public class Base : MonoBehaviour
{
    protected ResourceManager ResManager
    {
        get { return LuaHelper.GetResManager(); }
    }
}
