//语言配置表
public class LocalizationVo : IConfig<int>
{
    public int id;
    public string desc;

    /// <summary>
    /// Returns id as this entry's int key under IConfig.
    /// </summary>
    public int GetKey()
    {
        return id;
    }
}
