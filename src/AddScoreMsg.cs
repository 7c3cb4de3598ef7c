// 加分飘字消息
public class AddScoreMsg
{
    /// <summary>
    /// Fields are public and start as 0, null and 0 until set.
    /// </summary>
    public int type = 0;
    public string msg = null;
    public int value = 0;
}
