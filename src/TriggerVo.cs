/*
 * One trigger row for a scene and order, with delay, condition, action and group. The two
 * parameter strings are turned into object arrays by BTTool.StrToList on first request and cached.
 */
using System;
using Engine.Utility;
/// <summary>
/// 
/// 场景触发器配置
/// 
///</summary>
[Serializable]
public class TriggerVo
{
	public int sceneid;
	
	public int order;

	public float delay;

	public int condition; // 条件类型

	public string condition_params; // 条件参数

	public int action; // 行为

	public string action_params; // 行为参数

	public int init; // 是否初始化

    public int group; // 策略组

    private object[] m_conditionParamList;

    public object[] GetConditionParamList()
    {
        // Converted once; later edits to condition_params are not seen, while a null result is
        // retried on the next call.
        if(m_conditionParamList == null)
        {
            this.m_conditionParamList = BTTool.Instance.StrToList(condition_params);
        }
        return m_conditionParamList;
    }

    private object[] m_actionParamList;

    public object[] GetActionParamList()
    {
        if (m_actionParamList == null)
        {
            this.m_actionParamList = BTTool.Instance.StrToList(action_params);
        }
        return m_actionParamList;
    }
}
