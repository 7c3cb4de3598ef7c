/// <summary>
/// Attribute ids of the damage formula (SkillSettle, DamSettle): the letters are the columns of
/// the attribute sheet, the values the RoleConst ids the entities hold (AttrEle), and 1001-1004
/// the factor ids of RoleModel.GetAttrFactor.
/// </summary>
public static class AttrType
{
    public const int ATTR_A = RoleConst.ATTR_MAXHP;
    public const int ATTR_HP = RoleConst.ATTR_HP;
    public const int ATTR_C = RoleConst.ATTR_ATT;
    public const int ATTR_W = RoleConst.ATTR_DAM_DEC;
    public const int ATTR_Y = RoleConst.ATTR_DAM_INC;
    public const int ATTR_E = RoleConst.ATTR_DEF;
    public const int ATTR_G = RoleConst.ATTR_CRIT;
    public const int ATTR_I = RoleConst.ATTR_CRIT_DAM_INC;
    public const int ATTR_P = RoleConst.ATTR_POJIA;
    public const int ATTR_U = RoleConst.ATTR_PVP;
    public const int ATTR_X = RoleConst.ATTR_ANTI_PVP;
    public const int ATTR_V = RoleConst.ATTR_DAM_ADDITION;
    public const int ATTR_BUFF_ARMOR = RoleConst.ATTR_ARMOR;
    public const int ATTR_AB = RoleConst.ATTR_HIT;
    public const int ATTR_AC = RoleConst.ATTR_POJIA_DAM;
    public const int ATTR_AD = RoleConst.ATTR_BLOCK;
    public const int ATTR_DAMAGE_FACTOR1 = RoleConst.DAMAGE_FACTOR_1;
    public const int ATTR_DAMAGE_FACTOR2 = RoleConst.DAMAGE_FACTOR_2;
    public const int ATTR_DAMAGE_FACTOR3 = RoleConst.DAMAGE_FACTOR_3;
    public const int ATTR_DAMAGE_ARMOR_FACTOR = RoleConst.DAMAGE_FACTOR_ARMOR_DEC;
}
