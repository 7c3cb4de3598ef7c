/*
 * An expandable category tab: when its toggle turns on, it fills a grid with one sub-tab for each
 * entry of its title type from the shop table, and when it turns off, it removes them. The first
 * sub-tab is switched on and the window is told to show shop items. Open needs the parent window
 * that Start looks up.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIShopItemGroup : UIShopItemType {

    public Transform gridTransform;
    public GameObject childGo;

    public List<UIShopItemType> children = new List<UIShopItemType>();

    private UIShoppingMallWindow window;

    void Start() {
        window = GetComponentInParent<UIShoppingMallWindow>();
    }
    
    public void Open() {
        Clear();

        window.ShowItemTitleItem(titleType);

        // Looks up subcategories for table group 2 under this tab's title type.
        List<DB_ShopItemType> list = AvatarTable.Instance.GetShopItemTypes(2, titleType);
        int i = 0;
        foreach (var item in list) {
            GameObject newGo = Utility.Instantiate(childGo, gridTransform);
            newGo.SetActive(true);
            // Clones are named after the group with the subtype as four digits, for example group
            // "Tops" with subtype 7 becomes "Tops_0007".
            newGo.name = gameObject.name + "_" + string.Format("{0:0000}", item.SubType);

            var script = newGo.GetComponent<UIShopItemType>();
            // A clone without the sub-tab script is destroyed and skipped, and the counter doesn't
            // advance.
            if (script == null) {
                Destroy(newGo);
                continue;
            }

            var toggle = script.gameObject.GetComponent<Toggle>();

            script.titleType = item.SubType;
            script.SetTypeName(item.Desc);
            // Depth falls with position: 99 for the first sub-tab, 98 for the next.
            script.SetSpriteDepth(99 - i);

            children.Add(script);

            if(i == 0)
                script.SetToggleActive(true);

            ++i;
        }

        window.ShowShopItem(50);

        StartCoroutine(RepositionCoroutine(gridTransform));
    }

    public void Close() {
        Clear();
        StartCoroutine(RepositionCoroutine(gridTransform));
    }

    public void Clear() {
        // Destroys the sub-tab objects and forgets them, so a second Open does not duplicate them.
        foreach(var item in children) {
            Destroy(item.gameObject);
        }
        children.Clear();
    }

    private IEnumerator RepositionCoroutine(Transform trans) {
        yield return 0;
    }

    /// <summary>
    /// Follows the toggle's current value, opening when on and clearing when off.
    /// </summary>
    public void OnChange() {

        Debug.Log(gameObject.name + ".OnChange: " + m_Toggle.isOn);
        if (m_Toggle.isOn) {
            Open();
        } else {
            Close();
        }
    }
}
