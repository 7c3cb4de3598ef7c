/*
 * Holds a shop item's button state and exposes the scene object it refers to.
 */
using UnityEngine;

//shop系统中道具对象

public class ShopItem : MonoBehaviour
{
	public GameObject m_ItemGameObject ;			// 本道具的InteractObject
	public UIShopData.Item_Button m_ButtonType = UIShopData.Item_Button.IB_GIVE;
	public GameObject GetItemGameObject()
	{
		return m_ItemGameObject ;
	}
}
