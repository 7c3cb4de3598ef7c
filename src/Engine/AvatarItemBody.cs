/*
 * Loads the mesh, material and bone list of each avatar part and applies them to the owning
 * AvatarEle's SkinnedMeshRenderer. Each non-empty slot becomes one AvatarBodyElement. InitElements
 * or ChangeElements edits that list and starts an asynchronous model load for every element not
 * yet ready. Each load callback copies the part's data, then sets the renderer directly when only
 * one part exists, or combines all parts once every one is ready, and raises the completion
 * callback given to InitElements. Each request carries the element id, so a result that arrives
 * after its slot changed is dropped.
 */
using Buff;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Engine
{
    /// <summary>
    /// One avatar part: pos is the slot (1 head, 2 hand, 3 body, 4 foot), id is the model id, and
    /// isReady is set once a load callback has copied the mesh, material and bones.
    /// </summary>
    internal class AvatarBodyElement
    {
        public int id;
        public int pos;
        public bool isReady;
        public Mesh sharedMesh;
        public Material material;
        /// <summary>
        /// Shader on the material just after loading and shader mapping; SetDufaultShader puts it
        /// back.
        /// </summary>
        public Shader shader;
        /// <summary>
        /// Bone transforms resolved from the avatar's bone table, in the order of the part's
        /// configured bone names.
        /// </summary>
        public List<Transform> bones;
    }

    public class AvatarItemBody
    {
        public delegate void ON_CHANGE_AVATAR_COMPLETE();

        public AvatarItemBody(AvatarEle avatarEle)
        {
            _AvatarEle = avatarEle;
            _Elements = new List<AvatarBodyElement>();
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
        /// Clears part data and drops the completion callback; loads that finish afterwards see
        /// _Release and stop.
        /// </summary>
        public void Release(bool cache)
        {
            if (_Release)
            {
                return;
            }
            _Release = true;
            _OnComplete = null;
            ClearElements();
            _Elements.Clear();
        }

        public void Update(float deltaTime)
        {
            if (_Release) return;
        }

        // 初始数据
        public void InitElements(int body, int head, int hand, int foot, ON_CHANGE_AVATAR_COMPLETE onComplete, int shaderType = 0)
        {
            if (_Release)
            {
                return;
            }
            // On an empty list the elements are added body first, then head, hand and foot, so a
            // body, when present, sits at index 0.
            InitElement(3, body);
            InitElement(1, head);
            InitElement(2, hand);
            InitElement(4, foot);
            _ShaderType = shaderType;
            // Both are set before any load is requested, so every load callback sees them.
            _OnComplete = onComplete;
            for (int i = 0; i < _Elements.Count; i++)
            {
                LoadResource(_Elements[i]);
            }
        }

        private void InitElement(int pos, int id)
        {
            // A slot with id 0 or less gets no element.
            if (id <= 0)
            {
                return;
            }
            AvatarBodyElement element = new AvatarBodyElement();
            element.id = id;
            element.pos = pos;
            element.isReady = false;
            _Elements.Add(element);
        }

        public void ChangeElements(int body, int head, int hand, int foot)
        {
            if (_Release) return;

            // Recorded so that removed parts can be detected below.
            int countBefore = _Elements.Count;
            ChangeElement(3, body);
            ChangeElement(1, head);
            ChangeElement(2, hand);
            ChangeElement(4, foot);
            // Only new elements and those whose id changed are loaded, because LoadResource skips
            // ready ones.
            for (int i = 0; i < _Elements.Count; i++)
            {
                LoadResource(_Elements[i]);
            }
            // A removed part triggers no load, so the remaining parts are applied again here.
            if (_Elements.Count < countBefore)
            {
                // With one part left, its data is applied directly if it is loaded; with no parts
                // left, the renderer is not touched.
                if (_Elements.Count > 1)
                {
                    TryCombineElements();
                }
                else if (_Elements.Count == 1 && _Elements[0].isReady)
                {
                    TrySetSingleElement(_Elements[0]);
                }
            }
        }

        private void ChangeElement(int pos, int id)
        {
            // Each slot holds at most one element, so the first match ends the search; a slot with
            // no element gets one only when id is positive.
            for (int i = _Elements.Count - 1; i >= 0; i--)
            {
                AvatarBodyElement element = _Elements[i];
                if (element.pos == pos)
                {
                    // The same id leaves the element as it is, still ready and with no reload.
                    if (element.id != id)
                    {
                        // An id of 0 or less empties the slot: the element leaves the list and its
                        // data is cleared.
                        if (id <= 0)
                        {
                            _Elements.Remove(element);
                            ClearElement(element);
                        }
                        else
                        {
                            element.id = id;
                            // x ^= x always yields false, so a new id marks the part unloaded and
                            // LoadResource fetches it again; its old mesh stays until the new load
                            // replaces it.
                            element.isReady ^= element.isReady;
                        }
                    }
                    return;
                }
            }
            if (id > 0)
            {
                InitElement(pos, id);
            }
        }


        private void ClearElements()
        {
            for (int i = 0; i < _Elements.Count; i++)
            {
                ClearElement(_Elements[i]);
            }
        }

        private void ClearElement(AvatarBodyElement element)
        {
            // Only the element's references are dropped; the renderer keeps whatever was last
            // applied until the next single set or combine.
            if (element.bones != null) element.bones.Clear();
            element.sharedMesh = null;
            element.bones = null;
            element.material = null;
        }

        private void LoadResource(AvatarBodyElement element)
        {
            // Id 0 or an already loaded element needs no request; every other element goes through
            // the original-model load.
            if (element.id == 0 || element.isReady)
            {
                return;
            }
			LoadOrigianlResource(element);
        }

		public Material BodyMaterial
		{
			get 
			{
				// Returns the first element's material, so at least one element must exist; it is
				// the body's material only when the body is first in the list.
				return _Elements[0].material;

			}
		}

        /// <summary>
        /// Handles a load the same way as LoadOrigianlResource, but requests through GetModel and
        /// destroys the delivered object on every path after it arrives non-null, keeping only its
        /// mesh, material and bones.
        /// </summary>
        private void LoadInstantiateResource(AvatarBodyElement element)
        {
            string url = URLConst.GetModel(element.id.ToString());

            IzModelCache.ON_MODEL_LOADED kCB = delegate(GameObject kGO, System.Object kArg)
            {
                if (kGO == null)
                {
                    UnityEngine.Debug.LogError("Avatar模型加载失败：" + url);
                    return;
                }
                if (_Release)
                {
                    UnityEngine.Object.Destroy(kGO);
                    return;
                }
                // kArg is the id at request time; if the slot has since switched to another id,
                // the result is stale and is discarded.
                int elementId = (int)kArg;
                if (elementId != element.id)
                {
                    UnityEngine.Object.Destroy(kGO);
                    return;
                }

                string[] bonesNames = DataEntry.avatarModel.GetBonesNames(elementId);
                if (bonesNames == null || bonesNames.Length <= 0)
                {
                    UnityEngine.Object.Destroy(kGO);
                    UnityEngine.Debug.LogError("Avatar模型骨骼配置获取失败：" + url);
                    return;
                }
                SkinnedMeshRenderer skinnedMeshRenderer = kGO.GetComponent<SkinnedMeshRenderer>();
                if (skinnedMeshRenderer == null)
                {
                    UnityEngine.Object.Destroy(kGO);
                    UnityEngine.Debug.LogError("Avatar模型SkinnedMeshRenderer获取失败：" + url);
                    return;
                }
                if (skinnedMeshRenderer.materials == null || skinnedMeshRenderer.materials.Length < 1)
                {
                    UnityEngine.Object.Destroy(kGO);
                    UnityEngine.Debug.LogError("Avatar模型Materials获取失败：" + url);
                    return;
                }

                ClearElement(element);
                element.isReady = true;
                element.sharedMesh = skinnedMeshRenderer.sharedMesh;
                element.material = skinnedMeshRenderer.material;
                element.bones = new List<Transform>();

                ShaderWrapper shw = Singleton<ShaderMapper>.Instance.ShaderIDMap.GetValue(_ShaderType);
                if (shw != null)
                {
                    shw.ApplyShader(skinnedMeshRenderer.material);
                }
                element.shader = element.material.shader;

                for (int i = 0; i < bonesNames.Length; i++)
                {
                    element.bones.Add(_AvatarEle.GetBone(bonesNames[i]));
                }

                if (_Elements.Count > 1)
                {
                    TryCombineElements();
                }
                else
                {
                    TrySetSingleElement(element);
                }
                UnityEngine.Object.Destroy(kGO);
            };
            IzModelCache.ms_kSig.GetModel(url, kCB, element.id, 100, false);
        }

		private void LoadOrigianlResource(AvatarBodyElement element)
		{
			string url = URLConst.GetModel(element.id.ToString());

			IzModelCache.ON_MODEL_LOADED kCB = delegate(GameObject kGO, System.Object kArg)
			{
				if (kGO == null)
				{
					UnityEngine.Debug.LogError("Avatar模型加载失败：" + url);
					return;
				}
				if (_Release)
				{
					return;
				}
				// kArg holds the id at request time, so a result for an id the slot no longer has
				// is ignored.
				int elementId = (int)kArg;
				if (elementId != element.id)
				{
					return;
				}

				string[] bonesNames = DataEntry.avatarModel.GetBonesNames(elementId);
				if (bonesNames == null || bonesNames.Length <= 0)
				{
					UnityEngine.Debug.LogError("Avatar模型骨骼配置获取失败：" + url);
					return;
				}
				SkinnedMeshRenderer skinnedMeshRenderer = kGO.GetComponent<SkinnedMeshRenderer>();
				if (skinnedMeshRenderer == null)
				{
					UnityEngine.Debug.LogError("Avatar模型SkinnedMeshRenderer获取失败：" + url);
					return;
				}
				if (skinnedMeshRenderer.materials == null || skinnedMeshRenderer.materials.Length < 1)
				{
					UnityEngine.Debug.LogError("Avatar模型Materials获取失败：" + url);
					return;
				}

				// Old data is cleared only after the new model passes every check, so a failed
				// load leaves the previous data in the element.
				ClearElement(element);
				element.isReady = true;
				element.sharedMesh = skinnedMeshRenderer.sharedMesh;
				// Reading .material gives this renderer's own material instance, which the shader
				// mapping then changes and the element keeps.
				element.material = skinnedMeshRenderer.material;
				element.bones = new List<Transform>();

				// When the map has no wrapper for _ShaderType, the model's own shader is kept.
				ShaderWrapper shw = Singleton<ShaderMapper>.Instance.ShaderIDMap.GetValue(_ShaderType);
				if (shw != null)
				{
					shw.ApplyShader(skinnedMeshRenderer.material);
				}
				element.shader = element.material.shader;

				for (int i = 0; i < bonesNames.Length; i++)
				{
					// Each configured name adds one entry, so the list length always equals the
					// name count.
					element.bones.Add(_AvatarEle.GetBone(bonesNames[i]));
				}

				// With several parts, combining waits until all of them are ready, so only the
				// last load to arrive builds the mesh.
				if (_Elements.Count > 1)
				{
					TryCombineElements();
				}
				else
				{
					TrySetSingleElement(element);
				}
			};
			// element.id travels as kArg for the stale-result check above.
			IzModelCache.ms_kSig.GetModelOrigianl(url, kCB, element.id, 100);
		}

        private void TrySetSingleElement(AvatarBodyElement element)
        {
            SkinnedMeshRenderer renderer = _AvatarEle.SkinnedMeshRenderer;
            if (renderer != null)
            {
                // A single part uses its own mesh directly, with one material and its own bone
                // list; _OnComplete runs only when a renderer exists.
                renderer.sharedMesh = element.sharedMesh;
                renderer.materials = new Material[] { element.material };
                renderer.bones = element.bones.ToArray();


                if (_OnComplete != null) _OnComplete();
            }
        }

        private void TryCombineElements()
        {
            SkinnedMeshRenderer renderer = _AvatarEle.SkinnedMeshRenderer;
            if (renderer != null)
            {
                // If any part is still loading, the combine stops here; that part's own callback
                // tries again later.
                bool isSkinAllReady = true;
                for (int i = 0; i < _Elements.Count; i++)
                {
                     isSkinAllReady &= _Elements[i].isReady;
                }
                if (isSkinAllReady)
                {
                    List<CombineInstance> combines = new List<CombineInstance>();
                    List<Transform> bones = new List<Transform>();
                    List<Material> materials = new List<Material>();
                    for (int i = 0; i < _Elements.Count; i++)
                    {
                        AvatarBodyElement element = _Elements[i];
                        if (element.sharedMesh != null)
                        {
                            // Each submesh becomes its own combine instance with the part's
                            // material and a copy of the part's bones appended. For example, a
                            // two-submesh body and a one-submesh head give three instances, three
                            // materials, and the body's bones twice followed by the head's.
                            for (int j = 0; j < element.sharedMesh.subMeshCount; j++)
                            {
                                CombineInstance combine;
                                combine = new CombineInstance();
                                combine.mesh = element.sharedMesh;
                                combine.subMeshIndex = j;
                                combines.Add(combine);
                                bones.AddRange(element.bones);
                                materials.Add(element.material);
                            }

                        }
                    }

                    // The previous combined mesh is destroyed before a new one is built, so at
                    // most one is alive per body.
                    if (_CombinedMesh != null) UnityEngine.Object.Destroy(_CombinedMesh);
                    _CombinedMesh = new Mesh();
                    renderer.sharedMesh = _CombinedMesh;
                    // mergeSubMeshes false keeps one submesh per instance, so each keeps its own
                    // material slot; useMatrices false ignores transforms.
                    renderer.sharedMesh.CombineMeshes(combines.ToArray(), false, false);
                    renderer.bones = bones.ToArray();
                    renderer.materials = materials.ToArray();

                    combines.Clear();
                    bones.Clear();
                    materials.Clear();


                    // Completion fires after every successful combine, so it can run more than
                    // once as parts change.
                    if (_OnComplete != null) _OnComplete();
                }
            }
        }

        /// <summary>
        /// 切换为默认材质
        /// </summary>
        public void SetDufaultShader()
        {
            if (_Release)
            {
                return;
            }
            for (int i = 0; i < _Elements.Count; i++)
            {
                AvatarBodyElement element = _Elements[i];
                if (element.material != null)
                {
                    // Puts back the shader captured at load time, undoing SetDeathShader.
                    element.material.shader = element.shader;
                }
            }
        }

        public void SetDeathShader(float rimPower)
        {
            if (_Release)
            {
                return;
            }
            for (int i = 0; i < _Elements.Count; i++)
            {
                AvatarBodyElement element = _Elements[i];
                if (element.material != null)
                {
                    // Every part with a material switches to the shared alpha shader with
                    // _DissPower set to rimPower; SetDufaultShader reverses this.
                    element.material.shader = Shaders.ModelAlphaShader;
                    element.material.SetFloat("_DissPower", rimPower);
                }
            }
        }

        private bool _Release;
        private Mesh _CombinedMesh;
        private int _ShaderType;
        private AvatarEle _AvatarEle;
        private List<AvatarBodyElement> _Elements;
        private ON_CHANGE_AVATAR_COMPLETE _OnComplete;
    }
}
