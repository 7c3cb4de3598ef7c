/*
 * Shows a cart of chosen outfit items split into two scrolling grids: items that can be bought,
 * with their gold cost, and items that can't. Show fills the grids and writes the gold total into
 * the cart's Txt_Cost label. OnBtnBuy later reads that same label as the purchase amount for
 * logging, so Show must run first. Buying sends only the buyable items to the Lua network layer as
 * JSON.
 */
using System;
using System.Collections.Generic;
using Engine.Utility;
using LuaFramework;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

public class UIAvatarItemCart : MonoBehaviour {

    public Transform itemGo;
    public Transform grid;

    public Transform unableGo;
    public Transform unableGrid;

    /// <summary>
    /// Replaced by the list given to Show; OnBtnBuy reads it again, so it must not change between
    /// showing and buying.
    /// </summary>
    private List<DB_Item> buyList = new List<DB_Item>();

    public void Show(List<DB_Item> buyList) {
        Clear();
        this.buyList = buyList;

        gameObject.SetActive(true);
        Clear();

        int prices = 0;

        // Only items with the Buy unlock type add to the total. For example, buyable items costing
        // 300 and 500 plus one activity item give a total of 800, and the activity item goes into
        // the unable grid.
        for (int i = 0; i < buyList.Count; ++i) {
            DB_Item buyItem = buyList[i];

            if (buyItem.unlocktype == UIShopData.UnlockType.Buy) {
                // Each row is cloned from a template and activated, which lets Clear tell rows
                // apart from inactive children.
                Transform o = Instantiate(itemGo, grid, false);
                o.gameObject.SetActive(true);
                o.Find("Txt_Cost").GetComponent<Text>().text = buyItem.goldcost.ToString();
                var image = o.Find("Img_Avatar").GetComponent<Image>();
                ShopSystem.LoadItemIcon(image, buyItem.ID);

                prices += buyItem.goldcost;
            } else {
                Transform o = Instantiate(unableGo, unableGrid, false);
                o.gameObject.SetActive(true);
                var image = o.Find("Img_Avatar").GetComponent<Image>();
                ShopSystem.LoadItemIcon(image, buyItem.ID);
            }
        }
        // Scrolls both grids back to the start so a new cart never opens partway along.
        grid.GetComponentInParent<ScrollRect>().horizontalNormalizedPosition = 0;
        unableGrid.GetComponentInParent<ScrollRect>().horizontalNormalizedPosition = 0;

        transform.Find("Txt_Cost").GetComponent<Text>().text = prices.ToString();
    }

    public void OnBtnBuy() {

        List<SkinInfo> list = new List<SkinInfo>();
        for (int i = 0; i < buyList.Count; ++i) {
            DB_Item buyItem = buyList[i];
            // Same filter as Show, so the items sent match the ones whose costs were added up.
            if (buyItem.unlocktype == UIShopData.UnlockType.Buy) {
                SkinInfo info = new SkinInfo() {
                    position = buyItem.Type,
                    skin_id = buyItem.ID, 
                };
                list.Add(info);
            }
        }

        // With no buyable items, nothing is sent and the cart stays open.
        if (list.Count > 0) {
            string str = JsonConvert.SerializeObject(list);
            Debug.Log("SendBuyRoleSkin >> " + str);
            Util.CallMethod("Network", "SendBuyRoleSkin", str);
            Hide();
            string prices = transform.Find("Txt_Cost").GetComponent<Text>().text;
            // Parses the total written by Show; text that isn't a number makes double.Parse throw.
            double priceValue = double.Parse(prices);
            LuaFramework.NetworkManager.LogPurchase("buyskin", list.Count, priceValue);
        }
    }

    /// <summary>
    /// Only active children are destroyed, so inactive children stay in the grids; Destroy is
    /// deferred until the end of the frame, so child indexes don't shift inside these loops.
    /// </summary>
    private void Clear() {
        for (int i = 0; i < grid.childCount; ++i) {
            if (grid.GetChild(i).gameObject.activeSelf)
                Destroy(grid.GetChild(i).gameObject);
        }
        for (int i = 0; i < unableGrid.childCount; ++i) {
            if (unableGrid.GetChild(i).gameObject.activeSelf)
                Destroy(unableGrid.GetChild(i).gameObject);
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

}
