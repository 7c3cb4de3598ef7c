/*
 * Holds system description texts and relays server broadcasts. The constructor registers the
 * broadcast handler, which queues each string on BulletinBoard with the value 1.
 */
using System.Collections.Generic;
using Engine;
using LuaFramework;

/// <summary>
/// 游戏系统说明模块数据层
/// </summary>
public class SystemDes : BaseModel
{
    private Dictionary<int, SystemDesVo> m_Dic;

    public SystemDes()
    {
        m_Dic = new Dictionary<int, SystemDesVo>();
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Sysmsg_Brocast, OnSysMsg);
    }

    private void OnSysMsg(ProtoBase protocalData)
    {
        Proto_S2C_Sysmsg_Brocast cmd = protocalData as Proto_S2C_Sysmsg_Brocast;
        List<string> strList = cmd.strParam;
        for (int i = 0; i < strList.Count; i++)
        {
            BulletinBoard.EnqueueMessage(strList[i], 1);
        }
    }

    /// <summary>
    /// 解析游戏系统说明配置表
    /// </summary>
    /// <param name="tableName"></param>
    /// <param name="errorTips"></param>
    public void ParseConfig(string tableName, string errorTips)
    {
        m_Dic = TextReader.ReadConfigs<int, SystemDesVo>(tableName, errorTips);
    }

    /// <summary>
    /// 根据id，返回对应的说明
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public string GetSysInfo(int id)
    {
        SystemDesVo vo = new SystemDesVo();
        // The table is keyed by moduleID, see GetKey, so id here is a module id. /space becomes a
        // rich-text tag with zero alpha, so two characters take space but stay invisible, and
        // /enter becomes a newline.
        if (m_Dic.TryGetValue(id, out vo))
        {
            string tempStr = vo.sysIntro;
            tempStr = tempStr.Replace("/space", "<color=#00000000>xx</color>");
            tempStr = tempStr.Replace("/enter", "\n");
            return tempStr;
        }
        return string.Empty;
    }
}

public class SystemDesVo : IConfig<int>
{
    public int introID; //--说明id
    public int moduleID;//--系统模块id
    public string sysIntro;//--具体说明

    #region IConfig成员
    public int GetKey()
    {
        return moduleID;
    }
    #endregion
}
