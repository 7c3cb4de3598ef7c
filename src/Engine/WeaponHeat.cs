/*
 * Tracks the heat of one weapon held by an entity. Each HeatUp adds a fixed amount, and reaching
 * the configured maximum clamps the heat and sets overheat. CoolDown lowers the heat in
 * 0.33-second steps, but only after a gap since the last heat-up. The heat ratio also drives the
 * _Heat and _Brightness floats of the material on WeaponObj. For a main-role holder, changes go
 * out as GameDispatcher events for the heat bar; for an EntityPlayer holder, overheat begins
 * action 6 and cooling to zero ends it.
 */
using UnityEngine;

namespace Engine
{
    public class WeaponHeat
    {
        /// <summary>
        /// Set when heat reaches the maximum and cleared only when CoolDown brings heat back to
        /// zero, so the weapon stays overheated through the whole cool-down.
        /// </summary>
        bool m_bIsOverHeat;

        float m_fCurrentHeat;
        float m_fMaxiumHeat;

        float m_fCoolDownSpd;
        float m_fHeatUpSpd;

        float m_fMaxHeatEffect;
        float m_fMaxBrightness;

        /// <summary>
        /// Heat ratio shown by the shader; HeatUp resets it to the true ratio, and
        /// UpdateShaderParam lowers it every frame so the glow fades smoothly between the stepped
        /// heat drops.
        /// </summary>
        float m_fEffectRate;

        float m_fLastCoolDown;

        float m_fHeatEffectRange;
        float m_fBrightnessRange;
        float m_fCurrentHeatEffect;
        float m_fCurrentBrightness;

        EntityBase m_WeaponHolder;
        GameObject m_WeaponObj;
        Material m_WeaponMat;

        int m_iWeaponId;

        /// <summary>
        /// Time.time of the last heat-up, recorded only for the main role; cooling waits until more
        /// than m_fCoolDownGap seconds have passed since it.
        /// </summary>
        float m_fLastHeatUpTime;
        float m_fCoolDownGap;

        public WeaponHeat(int weaponId, EntityBase entity)
        {
            WeaponVo weaponInfo = DataEntry.weaponModel.GetWeaponConfig(weaponId);

            m_fMaxiumHeat = weaponInfo.maxiumHeat;
            m_fCoolDownSpd = weaponInfo.coolDownSpd;
            m_fHeatUpSpd = weaponInfo.heatUpSpd;
            m_fMaxHeatEffect = weaponInfo.maxHeatEffect;
            m_fMaxBrightness = weaponInfo.maxBrightness;
            m_fCoolDownGap = weaponInfo.coolDownGap;

            m_fHeatEffectRange = m_fMaxHeatEffect;
            // Brightness is 1 when cold and m_fMaxBrightness at full heat, so only the part above
            // 1 scales with heat.
            m_fBrightnessRange = m_fMaxBrightness - 1;

            m_fCurrentHeat = 0;

            m_fLastCoolDown = 0;
            m_fLastHeatUpTime = 0;

            m_iWeaponId = weaponId;
            m_WeaponHolder = entity;
        }

        public bool OverHeat
        {
            get { return m_bIsOverHeat; }
        }

        public float HeatRate
        {
            get { return m_fCurrentHeat / m_fMaxiumHeat; }
        }

        public float CoolDownSpd
        {
            // Cool-down speed as a fraction of maximum heat per second, on the same scale as
            // HeatRate; 20 heat per second on a maximum of 100 gives 0.2.
            get { return m_fCoolDownSpd / m_fMaxiumHeat; }
        }

        WeaponHeatData weaponHeatData;

        public GameObject WeaponObj
        {
            get
            {
                return m_WeaponObj;
            }
            set
            {
                m_WeaponObj = value;

                if (m_WeaponObj != null)
                {
                    // Renderer.material gives this renderer its own material instance, so the
                    // float changes below touch only this weapon.
                    m_WeaponMat = m_WeaponObj.GetComponent<Renderer>().material;
                    
                    m_fCurrentHeatEffect = 0;

                    m_fCurrentBrightness = 1;
                    m_WeaponMat.SetFloat("_Brightness", m_fCurrentBrightness);
                    m_WeaponMat.SetFloat("_Heat", m_fCurrentHeatEffect);
                }
                else
                {
                    m_WeaponMat = null;
                }
            }
        }

