using UnityEngine.UI;

namespace Game.UI.UIComponent
{
	/// <summary>
	/// The kit's toggle: Lua asks for it under both "Toggle" and "KToggle".
	/// </summary>
	public class KToggle : Toggle
	{
	}
}
