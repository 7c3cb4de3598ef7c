/// <summary>
/// Static read-only name strings for UI panels such as role, skill, shop and stage-select screens;
/// the constructor does nothing.
/// </summary>
public class UIName
{
    public UIName()
    {
    }

    public static readonly string UI_C_ROLE = "UICRole";
    public static readonly string UI_C_TUJIAN = "UICTuJian";
    public static readonly string UI_C_SKILL = "UISkillShowPanel";
    public static readonly string UI_C_Attr = "UIPartnerAttrPanel";

    
    public static readonly string UI_STAGE_SELECT = "UIStageSelect";

    public static readonly string UI_SHOP = "UIShop";
    public static readonly string UI_SHOP_TIPS = "UIShopItemTip2";

}
