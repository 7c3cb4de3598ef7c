/// <summary>
/// Scene camera triggers; nothing in the client reads cameraTrigger_conf.
/// </summary>
public class CameraTriggerModel : BaseModel
{
    public void ParseConfig(string tableName, string errorTips)
    {
    }
}
