/*
 * Hands the MeshRenderer to RendererAssembler, which textures it only when one is attached.
 */
using UnityEngine;

namespace Game.Asset
{
	public class MeshRendererAssembler:RendererAssembler 
	{
		public MeshRendererAssembler()
		{
		
		}

		protected override bool HasRendererComponent() {
			return GetComponent<MeshRenderer>()!=null;
		}

		protected override Renderer GetRenderer() {
			return GetComponent<MeshRenderer>();
		}

	}

}
