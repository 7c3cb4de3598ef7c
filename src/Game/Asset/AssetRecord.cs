/*
 * Filled from JSON by ObjectPool.Initialize: each asset's memory/unload code, and each path's list
 * of needed bundles.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game.Asset
{
    public class AssetRecord
    {
        public readonly Dictionary<string, int> assetMemoryDict;
        public readonly Dictionary<string, List<string>> assetDependenceDict;

        public AssetRecord()
        {
            this.assetMemoryDict = new Dictionary<string, int>();
            this.assetDependenceDict = new Dictionary<string, List<string>>();
        }

    }

}
