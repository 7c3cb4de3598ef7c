/*
 * A wear slot shows the icon of one item and marks it when that item has expired. Passing null
 * clears the slot.
 */
using UnityEngine;
using UnityEngine.UI;
using LuaFramework;
using Newtonsoft.Json;

public class ShopWearItem : MonoBehaviour {

	public Image icon;
    public int type;

    public DB_Item dbItem {
        get;
        private set;
    }

	// Initialization
	void Start () {
		// The icon stays hidden until SetItem gives it an item.
		icon.gameObject.SetActive (false);
	}

    public void SetItem(DB_Item dbItem) {

        this.dbItem = dbItem;

        // A null item both clears the stored dbItem and hides the icon, and the expired marker and
        // cell refresh are skipped.
        if (dbItem == null) {
            icon.gameObject.SetActive(false);
            return;
        }

        string name = string.Empty;
        string spriteName = string.Empty;

        name = dbItem.Name;
        spriteName = UIShopItem.get_item_icon_file_name(dbItem);

        LoadItemIcon(spriteName);

        transform.Find("Expired").gameObject.SetActive(DataEntry.roleModel.IsExpiredItem(dbItem.ID));

        // Makes the shop cells recheck their state after the slot changes.
        UIShoppingMallWindow.CheckItem();
    }

	private void LoadItemIcon(string asset)
	{
		icon.gameObject.SetActive(true);
		SpriteManager.SetImage (icon, asset);
        icon.enabled = true;
	}

    public void OnBtn() {
        // 新UI点击不再触发穿戴
    }
}
