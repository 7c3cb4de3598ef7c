/*
 * Hands the renderer of this object's ParticleSystem to RendererAssembler; textures apply only
 * when both exist.
 */
using UnityEngine;

namespace Game.Asset
{
	public class ParticleSystemAssembler:RendererAssembler 
	{
		public ParticleSystemAssembler()
		{
			
		}

		protected override bool HasRendererComponent() {
			return GetComponent<ParticleSystem>()!=null && GetComponent<ParticleSystem>().GetComponent<Renderer>()!=null;
		}

		protected override Renderer GetRenderer() {
			return GetComponent<ParticleSystem>().GetComponent<Renderer>();
		}

	}

}
