using UnityEngine;

namespace Game.UI.UIComponent
{
	/// <summary>
	/// Hands the UI camera to the canvases under it.
	/// </summary>
	public class RenderingAgent : MonoBehaviour
	{
		private Camera m_kUICamera;

		public Camera UICamera
		{
			get { return m_kUICamera; }
			set
			{
				m_kUICamera = value;
				foreach (Canvas canvas in GetComponentsInChildren<Canvas>(true))
				{
					canvas.worldCamera = value;
				}
			}
		}
	}
}
