/*
 * Handles the shop window's button callbacks: closing, switching avatars, restoring or randomizing
 * outfits, trying items on and off, filling UIShopData's pending item-ID list for give, demand and
 * buy actions, and sending buy and save requests through the Lua "Network" bridge as JSON. Most
 * handlers call UIShopData.ClearItemIDList first and then refill the list, so only the last
 * action's IDs stay pending. Handlers that reassemble the avatar show a loading mask and subscribe
 * a one-shot OnAssembled handler that removes itself and hides the mask. If the avatar is already
 * assembled once the change call returns, they unsubscribe and hide the mask at once. Most
 * handlers end with UIShoppingMallWindow.CheckItem() so the item list reflects the new state.
 */
using System;
using DG.Tweening;
using LuaFramework;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections.Generic;
using Random = UnityEngine.Random;
using Newtonsoft.Json;

public class UIShoppingMessages : MonoBehaviour
{
    /// <summary>
    /// Taken from the same GameObject in Start. OnBtnSex and OnBtnItemTitleItem check it for null;
    /// OnBtnWearItem and OnClickRemoveItem use it directly, so they need the UIShoppingMallWindow
    /// component to be present.
    /// </summary>
    private UIShoppingMallWindow m_ShopMallWin;

    public void Start()
    {
        m_ShopMallWin = gameObject.GetComponent<UIShoppingMallWindow>();
    }

    public void OnBtnClose()
    {
        ShopSystem.Instance.HideUI();
    }
    /// <summary>
    /// Restores the original outfit before hiding the shop, so try-on changes are dropped when
    /// leaving through this button.
    /// </summary>
    public void OnBtnChangeBaggage()
    {
        OnBtnRestore();
        ShopSystem.Instance.HideUI();
    }

    public void OnBtnSex()
    {
        // Switching is refused while the current avatar is still assembling; the handler only logs
        // a message and returns.
        if (!UIShopData.GetCurrentAvatar().beAssembled)
        {
            Debug.Log("切换中，请稍后...");
            return;
        }

        UIShopData.SwitchAvatar();

        if (m_ShopMallWin != null)
        {
            m_ShopMallWin.Show();
        }

        // By now GetCurrentAvatar returns the avatar that was switched to, which is placed at the
        // lobby position for slot 0.
        UIShopData.GetCurrentAvatar().transform.localPosition = AvatarTable.Instance.GetAvatarPos(0, PlayerPostion.Lobby);

        UIShoppingMallWindow.CheckItem();
    }

    public void OnBtnRestore()
    {
        var avatar = UIShopData.GetCurrentAvatar();
        var sex = avatar.GetPlayer().sex;

        // The mask is shown before the change starts and hidden by the OnAssembled handler once
        // assembly completes.
        DataEntry.roleModel.ShowLoadingMask(true, string.Empty);
        // Declared as null first so the anonymous method can refer to itself and unsubscribe,
        // which makes the handler fire only once.
        Action<Avatar> change = null;
        change = delegate(Avatar p)
        {
            p.OnAssembled -= change;
            DataEntry.roleModel.ShowLoadingMask(false, string.Empty);
        };
        avatar.OnAssembled += change;

        ItemUtils.RestoreOriginalItems(UIShopData.GetCurrentAvatar());

        // If the avatar is already assembled after the restore call, the handler is removed and
        // the mask hidden here, so hiding the mask does not depend on a later OnAssembled event.
        if (avatar.beAssembled)
        {
            avatar.OnAssembled -= change;
            DataEntry.roleModel.ShowLoadingMask(false, string.Empty);
        }

        UIShoppingMallWindow.CheckItem();
    }

