/// <summary>
/// Text colour indexes: "#L" + index in a string takes that colour (ColorManager.GetColorString), so
/// the values run 0 to 13 without gaps.
/// </summary>
public enum STR_COLOR_TYPE
{
    STRCLR_RED = 0,
    STRCLR_WHITE,
    STRCLR_GREEN,
    STRCLR_BLUE,
    STRCLR_PURPLE,
    STRCLR_ORANGE,
    STRCLR_SCARLET,
    STRCLR_YELLOW,
    STRCLR_BROWN,
    STRCLR_GREENEX,
    STRCLR_BLUEEX,
    STRCLR_PURPLEEX,
    STRCLR_REDEX,
    STRCLR_ORANGEEX,
}
