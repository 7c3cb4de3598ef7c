using System.Collections.Generic;

/// <summary>
/// Texts for the server's result codes (table "message"), rows of id and desc like the localization table.
/// </summary>
public class CodeMessageModel : BaseModel
{
    private Dictionary<int, LocalizationVo> m_dicMessage;

    public void ParseConfig(string tableName, string errorTips)
    {
        m_dicMessage = JSONReader.ReadConfigs<int, LocalizationVo>(tableName, errorTips);
    }

    /// <summary>
    /// The text for code, or the code itself when the table has none.
    /// </summary>
    public string GetMsg(int code)
    {
        LocalizationVo vo = m_dicMessage.GetValue(code);
        return vo == null ? code.ToString() : vo.desc;
    }
}
