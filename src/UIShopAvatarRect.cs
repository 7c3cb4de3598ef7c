/*
 * Rotates the shop's display avatar around its vertical axis as the pointer is dragged across this
 * area.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIShopAvatarRect : MonoBehaviour, IDragHandler
{
    public static Transform avatarTrans = null;

	void Start () {
        // Keeps any target already set if the player's avatar does not exist yet.
        avatarTrans = MyAvatar.avatar == null ? avatarTrans : MyAvatar.avatar.transform;
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Dragging right turns the model the other way, because the horizontal delta is negated.
        if(avatarTrans != null)
            avatarTrans.Rotate(new Vector3(0.0f, -eventData.delta.x, 0.0f));
    }
}
