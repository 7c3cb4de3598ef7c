namespace LuaFramework
{
    /// <summary>
    /// A Lua-driven panel: its Awake and Start go to the Lua table named after its object
    /// (e.g. ShopPanel.Awake(gameObject)).
    /// </summary>
    public class LuaBehaviour : View
    {
        protected void Awake()
        {
            Util.CallMethod(name, "Awake", gameObject);
        }

        protected void Start()
        {
            Util.CallMethod(name, "Start");
        }
    }
}
