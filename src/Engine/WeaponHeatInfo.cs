namespace Engine
{
    /// <summary>
    /// Heat bar state sent to the battle UI (C2C_BATTLE_WEAPON_HEAT_BAR_STATE).
    /// </summary>
    public struct WeaponHeatInfo
    {
        public bool IsOverHeat;
        public float CurrentHeatRate;
        public bool IsPrimary;
    }

    /// <summary>
    /// Heat after a shot (C2C_BATTLE_WEAPON_HEAT_CHANGE); weaponType 0 is the held weapon.
    /// </summary>
    public struct WeaponHeatData
    {
        public float heatRate;
        public int weaponType;
    }
}
