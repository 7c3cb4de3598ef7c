/*
 * Battlefield config row, looked up by its level through GetKey, with carrier and guard tower
 * numbers.
 */
using LuaFramework;
using UnityEngine;
/// <summary>
/// 
/// 战场配置表
/// 
/// </summary>
public class BattleLevelVo : IConfig<int>
{
    public int level;

    public float carrierNumb;

    public float guardTowerNumb;

    public int powleast;

    public int powmax;

    public int GetKey()
    {
        return level;
    }
}
