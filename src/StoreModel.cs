/*
 * Holds the store config table and reacts to purchase and gun-equip replies from the server. The
 * constructor registers both handlers before ParseConfig replaces the empty table with the loaded
 * one. Successful replies copy the server's gun list or equipped gun into DataEntry.roleModel and
 * raise events for the views, and IsHave checks ownership against that same gun list.
 */
using Engine;
using System.Collections.Generic;
using LuaFramework;
using System;

/// <summary>
/// 商店相关数据支持
/// </summary>
public class StoreModel : BaseModel
{
    private Dictionary<int, StoreVo> m_DicStore;

    /// <summary>
    /// 初始化商店
    /// </summary>
    public StoreModel()
    {
        m_DicStore = new Dictionary<int, StoreVo>();
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Shop_Exchange, OnExchange);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Shop_Change_gun, OnEquip);
    }

    /// <summary>
    /// 初始化配置表数据
    /// </summary>
    /// <param name="tableName"></param>
    /// <param name="errorTips"></param>
    public void ParseConfig(string tableName, string errorTips)
    {
        m_DicStore = TextReader.ReadConfigs<int, StoreVo>(tableName, errorTips);
    }

    /// <summary>
    /// 处理购买结果
    /// </summary>
    /// <param name="protocalData"></param>
    private void OnExchange(ProtoBase protocalData)
    {
        Proto_S2C_Shop_Exchange cmd = protocalData as Proto_S2C_Shop_Exchange;
        // Result 0 stores the gun list and sends the shopId; result 1 stores the gun list and
        // sends 0; result 2 shows message 1087 as a red tip; any other result is ignored.
        if(cmd.result == 0)
        {
            DataEntry.roleModel.GunList = cmd.gunList;
            GameDispatcher.Dispatch<int>(CSharpGameEvent.C2C_SHOP_EXCHANGE, cmd.shopId);
        }
        else if (cmd.result == 1)
        {
            DataEntry.roleModel.GunList = cmd.gunList;
            GameDispatcher.Dispatch<int>(CSharpGameEvent.C2C_SHOP_EXCHANGE, 0);
        }
        else if (cmd.result == 2)
        {
            string content = StringFilterUtil.GetMsgByMessageID(1087);
            QuickTips.ShowRedQuickTips(content);
        }
    }

    /// <summary>
    /// 处理装备结果
    /// </summary>
    /// <param name="protocalData"></param>
    private void OnEquip(ProtoBase protocalData)
    {
        Proto_S2C_Shop_Change_gun cmd = protocalData as Proto_S2C_Shop_Change_gun;
        // Any nonzero result leaves CurGun unchanged and raises no event.
        if (cmd.result == 0)
        {
            DataEntry.roleModel.CurGun = cmd.gunId;
            GameDispatcher.Dispatch<int>(CSharpGameEvent.C2C_ITEM_EQUIP, cmd.gunId);
        }
    }

    /// <summary>
    /// 根据id获得StoreVo
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public StoreVo getStoreVo(int id)
    {
        StoreVo storeVo = null;
        // Unknown ids give null instead of throwing.
        m_DicStore.TryGetValue(id, out storeVo);
        return storeVo;
    }

    /// <summary>
    /// 根据shopId获取对应id列表
    /// </summary>
    /// <param name="shopId"></param>
    /// <returns></returns>
    public List<StoreVo> GetStoreList(int shopId)
    {
        List<StoreVo> list =new List<StoreVo>();
        // Dictionary enumeration order is not specified by .NET, so the returned list has no
        // defined order; an unknown shopId gives an empty list.
        foreach(var data in m_DicStore)
        {
            if(data.Value.shopId == shopId)
            {
                list.Add(data.Value);
            }
        }
        return list;
    }

    /// <summary>
    /// 判断这件套装是否有
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool IsHave(int id)
    {
        // A null gun list counts as owning nothing; ownership compares each gun entry's itemId
        // with id.
        if (DataEntry.roleModel.GunList != null)
        {
            for (int i = 0; i < DataEntry.roleModel.GunList.Count; i++)
            {
                if (DataEntry.roleModel.GunList[i].itemId == id)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 根据id,返回itemId;
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int getItemIdById(int id)
    {
        if(id == 0)
        {
            return 0;
        }
        // Only 0 is special-cased; any other id missing from the table throws
        // KeyNotFoundException.
        return m_DicStore[id].itemId;
    }

    /// <summary>
    /// 返回使用天数
    /// </summary>
    public int useDay(int id)
    {
        string useTime = m_DicStore[id].useTime;
        // Example: "{2,172800}" splits into "2" and "172800", giving 172800 / 86400 = 2 days;
        // 129600 floors to 1. A first piece other than "2" gives 0, and an unparsable second piece
        // leaves time at 0.
        string[] split = useTime.Split(new char[] { '{', '}', ',' }, StringSplitOptions.RemoveEmptyEntries);
        if(split[0].Equals("2"))
        {
            double time = 0f;
            double.TryParse(split[1], out time);
            return UnityEngine.Mathf.FloorToInt((float)time / 86400);
        }
        return 0;
    }

}

/// <summary>
/// 商店中的vo
/// </summary>
[System.Serializable]
public class StoreVo : IConfig<int>
{
    public int id; //--唯一ID
    public string itemName; //--消费的道具名
    public int itemId; //--消费的道具ID
    public int shopId; //--消费的道具分类
    public int itemType; //--消费类型
    public string icon; //--图标
    public int money; //--价格
    public int action;//--购买事件
    public string digital;//--数值分布
    public string useTime; //--使用时间
    public int useCondition;//--解锁条件
    public int condiPara;//--解锁条件参数
    public string itemIntro; //--详细参数 描述

    #region IConfig成员
    public int GetKey()
    {
        return id;
    }
    #endregion
}
