/*
 * Exposes a shopping mall window and an avatar cart for other code to set; Start and Close do
 * nothing.
 */
using UnityEngine;

public class ShopWindow : MonoBehaviour
{

    public UIShoppingMallWindow m_ShoppingMallWindow;
	public UIAvatarItemCart cart;

    // Use this for initialization
    public void Start()
    {

    }

    internal void Close()
    {
        
    }
}
