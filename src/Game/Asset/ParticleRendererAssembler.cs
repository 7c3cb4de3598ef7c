/*
 * Hands the ParticleRenderer to RendererAssembler, which textures it only when one is attached.
 */
using UnityEngine;

namespace Game.Asset
{
	public class ParticleRendererAssembler:RendererAssembler 
	{
		public ParticleRendererAssembler()
		{
			
		}

		protected override bool HasRendererComponent() {
			return GetComponent<ParticleRenderer>()!=null;
		}

		protected override Renderer GetRenderer() {
			return GetComponent<ParticleRenderer>();
		}

	}
	
}
