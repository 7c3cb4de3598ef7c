/*
 * Assembles a character body from separately loaded avatar pieces for the body, head, hand and
 * foot positions. Each piece is a ModelBodyElement, and _ElementIndexs maps a position to its
 * index in _Elements. Loading a piece copies its mesh, its material and the bones named in config
 * (resolved through ModelEle.GetBone) from a cached model, then returns that model to the cache.
 * When every piece is ready, the meshes are combined onto ModelEle's SkinnedMeshRenderer; with a
 * single piece, the piece is assigned directly. The shader methods switch every loaded piece's
 * material between its saved shader and the alpha shader.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// One avatar piece. isReady stays false until its load callback fills the mesh, material and
    /// bones, and goes back to false when the id changes.
    /// </summary>
    internal class ModelBodyElement
    {
        public int id;
        public int pos;
        public bool isReady;

        public Mesh sharedMesh;
        public Material material;
        public Shader shader;
        public List<Transform> bones;
    }
    
    public class ModelItemBody
    {
        // 销毁标记
        private bool _Release = false;
        /// <summary>
        /// Owned by this object, unlike the piece meshes, so it is destroyed before each new
        /// combine.
        /// </summary>
        private Mesh _CombinedMesh;
        // 角色模型服务
        private ModelEle _ModelEle;
        private List<ModelBodyElement> _Elements;
        /// <summary>
        /// Position to index in _Elements. A second InitElement for the same position makes
        /// Dictionary.Add throw; Release clears the map.
        /// </summary>
        private Dictionary<int, int> _ElementIndexs;

        public ModelItemBody(ModelEle modelEle)
        {
            _ModelEle = modelEle;
            _Elements = new List<ModelBodyElement>();
            _ElementIndexs = new Dictionary<int, int>();
        }

        public void Reset()
        {
            if (!_Release)
            {
                return;
            }
            _Release = false;
        }

        /// <summary>
        /// Repeated calls do nothing until Reset. Materials held by pieces are destroyed before the
        /// lists are emptied.
        /// </summary>
        public void Release(bool cache)
        {
            if (_Release)
            {
                return;
            }
            _Release = true;

            // 清理数据
            ClearElements();
            _Elements.Clear();
            _ElementIndexs.Clear();

            if (!cache)
            {
                _ModelEle = null;
                _Elements = null;
            }
        }

        public void Update(float deltaTime)
        {
            if (_Release)
            {
                return;
            }
        }

        /// <summary>
        /// Registers a piece for each positive id in the fixed order body, head, hand, foot, then
        /// loads every piece that is not ready. Skipped ids shift the indices: body 10, head 0,
        /// hand 12 gives Body at 0 and Hand at 1.
        /// </summary>
        public void InitElements(int body, int head, int hand, int foot)
        {
            if (_Release)
            {
                return;
            }
            InitElement((int)EShopAvatarType.Body, body);
            InitElement((int)EShopAvatarType.Head, head);
            InitElement((int)EShopAvatarType.Hand, hand);
            InitElement((int)EShopAvatarType.Foot, foot);
            for (int i = 0; i < _Elements.Count; ++i)
            {
                LoadResource(_Elements[i]);
            }
        }

        private void InitElement(int pos, int id)
        {
            if (id <= 0)
            {
                return;
            }
            ModelBodyElement element = new ModelBodyElement();
            element.id = id;
            element.pos = pos;
            element.isReady = false;
            _Elements.Add(element);
            _ElementIndexs.Add(pos, _Elements.Count - 1);
        }

        /// <summary>
        /// Only positions already registered are retargeted; a position with no entry, or an id of
        /// 0 or less, keeps its current piece. The load loop skips pieces that are still ready, so
        /// only changed pieces are fetched again.
        /// </summary>
        public void ChangeElements(int body, int head, int hand, int foot)
        {
            if (_Release)
            {
                return;
            }
            ChangeElement((int)EShopAvatarType.Body, body);
            ChangeElement((int)EShopAvatarType.Head, head);
            ChangeElement((int)EShopAvatarType.Hand, hand);
            ChangeElement((int)EShopAvatarType.Foot, foot);
            for (int i = 0; i < _Elements.Count; ++i)
            {
                LoadResource(_Elements[i]);
            }
        }

        /// <summary>
        /// Passing the same id keeps isReady true, so no reload happens.
        /// </summary>
        private void ChangeElement(int pos, int id)
        {
            if (id <= 0)
            {
                return;
            }
            int index = -1;
            if (!_ElementIndexs.TryGetValue(pos, out index))
            {
                index = -1;
            }
            if (index != -1)
            {
                ModelBodyElement element = _Elements[index];
                if (element.id != id)
                {
                    element.id = id;
                    element.isReady = false;
                }
            }
        }

        private void ClearElements()
        {
            for (int i = 0; i < _Elements.Count; ++i)
            {
                ClearElement(_Elements[i]);
            }
        }

        /// <summary>
        /// Destroys the material the piece copied. The mesh is only dropped, because it is the
        /// cached model's shared mesh, and the bone list is only emptied, because its transforms
        /// belong to the base model.
        /// </summary>
        private void ClearElement(ModelBodyElement element)
        {
            if (element.material != null)
            {
                element.material.Destroy();
            }
            if (element.bones != null)
            {
                element.bones.Clear();
            }
            element.sharedMesh = null;
            element.bones = null;
            element.material = null;
        }

        /// <summary>
        /// Passes element.id as the callback argument. The callback compares that argument with the
        /// element's current id, so a result for an id that was replaced while loading is
        /// reclaimed: request 10, change to 11, and the result for 10 is handed back. Every exit
        /// after a successful load returns the cached model.
        /// </summary>
        private void LoadResource(ModelBodyElement element)
        {
            if (element.id == 0 || element.isReady)
            {
                return;
            }
            string url = URLConst.GetModel(element.id.ToString());
            IzModelCache.ON_MODEL_LOADED callback = new IzModelCache.ON_MODEL_LOADED((GameObject kGO, object kArg) =>
            {
                if (kGO == null)
                {
                    Debug.LogError("Avatar模型加载失败：" + url);
                    return;
                }
                if (_Release)
                {
                    IzModelCache.ms_kSig.ReclaimModel(url, kGO);
                    return;
                }
                int id = (int)kArg;
                if (id != element.id)
                {
                    IzModelCache.ms_kSig.ReclaimModel(url, kGO);
                    return;
                }
                string[] bones = DataEntry.avatarModel.GetBonesNames(id);
                if (bones == null || bones.Length <= 0)
                {
                    IzModelCache.ms_kSig.ReclaimModel(url, kGO);
                    Debug.LogError("Avatar模型骨骼配置获取失败：" + url);
                    return;
                }
                // Renderer.material on this copy returns a material instance for that renderer,
                // which is the one ClearElement later destroys.
                SkinnedMeshRenderer render = GameObjectExt.Instantiate(kGO.GetComponent<SkinnedMeshRenderer>(), true);
                if (render == null)
                {
                    IzModelCache.ms_kSig.ReclaimModel(url, kGO);
                    Debug.LogError("Avatar模型SkinnedMeshRenderer获取失败：" + url);
                    return;
                }
                if (render.materials == null || render.materials.Length < 1)
                {
                    UnityEngine.Object.Destroy(render.gameObject);
                    IzModelCache.ms_kSig.ReclaimModel(url, kGO);
                    Debug.LogError("Avatar模型Materials获取失败：" + url);
                    return;
                }
                // Runs first so a previous material copy for this piece is destroyed before the
                // new one replaces it.
                ClearElement(element);
                element.isReady = true;
                element.sharedMesh = render.sharedMesh;
                element.material = render.material;
                element.shader = element.material.shader;
                element.bones = new List<Transform>();
                for (int i = 0; i < bones.Length; i++)
                {
                    // Bones follow the configured order, which has to match the mesh's bone
                    // indices.
                    element.bones.Add(_ModelEle.GetBone(bones[i]));
                }
                // The temporary copy can go once its mesh and material references are taken.
                UnityEngine.Object.Destroy(render.gameObject);

                // 回收资源
                IzModelCache.ms_kSig.ReclaimModel(url, kGO);

                // 尝试拼装模型
                if (_Elements.Count > 1)
                {
                    TryCombineElements();
                }
                else
                {
                    TrySetSingleElement(element);
                }
            });
            IzModelCache.ms_kSig.GetModel(url, callback, element.id);
        }

        /// <summary>
        /// Does nothing if ModelEle has no renderer yet, which is the case when no body id was set.
        /// </summary>
        private void TrySetSingleElement(ModelBodyElement element)
        {
            SkinnedMeshRenderer render = _ModelEle.SkinnedMeshRenderer;
            if (render != null)
            {
                render.sharedMesh = element.sharedMesh;
                render.materials = new Material[1] { element.material } ;
                render.bones = element.bones.ToArray();
            }
        }

        /// <summary>
        /// Does nothing until every piece is ready, so the last load to arrive triggers the
        /// combine. Each submesh of each piece becomes one CombineInstance. Passing false twice
        /// keeps one submesh per entry and leaves vertices in mesh space. Bones are appended piece
        /// by piece, and materials are added one per piece, so they line up with the combined
        /// submeshes when each piece has one submesh. Two single-submesh pieces for body and head
        /// give a two-submesh mesh with materials [body, head].
        /// </summary>
        private void TryCombineElements()
        {
            SkinnedMeshRenderer render = _ModelEle.SkinnedMeshRenderer;
            if (render != null)
            {
                bool finished = true;
                for (int i = 0; i < _Elements.Count; ++i)
                {
                    finished &= _Elements[i].isReady;
                }
                if (finished)
                {
                    List<CombineInstance> mats = new List<CombineInstance>();
                    List<Transform> bones = new List<Transform>();
                    List<Material> meshs = new List<Material>();
                    for (int i = 0; i < _Elements.Count; ++i)
                    {
                        ModelBodyElement element = _Elements[i];
                        for (int j = 0; j < element.sharedMesh.subMeshCount; j++)
                        {
                            CombineInstance mat = new CombineInstance();
                            mat.mesh = element.sharedMesh;
                            mat.subMeshIndex = j;
                            mats.Add(mat);
                        }
                        bones.AddRange(element.bones);
                        meshs.Add(element.material);
                    }
                    if (_CombinedMesh != null) UnityEngine.Object.Destroy(_CombinedMesh);
                    _CombinedMesh = new Mesh();
                    render.sharedMesh = _CombinedMesh;
                    render.sharedMesh.CombineMeshes(mats.ToArray(), false, false);
                    render.bones = bones.ToArray();
                    render.materials = meshs.ToArray();

                    mats.Clear();
                    bones.Clear();
                    meshs.Clear();
                }
            }
        }

        /// <summary>
        /// Restores the shader each piece's material had when it loaded, undoing SetDeathShader.
        /// Pieces that have not loaded yet have no material and are skipped.
        /// </summary>
        public void SetDufaultShader()
        {
            if (_Release)
            {
                return;
            }
            for (int i = 0; i < _Elements.Count; i++)
            {
                ModelBodyElement element = _Elements[i];
                if (element.material != null)
                {
                    element.material.shader = element.shader;
                }
            }
        }

        /// <summary>
        /// Pieces loaded after this call keep their normal shader until it is called again.
        /// </summary>
        public void SetDeathShader(float rimPower)
        {
            if (_Release)
            {
                return;
            }
            for (int i = 0; i < _Elements.Count; i++)
            {
                ModelBodyElement element = _Elements[i];
                if (element.material != null)
                {
                    element.material.shader = Shaders.ModelAlphaShader;
                    element.material.SetFloat("_DissPower", rimPower);
                }
            }
        }
    }
}
