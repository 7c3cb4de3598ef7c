/*
 * Builds and keeps an entity's visible model. It loads a base model through IzModelCache, parents
 * it under the master's transform and indexes its bones by name. Avatar pieces are delegated to
 * ModelItemBody, the weapon to ModelItemWeapon and the wing to ModelItemWing. AvatarInfo holds the
 * current part ids; the ChangeModel overloads edit it and ask the body to update. Loading is
 * asynchronous, and results arriving after Release are handed back to the cache. Attachment points
 * are looked up by prefix plus id through the model's PropsProxy.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Engine
{
    public class ModelEle : IEntityElement
    {
        /// <summary>
        /// Each prefix is joined with a numeric id to form a child name; FIRE_POINT_TAG with id 2
        /// gives "FirePoint_2".
        /// </summary>
        public static readonly string BUFF_POINT_TAG = "BuffPoint_";
        public static readonly string FIRE_POINT_TAG = "FirePoint_";
        public static readonly string WEAPON_POINT_TAG = "WeaponPoint_";
        public static readonly string WING_POINT_TAG = "WingPoint_";

        private bool _Release = false;
        private EntityBase _Master;
        /// <summary>
        /// The base model instance from the cache, set only by the load callback.
        /// </summary>
        private GameObject _GameObject;
        private Transform _Transform;
        private string _Url;
        private PropsProxy _PropsProxy;
        /// <summary>
        /// Name-to-transform map of every transform under the base model, filled in the load
        /// callback when a body id is set. ModelItemBody resolves its configured bone names through
        /// GetBone.
        /// </summary>
        private Dictionary<string, Transform> _Bones;
        /// <summary>
        /// Current part ids, written by InitModel and ChangeModel and read when the load completes.
        /// </summary>
        private AvatarInfo _AvatarInfo;
        private SkinnedMeshRenderer _SkinnedMeshRenderer;
        private ModelItemBody _Body;
        private ModelItemWeapon _Weapon;
        private ModelItemWing _Wing;

        public ModelEle()
        {

        }

        /// <summary>
        /// Creates the three part handlers once, each holding a reference back to this object.
        /// </summary>
        public void Initialize(EntityBase master)
        {
            _Master = master;

            _Bones = new Dictionary<string, Transform>();

            _Body = new ModelItemBody(this);
            _Weapon = new ModelItemWeapon(this);
            _Wing = new ModelItemWing(this);

            _AvatarInfo = new AvatarInfo();
        }

        public void Update(float deltaTime)
        {
            if (_Release)
            {
                return;
            }


        }

        /// <summary>
        /// Zeroes the part ids and the url so the next InitModel starts from nothing.
        /// </summary>
        public void Reset()
        {
            if (!_Release)
            {
                return;
            }
            _Release = false;

            _Url = null;
            _AvatarInfo.body = 0;
            _AvatarInfo.hand = 0;
            _AvatarInfo.head = 0;
            _AvatarInfo.foot = 0;
            _AvatarInfo.weapon = 0;
            _AvatarInfo.wing = 0;
        }

        /// <summary>
        /// Clears the bone map and releases the three parts first. It then destroys the renderer's
        /// shared mesh and the renderer, detaches the root and destroys the game object if one is
        /// still held. With cache false, the instance is first handed back to IzModelCache under
        /// its url and the reference is dropped, so the later destroy step skips it.
        /// </summary>
        public void Release(bool cache = true)
        {
            if (_Release)
            {
                return;
            }
            _Release = true;

            _Bones.Clear();

            _Body.Release(cache);
            _Weapon.Release(cache);
            _Wing.Release(cache);

            if (!cache)
            {
                IzModelCache.ms_kSig.ReclaimModel(_Url, _GameObject);
                _GameObject = null;
            }
            else
            {
                _Master = null;
            }

            _PropsProxy = null;
            if (_SkinnedMeshRenderer != null)
            {
                _SkinnedMeshRenderer.sharedMesh.Destroy();
                _SkinnedMeshRenderer.Destroy();
                _SkinnedMeshRenderer.sharedMesh = null;
                _SkinnedMeshRenderer = null;
            }

            if (_Transform != null)
            {
                _Transform.SetParent(null);
                _Transform = null;
            }

            if (_GameObject != null)
            {
                _GameObject.Destroy();
                _GameObject = null;
            }
        }

        /// <summary>
        /// Stores all six ids, then starts the asynchronous load. OnLoaded runs only from a
        /// successful callback, before the parts are applied. If modelId is 0 or less, nothing
        /// loads and OnLoaded never runs.
        /// </summary>
        public void InitModel(int modelId, int body, int head, int hand, int foot, int weapon, int wing, ON_MODEL_LOADED OnLoaded)
        {
            if (_Release)
            {
                return;
            }
            _AvatarInfo.head = head;
            _AvatarInfo.body = body;
            _AvatarInfo.hand = hand;
            _AvatarInfo.foot = foot;
            _AvatarInfo.weapon = weapon;
            _AvatarInfo.wing = wing;
            LoadResource(modelId, OnLoaded);
        }

        /// <summary>
        /// Copies head, body, weapon and wing but leaves hand and foot unchanged. Only the body
        /// pieces are updated; the stored weapon and wing ids are not applied here. A null info is
        /// ignored.
        /// </summary>
        public void ChangeModel(Proto_p_human_avatar_info info)
        {
            if (_Release)
            {
                return;
            }
            if (info != null)
            {
                _AvatarInfo.head = info.head;
                _AvatarInfo.body = info.body;
                _AvatarInfo.weapon = info.gun;
                _AvatarInfo.wing = info.wing;

                ChangeBodyItems();
            }
        }

        /// <summary>
        /// An unknown position leaves AvatarInfo unchanged, but the body pieces are still updated.
        /// </summary>
        public void ChangeModel(int avatarPos, int avatarVal)
        {
            if (_Release)
            {
                return;
            }
            switch (avatarPos)
            {
                case (int)EShopAvatarType.Body:
                    _AvatarInfo.body = avatarVal;
                    break;
                case (int)EShopAvatarType.Head:
                    _AvatarInfo.head = avatarVal;
                    break;
                case (int)EShopAvatarType.Hand:
                    _AvatarInfo.hand = avatarVal;
                    break;
                case (int)EShopAvatarType.Foot:
                    _AvatarInfo.foot = avatarVal;
                    break;
                case (int)EShopAvatarType.Weapon:
                    _AvatarInfo.weapon = avatarVal;
                    break;
                case (int)EShopAvatarType.Wing:
                    _AvatarInfo.wing = avatarVal;
                    break;
            }
            ChangeBodyItems();
        }

        /// <summary>
        /// ModelItemBody.ChangeElements only retargets positions it already holds, so this cannot
        /// add a piece that was never registered.
        /// </summary>
        private void ChangeBodyItems()
        {
            _Body.ChangeElements(_AvatarInfo.body, _AvatarInfo.head, _AvatarInfo.hand, _AvatarInfo.foot);
        }

        private void SetBody()
        {
        }

        public void ChangeWeapon(int weaponId)
        {
            if (_Release)
            {
                return;
            }
            _Weapon.ChangeWeapon(weaponId);
        }

        public void ChangeWeaponHold(SKILL_GUN_HOLD_STATE holdType)
        {
            if (_Release)
            {
                return;
            }
            _Weapon.ChangeWeaponHold(holdType);
        }

        public void ChangeWing(int wingId)
        {
            if (_Release)
            {
                return;
            }
            _Wing.InitWing(wingId);
        }

        public void SetDefaultShader()
        {
            if (_Release)
            {
                return;
            }
            _Body.SetDufaultShader();
            _Weapon.SetDufaultShader();
            _Wing.SetDufaultShader();
        }

        public void SetDeathShader(float rimPower)
        {
            if (_Release)
            {
                return;
            }
            _Body.SetDeathShader(rimPower);
            _Weapon.SetDeathShader(rimPower);
            _Wing.SetDeathShader(rimPower);
        }

        public delegate void ON_MODEL_LOADED();
        /// <summary>
        /// Delegate type for the callback InitModel passes in.
        /// </summary>
        private void LoadResource(int modelId, ON_MODEL_LOADED OnLoaded)
        {
            if (modelId <= 0)
            {
                Debug.LogError("模型加载失败：" + modelId);
                return;
            }
            string url = URLConst.GetModel(modelId.ToString());
            // After a Release, a late result is returned to the cache and nothing else happens. On
            // success, the order matters: the instance is stored and parented, PropsProxy is
            // fetched and OnLoaded runs. Then, when a body id is set, the bone map is filled, and
            // only after that are the body pieces, weapon and wing applied, because body pieces
            // look up bones by name.
            IzModelCache.ON_MODEL_LOADED callback = new IzModelCache.ON_MODEL_LOADED((GameObject kGO, object kArg) =>
            {
                if (_Release)
                {
                    if (kGO != null)
                    {
                        IzModelCache.ms_kSig.ReclaimModel(url, kGO);
                    }
                    return;
                }
                if (kGO == null)
                {
                    Debug.LogError("模型加载失败：" + url);
                    return;
                }
                _Url = url;
                _GameObject = kGO;
                _Transform = kGO.transform;
                _Transform.SetParent(_Master.transform);

                _GameObject.SetActiveExt(true);
                _PropsProxy = kGO.GetComponent<PropsProxy>();
                if (OnLoaded != null)
                {
                    OnLoaded();
                }

                if (_AvatarInfo.body > 0)
                {
                    // A renderer created here gets no shadows and one bone per vertex.
                    _SkinnedMeshRenderer = _GameObject.GetComponent<SkinnedMeshRenderer>();
                    if (_SkinnedMeshRenderer == null)
                    {
                        _SkinnedMeshRenderer = _GameObject.AddComponent<SkinnedMeshRenderer>();
                        _SkinnedMeshRenderer.castShadows = _SkinnedMeshRenderer.receiveShadows = false;
                        _SkinnedMeshRenderer.quality = SkinQuality.Bone1;
                    }

                    Transform[] trans = _GameObject.GetComponentsInChildren<Transform>();
                    if (trans == null || trans.Length < 1)
                    {
                        Debug.LogError("模型骨骼信息获取失败：" + url);
                        return;
                    }

                    for (int i = 0; i < trans.Length; i++)
                    {
                        Transform tr = trans[i];
                        // Dictionary.Add throws on a second transform with the same name, which
                        // ends the callback before the parts are applied.
                        _Bones.Add(tr.name, tr);
                    }
                }

                // Also reached when no body id is set, in which case the bone map stays empty.
                ChangeBodyItems();
                ChangeWeapon(_AvatarInfo.weapon);
                ChangeWing(_AvatarInfo.wing);
            });
            IzModelCache.ms_kSig.GetModel(url, callback);
        }

        /// <summary>
        /// 获取master
        /// </summary>
        public EntityBase Master
        {
            get { return _Master; }
        }
        /// <summary>
        /// 获取挂点服务
        /// </summary>
        public PropsProxy PropsProxy
        {
            get { return _PropsProxy; }
        }
        /// <summary>
        /// Fetched with GetComponent on every access, and null until the model has loaded.
        /// </summary>
        public Animator Animator
        {
            get
            {
                if (_GameObject != null)
                {
                    return _GameObject.GetComponent<Animator>();
                }
                return null;
            }
        }
        public SkinnedMeshRenderer SkinnedMeshRenderer
        {
            get { return _SkinnedMeshRenderer; }
        }
        /// <summary>
        /// 获取根节点
        /// </summary>
        public Transform RootTransform
        {
            get { return _Transform; }
        }
        /// <summary>
        /// 获取武器ID
        /// </summary>
        public int WeaponId
        {
            get { return _Weapon.WeaponId; }
        }

        public int WeaponType
        {
            get { return _Weapon.WeaponType; }
        }
        /// <summary>
        /// 获取骨骼节点
        /// </summary>
        public Transform GetBone(string boneName)
        {
            // Looks only in the map filled by the load callback, which is empty before then.
            return _Bones.GetValue(boneName);
        }
        /// <summary>
        /// 获取打击点
        /// </summary>
        public Transform GetFirePoint(int id)
        {
            string point = FIRE_POINT_TAG + id;
            Transform trans = null;
            if (_PropsProxy != null)
            {
                GameObject go = _PropsProxy.GetGameObject(point);
                if (go != null)
                {
                    trans = go.transform;
                }
            }
            if (trans == null)
            {
                _Weapon.GetFirePoint(point, out trans);
            }
            return trans;
        }
        /// <summary>
        /// 获取Buff节点
        /// </summary>
        public Transform GetBuffPoint(int id)
        {
            string point = BUFF_POINT_TAG + id;
            Transform trans = null;
            if (_PropsProxy != null)
            {
                GameObject go = _PropsProxy.GetGameObject(point);
                if (go != null)
                {
                    trans = go.transform;
                }
            }
            if (trans == null)
            {
                _Weapon.GetBuffPoint(point, out trans);
            }
            return trans;
        }
        /// <summary>
        /// 获取武器点
        /// </summary>
        public Transform GetWeaponPoint(int id)
        {
            string point = WEAPON_POINT_TAG + id;
            Transform trans = null;
            if (_PropsProxy != null)
            {
                GameObject go = _PropsProxy.GetGameObject(point);
                if (go != null)
                {
                    trans = go.transform;
                }
            }
            return trans;
        }
        /// <summary>
        /// 获取翅膀点
        /// </summary>
        public Transform GetWingPoint(int id)
        {
            string point = WING_POINT_TAG + id;
            Transform trans = null;
            if (_PropsProxy != null)
            {
                GameObject go = _PropsProxy.GetGameObject(point);
                if (go != null)
                {
                    trans = go.transform;
                }
            }
            return trans;
        }
    }
}
