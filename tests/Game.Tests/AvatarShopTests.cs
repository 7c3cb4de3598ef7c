using System.Linq;
using System.Reflection;
using Engine;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The avatar shop (ShopSystem's "AvatarPanel") opened from the logged-in lobby as the code opens it; its
/// buttons were wired in the editor, so the tests call their handlers. No Lua script sends a purchase or a
/// save to the lobby, so the lobby's answer is given as the Lua script gives it: ShopSystem.OnBuyItem/OnSaveAvatar.
/// </summary>
public class AvatarShopTests
{
    static UIShoppingMallWindow Shop;
    static UIShoppingMessages Buttons => Shop.GetComponent<UIShoppingMessages>();

    static void Open()
    {
        ShopSystem.Instance.DestroyPanel();
        typeof(TipManager).GetField("m_TipManager", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Play.Start();
        Assert.True(Play.Until(() => GameTools.hasEnterGame));
        // The role's own outfit as the lobby's skin list gives it (Lua calls RoleModel.InitSkinData): the free face and clothes.
        DataEntry.roleModel.InitSkinData(4, 4001, "[{\"id\":4001,\"expire\":0}]");
        DataEntry.roleModel.InitSkinData(10, 10001, "[{\"id\":10001,\"expire\":0}]");
        // The bundle reader finds component types in loaded assemblies only (told to the lead): the grid's Assets.dll first.
        _ = typeof(InfinityGridLayoutGroup).Assembly;
        ShopSystem.Instance.load();
        Assert.True(Play.Until(() => ShopSystem.Instance.ui != null && UIShopData.GetCurrentAvatar() != null && UIShopData.GetCurrentAvatar().beAssembled));
        Shop = ShopSystem.Instance.ui;
        Play.Frames(2);
    }

    static UIShopItem[] Tab(string name)
    {
        Buttons.OnBtnItemTitleItem(Shop.transform.Find("Content/Closet/Toggle_Tab/" + name).gameObject);
        return Shop.dragPanel.Children.Select(c => c.GetComponent<UIShopItem>()).ToArray();
    }

    static Avatar Fitting => UIShopData.GetCurrentAvatar();

    static void Click(UIShopItem cell)
    {
        Buttons.OnClickShopItem(cell);
        Assert.True(Play.Until(() => Fitting.beAssembled));
        Play.Frames(2);
    }

    static bool Shows(Avatar avatar, string part) => avatar.GetComponentsInChildren<Transform>().Any(t => t.name.StartsWith(part));

    static string Tip => GameObject.Find("UGUIRootCanvas").transform.Find("UITipCanvas/tip/info").GetComponent<Text>().text;

    [Fact]
    public void AnItemOfTheTabIsTriedOnTheFittingAvatarAndTakenOff()
    {
        Open();
        UIShopItem[] cells = Tab("Toggle_Wing");
        Assert.True(cells[0].removeGo.activeSelf);
        Assert.Equal((9001, "800"), (cells[1].m_ShopItem.ID, cells[1].m_ItemPrice.text));
        Assert.False(cells[2].gameObject.activeSelf);
        Assert.Equal(Shop.transform.Find("Content/Avatar/PlayerCamera/Model"), Fitting.transform.parent);

        Click(cells[1]);
        Assert.Equal(9001, Fitting.GetEquipedItemID(9));
        Assert.True(Shows(Fitting, "wing_a"));
        Assert.True(cells[1].toggle.isOn);

        Click(cells[1]);
        Assert.Equal(0, Fitting.GetEquipedItemID(9));
        Assert.False(Shows(Fitting, "wing_a"));
    }

    [Fact]
    public void TakingOffClothesPutsTheRolesOwnBack()
    {
        Open();
        UIShopItem[] cells = Tab("Toggle_Clothes");
        Assert.Equal(new[] { 10001, 10002, 10003 }, cells.Take(3).Select(c => c.m_ShopItem.ID));
        Click(cells[1]);
        Assert.True(Shows(Fitting, "cloth_b") && !Shows(Fitting, "cloth_a"));
        Click(cells[1]);
        Assert.Equal(10001, Fitting.GetEquipedItemID(10));
        Assert.True(Shows(Fitting, "cloth_a") && !Shows(Fitting, "cloth_b"));
    }

    [Fact]
    public void APurchaseTheLobbyFindsUnaffordableIsRefusedWithItsMessage()
    {
        Open();
        UIShopItem[] cells = Tab("Toggle_Clothes");
        Buttons.BuyItem(cells[2].m_ShopItem);
        // The lobby's code for not enough gold.
        ShopSystem.Instance.OnBuyItem(401);
        Assert.Equal(HtmlUtil.StringDebugColor("金币不足", Color.red), Tip);
        Assert.False(DataEntry.roleModel.HasAvatarItem(10003));
    }

    [Fact]
    public void ABoughtAndSavedOutfitIsWornByTheRoleInAMatch()
    {
        Open();
        UIShopItem[] cells = Tab("Toggle_Clothes");
        Click(cells[1]);
        Buttons.BuyItem(cells[1].m_ShopItem);
        ShopSystem.Instance.OnBuyItem(0);
        Assert.True(DataEntry.roleModel.HasAvatarItem(10002));
        ShopSystem.Instance.OnSaveAvatar(0);
        Buttons.OnBtnClose();

        // A fresh program's setting (Play.Start leaves the last match's), and a room of the role alone (told to the lead).
        LuaFramework.AppConst.ROLEISEXIST = false;
        Servers.Battle.RoomSize = 1;
        try
        {
            DataEntry.loginModel.TryEnterFFA("hero");
            Assert.True(Play.Until(() => EntityMainRole.Instance.gameObject != null, 15));
        }
        finally
        {
            Servers.Battle.RoomSize = 2;
        }
        Avatar role = EntityMainRole.Instance.gameObject.GetComponent<Avatar>();
        Assert.True(Play.Until(() => role.beAssembled));
        Assert.Equal(10002, role.GetEquipedItemID(10));
        Assert.True(Shows(role, "cloth_b"));
    }
}
