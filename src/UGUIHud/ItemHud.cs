using UnityEngine;
using UnityEngine.UI;

namespace UGUIHud
{
    /// <summary>
    /// Label over a dropped item, a copy of the HUD canvas's ItemHudTemplate showing the item's Icon.
    /// It is not pooled: recycling destroys it.
    /// </summary>
    public class ItemHud : Hud
    {
        private Image m_imgIcon;

        public ItemHud(GameObject template, GameObject targetObj, float altitude, int itemId)
        {
            Bind(template, targetObj.transform, altitude, "ItemHud_" + itemId);
            m_imgIcon = HudBarTrans.Find("Icon").GetComponent<Image>();
            SpriteManager.GetInstance().SetCachedImage(m_imgIcon, "Item_" + itemId);
        }

        public override bool Grey
        {
            set { m_imgIcon.color = value ? Color.gray : Color.white; }
        }

        public override void Recycle()
        {
            Destory();
        }
    }
}
