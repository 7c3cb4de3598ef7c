using System;

/// <summary>
/// buff_conf_n row.
/// </summary>
[Serializable]
public class BuffVo : IConfig<int>
{
    public int buffid;
    /// <summary>
    /// A role holds one buff per type.
    /// </summary>
    public int bufftype;
    /// <summary>
    /// What a new buff of the same type does to this one: 0 keeps this one, 2 keeps it only if its priority is higher.
    /// </summary>
    public int resettype;
    public int priority;
    /// <summary>
    /// 1 invisible and animal mode, 2 finger back control, 3 hidden, 4 invisible.
    /// </summary>
    public int buffEvent;
    public int buffEffectId;
    public int pivotId;
    public int shaderId;
    public int nice;

    public int GetKey()
    {
        return buffid;
    }
}
