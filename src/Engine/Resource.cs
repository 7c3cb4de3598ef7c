using System;
using System.IO;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// One bundle of ResourceManager, kept per url. IsDone once its load has ended; a bundle that could not be
    /// read is done too, with a null MainAsset and no objects.
    /// </summary>
    public class Resource
    {
        private AssetBundle m_kBundle;
        private UnityEngine.Object m_kMainAsset;
        private UnityEngine.Object[] m_arrObjects = new UnityEngine.Object[0];

        public Resource(string bundlePath)
        {
            BundlePath = bundlePath;
        }

        public string BundlePath { get; private set; }

        public bool IsDone { get; private set; }

        public UnityEngine.Object MainAsset
        {
            get { return m_kMainAsset; }
        }

        public UnityEngine.Object[] objects
        {
            get { return m_arrObjects; }
        }

        public AudioClip AudioClip
        {
            get { return m_kMainAsset as AudioClip; }
        }

        /// <summary>
        /// Reads the bundle file; ResourceManager calls it from the frame loop.
        /// </summary>
        public void LoadBundle()
        {
            if (IsDone)
            {
                return;
            }
            IsDone = true;
            if (!File.Exists(BundlePath))
            {
                Engine.Utility.Logger.LogError("Resource: no bundle " + BundlePath);
                return;
            }
            m_kBundle = AssetBundle.LoadFromFile(BundlePath);
            if (m_kBundle != null)
            {
                m_kMainAsset = m_kBundle.mainAsset;
                m_arrObjects = m_kBundle.LoadAllAssets();
            }
        }

        public T Load<T>(string name) where T : UnityEngine.Object
        {
            return Load(name, typeof(T)) as T;
        }

        public UnityEngine.Object Load(string name, Type type = null)
        {
            return m_kBundle != null ? m_kBundle.LoadAsset(name, type) : null;
        }

        /// <summary>
        /// Unloads the bundle; the objects it made (MainAsset...) stay usable unless unloadAllLoadedObjects.
        /// removeFromCache drops it from ResourceManager, so the next download of its url reads the file again.
        /// </summary>
        public void Destory(bool unloadAllLoadedObjects = false, bool removeFromCache = true)
        {
            if (m_kBundle != null)
            {
                m_kBundle.Unload(unloadAllLoadedObjects);
                m_kBundle = null;
            }
            if (unloadAllLoadedObjects)
            {
                m_kMainAsset = null;
                m_arrObjects = new UnityEngine.Object[0];
            }
            if (removeFromCache)
            {
                ResourceManager.Instance.RemoveResource(this);
            }
        }
    }
}
