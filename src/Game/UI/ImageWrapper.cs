using System;
using UnityEngine;
using UnityEngine.UI;

namespace Game.UI
{
	/// <summary>
	/// An Image whose sprite is named by spriteKey (bundle path + sprite name, e.g.
	/// "UI/Textures/a.unity3dicon") and looked up through GetSprite when it wakes.
	/// </summary>
	public class ImageWrapper : Image
	{
		public static Func<string, UnityEngine.Object> GetSprite;

		public string spriteKey;

		private Sprite m_kSprite;

		protected void Awake()
		{
			if (GetSprite != null && !string.IsNullOrEmpty(spriteKey))
			{
				m_kSprite = GetSprite(spriteKey) as Sprite;
			}
		}
	}
}
