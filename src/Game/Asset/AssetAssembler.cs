using System.Globalization;
using UnityEngine;

namespace Game.Asset
{
	/// <summary>
	/// Base of the components that bind an object's textures, sprites and splats back from
	/// ObjectPool keys when it wakes (the bundles keep keys, not the assets).
	/// </summary>
	public abstract class AssetAssembler : MonoBehaviour
	{
		/// <summary>
		/// Reads "x,y" (brackets and spaces allowed, as Vector2.ToString writes it).
		/// </summary>
		protected Vector2 GetVector2(string text)
		{
			string[] parts = text.Trim('(', ')', ' ').Split(',');
			return new Vector2(float.Parse(parts[0], CultureInfo.InvariantCulture), float.Parse(parts[1], CultureInfo.InvariantCulture));
		}
	}
}
