/*
 * Weapon part handler for ModelEle. Every method body is empty, WeaponId and WeaponType keep their
 * default 0, and both point lookups set their output to null.
 */
using UnityEngine;

namespace Engine
{
    public class ModelItemWeapon
    {
        // 销毁标记
        private bool _Release = false;
        // 角色模型服务
        private ModelEle _ModelEle;
        
        private int _WeaponId;
        private int _WeaponType;
        private string _Url;
        private PropsProxy _PropsProxy;

        public ModelItemWeapon(ModelEle modelEle)
        {
            
        }

        public void Reset()
        {
        }

        public void Release(bool cache)
        {
        }

        public void Update(float deltaTime)
        {
        }
        
        /// <summary>
        /// 更改武器
        /// </summary>
        public void ChangeWeapon(int weaponId)
        {
        }

        /// <summary>
        /// 更改武器握法
        /// </summary>
        public void ChangeWeaponHold(SKILL_GUN_HOLD_STATE holdType)
        {
            
        }

        private void LoadResource(int prefabId)
        {
        }
        
        public void SetDufaultShader()
        {
        }

        public void SetDeathShader(float rimPower)
        {
        }
        
        
        public ModelEle ModelEle
        {
            get { return _ModelEle; }
        }
        /// <summary>
        /// Read by ModelEle.WeaponId; nothing here assigns it, so it reads 0.
        /// </summary>
        public int WeaponId
        {
            get { return _WeaponId; }
        }
        public int WeaponType
        {
            get { return _WeaponType; }
        }
        /// <summary>
        /// ModelEle.GetFirePoint reaches this only after its own PropsProxy lookup finds nothing.
        /// </summary>
        public void GetFirePoint(string name, out Transform trans)
        {
            trans = null;
        }

        /// <summary>
        /// ModelEle.GetBuffPoint reaches this only after its own PropsProxy lookup finds nothing.
        /// </summary>
        public void GetBuffPoint(string name, out Transform trans)
        {
            trans = null;
        }
    }
}
