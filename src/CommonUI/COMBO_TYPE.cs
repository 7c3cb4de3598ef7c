namespace CommonUI
{
    /// <summary>
    /// How a ComboList opens: TWEEN_DOWN slides the list down below the selected item.
    /// </summary>
    public enum COMBO_TYPE
    {
        TWEEN_DOWN,
    }
}
