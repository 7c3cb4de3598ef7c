using UnityEngine;

namespace Game.UI.Builder
{
	/// <summary>
	/// Holds a panel's layout JSON (from GUI/Json/) on the panel's first child for PanelBuilder.
	/// </summary>
	public class MiniJsonBridge : MonoBehaviour
	{
		public string json;
	}
}
