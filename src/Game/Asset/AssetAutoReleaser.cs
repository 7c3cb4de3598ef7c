/*
 * Drops one asset reference through ObjectPool.Release when this object is destroyed.
 */
using UnityEngine;

namespace Game.Asset
{
	public class AssetAutoReleaser:MonoBehaviour
	{
		/// <summary>
		/// 资源释放器，用于自动释放已加载的游戏对象
		/// </summary>
		public string path;
	
		public AssetAutoReleaser()
		{
		
		}

		protected void OnDestroy()
		{
			ObjectPool.Instance.Release(path);
		}
	}
}
