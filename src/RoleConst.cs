/// <summary>
/// Holds integer codes for role attribute slots, auto-fight modes, damage factor identifiers and
/// equipment slots, grouped by the comment headers.
/// </summary>
public class RoleConst
{
	/// <summary>
	/// The attribute ids declared below run from 1 through 29.
	/// </summary>
	public const int COUNT_ATTR = 28;
	//基础属性
	public const int ATTR_MAXHP = 1;
	public const int ATTR_HP = 2;
	public const int ATTR_MAXPOWRE = 3;
	public const int ATTR_POWRE = 4;
	public const int ATTR_MAXTILI = 5;
	public const int ATTR_TILI = 6;
	public const int ATTR_SPEED = 7;
	public const int ATTR_LV = 8;
	public const int ATTR_EXP = 9;

	//神魂属性
	public const int ATTR_ATT = 10;
	public const int ATTR_DAM_DEC = 11;
	public const int ATTR_DAM_INC = 12;
	public const int ATTR_DEF = 13;
	public const int ATTR_CRIT = 14;
	public const int ATTR_ANTI_CRIT = 15;
	public const int ATTR_CRIT_DAM_INC = 16;
	public const int ATTR_CRIT_DAM_DEC = 17;
	public const int ATTR_POJIA = 18;
	public const int ATTR_ANTI_POJI = 19;
	public const int ATTR_PVP = 20;
	public const int ATTR_ANTI_PVP = 21;
	public const int ATTR_DAM_ADDITION = 22;
	public const int ATTR_LUCK = 23;
	public const int ATTR_ANGRY = 24;
    public const int ATTR_ARMOR_MAX = 25;
	public const int ATTR_ARMOR = 26;
	public const int ATTR_HIT = 27;
	public const int ATTR_POJIA_DAM = 28;
	public const int ATTR_BLOCK = 29;

    /// <summary>
    /// Auto-fight modes with explicit values 0, 1 and 2, with 0 turning auto-fight off.
    /// </summary>
    public enum AUTO_FIGHT_STATE{
		DISABLE = 0,
		AUTO_FIRE = 1,
		AUTO_FULL = 2
	}

	/// <summary>
	/// Damage factor ids reuse the values 1001 to 1004 that the equipment slots below also use, so
	/// a bare number does not show which group it belongs to.
	/// </summary>
	public const int DAMAGE_FACTOR_1 = 1001;
	public const int DAMAGE_FACTOR_2 = 1002;
	public const int DAMAGE_FACTOR_3 = 1003;
	public const int DAMAGE_FACTOR_ARMOR_DEC = 1004;

    /// <summary>
    /// Equipment slot codes run consecutively from 1001 for the weapon to 1010 for the wing.
    /// </summary>
    public const int EQUIP_WEAPON = 1001;
	public const int EQUIP_HEAD = 1002;
	public const int EQUIP_HAND = 1003;
	public const int EQUIP_FASHION = 1004;
	public const int EQUIP_SHOES = 1005;
	public const int EQUIP_EAR = 1006;
	public const int EQUIP_NECK = 1007;
	public const int EQUIP_RING = 1008;
	public const int EQUIP_ENERGY = 1009;
	public const int EQUIP_WING = 1010;
}
