/*
 * Assembles a player's skinned avatar from parts. It builds a bone table from the model hierarchy
 * and passes head, body, hand and foot ids to an AvatarItemBody, which loads the part meshes and
 * writes them into this object's SkinnedMeshRenderer. Initialize and then InitAvatar must run
 * first, because part loading reads the bone table and renderer through GetBone and
 * SkinnedMeshRenderer. ChangeAvatar updates the stored ids and applies them again. Release and
 * Reset are paired by _Release, so neither repeats until the other has run.
 */
using LuaFramework;
using BehaviorDesigner.Runtime;
using System.Collections.Generic;
using UnityEngine;
namespace Engine
{
    public class AvatarEle : Engine.IEntityElement
    {
        // 武器挂载点标记
        public static readonly string WEAPON_POINT_TAG = "WeaponPoint_";
        // 翅膀挂载点标记
        public static readonly string WING_POINT_TAG = "WingPoint_";
        // 建BuFF挂载点标记
        public static readonly string BUFF_POINT_TAG = "BuffPoint_";

        // 特效挂载点标记
        public static readonly string FIRE_POINT_TAG = "FirePoint_";

        public delegate void ON_MODEL_LOADED();


        /// <summary>
        /// True from Release until the next Reset; while it is set, updates and part changes are
        /// ignored.
        /// </summary>
        private bool _Release;
        private EntityPlayer _Master;

        /// <summary>
        /// Every transform under the avatar root, keyed by name; parts look up their bones here by
        /// configured name.
        /// </summary>
        private Dictionary<string, Transform> _Bones;
        private SkinnedMeshRenderer _SkinnedMeshRenderer;
        private AvatarItemBody _AvatarBody;


        /// <summary>
        /// Ids are kept so a single-slot change can resend all four; 0 means the slot has no part.
        /// </summary>
        private int _HeadId;
        private int _BodyId;
        private int _HandId;
        private int _FootId;

        private int _ShaderType = 0;


        public AvatarEle()
        {
        }

        public void Initialize(EntityBase master)
        {
            _Master = master as EntityPlayer;
            _Bones = new Dictionary<string, Transform>();
            _AvatarBody = new AvatarItemBody(this);
        }

        public void Update(float deltaTime)
        {
            if (_Release)
            {
                return;
            }
        }

        public void Reset()
        {
            if (!_Release)
            {
                return;
            }
            _Release = false;
            _AvatarBody.Reset();
            // Ids return to 0, so a following InitAvatar without fashion starts with no parts.
            _HeadId = 0;
            _BodyId = 0;
            _HandId = 0;
            _FootId = 0;
        }

        public void Release(bool cache = true)
        {
            if (_Release)
            {
                return;
            }
            _Release = true;
            _Bones.Clear();
            _AvatarBody.Release(cache);
            if (_SkinnedMeshRenderer != null)
            {
                // The renderer component is destroyed and its mesh reference dropped before the
                // field is cleared.
                _SkinnedMeshRenderer.Destroy();
                _SkinnedMeshRenderer.sharedMesh = null;
                _SkinnedMeshRenderer = null;
            }
       }

        /// <summary>
        /// 首次初始化
        /// </summary>
        public void InitAvatar(GameObject go, Proto_p_human_avatar_info info, AvatarItemBody.ON_CHANGE_AVATAR_COMPLETE onChangeComplete, int shaderType = 0)
        {
            // A fashion id above 0 replaces the whole outfit: it becomes the body id and the other
            // slots are emptied. Otherwise the stored ids are kept, because info's separate part
            // fields are not read here.
            if (info != null && info.fashion > 0)
            {
                _BodyId = info.fashion;
                _HeadId = 0;
                _HandId = 0;
                _FootId = 0;
            }
            _ShaderType = shaderType;
            // 骨骼
            _Bones.Clear();

            _SkinnedMeshRenderer = go.GetComponent<SkinnedMeshRenderer>();
            if (_SkinnedMeshRenderer == null)
            {
                _SkinnedMeshRenderer = go.AddComponent<SkinnedMeshRenderer>();
				// A renderer added here casts and receives no shadows and uses one-bone skinning.
				_SkinnedMeshRenderer.castShadows = _SkinnedMeshRenderer.receiveShadows = false;
                _SkinnedMeshRenderer.quality = SkinQuality.Bone1;
            }
            // Passing true includes inactive children, so hidden bones are indexed too.
            Transform[] bones = go.GetComponentsInChildren<Transform>(true);
            if (bones == null || bones.Length < 1)
            {
                Debug.LogError("模型骨骼信息获取失败：");
                return;
            }
            for (int i = 0; i < bones.Length; i++)
            {
                Transform bone = bones[i];
                // On duplicate names, the first transform found keeps the entry and the rest are
                // only logged.
                if (!_Bones.ContainsKey(bone.name))
                {
                    _Bones.Add(bone.name, bone);
                }
                else
                {
                    Debug.LogError("模型骨骼重名：" + bone.name);
                }
            }

            // Parts are requested only after the bone table is complete, because their load
            // callbacks resolve bone names through GetBone.
            _AvatarBody.InitElements(_BodyId, _HeadId, _HandId, _FootId, onChangeComplete, _ShaderType);
        }

        /// <summary>
        /// 改变模型部件
        /// </summary>
        public void ChangeAvatar(Proto_p_human_avatar_info info)
        {
            if (_Release)
            {
                return;
            }
            if (info != null)
            {
                // As in InitAvatar, fashion wins; without it, all four parts come from info, and 0
                // in a slot removes that part.
                if (info.fashion > 0)
                {
                    _BodyId = info.fashion;
                    _HeadId = 0;
                    _HandId = 0;
                    _FootId = 0;
                }
                else
                {
                    _HeadId = info.head;
                    _BodyId = info.body;
                    _HandId = info.hand;
                    _FootId = info.shoe;
                }

                _AvatarBody.ChangeElements(_BodyId, _HeadId, _HandId, _FootId);
            }
        }


        /// <summary>
        /// 改变部分
        /// </summary>
        /// <param name="avatarPos">部位，对应 equip_pos</param>
        /// <param name="avatarVal">对应表格 ID</param>
        public void ChangeAvatar(int avatarPos, int avatarVal)
        {
            if (_Release)
            {
                return;
            }
            // Slot numbers are 1 head, 2 hand, 3 body and 4 foot; any other value leaves the ids
            // unchanged but still applies them again.
            switch (avatarPos)
            {
                case 3:
                    _BodyId = avatarVal;
                    break;
                case 1:
                    _HeadId = avatarVal;
                    break;
                case 2:
                    _HandId = avatarVal;
                    break;
                case 4:
                    _FootId = avatarVal;
                    break;
            }
            _AvatarBody.ChangeElements(_BodyId, _HeadId, _HandId, _FootId);

        }


        public SkinnedMeshRenderer SkinnedMeshRenderer { get { return _SkinnedMeshRenderer; } }

        public Transform GetBone(string boneName)
        {
            return _Bones.GetValue(boneName);
        }

        public Material BodyMaterial { get { return _AvatarBody.BodyMaterial; } }

        /// <summary>
        /// Reads the renderer's materials, so it needs InitAvatar to have set a renderer.
        /// </summary>
        public Material[] Materials { get { return _SkinnedMeshRenderer.materials;} }
    }
}
