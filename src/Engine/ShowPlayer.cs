/*
 * Builds a display-only character: ShowPlayer owns a root GameObject, fetches a body model from
 * IzModelCache asynchronously, then hangs an AvatarEle and a WeaponPPP on it. Initialize must run
 * first; SetAvatar and PlayAni may be called before the body model arrives, because their
 * arguments are stored and replayed by OnResLoaded. Both classes guard their load callbacks with a
 * release or active flag and by comparing the returned URL with the latest requested one, so a
 * late or superseded model goes back to the cache instead of being attached. Clear returns loaded
 * resources and allows Initialize again; Dispose also destroys the root.
 */
using System;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// Loads one weapon model under a given parent and swaps it when the weapon id changes. After
    /// Clear the instance stays inert, because nothing resets _Release.
    /// </summary>
    internal class WeaponPPP
    {
        GameObject _GameObject;
        Transform _Parent;
        private int _ShaderType;//武器的Shader类型
        /// <summary>
        /// Latest requested model URL; the load callback keeps a result only if its URL still
        /// equals this, so only the newest request wins.
        /// </summary>
        private string _Url;
        /// <summary>
        /// Set by Clear only. Once true, InitWeapon and ChangeWeapon return at once and any load
        /// still pending is handed back to the cache on arrival.
        /// </summary>
        private bool _Release;
        int _WeaponId;

        /// <summary>
        /// 初始化武器
        /// </summary>
        /// <param name="parent"></param>
        public void InitWeapon(Transform parent, int weaponId, int shaderType)
        {
            if (_Release)
                return;

            _ShaderType = shaderType;
            _Parent = parent;
            _WeaponId = weaponId;
            LoadRes(weaponId);
        }

        /// <summary>
        /// 改变武器
        /// </summary>
		public void ChangeWeapon(int weaponId)
        {
            if (_Release)
                return;

            // The same id skips a reload, e.g. ChangeWeapon(5) twice loads once; the shader type
            // and parent from InitWeapon are kept.
            if (_WeaponId != weaponId)
            {
                _WeaponId = weaponId;
                LoadRes(weaponId);
            }
        }

        /// <summary>
        /// 清理
        /// </summary>
        public void Clear()
        {
            _Release = true;
            ReclaimModel();
            _Parent = null;
            _Url = null;
            _WeaponId = 0;
        }

        void ReclaimModel()
        {
            if (_GameObject != null)
            {
                // The weapon model is destroyed outright here, while results rejected in the load
                // callback are returned to IzModelCache.
                UnityEngine.Object.Destroy(_GameObject);
                _GameObject = null;
            }
        }

        void LoadRes(int prefabId, EntityBase.ON_MODEL_LOAD_FINISH fnResLoadFinish = null)
        {
            ReclaimModel();

            // An id of 0 or below just removes the weapon: the old model is already gone and
            // nothing new is requested.
            if (prefabId <= 0)
                return;

            _Url = URLConst.GetModel(prefabId.ToString());
            // The callback may run after later calls; kArg is the URL passed as GetModel's third
            // argument, i.e. the URL of this particular request.
            IzModelCache.ON_MODEL_LOADED fnTemp = (GameObject kGO, object kArg) =>
            {
                if (kGO == null)
                    return;

                string sURL = kArg as string;
                // NOT VALID RESOURCE
                if (_Release)
                {
                    IzModelCache.ms_kSig.ReclaimModel(sURL, kGO);
                    kGO = null;
                    return;
                }
                // A newer LoadRes has replaced _Url since this request, so this older result is
                // returned to the cache.
                if (!sURL.Equals(_Url))
                {
                    IzModelCache.ms_kSig.ReclaimModel(sURL, kGO);
                    kGO = null;
                    return;
                }

                _GameObject = kGO;
                _GameObject.transform.SetParentExt(_Parent, false);
                // The shader comes from the type given to InitWeapon and is applied only when the
                // model has a Renderer with a material.
                Buff.ShaderWrapper wrapper = Singleton<Buff.ShaderMapper>.Instance.ShaderIDMap.GetValue(_ShaderType);
                if (wrapper != null && _GameObject.GetComponent<Renderer>()!=null && _GameObject.GetComponent<Renderer>().material != null)
                {
                    wrapper.ApplyShader(_GameObject.GetComponent<Renderer>().material);
                }
            };
            IzModelCache.ms_kSig.GetModel(_Url, fnTemp, _Url);
        }
    }

	/// <summary>
	/// Preview character that is not part of the world simulation: its body model has collision and
	/// navigation switched off in OnResLoaded.
	/// </summary>
	public class ShowPlayer 
	{
		GameObject _GameObject;
		Transform _Transform;
        GameObject _Bone;
        PropsProxy _PropsProxy;
        ModAction _ModAction;
		AvatarEle _AvatarEle;           //角色懂器
		WeaponPPP _Weapon; 				//武器

        int _BodyShaderId;              //角色shader类型
        int _WeaponShaderId;            //武器shader类型

		/// <summary>
		/// _Avatar, _Ani and _GunPoint are cached so OnResLoaded can replay SetAvatar and PlayAni
		/// once the body model exists.
		/// </summary>
		Proto_p_human_avatar_info _Avatar;
		int _Ani;
		string _Url;
		string _GunPoint;

		/// <summary>
		/// Set by Initialize and cleared by Clear; SetAvatar and the load callback do nothing while
		/// it is false.
		/// </summary>
		bool _Active;

		public ShowPlayer()//构造函数
		{
			_GameObject = new GameObject("ShowPlayer");
			_Transform = _GameObject.transform;
		}
        /// <summary>
        /// Ignored while active, so a second call needs Clear first. A career of 0 or below marks
        /// the player active without requesting any model.
        /// </summary>
        public void Initialize(int career, int bodyShaderId = 0, int weaponShaderId = 0)
        {
            if (_Active)
                return;
            _Active = true;
            _BodyShaderId = bodyShaderId;
            _WeaponShaderId = weaponShaderId;
            LoadRes(career);
        }

		/// <summary>
		/// When inactive the call is dropped and the info is not stored. When active but the body
		/// is not loaded yet, info and point name are only stored. With a body, AvatarEle and the
		/// weapon are created on the first call and updated on later ones.
		/// </summary>
		public void SetAvatar(Proto_p_human_avatar_info info, string pointName)
		{
			if (_Active)
			{
				_Avatar = info;
				_GunPoint = pointName;
				if (_Bone != null && _Avatar != null)//初始化人物
				{
					if (_AvatarEle == null)
					{
                        _AvatarEle = new AvatarEle();
                        _AvatarEle.Initialize(null);

                        _AvatarEle.InitAvatar(_Bone, _Avatar, null, _BodyShaderId);
					}
                    else
                    {
						_AvatarEle.ChangeAvatar(_Avatar);
					}
                    if (_Weapon == null) //配置武器
					{
						_Weapon = new WeaponPPP();
						Transform p = null;
						// The weapon hangs on the named mount point from the model's PropsProxy,
						// falling back to the model root when the name is null, there is no proxy,
						// or the lookup returns null.
						if (_GunPoint != null && _PropsProxy != null)
						{
							p = _PropsProxy.Get<Transform>(_GunPoint);
						}
						if (p == null)
						{
							p = _Bone.transform;
						}
                        _Weapon.InitWeapon(p, _Avatar.gun, _WeaponShaderId);
					}
					else
					{
						// The mount point is chosen only when the weapon is first created; later
						// calls change the weapon id only, even if pointName differs.
						_Weapon.ChangeWeapon(_Avatar.gun);
					}
				}
			}
		}

		public void PlayAni(int eventId)
		{
			// The id is stored; it plays once the model has loaded and supplied a ModAction.
			_Ani = eventId;
			if (_ModAction == null) //配置动画
				return;
			_ModAction.ActionBegin(eventId, true);
		}
        
		public GameObject GameObject
		{
			get
			{
				return _GameObject;
			}
		}

		/// <summary>
		/// Avatar and weapon are released before the body model goes back to the cache. _Ani
		/// becomes -1 and _Active false, so Initialize can run again.
		/// </summary>
		public void Clear()
		{
			if (!_Active)
				return;
            _Active = false;
			if (_AvatarEle != null)
			{
				_AvatarEle.Release(false);
				_AvatarEle = null;
			}

			if (_Weapon != null)
			{
				_Weapon.Clear();
				_Weapon = null;
			}

			if (_Bone != null)//回收人物模型
			{
                // Detaching first keeps the cached model from staying under this root, which
                // Dispose destroys.
                _Bone.transform.parent = null;
				IzModelCache.ms_kSig.ReclaimModel(_Url, _Bone);
				_Bone = null;
			}
            _ModAction = null;
            _PropsProxy = null;
            _Url = null;
            _Ani = -1;
            _GunPoint = null;
		}

		public void Dispose()
		{
			Clear();
			_GameObject.Destroy();
			_GameObject = null;
			_Transform = null;
		}

        void LoadRes(int career, EntityBase.ON_MODEL_LOAD_FINISH fnResLoadFinish = null)
		{
			if (career <= 0)
				return;
			// The body is always the career's default avatar model; the avatar info is applied on
			// top of it by AvatarEle.
			int avatarId = DataEntry.avatarModel.GetPlayerDefaultAvatar(career);//获得默认人物模型的ID
			_Url = URLConst.GetModel(avatarId.ToString());
            IzModelCache.ON_MODEL_LOADED fnTemp = (GameObject kGO, object kArg) =>
            {
                if (kGO == null)
                    return;

                string sURL = kArg as string;
                // NOT VALID RESOURCE
                if (!_Active)
                {
                    IzModelCache.ms_kSig.ReclaimModel(sURL, kGO);
                    return;
                }
                if (!sURL.Equals(_Url))
                {
                    IzModelCache.ms_kSig.ReclaimModel(sURL, kGO);
                    kGO = null;
                    return;
                }
                OnResLoaded(kGO);
            };
            IzModelCache.ms_kSig.GetModel(_Url, fnTemp, _Url);
        }

        private void OnResLoaded(GameObject kGO)
        {
			// Ensures an enabled ModAction for animation and switches off the collider,
			// CharacterController and NavMeshAgent, so the model takes no part in collision or
			// navigation.
			_ModAction = kGO.GetComponent<ModAction>();//获得动画
			if(_ModAction == null)
			{
				_ModAction = kGO.AddComponent<ModAction>();
			}
			_ModAction.enabled = true;
			if (kGO.GetComponent<Collider>() != null)
				kGO.GetComponent<Collider>().enabled = false;
			CharacterController cc = kGO.GetComponent<CharacterController>();
			if (cc != null)
				cc.enabled = false;
			UnityEngine.AI.NavMeshAgent nav = kGO.GetComponent<UnityEngine.AI.NavMeshAgent>();
			if (nav != null)
				nav.enabled = false;
			_Bone = kGO;
            _Bone.SetActiveExt(true);
			_Bone.ResetAll();
			_Bone.transform.SetParentExt(_Transform, false);
            _PropsProxy = _Bone.GetComponent<PropsProxy>();
            // Replays the stored avatar and animation; SetAvatar does nothing when no info was
            // given yet.
            SetAvatar(_Avatar, _GunPoint);//初始化 AvatarEle和武器
            PlayAni(_Ani);//播放动画
        }
	}
}
