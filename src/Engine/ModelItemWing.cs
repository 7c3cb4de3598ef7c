/*
 * Loads one wing model through IzModelCache and attaches it at ModelEle's wing point 1. InitWing
 * skips an unchanged id, and each load callback is tagged with the requested id, so results that
 * are late or superseded are returned to the cache. A new wing replaces the previous one after the
 * previous one's original shader is restored and it is detached and reclaimed. The renderer's
 * material and its original shader are kept so SetDeathShader can be undone.
 */
using UnityEngine;

namespace Engine
{
    public class ModelItemWing
    {
        // 销毁标记
        private bool _Release = false;
        // 角色模型服务
        private ModelEle _ModelEle;
        
        private GameObject _GameObject;
        private Material _Material;
        private Shader _Shader;
        private string _Url;
        /// <summary>
        /// Set before the load starts, so InitWing(5) followed by InitWing(6) makes the callback
        /// for 5 see 6 and hand its result back.
        /// </summary>
        private int _WingId;

        public ModelItemWing(ModelEle modelEle)
        {
            _ModelEle = modelEle;
        }

        /// <summary>
        /// Clearing the id means the next InitWing with the previous id is not skipped.
        /// </summary>
        public void Reset()
        {
            if (!_Release)
            {
                return;
            }
            _Release = false;

            _Url = null;
            _WingId = 0;
        }

        /// <summary>
        /// The original shader is restored before the material is dropped, so a cached instance is
        /// not left with the alpha shader. With cache true, the instance is detached and returned
        /// to the cache under its url.
        /// </summary>
        public void Release(bool cache)
        {
            if (_Release)
            {
                return;
            }
            _Release = true;

            if (cache)
            {
                if (_GameObject != null)
                {
                    _GameObject.transform.SetParent(null);
                }
                IzModelCache.ms_kSig.ReclaimModel(_Url, _GameObject);
            }
            else
            {
                _ModelEle = null;
            }

            if (_Material != null && _Shader != null)
            {
                _Material.shader = _Shader;
            }
            _Material = null;
            _Shader = null;

            if (!cache)
            {
                _GameObject.Destroy();
            }
            _GameObject = null;
        }

        public void Update(float deltaTime)
        {
            if (_Release)
            {
                return;
            }
        }

        /// <summary>
        /// An id of 0 or less is still stored, but LoadResource logs and returns, leaving the
        /// current wing attached.
        /// </summary>
        public void InitWing(int wingId)
        {
            if (_Release)
            {
                return;
            }
            if (_WingId == wingId)
            {
                return;
            }
            _WingId = wingId;
            LoadResource(_WingId);
        }

        public void SetDufaultShader()
        {
            if (_Release)
            {
                return;
            }

            if (_Material != null && _Shader)
            {
                _Material.shader = _Shader;
            }
        }

        /// <summary>
        /// Does nothing before a wing has loaded, since no material is held yet.
        /// </summary>
        public void SetDeathShader(float rimPower)
        {
            if (_Release)
            {
                return;
            }

            if (_Material != null)
            {
                _Material.shader = Shaders.ModelAlphaShader;
                _Material.SetFloat("_DissPower", rimPower);
            }
        }

        private void LoadResource(int prefabId)
        {
            if (prefabId <= 0)
            {
                Debug.LogError("翅膀加载失败：" + prefabId);
                return;
            }
            string url = URLConst.GetModel(prefabId.ToString());
            // Checks run in this order: null result, released, then a stale id. Only a result that
            // passes all three replaces the current wing.
            IzModelCache.ON_MODEL_LOADED callback = new IzModelCache.ON_MODEL_LOADED((GameObject kGO, object kArg) =>
            {
                if (kGO == null)
                {
                    Debug.LogError("翅膀加载失败：" + url);
                    return;
                }
                if (_Release)
                {
                    IzModelCache.ms_kSig.ReclaimModel(url, kGO);
                    return;
                }
                int id = (int)kArg;
                if (_WingId != id)
                {
                    IzModelCache.ms_kSig.ReclaimModel(url, kGO);
                    return;
                }
                if (_GameObject != null)
                {
                    // Restoring the shader before reclaiming means the cache gets the previous
                    // wing back in its original state.
                    if (_Material != null && _Shader != null)
                    {
                        _Material.shader = _Shader;
                    }
                    _GameObject.transform.SetParent(null);
                    IzModelCache.ms_kSig.ReclaimModel(_Url, _GameObject);
                }
                _Url = url;
                _GameObject = kGO;
                // Renderer.material gives a per-renderer material instance, and its current shader
                // is saved for SetDufaultShader and Release.
                _Material = _GameObject.GetComponent<Renderer>().material;
                _Shader = _Material.shader;

                _GameObject.SetActiveExt(true);
                _GameObject.ResetLocalPosition();

                // If the model has no wing point yet, this parenting is skipped and the wing is
                // not attached to the model.
                Transform trans = _ModelEle.GetWingPoint(1);
                if (trans != null)
                {
                    _GameObject.transform.SetParentExt(trans, false);
                }
            });
            IzModelCache.ms_kSig.GetModel(url, callback, _WingId);
        }
        
        /// <summary>
        /// 获取翅膀实例
        /// </summary>
        /// <value>The game object.</value>
        public GameObject GameObject
        {
            get { return _GameObject; }
        }
        /// <summary>
        /// 获取翅膀材质
        /// </summary>
        /// <value>The material.</value>
        public Material Material
        {
            get { return _Material; }
        }
    }
}
