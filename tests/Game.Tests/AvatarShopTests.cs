using System.Linq;
using System.Reflection;
using Engine;
using LuaFramework;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>
/// The avatar shop (ShopSystem's "AvatarPanel") opened from the logged-in lobby as the Lua lobby opens it, and
/// clicked through the listeners its view wires. No Lua script sends a purchase or a save to the lobby, so the
/// lobby's answer is given as the Lua script gives it: ShopSystem.OnBuyItem/OnSaveAvatar.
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
        LuaHelper.GetLuaManager().lua.DoString("ShopSystem.Instance:load()");
        Assert.True(Play.Until(() => ShopSystem.Instance.ui != null && UIShopData.GetCurrentAvatar() != null && UIShopData.GetCurrentAvatar().beAssembled));
        Shop = ShopSystem.Instance.ui;
        Play.Frames(2);
    }

    // A pointer click, as the Player gives it, on the control at that path in the shop.
    static void Press(string path)
    {
        Shop.transform.Find(path).GetComponent<IPointerClickHandler>().OnPointerClick(new PointerEventData(EventSystem.current));
    }

    static UIShopItem[] Tab(string name)
    {
        Press("Content/Closet/Toggle_Tab/" + name);
        Play.Frames(1);
        return Shop.dragPanel.Children.Select(c => c.GetComponent<UIShopItem>()).ToArray();
    }

    static Avatar Fitting => UIShopData.GetCurrentAvatar();

    static void Click(UIShopItem cell)
    {
        Press("Content/Closet/Scroll/Grid/" + cell.name);
        Assert.True(Play.Until(() => Fitting.beAssembled));
        Play.Frames(2);
    }

    static bool Shows(Avatar avatar, string part) => avatar.GetComponentsInChildren<Transform>().Any(t => t.name.StartsWith(part));

    [Fact]
    public void AnItemOfTheTabIsTriedOnTheFittingAvatarAndTakenOff()
    {
        Open();
        // It opens on the face tab, its cells filled.
        Assert.Equal(new[] { "脸型一", "脸型二" }, Shop.dragPanel.Children.Where(c => c.gameObject.activeSelf).Select(c => c.GetComponent<UIShopItem>().m_ItemName.text));
        UIShopItem[] cells = Tab("Toggle_Wing");
        Assert.True(cells[0].removeGo.activeSelf);
        Assert.Equal((9001, "800", "翅膀"), (cells[1].m_ShopItem.ID, cells[1].m_ItemPrice.text, cells[1].m_ItemName.text));
        Assert.False(cells[2].gameObject.activeSelf);
        Assert.Equal(Shop.transform.Find("Content/Avatar/PlayerCamera/Model"), Fitting.transform.parent);

        Click(cells[1]);
        Assert.Equal(9001, Fitting.GetEquipedItemID(9));
        Assert.True(Shows(Fitting, "wing_a"));
        Assert.True(cells[1].toggle.isOn);

        Click(cells[1]);
        Assert.Equal(0, Fitting.GetEquipedItemID(9));
        Assert.False(Shows(Fitting, "wing_a"));

        // Clothes taken off are not just removed: the role's own go back on (ItemUtils.RemoveItem).
        cells = Tab("Toggle_Clothes");
        Click(cells[1]);
        Assert.True(Shows(Fitting, "cloth_b") && !Shows(Fitting, "cloth_a"));
        Click(cells[1]);
        Assert.Equal(10001, Fitting.GetEquipedItemID(10));
        Assert.True(Shows(Fitting, "cloth_a") && !Shows(Fitting, "cloth_b"));
    }

    [Fact]
    public void TheLobbysAnswerToTheCartsPurchaseAddsItsItemsToTheRole()
    {
        Open();
        // The lobby's answer, as the Lua Network module hands it on.
        LuaHelper.GetLuaManager().lua.DoString("Network = { SendBuyRoleSkin = function(json) ShopSystem.Instance:OnBuyItem(0) end }");
        Click(Tab("Toggle_Clothes")[1]);
        Press("Content/Avatar/Btn_Save");
        Assert.True(Shop.cart.gameObject.activeSelf);
        Press("Popup_Buy/Btn_Buy");
        Assert.True(DataEntry.roleModel.HasAvatarItem(10002));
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

        // A fresh program's setting (Play.Start leaves the last match's), and a room of the role alone.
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
