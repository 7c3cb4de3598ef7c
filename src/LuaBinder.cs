/*
 * Bind opens the global module and registers the top-level wraps. It then opens a named module for
 * each namespace, registers that namespace's wraps and closes it again. Lua sees each namespace as
 * a nested table, with System.Collections.Generic three levels deep. Every BeginModule must be
 * matched by an EndModule in reverse order, or later registrations land in the wrong table.
 */
using LuaInterface;

/// <summary>
/// Registers every generated wrap with the Lua state, each in the module of its namespace.
/// </summary>
public static class LuaBinder
{
    public static void Bind(LuaState L)
    {
        // null opens the global module. It stays open until the final EndModule.
        L.BeginModule(null);
        AvatarInfoWrap.Register(L);
        AvatarWrap.Register(L);
        BaseModelWrap.Register(L);
        BasePanelWrap.Register(L);
        BaseWrap.Register(L);
        DataEntryWrap.Register(L);
        DefaultUIWrap.Register(L);
        DoTweenForLuaWrap.Register(L);
        GameConfigWrap.Register(L);
        ItemUtilsWrap.Register(L);
        LoginModelWrap.Register(L);
        RoleModelWrap.Register(L);
        ShopSystemWrap.Register(L);
        SpriteManagerWrap.Register(L);
        StringFilterUtilWrap.Register(L);
        UIShopAvatarRectWrap.Register(L);
        UIShopDataWrap.Register(L);
        UIShoppingMallWindowWrap.Register(L);
        ViewWrap.Register(L);
        L.BeginModule("UnityEngine");
        UnityEngine_AnimationBlendModeWrap.Register(L);
        UnityEngine_WrapModeWrap.Register(L);
        L.EndModule();
        L.BeginModule("UGUIExtend");
        UGUIExtend_UGUIEventTypeWrap.Register(L);
        L.EndModule();
        L.BeginModule("Engine");
        Engine_PluginToolWrap.Register(L);
        Engine_SoundManagerWrap.Register(L);
        L.EndModule();
        // Three nested modules. The four EndModule calls that follow close Generic, Collections,
        // System and then the global module.
        L.BeginModule("System");
        L.BeginModule("Collections");
        L.BeginModule("Generic");
        System_Collections_Generic_List_UnityEngine_UI_Dropdown_OptionDataWrap.Register(L);
        System_Collections_Generic_List_intWrap.Register(L);
        L.EndModule();
        L.EndModule();
        L.EndModule();
        L.EndModule();
    }
}
