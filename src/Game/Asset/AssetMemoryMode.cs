/*
 * Codes compared against an asset's record value shifted right by one.
 */
using UnityEngine;

namespace Game.Asset
{
	public class AssetMemoryMode
	{
		public const int FOREVER = 8;
		public const int REFERENCE = 4;
		public const int ONCEONLY = 2;
	}
}