    public void OnBtnRandom()
    {
        var avatar = UIShopData.GetCurrentAvatar();
        var sex = avatar.GetPlayer().sex;

        DataEntry.roleModel.ShowLoadingMask(true, string.Empty);

        Action<Avatar> change = null;
        change = delegate(Avatar p)
        {
            p.OnAssembled -= change;
            DataEntry.roleModel.ShowLoadingMask(false, string.Empty);
        };
        avatar.OnAssembled += change;

        List<DB_Item> items = new List<DB_Item>();
        // Only items that match the avatar's sex are candidates; the empty list made on the line
        // above is replaced by this result.
        items = AvatarTable.Instance.GetItemsBySex(sex);

        List<int> headItems = new List<int>();
        List<int> bodyItems = new List<int>();
        List<int> faceItems = new List<int>();
        List<int> hair01Items = new List<int>();
        List<int> hair02Items = new List<int>();
        List<int> earItems = new List<int>();
        List<int> pants01Items = new List<int>();
        List<int> pants02Items = new List<int>();

        // Sorts candidate IDs into buckets by slot Type (1, 2, 9, 11, 10, 14, 12, 3); null entries
        // and items of any other Type are skipped.
        foreach (var item in items)
        {
            if (item == null)
            {
                continue;
            }

            if (item.Type == 1)
            {
                headItems.Add(item.ID);
                continue;
            }
            if (item.Type == 2)
            {
                bodyItems.Add(item.ID);
                continue;
            }
            if (item.Type == 9)
            {
                faceItems.Add(item.ID);
                continue;
            }
            if (item.Type == 11)
            {
                pants01Items.Add(item.ID);
                continue;
            }
            if (item.Type == 10)
            {
                pants02Items.Add(item.ID);
                continue;
            }
            if (item.Type == 14)
            {
                hair01Items.Add(item.ID);
                continue;
            }
            if (item.Type == 12)
            {
                hair02Items.Add(item.ID);
                continue;
            }
            if (item.Type == 3)
            {
                earItems.Add(item.ID);
                continue;
            }
        }

        // Indexed by slot Type, so each random pick lands in the slot its Type names; for example
        // a pick from the Type 9 bucket goes to itemIDs[9]. Slots that are never assigned stay 0.
        int[] itemIDs = new int[17];

        int headID = Utility.GetRandom(headItems);
        itemIDs[1] = headID;
        itemIDs[2] = Utility.GetRandom(bodyItems);

        int faceID = Utility.GetRandom(faceItems);
        int body01 = Utility.GetRandom(hair01Items);
        int body02 = Utility.GetRandom(hair02Items);
        int hat = Utility.GetRandom(earItems);
        int pant01 = Utility.GetRandom(pants01Items);

        itemIDs[9] = faceID;
        itemIDs[14] = body01;
        itemIDs[12] = body02;
        itemIDs[3] = hat;
        itemIDs[11] = pant01;

        avatar.BatchLoadAvatars(itemIDs);

        headItems.Clear();
        bodyItems.Clear();
        faceItems.Clear();
        hair01Items.Clear();
        hair02Items.Clear();
        earItems.Clear();

        pants01Items.Clear();
        pants02Items.Clear();

        // Same immediate-assembly case as in OnBtnRestore: without this, the mask would wait for
        // an OnAssembled event.
        if (avatar.beAssembled)
        {
            avatar.OnAssembled -= change;
            DataEntry.roleModel.ShowLoadingMask(false, string.Empty);
        }

        UIShoppingMallWindow.CheckItem();
    }

    public void OnBtnGiveAllItem()
    {
        // Rebuilds the pending list from the fitted items. Zero entries are empty slots and are
        // skipped, and the list is then marked for giving.
        UIShopData.ClearItemIDList();
        Debug.Log("OnBtnGiveAllItem: " + Utility.IntList2str(UIShopData.GetFittingItems()));
        for (int i = 0; i < UIShopData.GetFittingItems().Count; i++)
        {
            int id = UIShopData.GetFittingItems()[i];
            if (id == 0)
            {
                continue;
            }
            UIShopData.AddItemID(id);
        }
        UIShopData.m_ItemButtonType = UIShopData.Item_Button.IB_GIVE;
    }

    public void OnBtnDemandAllItem()
    {
        // Same as OnBtnGiveAllItem except that the pending list is marked for demanding.
        UIShopData.ClearItemIDList();
        Debug.Log("OnBtnDemandAllItem: " + Utility.IntList2str(UIShopData.GetFittingItems()));
        for (int i = 0; i < UIShopData.GetFittingItems().Count; i++)
        {
            int id = UIShopData.GetFittingItems()[i];
            if (id == 0)
            {
                continue;
            }
            UIShopData.AddItemID(id);
        }
        UIShopData.m_ItemButtonType = UIShopData.Item_Button.IB_DEMAND;
    }

