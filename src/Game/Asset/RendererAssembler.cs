/*
 * On Awake, fills textures into the shared materials of a renderer that a subclass supplies. The
 * base class reports no renderer, so it does nothing on its own.
 */
using UnityEngine;
using System;


namespace Game.Asset
{
	public class RendererAssembler:AssetAssembler 
	{
		public string[] textureKeys;

		public RendererAssembler(){

		}

		protected void Awake () {
			if(HasRendererComponent()){
				ApplayTextures();
			}
		}


		protected void ApplayTextures(){
			Material[] materials = GetRenderer().sharedMaterials;
			SetMaterialsTexture(materials, textureKeys);
		}

		protected virtual bool HasRendererComponent(){
			return false;
		}

		protected virtual Renderer GetRenderer(){
			return null;
		}

		/// <summary>
		/// Entry i of textureKeys targets materials[i]. Each entry is a comma-separated list of
		/// "property:key" items whose last piece is skipped, so "_MainTex:a$b.u," sets _MainTex.
		/// Keys must already be loaded.
		/// </summary>
		protected void SetMaterialsTexture(Material[] materials, string[] textureKeys){

			for (int mi=0; mi<textureKeys.Length; mi++) {
				string texturekey = textureKeys [mi];
				if(string.IsNullOrEmpty(texturekey))continue;
				Material m = materials[mi];
		
				string[] textureInfos = texturekey.Split(',');
				for(int i=0;i<textureInfos.Length-1;i++){
					string textureInfo = textureInfos[i];
					string[] textureInfoArr = textureInfo.Split(':');
					m.SetTexture(textureInfoArr[0], ObjectPool.Instance.GetAssemblyObject(textureInfoArr[1]) as Texture);
				}
			}
		}

	}
}
