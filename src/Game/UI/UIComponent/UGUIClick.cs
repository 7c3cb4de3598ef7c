using UnityEngine;

namespace Game.UI.UIComponent
{
	/// <summary>
	/// Marks a clickable widget for Lua, which finds it by name (UtilsForLua.GetComponent).
	/// </summary>
	public class UGUIClick : MonoBehaviour
	{
	}
}
