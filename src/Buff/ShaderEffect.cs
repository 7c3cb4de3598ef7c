/*
 * Effect that applies a shader, looked up by id in the ShaderMapper singleton, to the materials of
 * a body and up to two weapons; Clear does nothing.
 */
using UnityEngine;

namespace Buff
{
    /// <summary>
    /// 万能特效
    /// 增加一个shader到身体或武器
    /// </summary>
    class ShaderEffect : IBuffEffect
    {
        //需要添加特效的对象
        public GameObject AttachTarget = null;
        public GameObject TargetLeftHandWeapon = null;
        public GameObject TargetRightHandWeapon = null;

        //源对象的shader
        public ShaderWrapper OriginTargetShader = null;
        public ShaderWrapper OriginTargetWeaponShader = null;

        public void InitEffect(object param = null)
        {
            // param must be a boxed int; null or any other type makes this cast throw.
            int shaderId = (int)param;
            // A body or right weapon with no original shader recorded stops the whole call before
            // any shader is applied.
            if (OriginTargetShader == null && AttachTarget != null)
            {
                return;
            }

            if (OriginTargetWeaponShader == null && TargetRightHandWeapon != null)
            {
                return;
            }
            // An unknown shader id also applies nothing.
            if (!Singleton<ShaderMapper>.Instance.ShaderIDMap.ContainsKey(shaderId))
            {
                return;
            }
            var shaderWrapper = Singleton<ShaderMapper>.Instance.ShaderIDMap[shaderId];
            if (AttachTarget != null)
            {
                // Each target needs a Renderer component, since its material is used directly.
                shaderWrapper.ApplyShader(AttachTarget.GetComponent<Renderer>().material);
            }
            if (TargetRightHandWeapon != null)
            {
                shaderWrapper.ApplyShader(TargetRightHandWeapon.GetComponent<Renderer>().material);
            }
            if (TargetLeftHandWeapon != null)
            {
                shaderWrapper.ApplyShader(TargetLeftHandWeapon.GetComponent<Renderer>().material);
            }
        }

        public void Clear()
        {
        }
    }

}
