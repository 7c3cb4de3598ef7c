/// <summary>
/// Attribute ids of an entity (AttrEle, 1 to 28), the ids RoleConst.ATTR_* and the server's attrs
/// use: 1 max HP, 2 HP, 7 speed, 8 level ... The other holders are the same ids as files from
/// other versions name them. OFF_CAMP and INVISIBLE are set by buffs and are not in the table.
/// </summary>
public struct RoleAttr
{
    public const int ATTR_BEGIN = 1;
    public const int ATTR_HP_MAX = RoleConst.ATTR_MAXHP;
    public const int ATTR_HP = RoleConst.ATTR_HP;
    public const int ATTR_MAX_POWER = RoleConst.ATTR_MAXPOWRE;
    public const int ATTR_POWER = RoleConst.ATTR_POWRE;
    public const int ATTR_MAX_TILI = RoleConst.ATTR_MAXTILI;
    public const int ATTR_TILI = RoleConst.ATTR_TILI;
    public const int ATTR_SPEED = RoleConst.ATTR_SPEED;
    public const int ATTR_LEVEL = RoleConst.ATTR_LV;
    public const int ATTR_EXP = RoleConst.ATTR_EXP;
    public const int ATTR_ARMOR_MAX = RoleConst.ATTR_ARMOR_MAX;
    public const int ATTR_ARMOR = RoleConst.ATTR_ARMOR;
    public const int ATTR_END = RoleConst.COUNT_ATTR;
    public const int ATTR_OFF_CAMP = 30;
    public const int ATTR_INVISIBLE = 31;
}

public struct RoleAttrType
{
    public const int maxHP = RoleConst.ATTR_MAXHP;
    public const int HP = RoleConst.ATTR_HP;
    public const int speed = RoleConst.ATTR_SPEED;
    public const int att = RoleConst.ATTR_ATT;
    public const int def = RoleConst.ATTR_DEF;
    /// <summary>
    /// Length of an array indexed by attribute id.
    /// </summary>
    public const int FinalAttrMaxCount = RoleConst.COUNT_ATTR + 1;
}

public struct BaseAttrType
{
    public const int MAX_LIFE = RoleConst.ATTR_MAXHP;
    public const int CUR_LIFE = RoleConst.ATTR_HP;
    public const int MOVE_SPEED = RoleConst.ATTR_SPEED;
    public const int ATT = RoleConst.ATTR_ATT;
    public const int DMG_DCTION = RoleConst.ATTR_DAM_DEC;
    public const int DMG_RDCTION = RoleConst.ATTR_DAM_INC;
    public const int DEF = RoleConst.ATTR_DEF;
    public const int CRIT = RoleConst.ATTR_CRIT;
    public const int CRIT_RESIST = RoleConst.ATTR_ANTI_CRIT;
    public const int POJI = RoleConst.ATTR_POJIA;
    public const int POJI_RESIST = RoleConst.ATTR_ANTI_POJI;
    public const int DMG_ADDITION = RoleConst.ATTR_DAM_ADDITION;
    public const int PHY_DEF = RoleConst.ATTR_ARMOR_MAX;
    public const int SPELL_DEF = RoleConst.ATTR_ARMOR;
    public const int BLOCK_RESIST = RoleConst.ATTR_HIT;
    public const int BLOCK = RoleConst.ATTR_BLOCK;
}

public enum PropertyDefine
{
    HP = RoleConst.ATTR_HP,
    moveSpeed = RoleConst.ATTR_SPEED,
    DAMAGE_MIN = RoleConst.ATTR_ATT,
    DAMAGE_AVERAGE = RoleConst.ATTR_DAM_ADDITION,
    /// <summary>
    /// The highest id.
    /// </summary>
    Number = RoleConst.COUNT_ATTR
}

public enum FinalAttr
{
    HP = RoleConst.ATTR_HP
}

public class EntityAttributes
{
    public struct eAttributeType
    {
        /// <summary>
        /// The run energy the server reports with a run start or stop.
        /// </summary>
        public const int CurSkill_moveSpeed = 32;
    }
}

public struct E_BaseAttr
{
    public const int HP = RoleConst.ATTR_HP;
}

public enum AttributeEnum
{
    MaxHp = RoleConst.ATTR_MAXHP,
    Hp = RoleConst.ATTR_HP
}
