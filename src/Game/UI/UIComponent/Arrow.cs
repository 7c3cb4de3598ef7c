using UnityEngine.UI;

namespace Game.UI.UIComponent
{
	/// <summary>
	/// An arrow graphic Lua finds by name (UtilsForLua.GetComponent); nothing is drawn here.
	/// </summary>
	public class Arrow : MaskableGraphic
	{
	}
}
