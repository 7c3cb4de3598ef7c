namespace Buff
{
    /// <summary>
    /// What a buff's tree is run for: put on (Init), the frame timer, any buff of the owner on or
    /// off, the owner hitting (Hit) or being hit (Hited).
    /// </summary>
    public enum BuffEvent
    {
        Init,
        Timer,
        BuffOn,
        BuffOff,
        Hit,
        Hited,
    }
}