    /// <summary>
    /// Fills the reused Popup_Info panel for a worn item and then filters the shop list to the
    /// item's type. The filter step also runs when dbItem is null.
    /// </summary>
    public void OnBtnWearItem(ShopWearItem item)
    {
        if (item.dbItem != null)
        {
            Transform infoWin = transform.Find("Popup_Info");
            infoWin.gameObject.SetActive(true);
            // Name and Desc hold message IDs as text; int.Parse throws if either is not a number.
            infoWin.Find("Bg/Txt_Name").GetComponent<Text>().text = StringFilterUtil.GetMsgByMessageID(int.Parse(item.dbItem.Name));
            infoWin.Find("Bg_Cost/Txt_Cost").GetComponent<Text>().text = item.dbItem.goldcost.ToString();
            infoWin.Find("Txt_Desc").GetComponent<Text>().text = StringFilterUtil.GetMsgByMessageID(int.Parse(item.dbItem.Desc));
            Transform state = infoWin.Find("State");
            Button renew = infoWin.Find("Btn_Renew").GetComponent<Button>();
            renew.gameObject.SetActive(false);
            // State panel: an unowned item shows Off. For an owned item the expiry value chooses
            // the panel: -1 shows Expired with Renew, -2 or less shows Off, 0 shows On with the
            // term text but no Renew, and any positive value shows On with the term text and
            // Renew.
            if (!DataEntry.roleModel.HasAvatarItem(item.dbItem.Type, item.dbItem.ID))
            {
                state.Find("Off").gameObject.SetActive(true);
                state.Find("On").gameObject.SetActive(false);
                state.Find("Expired").gameObject.SetActive(false);
            }
            else
            {
                long time = DataEntry.roleModel.GetAvatarItemExpire(item.dbItem.ID);
                string timeString = UIShopData.GetAvatarItemExpireString(time);
                if (time == -1)
                {
                    state.Find("Off").gameObject.SetActive(false);
                    state.Find("On").gameObject.SetActive(false);
                    state.Find("Expired").gameObject.SetActive(true);
                    renew.gameObject.SetActive(true);
                }
                else if (time <= -2)
                {
                    state.Find("Off").gameObject.SetActive(true);
                    state.Find("On").gameObject.SetActive(false);
                    state.Find("Expired").gameObject.SetActive(false);
                }
                else if(time == 0)
                {
                    state.Find("Off").gameObject.SetActive(false);
                    state.Find("On").gameObject.SetActive(true);
                    state.Find("On/Txt_Term").GetComponent<Text>().text = timeString;
                    state.Find("Expired").gameObject.SetActive(false);
                }
                else
                {
                    state.Find("Off").gameObject.SetActive(false);
                    state.Find("On").gameObject.SetActive(true);
                    state.Find("On/Txt_Term").GetComponent<Text>().text = timeString;
                    state.Find("Expired").gameObject.SetActive(false);
                    renew.gameObject.SetActive(true);
                }
            }
            // The cost is shown only for an item that isn't owned and has unlocktype 0, the same
            // condition BuyItem requires before it sends a purchase.
            infoWin.Find("Bg_Cost").gameObject.SetActive(!DataEntry.roleModel.HasAvatarItem(item.dbItem.Type, item.dbItem.ID) && item.dbItem.unlocktype==0);
            // The popup and its button are reused, so old listeners are removed first. Otherwise
            // every opening would add one more renew callback.
            renew.onClick.RemoveAllListeners();
            renew.onClick.AddListener(() =>
                {
                    infoWin.gameObject.SetActive(false);
                    List<int> ids = new List<int>();
                    ids.Add(item.dbItem.ID);
                    // Hands the item to the Lua RenewCtrl.Show as a one-element ID list after
                    // closing the popup.
                    LuaHelper.GetLuaManager().CallFunction("RenewCtrl.Show", ids);
                });
        }
        m_ShopMallWin.SetShowFilter(item.type);
        UIShoppingMallWindow.CheckItem();
    }

    public void OnBtnWearClose()
    {
        Transform infoWin = transform.Find("Popup_Info");
        infoWin.gameObject.SetActive(false);
    }

