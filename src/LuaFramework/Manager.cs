/// <summary>
/// Base of the framework's managers (LuaManager, ResourceManager, NetworkManager, PanelManager).
/// </summary>
public class Manager : Base
{
}
