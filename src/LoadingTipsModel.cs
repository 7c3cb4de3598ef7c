/// <summary>
/// Loading screen tips; the tips are shown by Lua, nothing in the client reads loadingTips_conf.
/// </summary>
public class LoadingTipsModel : BaseModel
{
    public void ParseConfig(string tableName, string errorTips)
    {
    }
}
