/*
 * Loads the language table into a dictionary keyed by int ID and returns entries by that ID.
 * ParseConfig must run before GetConfigByID, because the dictionary stays null until then.
 */
using System.Collections.Generic;
using Engine;
using LitJson;
using UnityEngine;

//语言
public class LocalizationModel : BaseModel
{
    private Dictionary<int, LocalizationVo> m_localizationDic;

    public LocalizationModel()
        : base()
    {

    }

    public void ParseConfig(string tableName, string errorTips)
    {
        m_localizationDic = JSONReader.ReadConfigs<int, LocalizationVo>(tableName, errorTips);
    }

    public LocalizationVo GetConfigByID(int localizationID)
    {
        LocalizationVo localizationVo = null;
        m_localizationDic.TryGetValue(localizationID, out localizationVo);

        // A missing ID leaves the result null. It is logged as an error but still returned, so
        // callers must handle null.
        if (localizationVo == null)
        {
            Debug.LogError("语言表中没有找到ID为" + localizationID + "的数据!");
        }

        return localizationVo;
    }
}
