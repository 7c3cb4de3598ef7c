/// <summary>
/// Helpers shared by entities.
/// </summary>
public static class EntityUtils
{
    /// <summary>
    /// Gives a summoned entity its master's attributes at rate (0.5: half of each); the level is
    /// copied as it is.
    /// </summary>
    public static void InheritAttrs(EntityBase entity, EntityBase master, float rate)
    {
        for (int attrId = RoleAttr.ATTR_BEGIN; attrId <= RoleAttr.ATTR_END; attrId++)
        {
            float value = master.GetRealFinalAttr(attrId);
            entity.InitAttr(attrId, attrId == RoleAttr.ATTR_LEVEL ? value : value * rate, 0f);
        }
    }
}
