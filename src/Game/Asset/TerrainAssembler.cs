/*
 * On Awake, replaces the attached Terrain's splat prototypes with one per splatKeys entry. Each
 * entry is written "textureKey;tileSize;tileOffset": the texture is read through ObjectPool, and
 * both sizes through GetVector2. Without a Terrain nothing changes; textures must already be
 * loaded.
 */
using UnityEngine;

namespace Game.Asset
{
	public class TerrainAssembler:AssetAssembler
	{

		public string[] splatKeys;

		public TerrainAssembler()
		{

		}
		protected void Awake()
		{
			Terrain terrain = GetComponent<Terrain>();
			if(terrain!=null)
			{
				SplatPrototype[] splatPrototypeArray = new SplatPrototype[splatKeys.Length];
				for (int i =0; i<splatKeys.Length;i++) 
				{
					string splatKeyStr = splatKeys[i];
					string[] splatKeyArray = splatKeyStr.Split(';');
					SplatPrototype proto = new SplatPrototype();
					proto.normalMap = null;

					proto.texture = ObjectPool.Instance.GetAssemblyObject(splatKeyArray[0])  as Texture2D;
					proto.tileSize = GetVector2(splatKeyArray[1]);
					proto.tileOffset = GetVector2(splatKeyArray[2]);
					splatPrototypeArray[i] = proto;
				}
				terrain.terrainData.splatPrototypes = splatPrototypeArray;
			}
		}



	}
}
