/*
 * Serves game objects by logical path, such as "ui/bag", and counts references to the bundles they
 * depend on. GetObjects looks up each path's dependency bundles in the record loaded by
 * Initialize, counts references, and asks AssetLoader for bundles not yet loaded. When all are
 * loaded it returns the objects. Release lowers the counts. A bundle that reaches zero waits in a
 * set for AssetLoader's periodic sweep, unless it is requested again first; ONCEONLY bundles are
 * deleted at once. Initialize must run before any request, since every lookup reads the record it
 * loads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game.Asset
{
	public class ObjectPool
	{

		#region Constant
		public const string  ASSET_RECORD_FILE_NAME = "_resources.mk";
		/// <summary>
		/// Removed from object names before they are handed out.
		/// </summary>
		private const string TEMP_POSTFIX = "_temp";
		#endregion
		/// <summary>
		/// 文件加载路径
		/// </summary>
		public static string ASSET_ROOT_PATH = string.Empty;

		private const string SLASH = "/";
		private const string DOLLAR = "$";
		
		
		/// <summary>
		/// Null until Initialize; every dependency and strategy lookup reads it.
		/// </summary>
		private static AssetRecord _assetRecord;
		/// <summary>
		/// Holds only dependencies whose strategy is REFERENCE; an entry is removed when it reaches
		/// zero.
		/// </summary>
		private static Dictionary<string,int> _assetReferenceCountDict;
		/// <summary>
		/// Bundles whose count reached zero; emptied on each sweep, and a new GetObjects takes its
		/// dependencies back out.
		/// </summary>
		private static HashSet<string> _assetToDeletePhysicalPathSet;
		
		private static AssetLoader _assetLoader;
	
		public static ObjectPool Instance 
		{
			get;
			private set;
		}

		static ObjectPool()
		{
			Instance = new ObjectPool();
		}
		
		private ObjectPool()
		{
			_assetReferenceCountDict = new Dictionary<string, int>();
			_assetToDeletePhysicalPathSet = new HashSet<string>();
		}
		
		/// <summary>
		/// Reading AssetLoader.Instance runs its static constructor, which creates the loader
		/// object and starts both loops. An interval of 30 is ignored and the current value stays;
		/// 120 replaces it.
		/// </summary>
		public void Initialize(string rootPath, string jsonContent, int deleteAssetInterval = AssetLoader.MIN_DELETE_ASSET_INTERVAL)
		{
			_assetLoader = AssetLoader.Instance; //对component这个函数进行初始化

			SetDeleteAssetInterval(deleteAssetInterval);
		
			ASSET_ROOT_PATH = rootPath+ "Resources/";
		
			_assetRecord = LitJson.JsonMapper.ToObject<AssetRecord>(jsonContent);
		}
		
		public void SetDeleteAssetInterval(int interval)
		{
			if (interval > AssetLoader.MIN_DELETE_ASSET_INTERVAL)
				AssetLoader.DELETE_ASSET_INTERVAL = interval;
		}

		/// <summary>
		/// Takes a logical path and returns physical bundle paths; a missing key is logged, then
		/// the indexer throws.
		/// </summary>
		internal List<string> GetDependAssetPhysicalPathList(string path)
		{
			if(!_assetRecord.assetDependenceDict.ContainsKey(path))
				Logger.LogError("Key not found!!  " + path);
            return _assetRecord.assetDependenceDict[path];
		}

		public void GetScene(string path, Action<UnityEngine.Object> callback)
		{
			GetObject(path, callback);
		}
		
		/// <summary>
		/// The loaded array is not used; each clip is read again by its converted path, and the
		/// "as" cast yields null for anything that is not an AudioClip.
		/// </summary>
		public void GetAudioClips(string[] paths, Action<AudioClip[]> callback)
		{
			GetObjects(paths, delegate(UnityEngine.Object[] objs)
			           {
						OnAudiosLoaded(paths, callback);
			           });
		}
		
		private void OnAudiosLoaded(string[] paths, Action<AudioClip[]> callback)
		{
			AudioClip[] audios = new AudioClip[paths.Length];
			for (int i =0; i<paths.Length; i++)
			{
				string physicalPath = ConvertPathToPhysicalPath(paths[i]);
				audios[i] = _assetLoader.GetActiveObject(physicalPath) as AudioClip;
			}
			
			callback(audios);
		}
		
		public void GetGameObject(string path, Action<GameObject> callback)
		{
			GetGameObjects(new string[]{path}, delegate(GameObject[] gos)
			               {
							callback(gos[0]);
			               });
		}
		
		
		public void GetGameObjects(string[] paths, Action<GameObject[]> callback)
		{
			GetObjects(paths, delegate(UnityEngine.Object[] objs)
			           {
						OnGameObjectsLoaded(paths, callback);
			           });
		}
		
		/// <summary>
		/// Each instance gets an AssetAutoReleaser, so destroying it calls Release once and
		/// balances the count added in GetObjects. Callers of GetObject, GetScene or GetAudioClips
		/// get no such component and must call Release themselves.
		/// </summary>
		private void OnGameObjectsLoaded(string[] paths, Action<GameObject[]> callback)
		{
			GameObject[] gos = new GameObject[paths.Length];
			for (int i =0; i<paths.Length; i++)
			{
				string physicalPath = ConvertPathToPhysicalPath(paths[i]);
				GameObject go = GameObjectExt.Instantiate(_assetLoader.GetActiveObject(physicalPath) as GameObject, false);
				AddAssetAutoReleaser(go, paths[i]);
				gos[i] = go;
			}
			
			callback(gos);
		}
		
		
		private void AddAssetAutoReleaser(GameObject go, string path)
		{
			AssetAutoReleaser autoReleaser = go.AddComponent<AssetAutoReleaser>();
			autoReleaser.path = path;
		}
		
		public void GetObject(string path, Action<UnityEngine.Object> callback)
		{
			GetObjects(new string[]{path}, delegate(UnityEngine.Object[] objs)
			           {
							callback(objs[0]);
			           });
		}
		
		/// <summary>
		/// Counts are raised and dependencies taken out of the delete set before loading begins, so
		/// a sweep cannot remove them in between. Dependencies shared by two paths appear twice in
		/// the list; the loader skips repeats.
		/// </summary>
		public void GetObjects(string[] paths, Action<UnityEngine.Object[]> callback)
		{
			List<string> dependPhysicalPathList = new List<string>();
			for (int i =0; i<paths.Length; i++)
			{
				string path = paths[i];
				dependPhysicalPathList.AddRange(GetDependAssetPhysicalPathList(path));
				IncreaseAssetReference(path);
			}
			
			RemoveFromToDeleteAssetPhysicalPathSet(dependPhysicalPathList);
			
			// Already-loaded bundles are filtered out; with none left, the callback can run before
			// GetObjects returns.
			List<string> astPhysicalPathListToLoad = GetAssetPhysicalPathListToLoad(dependPhysicalPathList);
				
			_assetLoader.LoadAssetList(astPhysicalPathListToLoad, delegate()
			                          {
											OnObjectsLoaded(paths, callback);
			                          });
		}
		
		/// <summary>
		/// Builds the same key as ConvertPathToPhysicalPath, so the object must have been
		/// registered under "a$b.u" by one of the loaded bundles. Renaming changes the shared
		/// loaded asset, not a copy.
		/// </summary>
		private void OnObjectsLoaded(string[] paths, Action<UnityEngine.Object[]> callback)
		{
			UnityEngine.Object[] objs = new UnityEngine.Object[paths.Length];
			for (int i=0; i<paths.Length; i++)
			{
				string path = paths[i];
				string physicalPath = string.Format("{0}{1}", path.Replace(SLASH, DOLLAR), ".u");
				
				UnityEngine.Object obj = _assetLoader.GetActiveObject(physicalPath);
				if(obj != null && !string.IsNullOrEmpty(obj.name))obj.name = obj.name.Replace(TEMP_POSTFIX, string.Empty);
				objs[i] = obj;
			}
			
			callback(objs);
		}
		
		private List<string> GetAssetPhysicalPathListToLoad(List<string> dependPhysicalPathList)
		{
			List<string> assetPhysicalPathListToLoad = new List<string>();
			
			for (int i = 0; i < dependPhysicalPathList.Count; i ++)
			{
				string physicalPath = dependPhysicalPathList[i];
				if(!_assetLoader.IsAssetLoaded(physicalPath))
				{
					assetPhysicalPathListToLoad.Add(physicalPath);
				}
			}
			
			return assetPhysicalPathListToLoad;
		}
		
		/// <summary>
		/// Assemblers pass their stored keys as physical paths, with no conversion.
		/// </summary>
		internal UnityEngine.Object GetAssemblyObject(string physicalPath)
		{
			return _assetLoader.GetActiveObject(physicalPath);
		}
		
		/// <summary>
		/// "ui/icon/sword" becomes "ui$icon$sword.u".
		/// </summary>
		private string ConvertPathToPhysicalPath(string path)
		{
			return path.Replace(SLASH, DOLLAR) + ".u";
		}

		/// <summary>
		/// Receives a logical path; a dependency shared by two requested paths is counted twice.
		/// Dependencies in other modes are not counted.
		/// </summary>
		private void IncreaseAssetReference(string physicalPath)
		{
            List<string> dependAssetPhysicalPathList = GetDependAssetPhysicalPathList(physicalPath);
	
			for (int i = 0; i < dependAssetPhysicalPathList.Count; i ++)
			{
				string path = dependAssetPhysicalPathList[i];
				if(GetMemoryStrategy(path) == AssetMemoryMode.REFERENCE)
				{
					if (!_assetReferenceCountDict.ContainsKey(path))
					{
						_assetReferenceCountDict.Add(path, 0);
					}
					
					_assetReferenceCountDict[path] += 1;
				}
			}
		}
		
		/// <summary>
		/// At zero the entry is removed and the bundle is queued for the next sweep; an ONCEONLY
		/// dependency is deleted right away.
		/// </summary>
		private void DecreaseAssetRefence(string path)
		{
            List<string> dependAssetPhysicalPathList = GetDependAssetPhysicalPathList(path);
			
			for (int i = 0; i < dependAssetPhysicalPathList.Count; i ++)
			{
				string physicalPath = dependAssetPhysicalPathList[i];
				if(GetMemoryStrategy(physicalPath) == AssetMemoryMode.REFERENCE)
				{
					_assetReferenceCountDict[physicalPath] -= 1;
					if(_assetReferenceCountDict[physicalPath] == 0)
					{
						_assetReferenceCountDict.Remove(physicalPath);
						AddToDeleteAssetPhysicalPathSet(physicalPath);
					}
				}
				else if(GetMemoryStrategy(physicalPath) == AssetMemoryMode.ONCEONLY)
				{
					// delete asset immediately
					DeleteAssetImmediate(physicalPath);
				}
			}
		}
		
		/// <summary>
		/// The record value shifted right once: 9 gives 4 (REFERENCE), 5 gives 2 (ONCEONLY).
		/// </summary>
		private int GetMemoryStrategy(string physicalPath)
		{
			return _assetRecord.assetMemoryDict[physicalPath]>>1;
		}

		/// <summary>
		/// The low bit of the record value: 9 gives 1, so AssetLoader unloads that bundle right
		/// after parsing.
		/// </summary>
		internal int GetUnloadStrategy(string physicalPath)
		{
			return _assetRecord.assetMemoryDict [physicalPath] & 1;
		}
		
		private void AddToDeleteAssetPhysicalPathSet(string path)
		{
			_assetToDeletePhysicalPathSet.Add(path);
		}
		
		private void RemoveFromToDeleteAssetPhysicalPathSet(List<string> dependAssetPhysicalPathList)
		{
			for (int i = 0; i < dependAssetPhysicalPathList.Count; i ++)
			{
				string physicalPath = dependAssetPhysicalPathList[i];
				if(_assetToDeletePhysicalPathSet.Contains(physicalPath))
				{
					_assetToDeletePhysicalPathSet.Remove(physicalPath);
				}
			}
		}
		
		private void DeleteAssetImmediate(string physicalPath)
		{
			_assetLoader.DeleteAssetImmediate(physicalPath);
		}

		/// <summary>
		/// Called by AssetLoader's delete loop once per DELETE_ASSET_INTERVAL seconds.
		/// </summary>
		public void DeleteZeroReferrencedAsset()
		{
			foreach (string path in _assetToDeletePhysicalPathSet) {
				DeleteAssetImmediate (path);
			}
			_assetToDeletePhysicalPathSet.Clear();
		}
		
		private void LogReference()
		{
			foreach (string path in _assetReferenceCountDict.Keys)
			{
				Logger.Log("LogReferenceCount: " + path + "  " + _assetReferenceCountDict[path]);
			}
		}
		
		/// <summary>
		/// Called by AssetAutoReleaser.OnDestroy with the logical path it was given.
		/// </summary>
		public void Release(string path)
		{
			Logger.Log(string.Format("ReleaseAsset: {0}", path));
			DecreaseAssetRefence(path);
		}
		
		public void RemovePresistWww(string path)
		{
			string physicalPath = ConvertPathToPhysicalPath(path);
			_assetLoader.RemovePresistWww(physicalPath);
		}


		#region For Test
		/// <summary>
		/// Before Initialize these return new empty collections; afterwards, the live ones.
		/// </summary>
		public static Dictionary<string, List<string>> GetActiveAssetDict()
		{
			if(_assetLoader == null)return new Dictionary<string,List<string>>();

			return _assetLoader._activeAssetDict;
		}

		public static HashSet<string> GetAssetToDeletePhysicalPathSet()
		{
			if (_assetLoader == null)return new HashSet<string>();

			return _assetToDeletePhysicalPathSet;
		}

		#endregion
	}
}
