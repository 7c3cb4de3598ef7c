public class RoleAttrUtils
{
    /// <summary>通用计算等级、战力加成后的属性值
    /// <param name="attr">基础属性</param>
    /// <param name="attrInc">成长属性</param>
    /// <param name="battleFactor">战力属性</param>
    /// <param name="lv">等级</param>
    /// </summary>
    public static float GetBattleLevelAttr(float attr,float attrInc, float battleFactor,float lv)
    {
        // Growth starts from level 2. For example, attr 100, inc 5, lv 3 and factor 1.2 gives
        // (100+5*2)*1.2 = 132.
        return (attr+attrInc*(lv-1))*battleFactor;
    }
}
