/*
 * Loads the animator state table from a JSON file and looks up one entry by controller name and
 * event id.
 */
using System.Collections.Generic;

/// <summary>
/// Animator states: controller name, then event id.
/// </summary>
public class StateModel : BaseModel
{
    private Dictionary<string, Dictionary<int, ModelStateVo>> m_dicState;

    public void ParseConfig(string tableName, string errorTips)
    {
        m_dicState = JSONReader.ReadFile<Dictionary<string, Dictionary<int, ModelStateVo>>>(tableName, errorTips);
    }

    public ModelStateVo GetConfig(string controllerName, int eventId)
    {
        // A null inner table ends the lookup with null instead of a second lookup.
        Dictionary<int, ModelStateVo> dic = m_dicState.GetValue(controllerName);
        return dic == null ? null : dic.GetValue(eventId);
    }
}
