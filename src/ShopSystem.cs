/*
 * Drives the shop panel as one shared instance: it sets up the player avatar for fitting when the
 * panel is built, and shows the mall window on open. It also receives the server replies to buying
 * and saving outfits, and puts the lobby avatar back when the shop is hidden. Buy replies read the
 * purchase list kept in UIShopData. Each reply ends with UIShoppingMallWindow.CheckItem so the
 * item cells refresh after any change of ownership or equipment.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using Engine;
using DG.Tweening;
using Engine.Utility;
using LuaFramework;

//客户端shop系统(商店)
public class ShopSystem : BasePanel
{
	public UIShoppingMallWindow ui;

    /// <summary>
    /// Created on first access to Instance through the private constructor, so every caller shares
    /// one panel object.
    /// </summary>
    private static ShopSystem instance;
    private ShopSystem ()
    {
        base_name = "AvatarPanel";
    }
    public static ShopSystem Instance {
        get{ if(instance == null)
            {
                instance = new ShopSystem();
            }
            return instance; }
    }

    /// <summary>
    /// 被调用一次
    /// </summary>
    /// <param name="panel">Panel.</param>
    public override void InitPanel (RectTransform panel)
    {
        // Runs once per built panel; base setup must come first so the panel root exists before
        // the window component is fetched from it.
        base.InitPanel (panel);
        ui = panel.GetComponent<UIShoppingMallWindow> ();
		DataEntry.roleModel.InitAvatarForShop ();

		// Resets the avatar to its parent's origin so the shop camera frames it the same way each
		// time.
		MyAvatar.avatar.transform.localPosition = Vector3.zero;
		MyAvatar.avatar.transform.localRotation = Quaternion.identity;

		DataEntry.roleModel.ShowLoadingMask(false,"");
    }

    /// <summary>
    /// startUp 方法在UI界面开启的时候会被调用。作为UI界面开启时显示数据的方法。
    /// </summary>
    public override void startUp(object obj = null)
    {
		// Music starts before base.startUp, so it plays even while the panel content is still
		// being prepared.
		Engine.SoundManager.Instance.PlayMusicId("bgm3");

        base.startUp (obj);

		//将一次性的菜单都隐藏
		base_self.transform.Find("Popup_Info").gameObject.SetActive(false);
		base_self.transform.Find("Popup_Buy").gameObject.SetActive (false);

		// 初始化所展示的角色
		UIShopData.InitFittingAvatars(base_self.transform.Find("Content/Avatar/PlayerCamera/Model"));

		ui.Show ();
    }

    #region new ui callback
    /// <summary>
    /// Builds the sprite name with UIShopData.GetItemIcon and turns the image on, which may have
    /// been disabled while it had no sprite.
    /// </summary>
    public static void LoadItemIcon(Image icon, int id)
    {
        string asset = UIShopData.GetItemIcon(id);
        SpriteManager.SetImage(icon, asset);
        icon.enabled = true;
    }

    public void UpdateWeared() {
        ui.UpdateWeared();
    }

	/// <summary>
	/// Code 0 means success; any other code is treated as an error and turned into a message with
	/// GetMsgByCode.
	/// </summary>
	public void OnBuyItem(int code)
	{
        Debug.LogFormat("BuyItem >>>>> {0}", code);
        string tips = string.Empty + code;
        if (code == 0)
        {
            string msg = StringFilterUtil.GetMsgByMessageID(1035);

            tips = msg;

            // On success, every ID in the shared purchase list is added to the role's owned items,
            // then the list is saved for later use.
            var buyedItems = UIShopData.GetItemIDList();
            for (int i = 0; i < buyedItems.Count; ++i)
            {
               
                DataEntry.roleModel.AddAvatarItemByID(buyedItems[i]);
            }
            Debug.LogFormat("购买成功 >>>>> {0}", Utility.IntList2str(buyedItems));

            UIShoppingMessages.SaveBuyedItem();
            QuickTips.ShowGreenQuickTips(tips);
		}
		else
		{
            string errInfo = StringFilterUtil.GetMsgByCode(code);
            QuickTips.ShowRedQuickTips (errInfo);
		}
        // Runs on both success and failure so the cells' lock and cart markers match the current
        // ownership.
        UIShoppingMallWindow.CheckItem();
    }

    /// <summary>
    /// The loading mask is hidden first, on both outcomes, so a failed save does not leave the
    /// screen blocked.
    /// </summary>
    public void OnSaveAvatar(int code)
    {
        DataEntry.roleModel.ShowLoadingMask(false, string.Empty);
        if (code == 0)
        {
            List<int> items = MyAvatar.avatar.GetAllEquipedItems();
            // Only the slots listed in AvatarTable.AvatarPos are copied; each slot number is used
            // as an index into the equipped list, so that list must cover every listed slot.
            for (int i = 0; i < AvatarTable.AvatarPos.Length; ++i) {
                int pos = AvatarTable.AvatarPos[i];
                DataEntry.roleModel.ChangeAvatarItem(pos, items[pos]);
            }

            // 更新部件栏显示
            LuaFramework.LuaHelper.GetLuaManager().CallFunction("AvatarBagCtrl.InitAvatar");

            List<int> avatar = DataEntry.roleModel.GetAvatar();
            Debug.LogFormat("SaveAvatar @@@@@@@@@@@@@@@ {0}", Utility.IntList2str(avatar));

            string msg = StringFilterUtil.GetMsgByMessageID(129);
            QuickTips.ShowGreenQuickTips(msg);
		}
		else
		{
            string errInfo = StringFilterUtil.GetMsgByCode(code);
            QuickTips.ShowRedQuickTips (errInfo);
		}

        UIShoppingMallWindow.CheckItem();
    }
    #endregion

    /// <summary>
    /// StartListeners 的方法监听按钮事件
    /// </summary>
    public override void StartListeners()
    {
        base.StartListeners();
    }
    /// <summary>
    /// 移除当前所有监听函数
    /// </summary>
    public override void RemoveListeners()
    {
        base.RemoveListeners();
    }

	public void HideUI()
	{
		// The other-sex fitting model is removed even when the window was never set up.
		UIShopData.DestroyTempAvatar();
		if (null != ui)
		{
			ClosePanel();
			AvatarManager.Instance.Reposition(PlayerPostion.Lobby);
			if (MyAvatar.avatar)
			{
				// Moves the player's avatar back under the avatar manager, because the shop
				// parented it under its own model root.
				UnGfx.Attach(AvatarManager.Instance.transform, MyAvatar.avatar.transform);
				MyAvatar.avatar.gameObject.SetActive(true);
				MyAvatar.avatar.CanCombine = false;
				MyAvatar.avatar.transform.position = Vector3.zero;
				// Undoes any items tried on in the shop so the lobby shows what the player really
				// wears.
				ItemUtils.RestoreOriginalItems(MyAvatar.avatar);
			}
		}
	}
}
