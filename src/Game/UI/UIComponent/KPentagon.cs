using UnityEngine;
using UnityEngine.UI;

namespace Game.UI.UIComponent
{
	/// <summary>
	/// Radar chart of five values (0 to 1): each value sets how far its corner lies from the centre
	/// along its axis, the first straight up and the others clockwise 72 degrees apart; a value of 1
	/// reaches the edge of the rect.
	/// </summary>
	public class KPentagon : MaskableGraphic
	{
		internal Vector2[] m_kVertices = new Vector2[5];

		public void SetValues(float value0, float value1, float value2, float value3, float value4)
		{
			float[] values = { value0, value1, value2, value3, value4 };
			RectTransform rt = rectTransform;
			float radius = rt != null ? Mathf.Min(rt.rect.width, rt.rect.height) / 2f : 0f;
			for (int i = 0; i < values.Length; i++)
			{
				float angle = (90f - 72f * i) * Mathf.Deg2Rad;
				m_kVertices[i] = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * (radius * Mathf.Clamp01(values[i]));
			}
		}
	}
}
