/*
 * Makes a player and its weapon semi-transparent by switching both materials to a rim
 * semi-transparent shader at alpha 0.3. Each original shader is remembered so that Deactive can
 * put it back.
 */
using UnityEngine;

namespace Engine
{
    // 主角半透明
    public class ModleSemiTransparentEffect
    {
        private EntityPlayer _caster;
        private Material _material;
        private Shader _defaultShader;
        private Material _weaponMaterial;
        private Shader _weaponDefaultShader;
        private bool _isActive;
        // 半透明Shader
        private Buff.SpecRimSemiTransparentShader _rimSemiTransparentShader;

        public ModleSemiTransparentEffect(EntityPlayer entity)
        {
            _caster = entity;
            _rimSemiTransparentShader = new Buff.SpecRimSemiTransparentShader();
            _rimSemiTransparentShader.SetParams(Singleton<Buff.ShaderParams>.Instance.GetParams(Buff.SHADER_PARAM_TYPE.COMMON_SEMI_TRANSPARENT));
        }

        public void Active()
        {
            if (_isActive) return;

            _isActive = true;
            if (_caster.reander != null)
            {
                // Reading .material gives the renderer's own instance, so the shader change
                // affects only this entity.
                _material = _caster.reander.material;
                _defaultShader = _material.shader;
            }

            if (_caster.weaponReander != null)
            {
                _weaponMaterial = _caster.weaponReander.material;
                _weaponDefaultShader = _weaponMaterial.shader;
            }
             
            // The shader is applied only when both the body and weapon materials exist; otherwise
            // the effect still counts as active, and Deactive just restores the unchanged shaders.
            if (_material == null || _weaponMaterial == null)
            {   
                return;
            }
            _rimSemiTransparentShader.ApplyShader(_weaponMaterial);
            _weaponMaterial.SetFloat("_Alpha", 0.3f);
            _rimSemiTransparentShader.ApplyShader(_material);
            _material.SetFloat("_Alpha", 0.3f);
        }

        public void Deactive()
        {
            if (!_isActive) return;
            _isActive = false;
            // Each material is restored only if its original shader was captured; the references
            // are then dropped so the next Active reads fresh materials.
            if (_material != null && _defaultShader != null)
            {
                _material.shader = _defaultShader;
            }
            
            if (_weaponMaterial != null && _weaponDefaultShader != null)
            {
                _weaponMaterial.shader = _weaponDefaultShader;
            }
            _material = null;
            _defaultShader = null;
            _weaponMaterial = null;
            _weaponDefaultShader = null;
        }
    }
}
