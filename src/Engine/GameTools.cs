using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security;
using UnityEngine;
using UnityEngine.UI;

namespace Engine
{
    /// <summary>
    /// Game-wide state and helpers: the design resolution, the cameras, the session flags, the
    /// packet and id counters, the loaders, and small conversions.
    /// </summary>
    public static class GameTools
    {
        /// <summary>
        /// The resolution the UI is laid out for; screen positions are scaled to it.
        /// </summary>
        public const float DEFAULT_SCREEN_WIDTH = 1280f;
        public const float DEFAULT_SCREEN_HEIGHT = 720f;

        public static int RoleId;
        public static bool hasEnterGame;
        public static bool hasEnterBattle;
        public static bool isSelectServer;
        public static string apkUrl;
        /// <summary>
        /// An assembly searched first for component types by name (UtilsForLua.AddComponent); none by default.
        /// </summary>
        public static Assembly assembly;

        public static SimpleLoader simpleLoader = new SimpleLoader();
        public static HttpLoader httpLoader = new HttpLoader();
        /// <summary>
        /// Bundles still to be fetched in idle time, with or without the ".unity3d" extension.
        /// </summary>
        public static List<string> freeLoads = new List<string>();

        private static int m_iProtoCount;
        private static int m_iGUID;

        public static Camera mainCamera
        {
            get { return Camera.main; }
        }

        public static GameObject mainCameraGO
        {
            get { return mainCamera != null ? mainCamera.gameObject : null; }
        }

        /// <summary>
        /// The object of the camera that draws the UI: the UGUIRootCanvas canvas's camera, else the
        /// object tagged GuiCamera.
        /// </summary>
        public static GameObject UICanvasCamera
        {
            get
            {
                GameObject root = GameObject.Find("UGUIRootCanvas");
                Canvas canvas = root != null ? root.GetComponent<Canvas>() : null;
                if (canvas != null && canvas.worldCamera != null)
                {
                    return canvas.worldCamera.gameObject;
                }
                return GameObject.FindWithTag("GuiCamera");
            }
        }

        /// <summary>
        /// The index written into the header of each lobby packet: every read gives the next one,
        /// from 0 after it is set to 0 on (re)connecting.
        /// </summary>
        public static int protoCount
        {
            get { return m_iProtoCount++; }
            set { m_iProtoCount = value; }
        }

        /// <summary>
        /// A new id for an entity made on the client: every read gives the next one, counting down
        /// from -1 so it never meets the server's ids.
        /// </summary>
        public static int GUID
        {
            get { return --m_iGUID; }
        }

        /// <summary>
        /// 125 gives "02:05".
        /// </summary>
        public static string GetStringTimeBySecond(int second)
        {
            return string.Format("{0:D2}:{1:D2}", second / 60, second % 60);
        }

        /// <summary>
        /// Whole seconds left until endTime (server seconds); shortOfS2C turns the local clock into
        /// the server's. Never below 0.
        /// </summary>
        public static int GetEndTime(double shortOfS2C, long endTime)
        {
            double serverNow = Time.realtimeSinceStartup + shortOfS2C;
            return Math.Max(0, (int)(endTime - serverNow));
        }

        /// <summary>
        /// The point of the scene's ground straight below (or above) pos; pos itself when no ground is hit.
        /// </summary>
        public static Vector3 GetHitGroundPositionInScene(Vector3 pos)
        {
            RaycastHit hit;
            Ray ray = new Ray(pos + Vector3.up * 100f, Vector3.down);
            int mask = (1 << LayerName.iGroundLayer) | (1 << LayerName.iSceneLayer);
            if (Physics.Raycast(ray, out hit, 200f, mask))
            {
                return hit.point;
            }
            return pos;
        }

        /// <summary>
        /// Groups rows by the values of two of their fields (or properties): result[key1][key2] = row.
        /// </summary>
        public static Dictionary<K1, Dictionary<K2, V>> List2Dictionary<K1, K2, V>(List<V> list, string key1, string key2)
        {
            Dictionary<K1, Dictionary<K2, V>> result = new Dictionary<K1, Dictionary<K2, V>>();
            for (int i = 0; i < list.Count; i++)
            {
                V row = list[i];
                K1 k1 = (K1)Convert.ChangeType(GetMemberValue(row, key1), typeof(K1));
                K2 k2 = (K2)Convert.ChangeType(GetMemberValue(row, key2), typeof(K2));
                Dictionary<K2, V> dic;
                if (!result.TryGetValue(k1, out dic))
                {
                    dic = new Dictionary<K2, V>();
                    result[k1] = dic;
                }
                dic[k2] = row;
            }
            return result;
        }

        private static object GetMemberValue(object obj, string name)
        {
            Type type = obj.GetType();
            FieldInfo field = type.GetField(name);
            if (field != null)
            {
                return field.GetValue(obj);
            }
            return type.GetProperty(name).GetValue(obj, null);
        }

        public static string GetRuntimeAnimatorControllerName(RuntimeAnimatorController controller)
        {
            return controller.name;
        }

        /// <summary>
        /// The next idle-time bundle with its ".unity3d" extension, or "" when none is left.
        /// </summary>
        public static string GetPreLoadBundlePath()
        {
            if (freeLoads.Count == 0)
            {
                return string.Empty;
            }
            string path = freeLoads[0];
            return path.IndexOf(".unity3d") == -1 ? path + ".unity3d" : path;
        }

        /// <summary>
        /// Strikes a fetched bundle (given without extension) off the idle-time list.
        /// </summary>
        public static void DeleteFreeLoadRecord(string bundlePath)
        {
            freeLoads.Remove(bundlePath);
            freeLoads.Remove(bundlePath + ".unity3d");
        }

        /// <summary>
        /// Lets go of the textures shown by the raw images under go.
        /// </summary>
        public static void ReleaseUITextures(GameObject go)
        {
            RawImage[] images = go.GetComponentsInChildren<RawImage>(true);
            for (int i = 0; i < images.Length; i++)
            {
                images[i].texture = null;
            }
        }

        /// <summary>
        /// The XML text as a SecurityElement tree (element names, attributes, child elements, text).
        /// </summary>
        public static SecurityElement GetSecurityElement(string xml)
        {
            Mono.Xml.SecurityParser parser = new Mono.Xml.SecurityParser();
            parser.LoadXml(xml);
            return parser.ToXml();
        }
    }
}
