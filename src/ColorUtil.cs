using UnityEngine;

public static class ColorUtil
{
    /// <summary>
    /// 0xRRGGBBAA to a colour: 0x00FF00FF is opaque green.
    /// </summary>
    public static Color HexToColor(uint hex)
    {
        return new Color(((hex >> 24) & 0xFF) / 255f, ((hex >> 16) & 0xFF) / 255f, ((hex >> 8) & 0xFF) / 255f, (hex & 0xFF) / 255f);
    }
}
