/*
 * Loads asset bundles one at a time in the background and keeps the objects they contain, indexed
 * by physical path. ObjectPool queues bundle paths through LoadAssetList and reads results with
 * GetActiveObject. A load coroutine downloads each queued path with WWW and records its objects. A
 * delete coroutine regularly asks ObjectPool to delete bundles whose reference count reached zero,
 * which calls back into DeleteAssetImmediate. The single instance is made by the static
 * constructor on a GameObject that survives scene loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Game.Asset
{
	internal class AssetLoader : MonoBehaviour
	{
		/// <summary>
		/// In seconds, since it is compared with Time.realtimeSinceStartup; SetDeleteAssetInterval
		/// ignores any value not above it.
		/// </summary>
		public const int MIN_DELETE_ASSET_INTERVAL = 60;


		private ObjectPool _objectPool;
		
		/// <summary>
		/// Read on every frame by DaemonDeleteAsset, so a change takes effect on the next check.
		/// </summary>
		public static int DELETE_ASSET_INTERVAL = MIN_DELETE_ASSET_INTERVAL;
		
		/// <summary>
		/// Starting at zero means the first sweep happens once real time passes the interval, e.g.
		/// after 60 seconds.
		/// </summary>
		private float _lastDeleteAssetTime = 0.0f;
		/// <summary>
		/// Bundles are fetched in queue order, one download at a time.
		/// </summary>
		private Queue<string> _assetPhysicalPathQueue;
		/// <summary>
		/// Keyed by the physical path of each embedded object, not of its bundle.
		/// </summary>
		private Dictionary<string, UnityEngine.Object> _activeObjectDict;
		/// <summary>
		/// Bundle path to the embedded paths it registered; a key here is what IsAssetLoaded treats
		/// as loaded.
		/// </summary>
		internal Dictionary<string, List<string>> _activeAssetDict;
		/// <summary>
		/// Holds the WWW of bundles whose unload bit is 0, until RemovePresistWww or
		/// DeleteAssetImmediate unloads them.
		/// </summary>
		private Dictionary<string, WWW> _presistWwwDict;
		/// <summary>
		/// Null between downloads; lets EnqueueAssetPhysicalPath skip the path being fetched.
		/// </summary>
		private string _loadingPhysicalPath;
		
		/// <summary>
		/// Runs on first access to AssetLoader. DontDestroyOnLoad keeps the host object, and with
		/// it both coroutines, alive across scene changes.
		/// </summary>
		static AssetLoader()
		{
			//create a temp object
			GameObject tmpClass = new GameObject("_ObjectPoolProxy");
			DontDestroyOnLoad(tmpClass);
			Instance = tmpClass.AddComponent<AssetLoader>();
			//初始化自己
			((AssetLoader)Instance).Initialize ();
			
		}
		
		public static AssetLoader Instance
		{
			get; 
			private set;
		}
		
		//对当前类初始化
		private void Initialize()
		{
			_assetPhysicalPathQueue = new Queue<string>();
			_activeObjectDict = new Dictionary<string, UnityEngine.Object>();
			_activeAssetDict = new Dictionary<string, List<string>>();
			_presistWwwDict = new Dictionary<string, WWW>();
			_objectPool = ObjectPool.Instance;
			
			// Both loops run for the life of this component and share its dictionaries with the
			// public methods.
			StartCoroutine(DaemonLoadAsset());
			StartCoroutine(DaemonDeleteAsset());
		}
		
		/// <summary>
		/// Waits one frame whenever the queue is empty, so a path queued later is picked up on the
		/// next frame.
		/// </summary>
		private IEnumerator DaemonLoadAsset()
		{
			//从一个等待队列中加载资源 这个函数启动好了 一直头跟在后面 所以这里才有了一个 while 这样十分的方便 可以随时的动态的加载资源
			WWW www = null;
			while (true) 
			{
				// Daemon midHandle the loading
				if(_assetPhysicalPathQueue.Count>0)
				{
					string physicalPath = _assetPhysicalPathQueue.Dequeue();
					_loadingPhysicalPath = physicalPath;
					
					// On every platform except Android, the prefix from URL.GetFileSymbol is
					// placed before the root and path.
					string url = ObjectPool.ASSET_ROOT_PATH + physicalPath;

					if (Application.platform != RuntimePlatform.Android)
					{
						url = URL.GetFileSymbol() + url;
					}

					www = new WWW(url);
					yield return www; //还是使用自动加载的方式 方便一些 不需要进行手工的干预
					
					ParseLoadedWww(physicalPath, www);
					// If parsing failed nothing was recorded, so the path is neither loaded nor
					// loading and can be queued again.
					_loadingPhysicalPath = null;
				}
				else
				{
					yield return null;
				}
			}
		}
		
		
		/// <summary>
		/// When the interval has passed it records the time and sweeps without yielding; the next
		/// pass finds almost no time elapsed and yields.
		/// </summary>
		private IEnumerator DaemonDeleteAsset()
		{
			while(true)
			{
				//删除当前没有被引用的资源
				if ((Time.realtimeSinceStartup - _lastDeleteAssetTime) > DELETE_ASSET_INTERVAL)
				{
					_lastDeleteAssetTime = Time.realtimeSinceStartup;
					
					_objectPool.DeleteZeroReferrencedAsset();
				}
				else
				{
					yield return null;
				}
			}
		}
		
		/// <summary>
		/// If every path is already loaded, or the list is empty, the callback runs before this
		/// method returns, because StartCoroutine runs the waiter up to its first yield.
		/// </summary>
		public void LoadAssetList(List<string> physicalPathList, System.Action callback)
		{
			EnqueueAssetPhysicalPath(physicalPathList);
			StartCoroutine(WaitForAssetList(physicalPathList, callback));
		}
		
		/// <summary>
		/// Checks the paths in order and waits a frame at a time on each; because all must be
		/// loaded, the order only changes when the wait ends.
		/// </summary>
		private IEnumerator WaitForAssetList(List<string> physicalPathList, System.Action callback)
		{
			//逐个检查所有资源是否都下载完毕
			for (int i=0; i<physicalPathList.Count; i++)
			{
				string physicalPath = physicalPathList[i];
				while (!IsAssetLoaded(physicalPath))
				{
					yield return null;
				}
			}
			
			callback();
		}
		
		internal bool IsAssetLoaded(string physicalPath)
		{
			return _activeAssetDict.ContainsKey(physicalPath);
		}

		public void EnqueueAssetPhysicalPath(string physicalPath)
		{
			// Skips paths that are loaded, loading or already queued, so each bundle is parsed once.
			if (!IsAssetLoaded(physicalPath) && physicalPath != _loadingPhysicalPath && !_assetPhysicalPathQueue.Contains(physicalPath))
			{
				_assetPhysicalPathQueue.Enqueue(physicalPath);
			}
		}

		public void EnqueueAssetPhysicalPath(List<string> physicalPathList)
		{
			for (int i =0; i<physicalPathList.Count; i++ )
			{
				string physicalPath = physicalPathList[i];
				EnqueueAssetPhysicalPath(physicalPath);
			}
		}

		private void ParseLoadedWww(string physicalPath, WWW www)
		{
			if (!string.IsNullOrEmpty(www.error) || www.assetBundle == null) {
				Debug.LogError("Failed to load asset bundle: " + physicalPath + " " + www.error);
				www.Dispose();
				return;
			}
			// Bundles whose name ends in ".folder.u" hold many objects; any other bundle
			// contributes only its mainAsset.
			if (physicalPath.EndsWith(".folder.u")) {
				ParseFolderPackedAsset (physicalPath, www.assetBundle);
			} else
				ParseSinglePackedAsset (physicalPath, www.assetBundle);

			if (_objectPool.GetUnloadStrategy (physicalPath) == 1) {
				UnloadWww (www);
			} else
				AddToPresistWwwDict (physicalPath, www);
		}
		
		/// <summary>
		/// The prefix keeps everything up to and including the last "$". For "ui$icons.folder.u" it
		/// is "ui$", so an object named "sword" is stored as "ui$sword.u"; with no "$" the prefix
		/// is empty.
		/// </summary>
		private void ParseFolderPackedAsset(string physicalPath, AssetBundle asset)
		{
			//去除末尾的A0,A1
			string prefix = physicalPath.Substring(0, physicalPath.LastIndexOf("$")+1);
			
			UnityEngine.Object[] objs = asset.LoadAllAssets();
			List<string> embededPhysicalPathList = new List<string>();
			for (int i=0; i<objs.Length; i++)
			{
				UnityEngine.Object obj = objs[i];
				string embededPhysicalPath = string.Format("{0}{1}{2}", prefix, obj.name, ".u");
				// If a name is already taken, the first object stays and the later one is only
				// logged, not listed under this bundle, so deleting this bundle leaves it alone.
				if(!_activeObjectDict.ContainsKey(embededPhysicalPath))
				{
					_activeObjectDict.Add(embededPhysicalPath, obj);
					embededPhysicalPathList.Add(embededPhysicalPath);
				}
				else 
				{
					Debug.LogWarning("Asset already exists: " + embededPhysicalPath);
				}
			}
			// Dictionary.Add throws on a repeated bundle path; the checks in
			// EnqueueAssetPhysicalPath keep one path from being parsed twice.
			_activeAssetDict.Add(physicalPath, embededPhysicalPathList);
		}
		
		private void ParseSinglePackedAsset(string physicalPath, AssetBundle asset)
		{
			// A single asset is stored under its bundle's own path, and that one path is its only
			// embedded entry.
			if(!_activeObjectDict.ContainsKey(physicalPath))
			{
				_activeObjectDict.Add(physicalPath, asset.mainAsset);
				_activeAssetDict.Add(physicalPath, new List<string>(){physicalPath});
			}
			else
			{
				Debug.LogWarning("Asset already exists: " + physicalPath);
			}
		}
		
		/// <summary>
		/// Unload(false) frees the bundle's data but leaves objects already loaded from it in use.
		/// </summary>
		private void UnloadWww(WWW www)
		{
			www.assetBundle.Unload(false);
			www.Dispose();
			www = null;
		}
		
		private void AddToPresistWwwDict(string physicalPath, WWW www)
		{
			if (!_presistWwwDict.ContainsKey(physicalPath))
			{
				_presistWwwDict.Add(physicalPath, www);
			}
		}
		
		/// <summary>
		/// No effect for bundles whose WWW was never kept.
		/// </summary>
		internal void RemovePresistWww(string physicalPath)
		{
			if (_presistWwwDict.ContainsKey(physicalPath))
			{
				WWW www = _presistWwwDict[physicalPath];
				www.assetBundle.Unload(false);
				www.Dispose();
				_presistWwwDict.Remove(physicalPath);
			}
		}
		
		/// <summary>
		/// A missing key is logged first; the dictionary indexer then throws KeyNotFoundException.
		/// </summary>
		internal UnityEngine.Object GetActiveObject(string physicalPath)
		{
			if(!_activeObjectDict.ContainsKey(physicalPath))
			{
				Logger.LogError("ActiveObject not found!! "  + physicalPath);
			}

			return _activeObjectDict[physicalPath];
		}
		
		/// <summary>
		/// Unloads any kept WWW, destroys every embedded object with DestroyImmediate(obj, true),
		/// which allows assets to be destroyed, then drops the bundle record so the bundle can be
		/// loaded again.
		/// </summary>
		internal void DeleteAssetImmediate(string physicalPath)
		{
			// 删除单个主资源下的所有资源
			if(!_activeAssetDict.ContainsKey(physicalPath))
			{
				Debug.LogError("Key "  + physicalPath + " not found in ActiveAssetDict !!");
				return;
			}
			
			RemovePresistWww(physicalPath);
			
			List<string> embededPhysicalPathList = _activeAssetDict[physicalPath];
			for (int i=0; i<embededPhysicalPathList.Count; i++)
			{
				string embededPhysicalPath = embededPhysicalPathList[i];
				if(_activeObjectDict.ContainsKey(embededPhysicalPath))
				{
					DestroyImmediate(_activeObjectDict[embededPhysicalPath], true);
					_activeObjectDict.Remove(embededPhysicalPath);

				} else
				{
					Debug.LogError("Key "  + embededPhysicalPath + " not found in ActiveObjectDict !!");
				}
			}
			
			_activeAssetDict.Remove(physicalPath);
		}
	}
}
