/*
 * Returns the loaded Sprite and Material named by its keys through ObjectPool; Awake does nothing.
 */
using UnityEngine;

namespace Game.Asset
{
	public class SpriteAssembler:AssetAssembler
	{
		public string key;
		public string materialKey;

		public SpriteAssembler(){
			
		}

		protected void Awake(){

		}

		public Sprite GetSprite(){
			return ObjectPool.Instance.GetAssemblyObject(key) as Sprite;
		}

		public Material GetMaterial(){
			return ObjectPool.Instance.GetAssemblyObject(materialKey) as Material;
		}
	}
}