    /// <summary>
    /// Sends a purchase request for a single item. Items with a nonzero unlocktype can't be bought
    /// here: they show the red tip for message 1073 and return before CheckItem runs.
    /// </summary>
    public void BuyItem(DB_Item dbShopItem)
    {
        Debug.Log("OnBtnBuyItem");
        UIShopData.ClearItemIDList();

        if (dbShopItem != null)
        {
            Debug.Log("item=========" + dbShopItem.ID);

            if (dbShopItem.unlocktype != 0)
            {
                string str = StringFilterUtil.GetMsgByMessageID(1073);
                QuickTips.ShowRedQuickTips(str);
                return;
            }

            UIShopData.AddItemID(dbShopItem.ID);
            // Position is the item's slot Type and skin_id its ID; the request always carries a
            // one-element JSON array.
            SkinInfo info = new SkinInfo{position = dbShopItem.Type, skin_id = dbShopItem.ID};
            var list = new List<SkinInfo>();
            list.Add(info);
            var json = JsonConvert.SerializeObject(list);
            Util.CallMethod("Network", "SendBuyRoleSkin", json);
            Debug.LogFormat("SendBuyRoleSkin >>> type {0}, id {1}, {2}", dbShopItem.Type, dbShopItem.ID, json);
        }
        UIShoppingMallWindow.CheckItem();
    }

    public void OnBtnCharge()
    {
        Debug.Log("OnBtnCharge");

        UIShoppingMallWindow.CheckItem();
    }

    public void OnBtnMainTitleItem(GameObject go)
    {
        Debug.Log("OnBtnMainTitleItem : " + go.name);

        UIShoppingMallWindow.CheckItem();
    }

    public void OnBtnItemTitleItem(GameObject go)
    {
        Debug.Log("OnBtnItemTitleItem : " + go.name);

        UIShopItemType itemTitle = go.GetComponent<UIShopItemType>();
        if (m_ShopMallWin != null && itemTitle != null)
        {
            // Switches the shop list to the category stored on the clicked title's UIShopItemType;
            // the call is skipped when either the window or that component is missing.
            m_ShopMallWin.ShowShopItem(itemTitle.titleType);
        }
        UIShoppingMallWindow.CheckItem();
    }

    public void OnClickRemoveItem()
    {
        Debug.Log("OnClickRemoveItem : " + m_ShopMallWin.m_ItemTitleIndex);

        Avatar scAvatar = UIShopData.GetCurrentAvatar();
        // Clears the slot the window currently has selected as its item title index.
        ItemUtils.RemoveItem(scAvatar, m_ShopMallWin.m_ItemTitleIndex);
        UIShoppingMallWindow.CheckItem();
    }

