using System.Collections.Generic;
/// <summary>
/// 声音模块的数据层
/// </summary>
public class SoundModel : BaseModel
{
    /// <summary>
    /// 声音数据
    /// </summary>
    private Dictionary<string, SoundVo> m_soundDic;

    public SoundModel()
    {

    }

    /// <summary>
    /// 解析声音数据
    /// </summary>
    /// <param name="tableName"></param>
    /// <param name="errorTips"></param>
    public void ParseConfig(string tableName, string errorTips)
    {
        // Replaces the whole dictionary. It must run before any lookup, because m_soundDic starts
        // out null.
        m_soundDic = JSONReader.ReadConfigs<string, SoundVo>(tableName, errorTips);
    }

    /// <summary>
    /// 获取对应的声音信息
    /// </summary>
    /// <param name="soundId"></param>
    /// <returns></returns>
    public SoundVo GetSoundVo(string soundId)
    {
        return m_soundDic.GetValue(soundId);
    }

    public string GetSoundName(string soundId)
    {
        // An unknown id returns an empty string instead of throwing.
        if (m_soundDic.ContainsKey(soundId))
        {
            return m_soundDic[soundId].soundName;
        }
        return string.Empty;
    }
}
