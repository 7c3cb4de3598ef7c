/// <summary>
/// Member properties read like attributes (EntityBase.GetRealFinalAttrAsInt) beyond the attribute
/// table (RoleAttr, up to ATTR_INVISIBLE 31). The table has no slot for them, so they read 0.
/// </summary>
public static class MemberProp
{
    public const int COLLECT_TYPE = 32;
}