    /// <summary>
    /// Toggles an item on the current avatar. Clicking an item that differs from the one equipped
    /// in its slot puts it on, and clicking the equipped item again takes it off.
    /// </summary>
    public void OnClickShopItem(UIShopItem shopItem)
    {
        Avatar scAvatar = UIShopData.GetCurrentAvatar();
        // Captured before any change so the equipped ID of the clicked item's slot can be compared
        // with it below.
        var oldItems = scAvatar.GetAllEquipedItems();
        if (shopItem != null)
        {

            // A click on an item in its INTRO state only moves it to NORMAL and refreshes, so that
            // click does not try the item on.
            if (shopItem.state == UIShopItem.State.INTRO)
            {

                shopItem.state = UIShopItem.State.NORMAL;

                UIShoppingMallWindow.CheckItem();

                return;
            }

            DB_Item dbShopItem = shopItem.m_ShopItem;

            int nItemID = 0;
            // Every branch takes the item's own ID, so nItemID is always dbShopItem.ID.
            switch (shopItem.m_Type)
            {
                case UIShopItem.ShopItemType.SIT_BOY_TYPE:
                case UIShopItem.ShopItemType.SIT_GIRL_TYPE:
                case UIShopItem.ShopItemType.SIT_ASEXUAL_TYPE:
                case UIShopItem.ShopItemType.SIT_SUIT_TYPE:
                case UIShopItem.ShopItemType.SIT_PROP_TYPE:
                    nItemID = dbShopItem.ID;
                    break;
                default:
                    nItemID = dbShopItem.ID;
                    break;
            }
            // Prop items can't be worn; the click only refreshes the list.
            if (shopItem.m_Type == UIShopItem.ShopItemType.SIT_PROP_TYPE)
            {
                UIShoppingMallWindow.CheckItem();
                return;
            }
            DB_Item currItem = AvatarTable.Instance.GetItem(nItemID);

            // An item tied to one sex is ignored when it doesn't match the avatar's sex.
            if (ItemSex.IsSexual(currItem.Sex) && currItem.Sex != scAvatar.GetPlayer().sex)
            {
                UIShoppingMallWindow.CheckItem();
                return;
            }
            else
            {
                int[] newItems = scAvatar.GetPlayer().equips;
                // Types 100 and above are left alone; this check runs before oldItems is indexed
                // by Type.
                if (currItem.Type >= 100)
                {
                    UIShoppingMallWindow.CheckItem();
                    return;
                }
                Debug.Log(string.Format("OnClickShopItem >> new item: {0}, old item: {1}", currItem.ID, oldItems[currItem.Type]));
                DataEntry.roleModel.ShowLoadingMask(true, string.Empty);
                Action<Avatar> change = null;
                change = delegate(Avatar p)
                {
                    // The handler reacts only to this avatar, so assembly events from another
                    // avatar neither remove it nor hide the mask.
                    if (p == scAvatar)
                    {
                        p.OnAssembled -= change;
                        DataEntry.roleModel.ShowLoadingMask(false, string.Empty);
                        UIShoppingMallWindow.CheckItem();
                    }
                };
                scAvatar.OnAssembled += change;
                if (currItem.ID != oldItems[currItem.Type])
                {
                    ItemUtils.ChangeItem(scAvatar, currItem);
                }
                else
                {
                    // Clicking the worn item again takes it off: these slot types are removed from
                    // the avatar directly, and all other types go through ItemUtils.RemoveItem.
                    switch (currItem.Type)
                    {
                        case 2:
                        case 3:
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                        case 13:
                            {
                                Debug.Log("currItem.Type====" + currItem.Type);
                                scAvatar.RemoveAvatar(currItem.Type);
                                break;
                            }
                        default:
                            {
                                ItemUtils.RemoveItem(scAvatar, currItem.Type);
                                break;
                            }
                    }
                }
                // Covers a change that is already assembled when the call returns, as in
                // OnBtnRestore.
                if (scAvatar.beAssembled)
                {
                    scAvatar.OnAssembled -= change;
                    DataEntry.roleModel.ShowLoadingMask(false, string.Empty);
                }
            }
        }

        UIShoppingMallWindow.CheckItem();
    }

    /// <summary>
    /// Returns true when every element of rhs is found in lhs; an empty rhs gives true. For
    /// example, lhs [1,2,3] with rhs [2,2] gives true, and rhs [4] gives false.
    /// </summary>
    private bool ListContains(List<int> lhs,List<int> rhs)
    {
        foreach (var item in rhs)
        {
            if (!lhs.Contains(item))
            {
                return false;
            }
        }
        return true;
    }

    public void OnBtnGiveItem(GameObject go)
    {
        Debug.Log("OnBtnGiveItem");
        UIShopData.ClearItemIDList();

        // The ShopItem on the clicked object points to the item GameObject that holds the
        // UIShopItem with the database row.
        ShopItem shopItem = go.GetComponent<ShopItem>();
        if (shopItem != null)
        {
            UIShopItem uiShopItem = shopItem.GetItemGameObject().GetComponent<UIShopItem>();
            if (uiShopItem != null)
            {
                DB_Item dbShopItem = uiShopItem.m_ShopItem;

                List<int> avatarIDList = new List<int>();

                // Single boy, girl and prop items add their own ID, and a suit adds its parts
                // without duplicates. Any other type leaves the list empty, so nothing is added
                // and the button type is not changed.
                switch (uiShopItem.m_Type)
                {
                    case UIShopItem.ShopItemType.SIT_BOY_TYPE:
                    case UIShopItem.ShopItemType.SIT_GIRL_TYPE:
                    case UIShopItem.ShopItemType.SIT_PROP_TYPE:
                        if (!avatarIDList.Contains(dbShopItem.ID))
                        {
                            avatarIDList.Add(dbShopItem.ID);
                        }
                        break;
                    case UIShopItem.ShopItemType.SIT_SUIT_TYPE:
                        // The suit's parts come from the suit row looked up by ID, as a string
                        // turned into an int list by Utility.str2IntList.
                        DB_Item suitItem = AvatarTable.Instance.GetSuitItem(dbShopItem.ID);

                        List<int> suitItemList = Utility.str2IntList(suitItem.SuitEquips);

                        foreach (int itemID in suitItemList)
                        {
                            if (!avatarIDList.Contains(itemID))
                            {
                                avatarIDList.Add(itemID);
                            }
                        }
                        break;
                }

                if (avatarIDList.Count > 0)
                {
                    for (int i = 0; i < avatarIDList.Count; i++)
                    {
                        int itemID = avatarIDList[i];
                        UIShopData.AddItemID(itemID);
                    }
                    // The button's own type decides whether the pending IDs are given or demanded.
                    UIShopData.m_ItemButtonType = shopItem.m_ButtonType;
                }
            }
        }
    }

