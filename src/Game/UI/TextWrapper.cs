using UnityEngine.UI;

namespace Game.UI
{
	/// <summary>
	/// The kit's label: a Text that Lua and the loading window find by this name.
	/// </summary>
	public class TextWrapper : Text
	{
	}
}
