using System;

/// <summary>
/// A monster's stats at one level: a monster_conf row, keyed by protoid and lv.
/// </summary>
[Serializable]
public class MonsterVo
{
    public int protoid;
    public int lv;
    public float life;
    public float att;
    public float def;
    public float armor;
    public float crit;
    public float anticrit;
    public float poji;
    public float antipoji;
    public float block;
    public float antiblock;
    public float damadd;
    public float daminc;
    public float damdec;
    public float speed;
    public float skillholdtime;
    /// <summary>
    /// AI id for AIMgr.CreateAI, with its parameters in aiparams.
    /// </summary>
    public int ai;
    public string aiparams;

    private object[] m_aiParamList;

    /// <summary>
    /// Parsed once from aiparams and cached.
    /// </summary>
    public object[] GetAIParamList()
    {
        if (m_aiParamList == null)
        {
            m_aiParamList = BTTool.Instance.StrToList(aiparams);
        }
        return m_aiParamList;
    }
}