    public void OnBtnBuyItem(GameObject go)
    {
        Debug.Log("OnBtnBuyItem");
        UIShopData.ClearItemIDList();

        UIShopItem shopItem = go.GetComponent<UIShopItem>();
        if (shopItem != null && shopItem != null)
        {
            DB_Item dbShopItem = shopItem.m_ShopItem;
            Debug.Log("item=========" + dbShopItem.ID);

            // BuyItem clears the list again and checks unlocktype itself. The log line after it
            // runs even when BuyItem rejected the item.
            BuyItem(dbShopItem);
            Debug.LogFormat("SendBuyRoleSkin >>> type {0}, id {1}", dbShopItem.Type, dbShopItem.ID);
        }
        UIShoppingMallWindow.CheckItem();
    }
    
    public void OnBtnDesireItem(GameObject go)
    {
        Debug.Log("OnBtnDesireItem");

        ShopItem shopItem = go.GetComponent<ShopItem>();
        if (shopItem != null)
        {
            UIShopItem uiShopItem = shopItem.GetItemGameObject().GetComponent<UIShopItem>();
            if (uiShopItem != null)
            {
                List<int> collectItem = UIShopData.GetCollectItemIDList();
                // isCollect is true when the ID is not in the collect list, so the ID is removed
                // only when it is already collected.
                bool isCollect = collectItem.IndexOf(uiShopItem.m_ShopItem.ID) < 0;

                if (!isCollect)
                {
                    UIShopData.RemoveCollectItemID(uiShopItem.m_ShopItem.ID);

                }
                DB_Item dbShopItem = uiShopItem.m_ShopItem;
                Debug.Log("dbShopItem.MainType==="+dbShopItem.MainType+"/"+dbShopItem.ID);
            }
        }
    }

    public void OnDemandItem(GameObject go)
    {
        Debug.Log("OnDemandItem");

        UIShopData.ClearItemIDList();

        ShopItem shopItem = go.GetComponent<ShopItem>();
        if (shopItem != null)
        {
            UIShopItem uiShopItem = shopItem.GetItemGameObject().GetComponent<UIShopItem>();
            if (uiShopItem != null)
            {
                DB_Item dbShopItem = uiShopItem.m_ShopItem;

                List<int> avatarIDList = new List<int>();

                switch (uiShopItem.m_Type)
                {
                    case UIShopItem.ShopItemType.SIT_BOY_TYPE:
                    case UIShopItem.ShopItemType.SIT_GIRL_TYPE:
                    case UIShopItem.ShopItemType.SIT_PROP_TYPE:
                        if (!avatarIDList.Contains(dbShopItem.ID))
                        {
                            avatarIDList.Add(dbShopItem.ID);
                        }
                        break;
                    case UIShopItem.ShopItemType.SIT_SUIT_TYPE:
                        // Unlike OnBtnGiveItem, the suit's parts are read from the clicked row's
                        // own SuitEquips, with no GetSuitItem lookup.
                        List<int> suitItemList = Utility.str2IntList(dbShopItem.SuitEquips);

                        foreach (int itemID in suitItemList)
                        {
                            if (!avatarIDList.Contains(itemID))
                            {
                                avatarIDList.Add(itemID);
                            }
                        }
                        break;
                }

                if (avatarIDList.Count > 0)
                {
                    for (int i = 0; i < avatarIDList.Count; i++)
                    {
                        int itemID = avatarIDList[i];
                        UIShopData.AddItemID(itemID);
                    }
                    UIShopData.m_ItemButtonType = shopItem.m_ButtonType;
                }
            }
        }
    }