        public void HeatUp()
        {
            // With a maximum of 100 and m_fHeatUpSpd of 10, the tenth call reaches the maximum and
            // enters the overheat branch below.
            m_fCurrentHeat += m_fHeatUpSpd;
            m_fEffectRate = HeatRate;

            if (m_WeaponHolder is EntityMainRole)
            {
                m_fLastHeatUpTime = Time.time;
                GameDispatcher.Dispatch(CSharpGameEvent.C2C_BATTLE_WEAPON_COOLDOWN_PAUSE);

                weaponHeatData.heatRate = m_fCurrentHeat / m_fMaxiumHeat;

                // A weapon with a model in WeaponObj is reported as type 0, and as primary in the
                // heat-bar event; one without a model as type 1 and not primary.
                if(m_WeaponObj != null)
                {
                    weaponHeatData.weaponType = 0;
                }
                else
                {
                    weaponHeatData.weaponType = 1;
                }
                GameDispatcher.Dispatch<object>(CSharpGameEvent.C2C_BATTLE_WEAPON_HEAT_CHANGE, weaponHeatData);
            }
            
            if (m_fCurrentHeat >= m_fMaxiumHeat)
            {
                m_fCurrentHeat = m_fMaxiumHeat;
                m_bIsOverHeat = true;

                if (m_WeaponHolder is EntityMainRole)
                {
                    // Backdating the last heat-up by the full gap lets CoolDown start lowering
                    // heat almost at once instead of waiting another gap.
                    m_fLastHeatUpTime = Time.time - m_fCoolDownGap;
                    GameDispatcher.Dispatch(CSharpGameEvent.C2C_BATTLE_WEAPON_COOLDOWN_START);

                    WeaponHeatInfo info;
                    info.IsOverHeat = m_bIsOverHeat;
                    info.CurrentHeatRate = m_fCurrentHeat / m_fMaxiumHeat;
                    if (m_WeaponObj != null)
                    {
                        info.IsPrimary = true;
                    }
                    else
                    {
                        info.IsPrimary = false;
                    }
                    GameDispatcher.Dispatch<object>(CSharpGameEvent.C2C_BATTLE_WEAPON_HEAT_BAR_STATE, info);
                }

                if (m_WeaponHolder as EntityPlayer != null)
                {
                    (m_WeaponHolder as EntityPlayer).ActionBegin_Const(6, true);
                }
            }

            UpdateShaderParam(0);
        }

        void CoolDown(float dt)
        {
            if (Time.time - m_fLastHeatUpTime > m_fCoolDownGap)
            {
                m_fLastCoolDown += dt;

                // Heat drops in steps: with 0.1-second frames and m_fCoolDownSpd of 30, the fourth
                // frame brings 0.4 seconds and removes 12 heat at once.
                if (m_fLastCoolDown >= 0.33f)
                {
                    m_fCurrentHeat -= m_fLastCoolDown * m_fCoolDownSpd;

                    if (m_WeaponHolder is EntityMainRole)
                    {
                        if (m_WeaponObj != null)
                        {
                            GameDispatcher.Dispatch(CSharpGameEvent.C2C_BATTLE_WEAPON_COOLDOWN_START);
                        }
                    }

                    // Overheat ends only at zero heat; the heat-bar event and ending action 6
                    // happen once, on the step that clears the flag.
                    if (m_fCurrentHeat <= 0)
                    {
                        m_fCurrentHeat = 0;

                        if (m_bIsOverHeat)
                        {
                            if (m_WeaponHolder is EntityMainRole)
                            {
                                WeaponHeatInfo info;
                                info.IsOverHeat = false;
                                if (m_WeaponObj != null)
                                {
                                    info.IsPrimary = true;
                                }
                                else
                                {
                                    info.IsPrimary = false;
                                }

                                info.CurrentHeatRate = m_fCurrentHeat / m_fMaxiumHeat;

                                GameDispatcher.Dispatch<object>(CSharpGameEvent.C2C_BATTLE_WEAPON_HEAT_BAR_STATE, info);
                            }
                            if (m_WeaponHolder as EntityPlayer != null)
                            {
                                (m_WeaponHolder as EntityPlayer).ActionEnd_Const(6);
                            }
                        }
                        m_bIsOverHeat = false;
                    }

                    m_fLastCoolDown = 0;
                }

                if (m_fCurrentHeat > 0)
                {
                    UpdateShaderParam(dt);
                }
            }
        }

        void UpdateShaderParam(float dt)
        {
            // For example a ratio of 0.5, CoolDownSpd of 0.2 and dt of 0.5 leaves 0.4; with
            // m_fMaxBrightness of 3, brightness becomes 0.4 times 2 plus 1, or 1.8.
            m_fEffectRate -= dt * CoolDownSpd;

            m_fCurrentHeatEffect = m_fEffectRate * m_fHeatEffectRange;
            m_fCurrentBrightness = m_fEffectRate * m_fBrightnessRange + 1;

            if (m_WeaponObj != null && m_WeaponMat != null)
            {
                m_WeaponMat.SetFloat("_Brightness", m_fCurrentBrightness);
                m_WeaponMat.SetFloat("_Heat", m_fCurrentHeatEffect);
            }
        }

        public void SetHoldHide(bool b)
        {
            if (WeaponObj != null && m_WeaponMat != null)
            {
                m_WeaponMat.SetFloat("_Hide", b ? 1 : 0);
            }
        }

        public void Clear()
        {
            WeaponObj = null;
        }
    }
}
