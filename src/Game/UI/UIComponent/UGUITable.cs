using UnityEngine;

namespace Game.UI.UIComponent
{
	/// <summary>
	/// Marks a table panel for Lua, which finds it by name (UtilsForLua.GetComponent).
	/// </summary>
	public class UGUITable : MonoBehaviour
	{
	}
}