    public static void SaveBuyedItem()
    {
        // The bought items are read before ClearItemIDList runs.
        var items = UIShopData.GetBuyedItems();
        UIShopData.ClearItemIDList();

        if (items.Count > 0)
        {
            var json = JsonConvert.SerializeObject(items);
            Util.CallMethod("Network", "SendSaveRoleSkins", json);
            Debug.LogWarningFormat("SaveAvatar >>> {0}", json);
        }
        else
        {
            Debug.LogWarningFormat("SaveAvatar >>> 没有变更，不需要保存");
            DataEntry.roleModel.ShowLoadingMask(false, string.Empty);
        }
    }

    /// <summary>
    /// Saves the current look. Saving is blocked entirely if any equipped item has expired. Changed
    /// slots are then sorted into a save list and a buy list, and the buy list takes priority.
    /// </summary>
    public static void SaveAllItem()
    {
        var avatarNowItems = MyAvatar.avatar.GetAllEquipedItems();
        for (var i=0; i< avatarNowItems.Count; i++)
        {
            // Zero marks an empty slot and is never checked for expiry. A single expired item
            // shows the tip and stops the save before anything is read or sent.
            if (avatarNowItems[i]!=0 && DataEntry.roleModel.IsExpiredItem(avatarNowItems[i]))
            {
                QuickTips.ShowRedQuickTips("保存形象失败，当前形象含有过期时装，请续费或移除。");
                return;
            }
        }
        
        var items = UIShopData.GetChangedItems();
        UIShopData.ClearItemIDList();

        var list = new List<SkinInfo>();
        var items2 = AvatarTable.Instance.GetItems();
        var buyItems = new List<DB_Item>();

        bool hasExpire = false;
        foreach (var item in items)
        {
            // A nonzero position with skin_id 0 is a cleared slot and is saved without a table
            // lookup.
            if (item.position != 0 && item.skin_id == 0)
            {
                list.Add(item);
                continue;
            }

            var skinItem = AvatarTable.Instance.GetItem(item.skin_id);
            // An ID that is missing from the Avatar table is logged and left out of both lists.
            if (skinItem == null)
            {
                Debug.LogErrorFormat("SaveAvatar >>> Avatar配置表中不存在id为{0}的部件！！！", item.skin_id);
                continue;
            }

            // Owned items are saved, except in position 7. An owned position 7 item fails this
            // test and also fails the not-owned test below, so it goes into neither list.
            if (item.position != 7 && DataEntry.roleModel.HasAvatarItem(item.position, item.skin_id))
            {
                list.Add(item);
            }
            else
            {
                // Unowned items go to the cart, but only those with unlocktype 0 join the pending
                // purchase IDs.
                if (item.skin_id != 0 && !DataEntry.roleModel.HasAvatarItem(item.position, item.skin_id))
                {
                    buyItems.Add(skinItem);
                    if (skinItem.unlocktype == 0)
                    {
                        UIShopData.AddItemID(item.skin_id);
                    }
                }
            }
        }

        // When anything needs buying, only the cart opens and the owned changes in list are not
        // sent in this call. For example, one owned hat and one unowned shirt opens the cart with
        // the shirt and saves nothing.
        if (buyItems.Count > 0)
        {
            ShowBuyList(buyItems);
        }
        else if (list.Count > 0)
        {
            var json = JsonConvert.SerializeObject(list);
            Util.CallMethod("Network", "SendSaveRoleSkins", json);
            Debug.LogWarningFormat("SaveAvatar >>> {0}", json);
        }
        else
        {
            Debug.LogWarningFormat("SaveAvatar >>> 没有变更，不需要保存");
            DataEntry.roleModel.ShowLoadingMask(false, string.Empty);
        }

        if (hasExpire)
        {
            var str = StringFilterUtil.GetMsgByMessageID(1074);
            QuickTips.ShowRedQuickTips(str);
            return;
        }
    }

    public void OnBtnSaveAllItem()
    {
        SaveAllItem();
    }

    public static void ShowBuyList(List<DB_Item> buyList)
    {
        // Opens the shop's cart with the unowned items so they can be bought before saving.
        ShopSystem.Instance.ui.cart.Show(buyList);
        return;
    }
}
