/*
 * Each manager type is cached in its own Found<T> slot. On first use, or after the cached one is
 * destroyed, the scene is searched. If none is found, one is added to the object named
 * GameManager, which is created when missing, so every call returns a manager.
 */
using UnityEngine;

namespace LuaFramework {
    /// <summary>
    /// The framework managers: the one in the scene, else a new one on the "GameManager" object.
    /// </summary>
    public static class LuaHelper {
        public static NetworkManager GetNetManager() {
            return Get<NetworkManager>();
        }

        public static ResourceManager GetResManager() {
            return Get<ResourceManager>();
        }

        public static LuaManager GetLuaManager() {
            return Get<LuaManager>();
        }

        /// <summary>
        /// A generic static class gives one manager field per closed type T, with no dictionary
        /// lookup.
        /// </summary>
        private static class Found<T> where T : MonoBehaviour {
            public static T manager;
        }

        private static T Get<T>() where T : MonoBehaviour {
            // T is constrained to MonoBehaviour, so this uses Unity's null check. A destroyed
            // manager compares equal to null and is looked up again.
            if (Found<T>.manager == null) {
                Found<T>.manager = Object.FindObjectOfType<T>();
                if (Found<T>.manager == null) {
                    GameObject go = GameObject.Find("GameManager");
                    if (go == null) go = new GameObject("GameManager");
                    Found<T>.manager = go.AddComponent<T>();
                }
            }
            return Found<T>.manager;
        }
    }
}
