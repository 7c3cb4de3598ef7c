/// <summary>
/// Download priorities (ResourceManager serves the higher first).
/// </summary>
public static class PriorityTable
{
    public enum ePriority
    {
        TICKMAX = ushort.MaxValue,
    }
}
