using UnityEngine.UI;

namespace Game.UI.UIComponent
{
	/// <summary>
	/// A circle graphic Lua finds by name (UtilsForLua.GetComponent); nothing is drawn here.
	/// </summary>
	public class Circle : MaskableGraphic
	{
	}
}
