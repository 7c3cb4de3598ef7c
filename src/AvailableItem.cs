/// <summary>
/// An item waiting in AvailableItemTips' queue, with its callbacks.
/// </summary>
public class AvailableItem
{
    public int ItemId;
    public int Stack;
    public string tip;
    public AvailableItemTips.AVAILABLE_ITEM_CLICK_CALLBACK ClickCallback;
    public AvailableItemTips.AVAILABLE_ITEM_CLICK_CALLBACK CloseCallback;
    public object ClickCallbackParam;
}
