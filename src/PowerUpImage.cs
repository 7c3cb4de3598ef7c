/// <summary>
/// The battle score popup: a rise shows as a green tip with the gain, e.g. 1200 to 1350 as "战力+150".
/// </summary>
public class PowerUpImage
{
    public static void ShowPowerUp(int before, int after)
    {
        if (after > before)
        {
            QuickTips.ShowGreenQuickTips("战力+" + (after - before));
        }
    }
}
